// Stand-in for Android.App.Activity of Mono.Android: the lifecycle the system drives (see
// Instrumentation), the launching intent, permissions (granted when the manifest declares them) and
// the main thread.
using System;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public class Activity : Context
    {
        private Window window;

        public virtual Intent Intent { get; set; } = new Intent(Intent.ActionMain);
        public Application Application => (Application)Application.Context;
        public Window Window => window ??= new Window(this);
        public bool IsFinishing { get; private set; }

        /// <summary>Raised when the activity finishes (back from the first page, or quit).</summary>
        public event EventHandler Finished;

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPostResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }

        public virtual void OnBackPressed() => Finish();

        public virtual void Finish()
        {
            if (IsFinishing)
                return;
            IsFinishing = true;
            Finished?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Asks for permissions; there is no one to ask here, so each is granted when the manifest
        /// declares it, and the answer comes back later on the main thread, as on a phone.
        /// </summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            Permission[] results = permissions.Select(CheckSelfPermission).ToArray();
            new Handler(Looper.MainLooper).Post(() => OnRequestPermissionsResult(requestCode, permissions, results));
        }

        /// <summary>Runs the action now on the main thread, or queues it there from another thread.</summary>
        public void RunOnUiThread(Action action)
        {
            Looper main = Looper.MainLooper;
            if (main.IsCurrentThread)
                action();
            else
                new Handler(main).Post(action);
        }

        internal void PerformCreate(Bundle bundle) => OnCreate(bundle);
        internal void PerformStart() => OnStart();
        internal void PerformRestart() => OnRestart();
        internal void PerformResume() { OnResume(); OnPostResume(); }
        internal void PerformPause() => OnPause();
        internal void PerformStop() => OnStop();
        internal void PerformDestroy() => OnDestroy();
    }

    /// <summary>
    /// What the system does to an activity: the lifecycle calls, run on the main thread by the
    /// caller (the host program).
    /// </summary>
    public static class Instrumentation
    {
        public static void CallActivityOnCreate(Activity activity, Bundle bundle) => activity.PerformCreate(bundle);
        public static void CallActivityOnStart(Activity activity) => activity.PerformStart();
        public static void CallActivityOnRestart(Activity activity) => activity.PerformRestart();
        /// <summary>OnResume, then OnPostResume, as Android resumes an activity.</summary>
        public static void CallActivityOnResume(Activity activity) => activity.PerformResume();
        public static void CallActivityOnPause(Activity activity) => activity.PerformPause();
        public static void CallActivityOnStop(Activity activity) => activity.PerformStop();
        public static void CallActivityOnDestroy(Activity activity) => activity.PerformDestroy();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public string Name { get; set; }
        public bool Exported { get; set; }
    }
}
