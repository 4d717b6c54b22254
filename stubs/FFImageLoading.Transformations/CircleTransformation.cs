// Stand-in for the FFImageLoading.Transformations package (not served here): CircleTransformation,
// as used by 009 TakePhotoPage.xaml (<fftransformations:CircleTransformation />).
using FFImageLoading.Work;

namespace FFImageLoading.Transformations
{
    /// <summary>
    /// Crops an image to a circle.
    /// </summary>
    public class CircleTransformation : ITransformation
    {
    }
}
