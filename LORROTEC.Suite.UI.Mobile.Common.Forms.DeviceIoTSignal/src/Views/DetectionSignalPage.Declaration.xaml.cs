using LORROTEC.Suite.UI.Mobile.Common.Core;
using LORROTEC.Suite.UI.Mobile.Common.Core.Interfaces;
using Xamarin.Forms.Xaml;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.DeviceIoTSignal.Views
{
    public partial class DetectionSignal : BasePage, IBasePage
    {
    }
}
