// Stand-in for the Rg.Plugins.Popup package (not served here): PopupPage, the base of 009 ProgressPopUp
// (and ImagePopUp); its XAML sets PopupPage.Resources and PopupPage.Animation, its code overrides
// OnBackButtonPressed and OnBackgroundClicked.
using Rg.Plugins.Popup.Interfaces.Animations;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    /// <summary>
    /// A page shown above the current page. The stand-in shows it as a modal page of the application
    /// (see Services.PopupNavigation).
    /// </summary>
    public class PopupPage : ContentPage
    {
        public static readonly BindableProperty AnimationProperty = BindableProperty.Create(
            nameof(Animation), typeof(IPopupAnimation), typeof(PopupPage), null);

        /// <summary>
        /// How the popup comes in and goes out.
        /// </summary>
        public IPopupAnimation Animation
        {
            get { return (IPopupAnimation)GetValue(AnimationProperty); }
            set { SetValue(AnimationProperty, value); }
        }

        /// <summary>
        /// Called when the area around the popup is tapped; returning true closes the popup.
        /// </summary>
        protected virtual bool OnBackgroundClicked()
        {
            return true;
        }
    }
}
