using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using Xamarin.Forms.Xaml;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.DeviceIoTSignal.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetectionSignal : BasePage, IBasePage
    {
    }
}
