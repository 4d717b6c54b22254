// Xamarin.Forms is process-wide: the tests that touch it (the app's own classes reach the device
// through DependencyService) run in one collection, one after another, on the stand-in Android
// platform with the device services of the app's Android head (019), as MainActivity registers them.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using LORROTEC.Suite.UI.Mobile.SITA2Installation.Droid;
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

        /// <summary>
        /// The phone's storage: the stand-in Android keeps it in the user's home (Personal, sdcard),
        /// which for the tests is this fresh folder.
        /// </summary>
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "lorrotec-device-" + Guid.NewGuid().ToString("N"));

        /// <summary>Installs the platform and the app's device services, once.</summary>
        public static void Init()
        {
            lock (gate)
            {
                if (done)
                    return;
                Directory.CreateDirectory(Folder);
                AppDomain.CurrentDomain.ProcessExit += (sender, e) => { try { Directory.Delete(Folder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { } };
                Environment.SetEnvironmentVariable("HOME", Folder);
                if (!Forms.IsInitialized)
                    Forms.Init(null, null);
                MethodInfo register = typeof(DependencyService).GetMethods()
                    .Single(m => m.Name == nameof(DependencyService.Register) && m.GetGenericArguments().Length == 1 && m.GetParameters().Length == 0);
                foreach (Type service in typeof(MainActivity).Assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract
                    && t.GetInterfaces().Any(i => i.Namespace == typeof(ISQLite).Namespace && i != typeof(ILogger))))
                    register.MakeGenericMethod(service).Invoke(null, null);
                done = true;
            }
        }
    }
}
