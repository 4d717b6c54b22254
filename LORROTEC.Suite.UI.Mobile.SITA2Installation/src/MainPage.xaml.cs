/*
 * A content page that loads its XAML and writes an entry through the shared mobile logger when it
 * is constructed.
 */
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.SITA2Installation {
    public partial class MainPage : ContentPage {
        #region Constructors
        public MainPage () {
            InitializeComponent ();

            Common.Logger.MobileLogger.Log (Common.Logger.EventID.Views.BasePage.EnterFunction);
        }
        #endregion
    }
}
