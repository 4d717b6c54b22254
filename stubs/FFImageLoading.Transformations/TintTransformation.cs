// Stand-in for the FFImageLoading.Transformations package (not served here): TintTransformation,
// as used by 006 NavigationBar.xaml (x:Name CT_*, EnableSolidColor) and 012 LocationList/LocationDetails
// (new(), new(hexColor), HexColor, EnableSolidColor).
using FFImageLoading.Work;

namespace FFImageLoading.Transformations
{
    /// <summary>
    /// Tints an image with a colour given as a hex string ("#RRGGBB" or "#AARRGGBB"). With
    /// EnableSolidColor the whole image takes the colour; otherwise the colour is blended in.
    /// </summary>
    public class TintTransformation : ITransformation
    {
        public TintTransformation()
        {
        }

        public TintTransformation(string hexColor)
        {
            HexColor = hexColor;
        }

        public string HexColor { get; set; }

        public bool EnableSolidColor { get; set; }
    }
}
