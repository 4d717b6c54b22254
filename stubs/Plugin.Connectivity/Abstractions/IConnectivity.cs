// Stand-in for the Xam.Plugin.Connectivity package (not served here): the connectivity service
// behind CrossConnectivity.Current.
namespace Plugin.Connectivity.Abstractions
{
    public interface IConnectivity
    {
        /// <summary>
        /// Whether the device is on a network.
        /// </summary>
        bool IsConnected { get; }
    }
}
