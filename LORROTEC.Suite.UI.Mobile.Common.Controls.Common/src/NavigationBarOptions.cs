using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Controls.Common
{
    /// <summary>
    /// Everything NavigationBar.SetNavigationBarOption applies to a bar in one call. Pages pass it
    /// to each other through the Intent.
    /// </summary>
    public class NavigationBarOptions
    {
        public string Title { get; set; }
        public FontAttributes TitleFontAttributes { get; set; }
        // The title shows unless the options hide it.
        public bool TitleIsVisible { get; set; } = true;
        public Thickness TitleLabelMargin { get; set; }
        public Style TitleStyle { get; set; }
        // Null keeps the alignment the bar already has.
        public Alignment? TitleAlignment { get; set; }

        public string AdditionalTitle { get; set; }
        public bool AdditionalTitleIsVisible { get; set; }
        public FontAttributes AdditionalTitleFontAttributes { get; set; }
        public double AdditionalTitleFontSize { get; set; }
        public Style AdditionalTitleStyle { get; set; }

        public ImageSource AdditionalImage { get; set; }
        public string AdditionalImageColor { get; set; }
        public ImageSource RightImage { get; set; }
        public string RightImageColor { get; set; }
        public ImageSource LeftImage { get; set; }
        public string LeftImageColor { get; set; }
        public ImageSource ArrowImage { get; set; }
        public string ArrowColor { get; set; }

        public CachedImageOptions Button01Options { get; set; }
        public CachedImageOptions NavigationArrorOptions { get; set; }
        public Grid MainGridOptions { get; set; }

        public bool SetDefaultMainGridColor { get; set; }
        public bool UseTitleAsAdditionalTitle { get; set; }
        public bool IsInstallationProgressBarVisible { get; set; }
        public NavigationBarStyle NavigationBarStyle { get; set; }
    }
}
