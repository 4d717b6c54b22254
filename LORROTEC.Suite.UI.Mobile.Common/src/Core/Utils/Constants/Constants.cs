/*
 * Holds the constant strings and numbers shared across the mobile UI: a messaging channel name, a
 * photo date pattern, store links, a coordinate pair and resource keys. The nested classes group
 * them and are reached through Constants.
 */
namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils
{
    /// <summary>
    /// Shared constants; the nested types are reached as Constants.X (or with
    /// "using static ...Core.Utils.Constants").
    /// </summary>
    public static partial class Constants
    {
        /// <summary>
        /// The MessagingCenter channel the main application listens on (BasePage.SendMessage).
        /// </summary>
        public const string MainAppTag = "MainApp";

    public class ContantsSettings
    {
        /// <summary>
        /// Unlike the other values this is a mutable static field, so changing it at run time
        /// affects every later reader. The pattern gives a four-digit year, then month and day,
        /// separated by hyphens.
        /// </summary>
        public static string PhotoDateFormat = "yyyy-MM-dd";
    }

    public class Links
    {
        /// <summary>
        /// These are const, so their values are copied into the code that uses them, and any
        /// assembly that references them must be rebuilt after a change.
        /// </summary>
        public const string AppStoreLink = "https://itunes.apple.com/us/app/field-app/id0000000000?l=pl&ls=1&mt=8";
        public const string GooglePlayLink = "https://play.google.com/store/apps/details?id=com.example.fieldapp";
    }

    public class Values
    {
        /// <summary>
        /// Together with the next value this forms one latitude and longitude pair, in decimal
        /// degrees.
        /// </summary>
        public const double VELVIRALatitude = 50.3220236;
        public const double VELVIRALongitude = 18.6098601;
    }

    public class ResourceKey
    {
        /// <summary>
        /// Each value repeats its constant's name, and a lookup by one of these keys finds a
        /// resource only if one with that exact string key exists.
        /// </summary>
        public const string StyleName = "StyleName";
        public const string CompanyColorAlpha = "CompanyColorAlpha";

        public const string PrimaryAlpha = "PrimaryAlpha";
        public const string WhiteAlpha = "WhiteAlpha";
        public const string WhiteAlphaHalfTransparent = "WhiteAlphaHalfTransparent";

        public const string Primary = "Primary";
        public const string PrimaryDark = "PrimaryDark";
        public const string Accent = "Accent";

        public const string LightBackgroundColor = "LightBackgroundColor";
        public const string DarkBackgroundColor = "DarkBackgroundColor";

        public const string MediumGrayTextColor = "MediumGrayTextColor";
        public const string LightTextColor = "LightTextColor";

        public const string CompanyColor = "CompanyColor";
        public const string MeterDeviceStatusColor = "MeterDeviceStatusColor";

        public const string IndicatorBackground = "IndicatorBackground";
        public const string PageTitle = "PageTitle";
        public const string RemarksLabel = "RemarksLabel";
        public const string HeaderSmallLabelSpecial = "HeaderSmallLabelSpecial";
        
        public const string RemarksOnTop = "RemarksOnTop";
        public const string RemarksOnBottom = "RemarksOnBottom";
        public const string DescriptionOnTop = "DescriptionOnTop";
        public const string DescriptionOnBottom = "DescriptionOnBottom";


    }

    }
}
