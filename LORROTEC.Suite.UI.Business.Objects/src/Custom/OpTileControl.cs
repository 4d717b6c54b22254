/*
 * Describes a dashboard tile with a header text, an amount value, an optional icon and background,
 * and nullable colours, border and shadow settings, all exposed as data-contract members. It
 * extends a dashboard control, and its constructors either copy the base settings from an existing
 * dashboard control or pass explicit values to the base constructor.
 */
using Color = System.Drawing.Color;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.Common.Enums;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
    [DataContract]
    public class OpTileControl : OpDashboardControl
    {
        [DataMember]
        public OpDescr TextHeader { get; set; }
        [DataMember]
        public object Amount { get; set; }
        [DataMember]
        public OpFile Icon { get; set; }
        [DataMember]
        public Color? BackgroundColor { get; set; }
        [DataMember]
        public OpFile BackgroundImage { get; set; }
        [DataMember]
        public Color? HoverColor { get; set; }
        [DataMember]
        public Color? SelectColor { get; set; }
        [DataMember]
        public bool AmountVisible { get; set; }
        [DataMember]
        public bool TexHeaderVisible { get; set; }
        [DataMember]
        public bool IconVisible { get; set; }
        [DataMember]
        public List<int> BorderRadius { get; set; }
        [DataMember]
        public int? BorderWidth { get; set; }
        [DataMember]
        public Color? BorderColor { get; set; }
        [DataMember]
        public int? ShadowHorizontalLenght { get; set; }
        [DataMember]
        public int? ShadowVerticalLenght { get; set; }
        [DataMember]
        public int? ShadowBlurRadius { get; set; }
        [DataMember]
        public int? ShadowSpreadRadius { get; set; }
        [DataMember]
        public Color? ShadowColor { get; set; }

        /// <summary>
        /// Copies the base settings from an existing control, but always sets the item class to
        /// Normal. Width is not a base constructor argument, so it is copied in the body. It then
        /// shows the amount and header, hides the icon and starts with an empty BorderRadius list.
        /// DashboardControl must not be null, because its members are read before the body runs.
        /// </summary>
        public OpTileControl(OpDescr TextHeader, object Amount, OpDashboardControl DashboardControl)
            : base(DashboardControl.Type, Common.Enums.DashboardItemClass.Normal, DashboardControl.Procedure, DashboardControl.ReferenceType, DashboardControl.Group, DashboardControl.IndexNbr, DashboardControl.Script, DashboardControl.IsTemplate, DashboardControl.ConfigurationSourceLevel, DashboardControl.ReferenceData, DashboardControl.IsAlarm, DashboardControl.Module, DashboardControl.IsCustomizable, DashboardControl.DatabaseType, DashboardControl.CorrelationType)
        {
            Width = DashboardControl.Width;
            base.Module = DashboardControl.Module;
            this.TextHeader = TextHeader;
            this.Amount = Amount;
            this.AmountVisible = true;
            this.TexHeaderVisible = true;
            this.IconVisible = false;
            this.BorderRadius = new List<int>();
        }

        /// <summary>
        /// The item class is always Normal and the configuration source level is always
        /// ReferenceType.Server. Unlike the copying constructor, this one leaves BorderRadius null
        /// and all three visibility flags false.
        /// </summary>
        public OpTileControl(OpDescr TextHeader, object Amount, OpDescr Type, string Procedure, OpDashboardGroup Group, int IndexNbr, string Script = null, bool IsTemplate = false,
            List<object> ReferenceData = null, ReferenceType? ReferenceType = null)
            : base(Type, Common.Enums.DashboardItemClass.Normal, Procedure, ReferenceType, Group, IndexNbr, Script, IsTemplate, Common.Enums.ReferenceType.Server, ReferenceData)
        {
            this.TextHeader = TextHeader;
            this.Amount = Amount;

        }
        /// <summary>
        /// Leaves every member at its default, including BorderRadius as null.
        /// </summary>
        public OpTileControl() { }
    }
}
