using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{

    /// <summary>
    /// General dashboard 
    /// </summary>
    [DataContract]
    public class OpDashboard : IOpChangeState
    {
        #region public properties

        /// <summary>
        /// Represents the id of a dashboard
        /// </summary>
        [DataMember]
        public Int32 IdDashboard { get; set; }

        /// <summary>
        /// List of dashboard controls that are added to a dashboard
        /// </summary>
        [DataMember]
        public List<OpDashboardControl> Controls { get; set; }

        /// <summary>
        /// Represents if a dashboard should fit to screen
        /// </summary>
        [DataMember]
        public Boolean FitToScreen { get; set; }

        /// <summary>
        /// Represents if a dashboard should use margin
        /// </summary>
        [DataMember]
        public Boolean UseMargin { get; set; }

        /// <summary>
        /// Represents if a dashboard should use padding
        /// </summary>
        [DataMember]
        public Boolean UsePadding { get; set; }

        /// <summary>
        /// Represents the padding values of a dashboard
        /// </summary>
        [DataMember]
        public List<Double> Padding { get; set; }

        /// <summary>
        /// Represents the margin values of a dashboard
        /// </summary>
        [DataMember]
        public List<Double> Margin { get; set; }

        /// <summary>
        /// Represents if a dashboard should keep its aspect ratio
        /// </summary>
        [DataMember]
        public Boolean KeepAspectRatio { get; set; }

        /// <summary>
        /// Represents the dashboard width
        /// </summary>
        [DataMember]
        public Int32? Width { get; set; }

        /// <summary>
        /// Represents the maximum width of a dashboard
        /// </summary>
        [DataMember]
        public Int32? MaxWidth { get; set; }

        /// <summary>
        /// Represents the maximum height of a dashboard
        /// </summary>
        [DataMember]
        public Int32? MaxHeight { get; set; }

        /// <summary>
        /// Represents if a dashboard is a template or dynamically created
        /// </summary>
        [DataMember]
        public Boolean IsTemplate { get; set; }

        /// <summary>
        /// Specifies status of change for a dashboard
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }

        /// <summary>
        /// Files that are fetched for a dashboard
        /// </summary>
        [DataMember]
        public List<OpFile> Files { get; set; }

        /// <summary>
        /// The level that needs to be taken into account when configuring dashboard. 
        /// </summary>
        [DataMember]
        public ReferenceType ConfigurationSourceLevel { get; set; }

        /// <summary>
        /// The id of level's object that we have configured this dashboard (distributor or unit)
        /// </summary>
        [DataMember]
        public Int32? ConfigurationSourceId { get; set; }

        #endregion public properties

        /// <summary>
        /// Display name of the dashboard, serialised like the other members.
        /// </summary>
        [DataMember]
        public OpDescr Name { get; set; }

        /// <summary>
        /// Creates a dashboard
        /// </summary>
        public OpDashboard()
        {
            // New dashboards start with no controls and in the New state. Files, Padding and
            // Margin stay null until they are set.
            Controls = new List<OpDashboardControl>();
            OpState = OpChangeState.New;
        }

        /// <summary>
        /// The passed dictionary is not used. This builds the same object as the default
        /// constructor, and Name stays null.
        /// </summary>
        public OpDashboard(Dictionary<long, OpDescr> Descr)
        {
            Controls = new List<OpDashboardControl>();
            OpState = OpChangeState.New;
        }
    }
}
