// Stand-in for the FFImageLoading package (not served here): FFImageLoading.Work.ITransformation,
// the element type of CachedImage.Transformations (List<ITransformation>, parts 009, 012).
namespace FFImageLoading.Work
{
    /// <summary>
    /// A change applied to a loaded image. The stand-in keeps transformations as data on the image.
    /// </summary>
    public interface ITransformation
    {
    }
}
