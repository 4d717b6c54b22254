// Resource ids of the Android head, in the form the Android build generates from Resources/
// (Resources/layout/Tabbar.axml and Toolbar.axml).
namespace LORROTEC.Suite.UI.Mobile.SITA2Installation.Droid
{
    public partial class Resource
    {
        public partial class Layout
        {
            // aapt-assigned
            public const int Tabbar = 2131427328;
            // aapt-assigned
            public const int Toolbar = 2131427329;
        }
    }
}
