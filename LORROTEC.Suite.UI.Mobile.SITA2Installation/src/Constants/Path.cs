/*
 * Constants naming the app's storage folders, the plugin file extension, the database file and the
 * log file pattern.
 */
namespace LORROTEC.Suite.UI.Mobile.SITA2Installation.Constants
{
    public class Path
    {
        public const string generalFolderName = "LORROTEC ELISE";
        public const string pluginFolderName = "Plugins";
        public const string DownloadsFolderName = "Downloads";
        public const string DataBase = "DB";
    }

    public class FileExtension
    {
        public const string PluginExtension = ".EVA";
    }

    public class FileName
    {
        public const string DateBaseFileName = "imreva.db3";
        /// <summary>
        /// A wildcard pattern: * matches any text between "Logger" and ".log".
        /// </summary>
        public const string LogFormatName = "Logger*.log";
    }
}
