// Stand-in for Android.OS of Mono.Android: Bundle, Build, Environment, IBinder.
using System.Collections.Generic;
using System.IO;

namespace Android.OS
{
    /// <summary>A map of string keys to values, as activities and intents carry them.</summary>
    public sealed class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> values;

        public Bundle()
        {
            values = new Dictionary<string, object>();
        }

        public Bundle(Bundle b)
        {
            values = new Dictionary<string, object>(b.values);
        }

        public int Size() => values.Count;
        public bool IsEmpty => values.Count == 0;
        public ICollection<string> KeySet() => values.Keys;
        public bool ContainsKey(string key) => values.ContainsKey(key);
        public void Remove(string key) => values.Remove(key);
        public void PutString(string key, string value) => values[key] = value;
        public string GetString(string key) => values.TryGetValue(key, out var v) ? v as string : null;
        public string GetString(string key, string defaultValue) => GetString(key) ?? defaultValue;
    }

    public interface IBinder { }

    public enum BuildVersionCodes
    {
        Lollipop = 21,
        LollipopMr1 = 22,
        M = 23,
        N = 24,
        NMr1 = 25,
        O = 26,
        OMr1 = 27,
        P = 28,
        Q = 29,
        R = 30,
        S = 31,
        SV2 = 32,
        Tiramisu = 33,
    }

    /// <summary>Build information; the stand-in reports Android 13 (API 33), the level Xamarin.Forms 5 targets.</summary>
    public class Build : Java.Lang.Object
    {
        public static string Manufacturer => "Stand-in";
        public static string Model => "Android stand-in";

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;
            public static string Release => "13";
        }

        public static class VERSION_CODES
        {
            public const BuildVersionCodes M = BuildVersionCodes.M;
        }
    }

    /// <summary>
    /// Storage folders. External storage ("/sdcard" on a phone) is the folder "sdcard" in the user's
    /// home, created on first use.
    /// </summary>
    public class Environment : Java.Lang.Object
    {
        public static Java.IO.File ExternalStorageDirectory
        {
            get
            {
                string home = System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile);
                string path = Path.Combine(home, "sdcard");
                Directory.CreateDirectory(path);
                return new Java.IO.File(path);
            }
        }
    }
}
