using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.DW;
using OpAlarmEvent = LORROTEC.Suite.UI.Business.Objects.DW.OpAlarmEvent;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
    /// <summary>
    /// KnownType lists the subclasses and payload types that can travel in place of this type,
    /// including an object array and alarm events inside ReferenceData.
    /// </summary>
    [DataContract]
    [KnownType(typeof(Object[]))]
    [KnownType(typeof(OpAlarmEvent))]
    [KnownType(typeof(OpCardControl))]
    [KnownType(typeof(OpMapControl))]
    [KnownType(typeof(OpGridControl))]
    [KnownType(typeof(OpChartControl))]
    [KnownType(typeof(OpGaugeControl))]
    [KnownType(typeof(OpTileControl))]
    public class OpDashboardControl : IOpChangeState
    {
        /// <summary>
        /// The dashboard control Id
        /// </summary>
        public Int64 IdType
        {
            get
            {
                // A control without a type reports id 0.
                return Type == null ? 0 : Type.IdDescr;
            }
        }

        /// <summary>
        /// Represents the view
        /// </summary>
        [DataMember]
        public OpDescr Type { get; set; }

        /// <summary>
        /// Used to determine the class of the DashboardControl
        /// </summary>
        [DataMember]
        public DashboardItemClass Class { get; private set; }

        /// <summary>
        /// The reportName - not used to generate dynamic queries as yet
        /// </summary>
        [DataMember]
        public string Procedure { get; set; }

        /// <summary>
        /// Used for Number and false as a replacement for default value, reference type id.
        /// </summary>
        [DataMember]
        public string Script { get; set; }

        /// <summary>
        /// Reference type can be unit, distirbutor or permission
        /// </summary>
        [DataMember]
        public ReferenceType? ReferenceType { get; private set; }

        /// <summary>
        /// Reference Tab Type
        /// </summary>
        [DataMember]
        public OpDashboardGroup Group { get; private set; }

        /// <summary>
        /// Position of the control within its group.
        /// </summary>
        [DataMember]
        public Int32 IndexNbr { get; set; }

        /// <summary>
        /// Represents width property of the control
        /// </summary>
        [DataMember]
        public Int32 Width { get; set; }

        /// <summary>
        /// Used for ALARM / DW
        /// </summary>
        [DataMember]
        public Boolean IsAlarm { get; set; }

        /// <summary>
        /// Indicator wether a dashboard is a template or dynamically created
        /// </summary>
        [DataMember]
        public Boolean IsTemplate { get; set; }

        /// <summary>
        /// Represents the module form whic the dashboard wil be used several different dashboard can be used for multiple occasions
        /// </summary>
        [DataMember]
        public Module Module { get; set; }

        /// <summary>
        /// Used for states etc
        /// </summary>
        [DataMember]
        public List<object> ReferenceData { get; set; }

        /// <summary>
        /// Changed State
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }

        /// <summary>
        /// Indicator wether a control is customizable
        /// </summary>
        [DataMember]
        public Boolean IsCustomizable { get; set; }

        /// <summary>
        /// Defaults to POS in both constructors.
        /// </summary>
        [DataMember]
        public DatabaseType DatabaseType { get; set; }

        /// <summary>
        /// The level that needs to be taken into account when configuring dashboard. 
        /// </summary>
        [DataMember]
        public ReferenceType ConfigurationSourceLevel { get; set; }

        /// <summary>
        /// Used to determine whether the action will be executed over distributor or his children
        /// </summary>
        [DataMember]
        public DashboardCorrelationType CorrelationType { get; set; }

        /// <summary>
        /// Class, ReferenceType and Group can only be set here, or on deserialisation. OpState
        /// always starts as New.
        /// </summary>
        public OpDashboardControl(OpDescr Type, DashboardItemClass Class, string Procedure,
            ReferenceType? ReferenceType, OpDashboardGroup Group, int IndexNbr, string Script,
            Boolean IsTemplate, ReferenceType ConfigurationSourceLevel, List<Object> ReferenceData = null, Boolean IsAlarm = false,
            Module Module = Module.NA, Boolean IsCustomizable = true,
            DatabaseType DatabaseType = DatabaseType.POS, DashboardCorrelationType CorrelationType = DashboardCorrelationType.Full_subtree)
        {
            this.Type = Type;
            this.Class = Class;
            this.Procedure = Procedure;
            this.ReferenceType = ReferenceType;
            this.Group = Group;
            this.IndexNbr = IndexNbr;
            this.Module = Module;
            this.ReferenceData = ReferenceData;
            this.IsAlarm = IsAlarm;
            this.Script = Script;
            this.IsTemplate = IsTemplate;
            this.OpState = OpChangeState.New;
            this.IsCustomizable = IsCustomizable;
            this.DatabaseType = DatabaseType;
            this.ConfigurationSourceLevel = ConfigurationSourceLevel;
            this.CorrelationType = CorrelationType;
        }

        /// <summary>
        /// The parameterless constructor repeats the defaults of the full constructor except
        /// CorrelationType, which keeps its enum default.
        /// </summary>
        public OpDashboardControl()
        {
            this.OpState = OpChangeState.New;
            this.IsCustomizable = true;
            this.DatabaseType = DatabaseType.POS;
        }
    }
}
