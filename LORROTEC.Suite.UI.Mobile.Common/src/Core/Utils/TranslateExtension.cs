/*
 * Supplies localized strings from up to three static ResourceManagers: the XAML markup extension
 * reads only the main one, while GetString tries plugin, main and then local resources.
 */
using System;
using System.Globalization;
using System.Resources;
using LORROTEC.Suite.UI.Business.Components.CORE;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils
{
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension
    {

        public static System.Resources.ResourceManager ResourceManager { get; set; }
        public static System.Resources.ResourceManager LocalResourceManager { get; set; }
        public static System.Resources.ResourceManager PluginResourceManager { get; set; }
        public string Text { get; set; }


        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Text == null)
                return null;

            // A missing manager or key gives an empty string in XAML rather than null.
            return ResourceManager?.GetString(Text, CultureInfo.CurrentUICulture) ?? string.Empty;
        }

        public static string GetString(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                throw new ArgumentNullException(nameof(name));

            // The business-layer culture is used here, not CultureInfo.CurrentUICulture as in
            // ProvideValue.
            var culture = BaseComponent.CultureInfo;

            var value = PluginResourceManager?.GetString(name, culture);
            // Whitespace-only results count as missing and fall through to the next manager.
            if (!string.IsNullOrWhiteSpace(value))
                return value;

            value = ResourceManager?.GetString(name, culture);
            if (!string.IsNullOrWhiteSpace(value))
                return value;

            value = LocalResourceManager?.GetString(name, culture);

            // The local result is returned as it is, so null is possible when no manager has the
            // name.
            return value;
        }
    }
}
