/*
 * Resizes image bytes asynchronously to a given width and height, and reads an image's size.
 */
using System.Threading.Tasks;

namespace LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces
{
    public interface IImageResizer
    {
        Task<byte[]> ResizeImage(byte[] imageData, float width, float height);
        System.Drawing.Size GetImageSIze(byte[] imageData);
    }
}
