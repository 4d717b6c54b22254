// Stand-in for the CarouselView.FormsPlugin package (not served here): the carousel of 012
// LocationDetails (`using CarouselView.FormsPlugin.Abstractions`; CarouselMeter with ItemsSource,
// ItemTemplate and the PositionSelected event handled as (object, SelectedPositionChangedEventArgs)).
// It is a Xamarin.Forms CarouselView (items, template and Position are its own) that reports each
// newly selected position through PositionSelected.
using Xamarin.Forms;

namespace CarouselView.FormsPlugin.Abstractions
{
    public class CarouselViewControl : Xamarin.Forms.CarouselView
    {
        public CarouselViewControl()
        {
            PositionChanged += (sender, e) => PositionSelected?.Invoke(this, new SelectedPositionChangedEventArgs(e.CurrentPosition));
        }

        /// <summary>
        /// Raised when another item has become the current one; SelectedPosition is its index.
        /// </summary>
        public event System.EventHandler<SelectedPositionChangedEventArgs> PositionSelected;
    }
}
