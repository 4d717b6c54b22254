// Stand-in for Android.App.Application of Mono.Android, and the installed package it reads from
// AndroidManifest.xml next to the program (package name, version, declared permissions).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;

namespace Android.App
{
    public class Application : Context
    {
        private static Application current;

        /// <summary>The application context of the process, made on first use.</summary>
        public static Context Context
        {
            get
            {
                if (current == null)
                    current = new Application();
                return current;
            }
        }

        internal static InstalledPackage Installed { get; } = InstalledPackage.Load();
    }

    /// <summary>What Android knows of the installed app, taken from its AndroidManifest.xml.</summary>
    internal sealed class InstalledPackage
    {
        private static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        private readonly HashSet<string> permissions = new HashSet<string>();
        private bool hasManifest;

        public string PackageName { get; private set; }
        public PackageManager PackageManager { get; private set; }
        public ApplicationInfo ApplicationInfo { get; private set; }
        public ContentResolver ContentResolver { get; } = new ContentResolver();

        /// <summary>With no manifest every permission counts as declared.</summary>
        public bool Declares(string permission) => !hasManifest || permissions.Contains(permission);

        public static InstalledPackage Load()
        {
            var result = new InstalledPackage();
            Assembly entry = Assembly.GetEntryAssembly();
            // Without a manifest the package name and version come from the entry assembly, or
            // "app" and "1.0"; on Android they come from the installed package's manifest.
            var info = new PackageInfo
            {
                PackageName = entry?.GetName().Name ?? "app",
                VersionName = entry?.GetName().Version?.ToString() ?? "1.0",
                VersionCode = 1,
            };
            bool debuggable = entry?.GetCustomAttribute<DebuggableAttribute>()?.IsJITTrackingEnabled ?? false;

            string path = Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml");
            if (File.Exists(path))
            {
                XElement manifest = XDocument.Load(path).Root;
                result.hasManifest = true;
                info.PackageName = (string)manifest.Attribute("package") ?? info.PackageName;
                info.VersionName = (string)manifest.Attribute(android + "versionName") ?? info.VersionName;
                info.VersionCode = (int?)manifest.Attribute(android + "versionCode") ?? info.VersionCode;
                // Each uses-permission is later granted by CheckSelfPermission, whereas on Android
                // a dangerous permission also needs the user's consent.
                foreach (XElement p in manifest.Elements("uses-permission"))
                    result.permissions.Add((string)p.Attribute(android + "name"));
                var declared = (bool?)manifest.Element("application")?.Attribute(android + "debuggable");
                debuggable = declared ?? debuggable;
            }

            result.PackageName = info.PackageName;
            result.PackageManager = new PackageManager(info);
            result.ApplicationInfo = new ApplicationInfo
            {
                PackageName = info.PackageName,
                Flags = ApplicationInfoFlags.HasCode | (debuggable ? ApplicationInfoFlags.Debuggable : 0),
            };
            return result;
        }
    }
}
