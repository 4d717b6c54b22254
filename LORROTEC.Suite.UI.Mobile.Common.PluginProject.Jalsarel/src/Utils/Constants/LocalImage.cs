/*
 * Holds image file names as compile-time string constants, so other code refers to each bundled
 * image through one shared name instead of repeating the literal.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.PluginProject.Jalsarel.Utils.Constants
{
    public static class LocalImage
    {
        public const string alevelRemove = "alevelRemove.png";
        /// <summary>
        /// The value keeps an upper-case extension, so it must match the asset's file name exactly
        /// wherever file lookup is case-sensitive.
        /// </summary>
        public const string swapMagnet = "swapMagnet.PNG";
        public const string removeMagnet = "removeMagnet.PNG";
        public const string newDial = "newDial.png";
        public const string tankHelpl = "tankHelpl.png";
        public const string alevelInstalled = "alevelInstalled.png";
        public const string nameplate = "nameplate.png";
        public const string orginalDial = "orginalDial.png";
        /// <summary>
        /// The value differs from the member name, so search for the asset file by the value, not
        /// the name.
        /// </summary>
        public const string orginalDial2 = "oldDialSecond.png";
        public const string tankSourrundings = "tankSourrundings.png";
        public const string tank = "tank.png";
        public const string abort_process = "abort_process.png";
        public const string alevelMountingHint = "alevelMountingHint.png";

    }
}
