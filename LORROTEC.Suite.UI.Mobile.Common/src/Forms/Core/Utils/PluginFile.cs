/*
 * Parses a plugin file name into a module name, plugin type and version, keeping fixed defaults
 * when the name does not fit.
 */
using System;
using System.IO;
using System.Linq;
using LORROTEC.Suite.Common.Enums;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Core.Utils
{
    public class PluginFile
    {
        public readonly string PathToPluginFolder;
        public readonly string FullName;
        public readonly string ModuleName;
        public readonly MobilePlugin PluginType;
        public readonly Version Version;

        public PluginFile(string pathToPlugin)
        {
            PathToPluginFolder = pathToPlugin;
            ModuleName = string.Empty;
            PluginType = MobilePlugin.None;
            Version = new Version("0.0.0.0");

            FullName = Path.GetFileNameWithoutExtension(pathToPlugin);
            var nameSplit = FullName.Split('_');
            if (nameSplit == null || nameSplit.Count() != 4) return;

            ModuleName = string.IsNullOrEmpty(nameSplit[0]) ? string.Empty : nameSplit[0];

            if (!string.IsNullOrEmpty(nameSplit[2])) Enum.TryParse(nameSplit[2], out PluginType);

            // An empty last part falls back to 0.0.0.0.
            Version = string.IsNullOrEmpty(nameSplit[3]) ? new Version("0.0.0.0") : new Version(nameSplit[3]);
        }
    }
}
