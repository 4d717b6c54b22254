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
        Background,

        /// <summary>
        /// Further sources named by the callers (alphabetical); StyleManager maps each of them to one
        /// of the Icons, Images or Backgrounds folders.
        /// </summary>
        Assets,
        ContentImage,
        Core,
        General,
        Images,
        ListPage,
        Local,
        LocalImage,
        MainProject,
        MobilePluginJalsarel,
        PopUp,
        SharedMobileResources,
    }
}
