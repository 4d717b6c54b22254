// Xamarin.Forms is process-wide: the tests that touch it (the app's own classes log through
// DependencyService) run in one collection, one after another, on the stand-in Android platform.
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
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

        /// <summary>Installs the stand-in platform, with a log that keeps nothing, once.</summary>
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
    }
}
