// Xamarin.Forms is process-wide: the tests that touch it (the app's own classes log through
// DependencyService) run in one collection, one after another, on the stand-in Android platform.
using System;
using System.Globalization;
using System.IO;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using SQLite;
using Xamarin.Forms;
using Xunit;

namespace LORROTEC.Suite.Tests
{
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class FormsCollection
    {
        public const string Name = "forms";
    }

    public static class TestPlatform
    {
        private static readonly object gate = new object();
        private static bool done;

        /// <summary>The device's storage for these tests: the local database goes to DB/imreva.db3.</summary>
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "lorrotec-device-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Installs the stand-in platform once, with the device services the app's lower parts ask
        /// for: a log that keeps nothing, the region, and storage in <see cref="Folder"/>.
        /// </summary>
        public static void Init()
        {
            lock (gate)
            {
                if (done)
                    return;
                if (!Forms.IsInitialized)
                    Forms.Init(null, null);
                DependencyService.Register<ILogManager, NoLog>();
                DependencyService.Register<IPlatformInfo, NoLog>();
                DependencyService.Register<IRegionInfo, Device>();
                DependencyService.Register<ISQLite, Device>();
                DependencyService.Register<IPathToGeneralFolder, Device>();
                done = true;
            }
        }

        private sealed class NoLog : ILogManager, ILogger, IPlatformInfo
        {
            public ILogger GetLog(string callerFilePath = "") => this;
            public void Trace(string text, params object[] args) { }
            public void Debug(string text, params object[] args) { }
            public void Info(string text, params object[] args) { }
            public void Warn(string text, params object[] args) { }
            public void Error(string text, params object[] args) { }
            public void Fatal(string text, params object[] args) { }
            public string GetApplicationVersion() => "tests";
            public bool CheckIfLocationPermissionsGranted() => true;
        }

        private sealed class Device : IRegionInfo, ISQLite, IPathToGeneralFolder
        {
            private static string File => Path.Combine(Folder, "DB", "imreva.db3");
            public string GetCultureName() => "en-GB";
            public void SetCultureInfo(CultureInfo cultureInfo) { }
            public string GetLocalTimeZoneID() => "UTC";
            public string GetPath() => Directory.CreateDirectory(Folder).FullName;
            public string PathToDB() => Directory.CreateDirectory(Path.Combine(Folder, "DB")).FullName;
            public bool DatabaseExist() => System.IO.File.Exists(File);
            public void SaveDatabaseFile(byte[] fileBytes) => System.IO.File.WriteAllBytes(Path.Combine(PathToDB(), "imreva.db3"), fileBytes);
            public SQLiteConnection GetConnection()
            {
                PathToDB();
                return new SQLiteConnection(File, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex, false);
            }
        }
    }
}
