// Stand-in for Android.Content of Mono.Android: Context, Intent, ContentResolver.
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;

namespace Android.Content
{
    /// <summary>The app's view of the system: package, permissions, services, starting activities.</summary>
    public abstract class Context : Java.Lang.Object
    {
        public const string NotificationService = "notification";

        /// <summary>
        /// Raised when the app starts an activity (for instance a web link handed to the browser), so
        /// the screen can show it; nothing else runs it here.
        /// </summary>
        public static event EventHandler<Intent> ActivityStarted;

        public virtual Context ApplicationContext => Application.Context;
        public virtual string PackageName => Application.Installed.PackageName;
        public virtual PackageManager PackageManager => Application.Installed.PackageManager;
        public virtual ApplicationInfo ApplicationInfo => Application.Installed.ApplicationInfo;
        public virtual ContentResolver ContentResolver => Application.Installed.ContentResolver;

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            return name == NotificationService ? NotificationManager.Instance : null;
        }

        public virtual void StartActivity(Intent intent)
        {
            ActivityStarted?.Invoke(this, intent);
        }

        /// <summary>Permissions the manifest declares are granted.</summary>
        public virtual Permission CheckSelfPermission(string permission)
        {
            return Application.Installed.Declares(permission) ? Permission.Granted : Permission.Denied;
        }

        /// <summary>The only caller here is the app itself, so this is its own permission.</summary>
        public virtual Permission CheckCallingPermission(string permission) => CheckSelfPermission(permission);
    }

    /// <summary>Gives access to content providers; here the system settings.</summary>
    public class ContentResolver : Java.Lang.Object
    {
        internal readonly System.Collections.Generic.Dictionary<string, string> SecureSettings =
            new System.Collections.Generic.Dictionary<string, string>
            {
                // Mock locations are off, as on a phone without developer options.
                ["mock_location"] = "0",
            };
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";

        private readonly Bundle extras = new Bundle();

        public Intent() { }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri) : this(action)
        {
            Data = uri;
        }

        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public Type Component { get; }

        /// <summary>A copy of the extras, or null when there are none (as on Android).</summary>
        public Bundle Extras => extras.IsEmpty ? null : new Bundle(extras);

        public Intent PutExtra(string name, string value)
        {
            extras.PutString(name, value);
            return this;
        }

        public string GetStringExtra(string name) => extras.GetString(name);

        public void RemoveExtra(string name) => extras.Remove(name);

        public override string ToString() => Data != null ? Action + " " + Data : Action;
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    [Flags]
    public enum ConfigChanges
    {
        Mcc = 1,
        Mnc = 2,
        Locale = 4,
        Touchscreen = 8,
        Keyboard = 16,
        KeyboardHidden = 32,
        Navigation = 64,
        Orientation = 128,
        ScreenLayout = 256,
        UiMode = 512,
        ScreenSize = 1024,
        SmallestScreenSize = 2048,
        Density = 4096,
        LayoutDirection = 8192,
    }

    [Flags]
    public enum ApplicationInfoFlags
    {
        System = 1,
        Debuggable = 2,
        HasCode = 4,
        Persistent = 8,
    }

    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 1,
        Receivers = 2,
        Services = 4,
        Providers = 8,
        Instrumentation = 16,
        Signatures = 64,
        MetaData = 128,
        Permissions = 4096,
    }

    public class ApplicationInfo : Java.Lang.Object
    {
        public ApplicationInfoFlags Flags { get; set; }
        public string PackageName { get; set; }
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
        public int VersionCode { get; set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        private readonly PackageInfo own;

        internal PackageManager(PackageInfo own)
        {
            this.own = own;
        }

        /// <summary>Only the app's own package is installed here.</summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName != own.PackageName)
                throw new InvalidOperationException("Package not found: " + packageName);
            return own;
        }
    }
}
