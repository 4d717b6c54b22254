using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
    /// <summary>
    /// Encapsulates needed data for the chart control
    /// </summary>
    [DataContract]
    public class OpChartControl : OpDashboardControl
    {
        /// <summary>
        /// Represents the chart title
        /// </summary>
        [DataMember]
        public OpDescr Title { get; set; }

        /// <summary>
        /// Represents the list of series to show
        /// </summary>
        [DataMember]
        public List<OpChartSeries> SeriesList { get; set; }

        /// <summary>
        /// Builds a chart from a generic control. The class is forced to Chart and Module is copied
        /// after the base call.
        /// </summary>
        public OpChartControl(OpDescr Title, OpDashboardControl DashboardControl) :
            base(DashboardControl.Type, DashboardItemClass.Chart, DashboardControl.Procedure, DashboardControl.ReferenceType, DashboardControl.Group, DashboardControl.IndexNbr,
                DashboardControl.Script, DashboardControl.IsTemplate, DashboardControl.ConfigurationSourceLevel, DashboardControl.ReferenceData, false,
                LORROTEC.Suite.Common.Enums.Module.NA, DashboardControl.IsCustomizable, DashboardControl.DatabaseType, DashboardControl.CorrelationType)
        {
            Width = DashboardControl.Width;
            Module = DashboardControl.Module;
            this.Title = Title;
            // Starts with an empty series list, so series can be added at once.
            SeriesList = new List<OpChartSeries>();
        }

        /// <summary>
        /// Encapsulates data of a chart series
        /// </summary>
        [DataContract]
        public class OpChartSeries
        {
            #region Public properties

            /// <summary>
            /// Represents the X name of the series
            /// </summary>
            [DataMember]
            public String XName { get; set; }

            /// <summary>
            /// Represents the Y name of the series
            /// </summary>
            [DataMember]
            public String YName { get; set; }

            /// <summary>
            /// Represents the X caption of the series
            /// </summary>
            [DataMember]
            public OpDescr XCaption { get; set; }

            /// <summary>
            /// Represents the Y caption of the series
            /// </summary>
            [DataMember]
            public OpDescr YCaption { get; set; }

            /// <summary>
            /// Represents the name of the series
            /// </summary>
            [DataMember]
            public String SeriesName { get; set; }

            /// <summary>
            /// Represents the caption of the series
            /// </summary>
            [DataMember]
            public OpDescr SeriesCaption { get; set; }

            /// <summary>
            /// Represents the type of the series -- deffines how data is shown
            /// </summary>
            [DataMember]
            public ChartType SeriesType { get; set; }

            /// <summary>
            /// Represents the series points
            /// </summary>
            [DataMember]
            public List<OpChartSeriesPoint> SeriesPoints { get; set; }

            /// <summary>
            /// Represents X datatype type
            /// </summary>
            [DataMember]
            public String XTypeName { get; set; }

            /// <summary>
            /// Represents X datatype type
            /// </summary>
            public Type XType => !string.IsNullOrEmpty(XTypeName) ? System.Type.GetType(XTypeName) : null;

            /// <summary>
            /// Represents Y datatype type
            /// </summary>
            [DataMember]
            public String YTypeName { get; set; }

            /// <summary>
            /// Represents Y datatype type
            /// </summary>
            public Type YType => !string.IsNullOrEmpty(YTypeName) ? System.Type.GetType(YTypeName) : null;

            /// <summary>
            /// Represents the reference type of the series
            /// </summary>
            [DataMember]
            public ReferenceType? ReferenceType { get; set; }

            /// <summary>
            /// Represents id of the dataTypeFormat which data should be formated by
            /// </summary>
            [DataMember]
            public long? XIdDataTypeFormat { get; set; }

            /// <summary>
            /// Represents id of the dataTypeFormat which data should be formated by
            /// </summary>
            [DataMember]
            public long? YIdDataTypeFormat { get; set; }

            #endregion Public properties

            /// <summary>
            /// Default constructor
            /// </summary>
            public OpChartSeries()
            {
                // A new series has no points and draws as a spline unless changed.
                SeriesPoints = new List<OpChartSeriesPoint>();
                SeriesType = ChartType.Spline;
            }
        }
        /// <summary>
        /// Point of a chart series. Its values are set only through the constructor.
        /// </summary>
        [DataContract]
        public class OpChartSeriesPoint
        {
            #region Public properties

            /// <summary>
            /// Represents value that has to be beatween specifit X and Y values
            /// </summary>
            [DataMember]
            public Object XValue { get; private set; }

            /// <summary>
            /// Represents value that has to be beatween specifit X and Y values
            /// </summary>
            [DataMember]
            public Object YValue { get; private set; }

            /// <summary>
            /// Represents the secondary data that is used as referencr data from diagram point
            /// ReferenceData[0] -- Represents source type, Unit type or Protocol type 
            /// ReferenceData[1] -- Represents source value, Unit serial number or (ProtocolType, Protocol)
            /// </summary>
            [DataMember]
            public List<Object> ReferenceData { get; private set; }

            #endregion Public properties

            /// <summary>
            /// ReferenceData is stored as given and may be null.
            /// </summary>
            public OpChartSeriesPoint(Object XValue, Object YValue, List<Object> ReferenceData)
            {
                this.XValue = XValue;
                this.YValue = YValue;
                this.ReferenceData = ReferenceData;
            }
        }
    }
}
