/*
 * Captures a screenshot asynchronously and returns it as bytes.
 */
using System.Threading.Tasks;

namespace LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces
{
    public interface IScreenshotManager
    {
        Task<byte[]> CaptureAsync();
    }
}
