// Stand-in for the Xam.Plugin.Connectivity package (not served here): CrossConnectivity.Current.IsConnected,
// read by 009 BasePage.IsOnline, 011 DetectionSignalPage.Scanning and 018 EVAService.
// It asks this machine's network interfaces. The setting LORROTEC_CONNECTIVITY=online|offline
// overrides the answer (e.g. to run the offline jobs on a connected machine).
using System;
using System.Linq;
using System.Net.NetworkInformation;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        private static readonly Lazy<IConnectivity> implementation = new Lazy<IConnectivity>(() => new ConnectivityImplementation());

        public static IConnectivity Current => implementation.Value;

        private class ConnectivityImplementation : IConnectivity
        {
            public const string SettingName = "LORROTEC_CONNECTIVITY";

            /// <summary>
            /// True when a network interface other than loopback is up, unless the setting says
            /// online or offline.
            /// </summary>
            public bool IsConnected
            {
                get
                {
                    string setting = Environment.GetEnvironmentVariable(SettingName)?.Trim();
                    if (string.Equals(setting, "online", StringComparison.OrdinalIgnoreCase))
                        return true;
                    if (string.Equals(setting, "offline", StringComparison.OrdinalIgnoreCase))
                        return false;

                    try
                    {
                        return NetworkInterface.GetAllNetworkInterfaces().Any(n =>
                            n.OperationalStatus == OperationalStatus.Up &&
                            n.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                            n.NetworkInterfaceType != NetworkInterfaceType.Tunnel);
                    }
                    catch (NetworkInformationException)
                    {
                        return false;
                    }
                }
            }
        }
    }
}
