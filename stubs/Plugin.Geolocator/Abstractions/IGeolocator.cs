// Stand-in for the Xam.Plugin.Geolocator package (not served here): IGeolocator.GetPositionAsync,
// called by 012 SelectLocation.DataLoading as GetPositionAsync(timeout: ...) and GetPositionAsync(cancelToken: ...).
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Plugin.Geolocator.Abstractions
{
    public interface IGeolocator
    {
        /// <summary>
        /// Gets the current position, or null when there is no fix.
        /// </summary>
        Task<Position> GetPositionAsync(TimeSpan? timeout = null, CancellationToken? cancelToken = null, bool includeHeading = false);
    }
}
