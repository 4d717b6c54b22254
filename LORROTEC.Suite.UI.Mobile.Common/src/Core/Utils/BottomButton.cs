using System;
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils
{
    /// <summary>
    /// One button of a page's bottom menu: an image placed in the grid column of its index and named
    /// by that index (StyleId), with the action run when it is tapped. BasePage adds Button to its
    /// "BottomButtonGrid" and wires Click to a tap.
    /// </summary>
    public class BottomButton
    {
        /// <summary>
        /// The height of the bottom menu row (BasePage.BottomButtonHeight).
        /// </summary>
        private const double ButtonHeight = 32;

        public int Index { get; private set; }

        /// <summary>
        /// The view shown in the menu; BasePage finds it by StyleId and handles it as a CachedImage.
        /// </summary>
        public View Button { get; private set; }

        /// <summary>
        /// Runs when the button is tapped; null keeps the button without an action.
        /// </summary>
        public Action<View, object> Click { get; set; }

        public BottomButton(int index)
        {
            Index = index;

            Button = new CachedImage
            {
                StyleId = index.ToString(),
                HeightRequest = ButtonHeight,
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            Button.SetValue(Grid.ColumnProperty, index);
        }

        /// <summary>
        /// Sets the image the button shows.
        /// </summary>
        public void GenerateButton(ImageSource imageSource)
        {
            ((CachedImage)Button).Source = imageSource;
        }
    }
}
