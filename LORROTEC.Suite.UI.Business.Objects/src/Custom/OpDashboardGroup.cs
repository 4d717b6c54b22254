/*
 * Serializable settings of one dashboard group: id, name, localized description, border, size,
 * refresh period, module, template flag and position. IdGroup, Name and BorderVisible have private
 * setters and are fixed by the full constructor. Both constructors mark the group as New.
 */
using System;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
    [DataContract]
    public class OpDashboardGroup : IOpChangeState
    {
        [DataMember]
        public Int32 IdGroup { get; private set; }
        [DataMember]
        public Int32 IdDashboard { get; set; }
        [DataMember]
        public String Name { get; private set; }
        [DataMember]
        public OpDescr Descr { get; set; }
        [DataMember]
        public Boolean BorderVisible { get; private set; }
        [DataMember]
        public Int32 Width { get; set; }
        [DataMember]
        public Int32 Height { get; set; }
        [DataMember]
        public Int32 RefreshPeriod { get; set; }
        [DataMember]
        public Module Module { get; set; }
        [DataMember]
        public Boolean IsTemplate { get; set; }
        [DataMember]
        public OpChangeState OpState { get; set; }
        [DataMember]
        public Int32 IndexNbr { get; set; }

        public OpDashboardGroup()
        {
            this.OpState = OpChangeState.New;
        }

        /// <summary>
        /// Width, Height, RefreshPeriod and IdDashboard are not parameters, so they remain 0 until
        /// set.
        /// </summary>
        public OpDashboardGroup(Int32 IdGroup, String Name, OpDescr Descr, Boolean BorderVisible, Int32 IndexNbr, Module Module = Module.NA)
        {
            this.IdGroup = IdGroup;
            this.Name = Name;
            this.Descr = Descr;
            this.BorderVisible = BorderVisible;
            this.Module = Module;
            this.IndexNbr = IndexNbr;
            this.OpState = OpChangeState.New;
        }

        public override string ToString()
        {
            // Prefers the localized description and falls back to Name when Descr or its
            // Description is null. For example, Descr null with Name "Main" returns "Main", and
            // the result is null when Name is also null.
            if (Descr != null && Descr.Description != null) return Descr.Description;
            return Name;
        }
    }
}
