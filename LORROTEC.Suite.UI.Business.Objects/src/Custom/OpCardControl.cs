/*
 * Describes a dashboard card (header, text, image, an optional reference type and value, and a
 * card option) that is serialized as a data contract. Both constructors copy the layout settings
 * of an existing OpDashboardControl into the base, fixing the class to Card and IsAlarm to false,
 * then set the card fields. They differ only in how the image arrives and in whether Module is
 * copied.
 */
using System;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Objects.CORE;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
    /// <summary>
    /// Encapsulates needed data for the card control
    /// </summary>
    [DataContract]
    public class OpCardControl : OpDashboardControl
    {
        /// <summary>
        /// Header of the card
        /// </summary>
        [DataMember]
        public String Header { get; set; }

        /// <summary>
        /// Text of the card
        /// </summary>
        [DataMember]
        public String Text { get; set; }

        /// <summary>
        /// Represents the image on the card
        /// </summary>
        [DataMember]
        public OpFile Image { get; set; }

        /// <summary>
        /// Represents card using reference type
        /// </summary>
        [DataMember]
        public ReferenceType? ReferenceType { get; set; }

        /// <summary>
        /// Represents the reference value of the card
        /// </summary>
        [DataMember]
        public Object ReferenceValue { get; set; }

        /// <summary>
        /// Represents card performing <see cref="DashboardCardOptions"/>
        /// </summary>
        [DataMember]
        public DashboardCardOptions Option { get; set; }

        /// <summary>
        /// Takes the image as raw bytes. DashboardControl must not be null, because the base call
        /// reads its members before this body runs.
        /// </summary>
        public OpCardControl(String Header, String Text, Byte[] Image, LORROTEC.Suite.Common.Enums.ReferenceType? ReferenceType, Object ReferenceValue, DashboardCardOptions Option, OpDashboardControl DashboardControl) :
            base(DashboardControl.Type, DashboardItemClass.Card, DashboardControl.Procedure, DashboardControl.ReferenceType, DashboardControl.Group, DashboardControl.IndexNbr,
                DashboardControl.Script, DashboardControl.IsTemplate, DashboardControl.ConfigurationSourceLevel, DashboardControl.ReferenceData, false,
                LORROTEC.Suite.Common.Enums.Module.NA, DashboardControl.IsCustomizable, DashboardControl.DatabaseType, DashboardControl.CorrelationType)
        {
            // Width is not a base constructor parameter, so it is copied separately.
            Width = DashboardControl.Width;
            this.Header = Header;
            this.Text = Text;
            // Wraps the bytes in a new OpFile named Image.png. A null array gives Size null
            // through the ?. operator, but an OpFile is still created, so Image is never null
            // after this constructor.
            this.Image = new OpFile { FileBytes = Image, Size = Image?.Length, PhysicalFileName = string.Format("{0}.png", "Image") };
            this.ReferenceType = ReferenceType;
            this.ReferenceValue = ReferenceValue;
            this.Option = Option;
        }

        /// <summary>
        /// Takes an already built OpFile and stores it as given, null included.
        /// </summary>
        public OpCardControl(String Header, String Text, OpFile Image, LORROTEC.Suite.Common.Enums.ReferenceType? ReferenceType, Object ReferenceValue, DashboardCardOptions Option, OpDashboardControl DashboardControl) :
            base(DashboardControl.Type, DashboardItemClass.Card, DashboardControl.Procedure, DashboardControl.ReferenceType, DashboardControl.Group, DashboardControl.IndexNbr,
                DashboardControl.Script, DashboardControl.IsTemplate, DashboardControl.ConfigurationSourceLevel, DashboardControl.ReferenceData, false,
                LORROTEC.Suite.Common.Enums.Module.NA, DashboardControl.IsCustomizable, DashboardControl.DatabaseType, DashboardControl.CorrelationType)
        {
            Width = DashboardControl.Width;
            // The base call passes Module.NA, so this line replaces it with the source control's
            // module. The byte-array constructor has no such line and keeps NA.
            Module = DashboardControl.Module;
            this.Header = Header;
            this.Text = Text;
            this.Image = Image;
            this.ReferenceType = ReferenceType;
            this.ReferenceValue = ReferenceValue;
            this.Option = Option;
        }
    }
}
