/*
 * Collects the local machine's Ethernet IPv4 addresses into a shared static table for later
 * lookup. LocalNetIntf_Search scans every network interface, keeps those whose type is Ethernet,
 * and writes one row per IPv4 unicast address holding MAC, name, description, address and mask;
 * GetNetIntfNum then tells callers how many rows are current.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace Obledex.Communication.Application
{
    /// <summary>
    /// Network Interface
    /// update@2014/9/17
    ///  - remove un-used code.
    ///  
    ///update@2014/9/12
    /// - Separate LocalIntf code from COMMUNICATION.cs to NetworkInterface.cs.
    /// </summary>

    public static class CommunicationFunction
    {
        // Array index define
        public static readonly int MAC = 0;
        public static readonly int NAME = 1;
        public static readonly int DESCRIPTION = 2;
        public static readonly int IP_ADDRESS = 3;
        public static readonly int MASK = 4;
        /// <summary>
        /// Number of valid rows in GetNetIntfInfo; rows at or past this index may still hold
        /// entries from an earlier, longer search.
        /// </summary>
        public static int GetNetIntfNum = 0;
        /// <summary>
        /// Ten rows, one per IPv4 address found, with five columns indexed by the constants above.
        /// </summary>
        public static String[,] GetNetIntfInfo = new String[10, 5];

        //Function Name: LocalNetIntf_Search
        //Purpose: Search PC loacl host network interface and save information for later use
        public static int LocalNetIntf_Search()
        {
            // Reset so each search refills the table from row 0.
            GetNetIntfNum = 0;
            foreach (NetworkInterface item in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Compares the enum's name, so wireless, loopback and other interface types are
                // skipped.
                if (item.NetworkInterfaceType.ToString().Equals("Ethernet"))
                {
                    IPInterfaceProperties IPInfo = item.GetIPProperties();
                    IPv4InterfaceProperties IPv4Info = IPInfo.GetIPv4Properties();

                    foreach (UnicastIPAddressInformation UnicastIP in IPInfo.UnicastAddresses)
                    {
                        // An interface with two IPv4 addresses yields two rows that share MAC,
                        // name and description.
                        if (UnicastIP.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        {
                            PhysicalAddress phyAddress = item.GetPhysicalAddress();
                            GetNetIntfInfo[GetNetIntfNum, MAC] = phyAddress.ToString();
                            GetNetIntfInfo[GetNetIntfNum, NAME] = item.Name;
                            GetNetIntfInfo[GetNetIntfNum, DESCRIPTION] = item.Description;
                            GetNetIntfInfo[GetNetIntfNum, IP_ADDRESS] = UnicastIP.Address.ToString();
                            GetNetIntfInfo[GetNetIntfNum, MASK] = UnicastIP.IPv4Mask.ToString();
                            GetNetIntfNum++;
                        }
                    }
                }
            }

            // Returns 0 whatever was found; callers read the count from GetNetIntfNum.
            return 0;
        }
    }

}
