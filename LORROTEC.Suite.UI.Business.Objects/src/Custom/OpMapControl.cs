/*
 * Defines the serializable model of a map dashboard control. An OpMapControl is built from an
 * existing dashboard control and carries markers, circular ranges, polygons, an icon lookup keyed
 * by long, and legend items. Markers and ranges place themselves through OpCoord
 * latitude/longitude pairs, and polygons through a list of them. Ranges and polygons share Id and
 * Tooltip through the OpMapArea base. Every type is a data contract, so the whole tree can pass
 * through a data contract serializer. Such a serializer does not run constructors, so the empty
 * collections created in constructors exist only for objects built in code.
 */
#region NameSpaces...

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.Data.DB;
using ReferenceType = LORROTEC.Suite.Common.Enums.ReferenceType;

#endregion

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
    [DataContract]
    public class OpMapControl : OpDashboardControl
    {
        #region DataMembers...

        [DataMember]
        public List<OpMarker> Markers { get; set; }

        [DataMember]
        public List<OpRange> Ranges { get; set; }

        [DataMember]
        public List<OpPolygon> Polygons { get; set; }

        [DataMember]
        public Dictionary<long, Byte[]> IconDict { get; set; }

        [DataMember]
        public List<OpLegendItem> LegendItems { get; set; }

        [DataMember]
        public bool ShortDetailsEnabled { get; set; }
        #endregion

        #region Constructors...

        /// <summary>
        /// Copies the source control's settings into the base but forces the item class to Map, and
        /// passes a literal false and Module.Unknown in place of the source's values. Width and
        /// Module are copied after the base call, so the new control still ends up with the
        /// source's Module.
        /// </summary>
        public OpMapControl(OpDashboardControl DashboardControl)
            :
            base(DashboardControl.Type, DashboardItemClass.Map, DashboardControl.Procedure, DashboardControl.ReferenceType, DashboardControl.Group, DashboardControl.IndexNbr, DashboardControl.Script, DashboardControl.IsTemplate, DashboardControl.ConfigurationSourceLevel, DashboardControl.ReferenceData, false, LORROTEC.Suite.Common.Enums.Module.Unknown, DashboardControl.IsCustomizable, DashboardControl.DatabaseType, DashboardControl.CorrelationType)
        {
            this.Width = DashboardControl.Width;
            this.Module = DashboardControl.Module;

            // All five collections start empty rather than null, so callers can add items to them
            // straight away.
            this.Markers = new List<OpMarker>();
            this.Ranges = new List<OpRange>();
            this.Polygons = new List<OpPolygon>();
            this.IconDict = new Dictionary<long, byte[]>();
            this.LegendItems = new List<OpMapControl.OpLegendItem>();
        }

        #endregion

        #region OpMarker...

        /// <summary>
        /// A single point marker. Coords can only be set through a constructor, so the
        /// parameterless one, kept for serialization, leaves it null until data fills it.
        /// </summary>
        [DataContract]
        public class OpMarker
        {
            #region Properties...

            [DataMember]
            public OpCoord Coords { get; private set; }

            [DataMember]
            public string Tooltip { get; set; }

            [DataMember]
            public byte[] Icon { get; set; }

            [DataMember]
            public string IconUrl { get; set; }

            [DataMember]
            public long? IconIndex { get; set; }

            [DataMember]
            public int Id { get; set; }

            #endregion

            public OpMarker()
            {
            }

            public OpMarker(OpCoord Coords)
            {
                this.Coords = Coords;
            }

            /// <summary>
            /// Wraps the pair in a new OpCoord; for example, (52.2, 21.0) gives Coords.Latitude
            /// 52.2 and Coords.Longitude 21.0.
            /// </summary>
            public OpMarker(double Latitude, double Longitude)
            {
                this.Coords = new OpCoord(Latitude, Longitude);
            }
        }

        #endregion

        #region OpMarkerColorCondition...

        /// <summary>
        /// Pairs a color value with a condition string and a description for a reference type.
        /// Color is read-only from outside and changes only through a constructor or SetColor.
        /// </summary>
        [DataContract]
        public class OpMarkerColorCondition
        {
            #region Properties...

            [DataMember]
            public int Color { get; private set; }

            [DataMember]
            public ReferenceType ReferenceType { get; set; }

            [DataMember]
            public string Condition { get; set; }

            [DataMember]
            public string Description { get; set; }

            #endregion

            #region Constructors...

            public OpMarkerColorCondition(int Color)
            {
                this.Color = Color;
            }

            public OpMarkerColorCondition(int Color, ReferenceType ReferenceType, string Condition, string Description)
            {
                this.Color = Color;
                this.ReferenceType = ReferenceType;
                this.Condition = Condition;
                this.Description = Description;
            }

            #endregion

            public void SetColor(int Color)
            {
                this.Color = Color;
            }
        }

        #endregion

        #region OpMapArea...

        /// <summary>
        /// Base class for map areas. The KnownType attributes let the serializer accept OpRange and
        /// OpPolygon instances wherever an OpMapArea is declared.
        /// </summary>
        [DataContract]
        [KnownType(typeof(OpRange))]
        [KnownType(typeof(OpPolygon))]
        public class OpMapArea
        {
            #region Properties...

            [DataMember]
            public int Id { get; set; }

            [DataMember]
            public string Tooltip { get; set; }

            #endregion

            #region Constructors...

            public OpMapArea()
            {
            }

            /// <summary>
            /// Copies only Id and Tooltip and returns a plain OpMapArea, so an OpRange or OpPolygon
            /// passed in keeps none of its coordinates or radius in the copy.
            /// </summary>
            public OpMapArea(OpMapControl.OpMapArea other)
            {
                this.Id = other.Id;
                this.Tooltip = other.Tooltip;
            }

            #endregion
        }

        #endregion

        #region OpRange...

        [DataContract]
        public class OpRange : OpMapArea
        {
            #region Properties...

            [DataMember]
            public OpCoord Coords { get; private set; }

            [DataMember]
            public double Radius { get; private set; }

            #endregion

            #region Constructors...

            public OpRange()
            {
            }

            public OpRange(OpCoord Coords, double Radius)
            {
                this.Coords = Coords;
                this.Radius = Radius;
            }

            public OpRange(double Latitude, double Longitude, double Radius)
            {
                this.Coords = new OpCoord(Latitude, Longitude);
                this.Radius = Radius;
            }

            #endregion
        }

        #endregion

        #region OpPolygon...

        /// <summary>
        /// An area outlined by an ordered list of points. The constructor starts with an empty
        /// list, and Coords stays publicly settable so the outline can be replaced as a whole.
        /// </summary>
        [DataContract]
        public class OpPolygon : OpMapArea
        {
            #region Properties...

            [DataMember]
            public List<OpCoord> Coords { get; set; }

            #endregion

            #region Constructors...

            public OpPolygon()
            {
                this.Coords = new List<OpMapControl.OpCoord>();
            }

            #endregion
        }

        #endregion

        #region OpCoord...

        /// <summary>
        /// A latitude/longitude pair that cannot be changed from outside. Values come only from the
        /// two-argument constructor or from deserialization, which sets the private setters.
        /// </summary>
        [DataContract]
        public class OpCoord
        {
            #region Properties...

            [DataMember]
            public double Latitude { get; private set; }

            [DataMember]
            public double Longitude { get; private set; }

            #endregion

            #region Constructors...

            public OpCoord()
            {
            }

            public OpCoord(double Latitude, double Longitude)
            {
                this.Latitude = Latitude;
                this.Longitude = Longitude;
            }

            #endregion
        }

        #endregion

        #region OpLegendItem...

        /// <summary>
        /// One legend entry: a description plus an optional color, icon index and icon file, each
        /// left null when not given to the constructor. Only Description can be changed afterwards.
        /// </summary>
        [DataContract]
        public class OpLegendItem
        {
            #region Properties...

            [DataMember]
            public OpDescr Description { get; set; }

            [DataMember]
            public int? Color { get; private set; }

            [DataMember]
            public long? IconIndex { get; private set; }

            [DataMember]
            public OpFile Icon { get; private set; }

            #endregion

            #region Constructors...

            public OpLegendItem()
            {
            }

            public OpLegendItem(OpDescr Description, int? Color = null, long? IconIndex = null, OpFile Icon = null)
            {
                this.Description = Description;
                this.Color = Color;
                this.IconIndex = IconIndex;
                this.Icon = Icon;
            }
            #endregion
        }
        #endregion
    }
}
