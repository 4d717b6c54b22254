using System.Collections.Generic;
using System.Linq;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using FFImageLoading.Work;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Mobile.Common.Controls.FormsControls
{
    /// <summary>
    /// A CachedImage drawn in one colour. TintHexColor ("#RRGGBB" or "#AARRGGBB") is written into
    /// the image's TintTransformation; an empty colour removes the tint so the image shows its
    /// own colours.
    /// </summary>
    public class TintedCachedImage : CachedImage
    {
        public static readonly BindableProperty TintHexColorProperty = BindableProperty.Create(
            nameof(TintHexColor), typeof(string), typeof(TintedCachedImage), null,
            propertyChanged: (bindable, oldValue, newValue) => ((TintedCachedImage)bindable).ApplyTint());

        public string TintHexColor
        {
            get { return (string)GetValue(TintHexColorProperty); }
            set { SetValue(TintHexColorProperty, value); }
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // A transformation list set after the colour (XAML sets it as a child element) gets
            // the colour as well.
            if (propertyName == TransformationsProperty.PropertyName && !applyingTint)
                ApplyTint();
        }

        private bool applyingTint;

        private void ApplyTint()
        {
            List<ITransformation> transformations = new List<ITransformation>(Transformations ?? new List<ITransformation>());
            if (string.IsNullOrEmpty(TintHexColor))
            {
                transformations.RemoveAll(t => t is TintTransformation);
            }
            else
            {
                List<TintTransformation> tints = transformations.OfType<TintTransformation>().ToList();
                if (tints.Count == 0)
                    transformations.Add(new TintTransformation(TintHexColor) { EnableSolidColor = true });
                foreach (TintTransformation tint in tints)
                    tint.HexColor = TintHexColor;
            }

            // A new list instance tells the image to load again with the changed transformations.
            applyingTint = true;
            try { Transformations = transformations; }
            finally { applyingTint = false; }
        }
    }
}
