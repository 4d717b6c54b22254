/*
 * Resolves embedded image resources for the active visual style and keeps a shared, static
 * dictionary of style values. A file name and a folder (Icons, Images or Backgrounds) become a
 * manifest resource name under the style named by the "StyleName" entry, falling back to the
 * Default folder. GetImageSource then loads that name from the main project assembly or the
 * library assembly and caches the result. MainProjectNamespace, MainProjectAssembly and a string
 * "StyleName" entry must be set before any path is resolved, because GetStyleElement throws on a
 * missing key.
 */
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils
{
    public  class StyleManager
    {
        /// <summary>
        /// Loaded image sources keyed by assembly-name prefix plus resource name; nothing removes
        /// entries, so each resource is loaded once per process.
        /// </summary>
        private static Dictionary<string, ImageSource> ImageSourceDict = new Dictionary<string, ImageSource>(); 
        /// <summary>
        /// Style values by key; AddStyleElement replaces an existing key instead of failing on it.
        /// </summary>
        public static ResourceDictionary StyleDictionary = new ResourceDictionary();
        public static string MainProjectNamespace { get; set; }
        public static Assembly MainProjectAssembly { get; set; }
        public static Assembly CurrentDllAssembly { get; set; }

        /// <summary>
        /// With useDefultResource true the main project namespace is the prefix; with false the
        /// library assembly name is used, or the main namespace when CurrentDllAssembly is unset.
        /// </summary>
        private static string GetResourcePath(string fileName, string fileType, bool useDefultResource = true)
        {
            var currentAssembly = useDefultResource ? MainProjectNamespace : CurrentDllAssembly != null ? CurrentDllAssembly.GetName().Name : MainProjectNamespace;
            var styleName = GetStyleElement<string>("StyleName");
            // E.g. namespace "App", StyleName "Dark", Icons, "menu.png" gives
            // "App.Resources.Dark.Icons.menu.png" if that resource is embedded.
            var resourcePath = $"{ currentAssembly}.Resources.{styleName}.{fileType}.{fileName}";
            if (EmbeddedResourceExists(resourcePath, useDefultResource)) return resourcePath;
            // The Default path is returned without checking that it exists.
            resourcePath = $"{currentAssembly}.Resources.Default.{fileType}.{fileName}";
            return resourcePath;
        }
        public static string GetIconPath(string fileName, bool useDefultResource = true)
        {
            return GetResourcePath(fileName, "Icons", useDefultResource);
        }
        public static string GetImagePath(string fileName, bool useDefultResource = true)
        {
            return GetResourcePath(fileName, "Images", useDefultResource);
        }
        public static string GetBackgroundPath(string fileName, bool useDefultResource = true)
        {
            return GetResourcePath(fileName, "Backgrounds", useDefultResource);
        }

        public static ImageSource GetImageSource(string resourceName, bool useDefultResource = true)
        {
            // A bare file name ("sortAsc.png", as the one-argument callers pass it) is taken from the
            // Images folder of the current style; a name built by Get*Path is used as it is.
            if (!resourceName.Contains(".Resources.")) resourceName = GetImagePath(resourceName, useDefultResource);
            // Cache key only; the resource itself is loaded by resourceName alone at the
            // FromResource call below.
            string resultResourceName = $"{ (useDefultResource ? MainProjectNamespace : CurrentDllAssembly != null ? CurrentDllAssembly.GetName().Name : MainProjectNamespace)}.{resourceName}";
            if (ImageSourceDict.ContainsKey(resultResourceName))
            {
                return ImageSourceDict[resultResourceName];
            }
            var result = ImageSource.FromResource(resourceName, useDefultResource ? MainProjectAssembly : CurrentDllAssembly ?? MainProjectAssembly);
            ImageSourceDict.Add(resultResourceName, result);
            // Recurses once: the name is now cached, so the second call returns the stored source.
            return GetImageSource(resourceName, useDefultResource);
        }
        public static ImageSource GetImageSource(string fileName, ResourceType resourceType, bool useDefultResource = true)
        {
            // Any resource type not listed below returns null.
            switch (resourceType)
            {
                // The further sources share the three folders: navigation and list icons with
                // Icons, pictures and logos with Images, page backgrounds with Backgrounds.
                case ResourceType.Core:
                case ResourceType.ListPage:
                case ResourceType.PopUp:
                case ResourceType.Icon: return GetImageSource(GetIconPath(fileName, useDefultResource), useDefultResource);
                case ResourceType.Images:
                case ResourceType.ContentImage:
                case ResourceType.LocalImage:
                case ResourceType.Local:
                case ResourceType.Assets:
                case ResourceType.General:
                case ResourceType.MainProject:
                case ResourceType.SharedMobileResources:
                case ResourceType.Image: return GetImageSource(GetImagePath(fileName, useDefultResource), useDefultResource);
                case ResourceType.MobilePluginJalsarel:
                case ResourceType.Background: return GetImageSource(GetBackgroundPath(fileName, useDefultResource), useDefultResource);
                default: return null;
            }
        }

        private static bool EmbeddedResourceExists(string resourceName, bool useDefaultResource = true)
        {
            // Same assembly choice as GetResourcePath, so a name is checked in the assembly it
            // would be loaded from.
            var allResources = useDefaultResource ? MainProjectAssembly.GetManifestResourceNames() : CurrentDllAssembly != null ? CurrentDllAssembly.GetManifestResourceNames() : MainProjectAssembly.GetManifestResourceNames();
            if (allResources == null || allResources.Length == 0) return false;
            return allResources.Contains(resourceName);
        }

        public static void AddDictionary(ResourceDictionary resourceDictionary)
        {
            if (resourceDictionary == null || resourceDictionary.Count == 0) return;
            // Each pair goes through AddStyleElement, so null values are skipped and existing keys
            // are overwritten.
            foreach (var item in resourceDictionary) AddStyleElement(item.Key, item.Value);
        }
        public static void AddStyleElement(string key, object value)
        {
            if (string.IsNullOrEmpty(key) || value == null) return;
            if (StyleDictionary.ContainsKey(key)) StyleDictionary.Remove(key);
            StyleDictionary.Add(key, value);
        }
        public static T GetStyleElement<T>(string key)
        {
            if (StyleDictionary.ContainsKey(key) == false) throw new KeyNotFoundException();
            // Only an exact runtime type match is returned; any other type yields default(T), e.g.
            // null for string.
            if (StyleDictionary[key].GetType().Equals(typeof(T))) return (T)StyleDictionary[key];
            return default(T);
        }
    }
}
