using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using Xamarin.Forms;
using ControlsCommon = LORROTEC.Suite.UI.Mobile.Common.Controls.Common;
using ControlsMap = LORROTEC.Suite.UI.Mobile.Common.Controls.Map;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Location.Views
{
    public partial class LocationDetails : BasePage, IBasePage
    {
        // Views built by InitializeComponent (LocationDetails.PageEvents) and registered there under these names.
        private ControlsCommon.NavigationBar NavigationBar;
        private CarouselView.FormsPlugin.Abstractions.CarouselViewControl CarouselMeter;
        private ControlsCommon.ActivityIndicator ActivityIndicatorGrid;
        private ControlsMap.MapWebView MapView;

        /// <summary>
        /// Loads one row of a meter's values list (bindings Descr and Value) for the carousel item
        /// template of CarouselTemplateLoader; parentValues holds the enclosing elements, innermost first.
        /// </summary>
        private sealed class ValueRowTemplateLoader
        {
            internal object[] parentValues;
            internal LocationDetails root;

            internal object LoadDataTemplate()
            {
                return CreateDetailItemTemplate().CreateContent();
            }
        }
    }
}
