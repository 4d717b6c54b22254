/*
 * Code-behind for a XAML resource dictionary whose compiled markup supplies its resources when
 * constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LORROTEC.Suite.UI.Mobile.SITA2Installation.Resources.Default
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Style : ResourceDictionary
    {
        public Style()
        {
            // Loads the resources declared in the XAML markup.
            InitializeComponent();
        }
    }
}
