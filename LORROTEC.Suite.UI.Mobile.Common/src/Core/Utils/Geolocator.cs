using System;
using System.Threading;
using System.Threading.Tasks;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;

namespace LORROTEC.Suite.UI.Mobile.Common.Core.Utils
{
    /// <summary>
    /// Asks the device GPS for the current position once, in the background. The result (null when
    /// there is no fix, the request fails or it is cancelled) comes through PositionOccured, and
    /// PositionOccuredEvent is set when the request is over, so a page can poll it with WaitOne(0).
    /// </summary>
    public class Geolocator
    {
        /// <summary>
        /// How long the GPS is given to find a position.
        /// </summary>
        private static readonly TimeSpan PositionTimeout = TimeSpan.FromSeconds(60);

        private CancellationTokenSource cancellationTokenSource;

        public event EventHandler<Position> PositionOccured;

        public ManualResetEvent PositionOccuredEvent { get; } = new ManualResetEvent(false);

        public Position Position { get; private set; }

        public async Task GetPositionAsync()
        {
            cancellationTokenSource = new CancellationTokenSource();
            cancellationTokenSource.CancelAfter(PositionTimeout);
            Position position = null;
            try
            {
                CancellationToken token = cancellationTokenSource.Token;
                // Run off the caller's thread, so the caller finishes its own setup before the
                // result is reported.
                position = await Task.Run(() => CrossGeolocator.Current.GetPositionAsync(PositionTimeout, token));
                if (position != null)
                {
                    MobileLogger.Log(EventID.Core.Geolocator.CurrentCoordinates, MobileLogger.Params(position.Latitude, position.Longitude));
                }
            }
            catch (OperationCanceledException)
            {
                position = null;
            }
            catch (Exception ex)
            {
                MobileLogger.Log(EventID.Core.Exception, ex);
                position = null;
            }

            Position = position;
            PositionOccuredEvent.Set();
            PositionOccured?.Invoke(this, position);
        }

        /// <summary>
        /// Stops waiting for the GPS; PositionOccured then reports null.
        /// </summary>
        public void Cancel()
        {
            cancellationTokenSource?.Cancel();
        }
    }
}
