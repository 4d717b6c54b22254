namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums
{
    /// <summary>
    /// Represents All sources for byte-resource type
    /// </summary>
    public enum ResourceType
    {
        /// <summary>
        /// Represents an icon
        /// </summary>
        Icon,
        /// <summary>
        /// Represents a an image
        /// </summary>
        Image,
        /// <summary>
        /// Represents a background image
        /// </summary>
        Background
    }
}
