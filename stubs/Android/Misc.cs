// Stand-in for small parts of Mono.Android: Android.Manifest, Android.Net.Uri,
// Android.Provider.Settings, and Android.Support.V4.App.ActivityCompat.
using Android.App;
using Android.Content;

namespace Android
{
    public sealed class Manifest
    {
        public static class Permission
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
            public const string Camera = "android.permission.CAMERA";
            public const string Internet = "android.permission.INTERNET";
            public const string AccessNetworkState = "android.permission.ACCESS_NETWORK_STATE";
        }
    }
}

namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object
    {
        private readonly string text;

        private Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        /// <summary>
        /// Any colon counts as the end of the scheme here, so "a/b:c" gives the scheme "a/b";
        /// Android looks for the colon only before the first '/', '?' or '#' and gives null.
        /// </summary>
        public string Scheme => text.Contains(':') ? text.Substring(0, text.IndexOf(':')) : null;

        public override string ToString() => text;
    }
}

namespace Android.Provider
{
    public sealed class Settings
    {
        public static class Secure
        {
            public const string MockLocation = "mock_location";

            /// <summary>A secure system setting, or null when it is not set.</summary>
            public static string GetString(ContentResolver resolver, string name)
            {
                return resolver.SecureSettings.TryGetValue(name, out var value) ? value : null;
            }
        }
    }
}

namespace Android.Support.V4.App
{
    public static class ActivityCompat
    {
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            activity.RequestPermissions(permissions, requestCode);
        }
    }
}
