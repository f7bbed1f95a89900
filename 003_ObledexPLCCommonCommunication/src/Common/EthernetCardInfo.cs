namespace Obledex.PLC.Common.Communication.Common
{
    using System;
    using System.Collections.Generic;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;

    public static class EthernetCardInfo {
        /// <summary>
        /// Gets all network interface info.
        /// </summary>
        /// <returns>All network interface info.</returns>
        public static List<NetworkInterface> GetAllEthernetCardInfo() {
            // Only Ethernet and Wi-Fi adapters are returned, in any state. Loopback, tunnel and
            // other types are left out.
            List<NetworkInterface> nicList = new List<NetworkInterface>();

            foreach (NetworkInterface n in NetworkInterface.GetAllNetworkInterfaces()) {
                if (n.NetworkInterfaceType == NetworkInterfaceType.Ethernet ||
                    n.NetworkInterfaceType == NetworkInterfaceType.Wireless80211) {
                    nicList.Add(n);
                }
            }

            return nicList;
        }

        /// <summary>
        /// Checks whether the specified IP is connectable.
        /// </summary>
        /// <param name="ip">The IP for checking.</param>
        /// <returns>
        /// <c>true</c> if the IP is connectable; otherwise, <c>false</c>.
        /// </returns>
        public static bool CheckIPWork(String ip) {
            if (String.IsNullOrEmpty(ip)) return false;

            List<NetworkInterface> nicList = GetAllEthernetCardInfo();
            foreach (NetworkInterface n in nicList) {
                // Mono reports Unknown for every adapter on Linux.
                if (n.OperationalStatus == OperationalStatus.Up || n.OperationalStatus == OperationalStatus.Unknown) {
                    foreach (UnicastIPAddressInformation ipInfo in n.GetIPProperties().UnicastAddresses) {
                        if (ipInfo.Address.AddressFamily == AddressFamily.InterNetwork) {
                            var ipAddr = ipInfo.Address.ToString();
                            if (ipAddr.Equals(ip)) return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the IP address according to the MAC address of a network interface.
        /// </summary>
        /// <param name="mac">The MAC address of a network interface.</param>
        /// <returns>The IP address if exist; otherwise, <c>null</c>.</returns>
        public static String GetIPAddrByEthCardMAC(String mac) {
            if (String.IsNullOrEmpty(mac)) return null;

            // Colons are removed and letters are made upper case to match
            // PhysicalAddress.ToString, so "aa:bb:cc:dd:ee:ff" becomes "AABBCCDDEEFF". Dashes are
            // not removed.
            mac = mac.Replace(":", String.Empty).ToUpperInvariant();

            List<NetworkInterface> nicList = GetAllEthernetCardInfo();
            foreach (NetworkInterface n in nicList) {
                var address = n.GetPhysicalAddress().ToString().ToUpperInvariant();
                if (address.Equals(mac)) {
                    foreach (UnicastIPAddressInformation ipInfo in n.GetIPProperties().UnicastAddresses) {
                        if (ipInfo.Address.AddressFamily==AddressFamily.InterNetwork) {
                            // The first IPv4 address on the first adapter that matches is
                            // returned. The adapter may be up or down.
                            return ipInfo.Address.ToString();
                        }
                    }
                }
            }
            return null;
        }
    }
}
