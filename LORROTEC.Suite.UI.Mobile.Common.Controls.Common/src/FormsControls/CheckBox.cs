/*
 * A tappable check box built from one Label whose text is a ballot-box character. The bindable
 * IsChecked property holds the only state, and its change callback redraws the label and notifies
 * subscribers.
 */
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Controls.FormsControls
{
    /// <summary>
    /// A box that a tap ticks or clears. Every change of IsChecked, by tap or by code, raises
    /// CheckedChanged with the new state.
    /// </summary>
    public class CheckBox : ContentView
    {
        public delegate void OnCheckChanged(CheckChangedArgs args);

        public class CheckChangedArgs
        {
            public bool IsChecked { get; private set; }

            public CheckChangedArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }
        }

        /// <summary>
        /// Defaults to false and binds two-way, so a tap writes back to the bound source. The
        /// callback runs only when the value actually differs, so setting the same value again
        /// redraws nothing and raises no event.
        /// </summary>
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(
            nameof(IsChecked), typeof(bool), typeof(CheckBox), false, BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => ((CheckBox)bindable).OnIsCheckedChanged((bool)newValue));

        public event OnCheckChanged CheckedChanged;

        private readonly Label box;

        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        public CheckBox()
        {
            // Starts with the unchecked glyph to match the false default, because the callback
            // never runs for the default value.
            box = new Label
            {
                Text = BoxText(false),
                FontSize = 22,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            Content = box;
            // A tap on a disabled box does nothing, but code can still set IsChecked while it is
            // disabled.
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => { if (IsEnabled) IsChecked = !IsChecked; }) });
        }

        private void OnIsCheckedChanged(bool isChecked)
        {
            box.Text = BoxText(isChecked);
            // The glyph is updated before subscribers run, so handlers already see the new state
            // drawn.
            CheckedChanged?.Invoke(new CheckChangedArgs(isChecked));
        }

        private static string BoxText(bool isChecked)
        {
            return isChecked ? "\u2611" : "\u2610";
        }
    }
}
