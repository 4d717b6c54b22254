namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils
{
    /// <summary>
    /// Translated texts for XAML bindings ({x:Static ResourceManager.Instance}, Path=Key); each
    /// property reads its own key through TranslateExtension.GetString. Pages reach the same texts
    /// through BasePage.ResourceManager ({Binding Source={x:Reference page}, Path=ResourceManager.Key}).
    /// </summary>
    public class ResourceManager
    {
        public static ResourceManager Instance { get; } = new ResourceManager();

        public string CheckingGPSCoordinates => TranslateExtension.GetString(nameof(CheckingGPSCoordinates));

        public string WorkOrderCountInRadius => TranslateExtension.GetString(nameof(WorkOrderCountInRadius));

        public string WorkOrderList => TranslateExtension.GetString(nameof(WorkOrderList));

        public string ContactUs => TranslateExtension.GetString(nameof(ContactUs));

        public string SelectLocation => TranslateExtension.GetString(nameof(SelectLocation));

        public string Back => TranslateExtension.GetString(nameof(Back));

        public string Continue => TranslateExtension.GetString(nameof(Continue));
    }
}
