/*
 * Reads the COMMGR driver configuration file DriverInfo.dri and answers lookups about the drivers
 * it lists: names and IDs, interface type, remote IP and port entries, network card details,
 * serial port number and timeout settings. Each query first finds the file with GetDriverInfoPath,
 * which tries the roaming AppData folder, then the install folder from the registry, then its
 * VirtualStore mirror. It then parses the file through LoadDriverInfoXml into the shared static
 * xdoc element and runs LINQ queries over the root's child elements, matching drivers by their
 * DriverID or DriverName attribute. Most queries load the file only while xdoc is null, but
 * GetDriverNameList, GetDriverNameAndIdList and GetLocalIpAddress re-read it on every call. Start
 * launches the COMMGR program when its main window is not found.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Obledex.PLC.Common.Utility.Extension;
using Microsoft.Win32;

namespace Obledex.PLC.Common.Utility {
    public static class CommgrSetInfo {

        /// <summary>
        /// The numeric values are what the CommInterface attribute of a driver element holds;
        /// GetDriverType and GetDriverInterface turn that attribute into a member by value. No
        /// member has the values 4 or 10, and AS300_SIMULATOR (11) is declared before
        /// AS200_SIMULATOR (12), so declaration order is not value order. The Display names are
        /// text labels for each interface.
        /// </summary>
        public enum DriverInterface {
            [Display(Name = "RS232/422/485")]
            RS232_RS422_RS485 = 1,
            [Display(Name = "USB (Virtual COM)")]
            USB_VIRTUAL_COM,
            [Display(Name = "Ethernet")]
            ETHERNET,
            [Display(Name = "DirectLink (USB)")]
            DIRECTLINK_USB = 5,
            [Display(Name = "DirectLink (Ethernet)")]
            DIRECTLINK_ETHERNET,
            [Display(Name = "DVP Simulator")]
            DVP_SIMULATOR,
            [Display(Name = "AH5x0 Simulator")]
            AH5X0_SIMULATOR,
            [Display(Name = "AH5x1 Simulator")]
            AH5X1_SIMULATOR,
            [Display(Name = "AS200 Simulator")]
            AS200_SIMULATOR = 12,
            [Display(Name = "AS300 Simulator")]
            AS300_SIMULATOR = 11,
            [Display(Name = "Unknown")]
            UNKNOWN = 999,
        }

        /// <summary>
        /// Root element of the last successfully parsed DriverInfo.dri, shared by every query in
        /// the class. It stays null until a load succeeds, and a failed reload leaves the previous
        /// value in place.
        /// </summary>
        private static XElement xdoc;

        /// <summary>
        /// Plain holder for one driver's DriverID and DriverName attributes, both kept as the raw
        /// attribute strings.
        /// </summary>
        public class DriverNameIdPair {
            public string DriverID;
            public string DriverName;

            /// <summary>
            /// Returns only DriverName, so anything that renders a pair as text shows the driver
            /// name and not the ID.
            /// </summary>
            public override string ToString() {
                return this.DriverName;
            }
        }

        /// <summary>
        /// Appends each driver's DriverName in document order; the list is not cleared first, so
        /// reusing a filled list adds the names again.
        /// </summary>
        public static bool GetDriverNameList(ref List<string> driverNameList) {

            string path = CommgrSetInfo.GetDriverInfoPath();
            // When no file is found, this returns before the list is created, so a null list
            // passed in stays null.
            if (path == string.Empty)
                return false;
            // Always re-reads the file here, even when xdoc is already set, so this call refreshes
            // the cache that later lookups use.
            CommgrSetInfo.LoadDriverInfoXml(path);
            if (driverNameList == null) {
                driverNameList = new List<string>();
            }
            if (xdoc == null)
                return false;
            // Each direct child of the root is one driver element; a child without a DriverName
            // attribute makes the Value access below throw.
            var driversXmlList = from drivers in xdoc.Elements() select drivers;
            foreach (XElement driversElement in driversXmlList) {
                string driverName = driversElement.Attribute("DriverName").Value;
                driverNameList.Add(driverName);
            }

            return true;
        }


        /// <summary>
        /// Same walk as GetDriverNameList, but it pairs each DriverID with its DriverName; it also
        /// appends without clearing and re-reads the file on every call.
        /// </summary>
        public static bool GetDriverNameAndIdList(ref List<DriverNameIdPair> driverNameList) {

            string path = CommgrSetInfo.GetDriverInfoPath();
            if (path == string.Empty)
                return false;
            CommgrSetInfo.LoadDriverInfoXml(path);
            if (driverNameList == null) {
                driverNameList = new List<DriverNameIdPair>();
            }
            if (xdoc == null)
                return false;
            var driversXmlList = from drivers in xdoc.Elements() select drivers;
            foreach (XElement driversElement in driversXmlList) {
                string driverID = driversElement.Attribute("DriverID").Value;
                string driverName = driversElement.Attribute("DriverName").Value;
                driverNameList.Add(new DriverNameIdPair {
                    DriverID = driverID,
                    DriverName = driverName,
                });
            }

            return true;
        }

        /// <summary>
        /// Looks up the COMMGR install folder from the App Paths "Path" registry value, trying four
        /// keys in order: COMMGR.exe in the native view, COMMGR.exe under Wow6432Node, then
        /// CommMan.exe in both views; the first non-null value wins.
        /// </summary>
        public static bool GetCommgrPath(ref string path) {
            try {
                string fullKeyName = @"HKEY_LOCAL_MACHINE\Software\MicroSoft\Windows\CurrentVersion\App Paths\COMMGR.exe";
                string name = "Path";
                // Registry.GetValue returns the supplied default null when the key or the value is
                // absent, which is what moves the search to the next key.
                string value = (string)Microsoft.Win32.Registry.GetValue(fullKeyName, name, null);
                if (value == null) {
                    fullKeyName = @"HKEY_LOCAL_MACHINE\Software\Wow6432Node\Microsoft\Windows\CurrentVersion\APP Paths\COMMGR.exe";
                    value = (string)Microsoft.Win32.Registry.GetValue(fullKeyName, name, null);
                }
                if (value == null) {
                    fullKeyName = @"HKEY_LOCAL_MACHINE\Software\MicroSoft\Windows\CurrentVersion\App Paths\CommMan.exe";
                    value = (string)Microsoft.Win32.Registry.GetValue(fullKeyName, name, null);
                }
                if (value == null) {
                    fullKeyName = @"HKEY_LOCAL_MACHINE\Software\Wow6432Node\Microsoft\Windows\CurrentVersion\APP Paths\CommMan.exe";
                    value = (string)Microsoft.Win32.Registry.GetValue(fullKeyName, name, null);
                }

                // The ref path is written only on success, so on false the caller's string is left
                // as it was.
                if (value != null) {
                    path = value;
                    return true;
                }
                else return false;

            }
            catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Returns the full path of the first DriverInfo.dri that exists, or string.Empty when none
        /// does; every query checks for that empty string before loading.
        /// </summary>
        public static string GetDriverInfoPath() {
            string path = CommgrSetInfo.GetCommgrRoamingPath();
            path = Path.Combine(path, "DriverInfo.dri");

            if (File.Exists(path))
                return path;

            string commgrRegPath = string.Empty;
            // If the registry holds no install path, the search ends here with an empty result and
            // the VirtualStore location is never tried, because that path is built from the
            // registry value.
            if (CommgrSetInfo.GetCommgrPath(ref commgrRegPath)) {
                string binPath = Path.Combine(commgrRegPath, "DriverInfo.dri");
                if (File.Exists(binPath)) {
                    return binPath;
                }
            }
            else return string.Empty;

            // Last fallback: the same relative folder under the user's LocalApplicationData
            // VirtualStore directory, built by GetCommgrVirtualStorePath.
            string virtualStorePath = CommgrSetInfo.GetCommgrVirtualStorePath(commgrRegPath);
            virtualStorePath = Path.Combine(virtualStorePath, "DriverInfo.dri");
            if (File.Exists(virtualStorePath))
                return virtualStorePath;
            else return string.Empty;
        }

        /// <summary>
        /// Finds the first driver whose DriverName equals the given name exactly (ordinal,
        /// case-sensitive) and parses its DriverID as an int; with duplicate names the first in
        /// document order wins.
        /// </summary>
        public static bool GetDriverIdByDriverName(string driverName, ref int driverId) {
            string path = CommgrSetInfo.GetDriverInfoPath();
            // Unlike the name list methods, this loads the file only when xdoc is still null, so
            // it reads whatever was cached earlier.
            if (path == string.Empty) return false;
            if(xdoc == null)
                CommgrSetInfo.LoadDriverInfoXml(path);

            if (xdoc == null)
                return false;
            var driverIDXmlList = from drivers in xdoc.Elements()
                                  where (string)drivers.Attribute("DriverName") == driverName
                                  select drivers.Attribute("DriverID");

            if (driverIDXmlList.Any()) {
                foreach (XAttribute driverIDAttribute in driverIDXmlList) {
                    // driverId is written only on a match, so callers can preset a sentinel such
                    // as -1 to detect "not found"; a non-numeric DriverID makes int.Parse throw.
                    driverId = int.Parse((string)driverIDAttribute);
                    return true;
                }
            }
            else
                return false;

            return false;
        }
        /// <summary>
        /// Reverse of GetDriverIdByDriverName: the ID is turned into its decimal string and
        /// compared with each DriverID attribute as text, so an attribute such as "05" would not
        /// match 5.
        /// </summary>
        public static bool GetDriverNameByDriverId(int driverId, ref string driverName) {
            string path = CommgrSetInfo.GetDriverInfoPath();
            if (path == string.Empty) return false;
            if (xdoc == null)
                CommgrSetInfo.LoadDriverInfoXml(path);

            if (xdoc == null)
                return false;
            var driverIDXmlList = from drivers in xdoc.Elements()
                                  where (string)drivers.Attribute("DriverID") == driverId.ToString()
                                  select drivers.Attribute("DriverName");

            if (driverIDXmlList.Any()) {
                foreach (XAttribute driverIDAttribute in driverIDXmlList) {
                    driverName = (string)driverIDAttribute;
                    return true;
                }
            }
            else
                return false;

            return false;
        }

        /// <summary>
        /// Fills ipList with one IpAddressInfo per child of the driver's NetInfo element, from its
        /// RemoteIPAddr and RemotePort attributes, then sorts the list by address.
        /// </summary>
        public static bool GetIpList(int driverId, List<IpAddressInfo> ipList, bool sort = true) {
            if (ipList == null) {
                // A null list is a caller error: Debug.Fail reports it in debug builds, and the
                // method returns false in every build.
                Debug.Fail("ipList == null");
                return false;
            }
            // Cleared before any lookup, so on every false return after this point the caller's
            // list is left empty.
            ipList.Clear();
            string path = CommgrSetInfo.GetDriverInfoPath();
            if (path == string.Empty) return false;
            if (xdoc == null)
                CommgrSetInfo.LoadDriverInfoXml(path);

            if (xdoc == null)
                return false;
            var netInfoXmlList = from drivers in xdoc.Elements()
                                 where (string)drivers.Attribute("DriverID") == driverId.ToString()
                                 select drivers.Element("NetInfo");

            // False when no driver element has this ID; a matching driver with no NetInfo child
            // yields a null entry, so the loop below then adds nothing.
            if (!netInfoXmlList.Any()) {
                return false;
            }

            foreach (var netInfo in netInfoXmlList.Elements()) {
                ipList.Add(new IpAddressInfo(
                    netInfo.Attribute("RemoteIPAddr").Value,
                    int.Parse(netInfo.Attribute("RemotePort").Value)));

            }
            ipList.Sort((x, y) => {
                string sc = x.IpAddress + ".";
                string sy = y.IpAddress + ".";
                string left = string.Empty;
                string right = string.Empty;
                for (int i = 0; i < sc.Length && i < sy.Length; i++) {
                    if (sc[i] == '.' && sy[i] == '.') {
                        // Equal octets reset both buffers so the next octet is compared on its
                        // own.
                        if (left == right)
                            left = right = string.Empty;
                        else
                            return int.Parse(left) - int.Parse(right);
                    }
                    else {
                        if (sc[i] == '.')
                            return -1;
                        if (sy[i] == '.')
                            return 1;

                        left += sc[i];
                        right += sy[i];
                    }

                }
                // Reached when one string ends before the other or the two addresses are equal;
                // both cases count as equal.
                return 0;
            });

            return true;
        }

        /// <summary>
        /// Returns the RemotePort of the first NetInfo entry whose RemoteIPAddr is exactly the
        /// given text, or 502 whenever the file, the driver or a matching address is missing.
        /// </summary>
        public static int GetPort(int driverId, string ip) {
            string path = CommgrSetInfo.GetDriverInfoPath();
            System.Collections.Generic.IEnumerable<XElement> netInfoXmlList;
            if (path == string.Empty) return 502;
            if (xdoc == null)
                CommgrSetInfo.LoadDriverInfoXml(path);

            if (xdoc == null)
                return 502;
            netInfoXmlList = from drivers in xdoc.Elements()
                             where (string)drivers.Attribute("DriverID") == driverId.ToString()
                             select drivers.Element("NetInfo");

            if (netInfoXmlList.Any()) {
                foreach (var netInfo in netInfoXmlList.Elements()) {
                    // Plain string equality, so an address written differently, for example with
                    // leading zeros, is not found and the 502 default is returned.
                    if (netInfo.Attribute("RemoteIPAddr").Value.Equals(ip)) {
                        return int.Parse(netInfo.Attribute("RemotePort").Value);
                    }
                }
                return 502;
            }
            else return 502;
        }

        /// <summary>
        /// Returns the RemoteComment of the NetInfo entry that matches both the address and the
        /// port of ipAddressInfo, with the port compared in its decimal text form; every miss
        /// yields string.Empty.
        /// </summary>
        public static string GetRemoteComment(int driverId, IpAddressInfo ipAddressInfo) {
            string path = CommgrSetInfo.GetDriverInfoPath();
            System.Collections.Generic.IEnumerable<XElement> netInfoXmlList;
            if (path == string.Empty) return string.Empty;
            if (xdoc == null)
                CommgrSetInfo.LoadDriverInfoXml(path);

            if (xdoc == null)
                return string.Empty;
            netInfoXmlList = from drivers in xdoc.Elements()
                             where (string)drivers.Attribute("DriverID") == driverId.ToString()
                             select drivers.Element("NetInfo");

            if (netInfoXmlList.Any()) {
                foreach (var netInfo in netInfoXmlList.Elements()) {
                    if (netInfo.Attribute("RemoteIPAddr").Value.Equals(ipAddressInfo.IpAddress) &&
                    netInfo.Attribute("RemotePort").Value.Equals(ipAddressInfo.Port.ToString())) {
                        return netInfo.Attribute("RemoteComment").Value;
                    }
                }
                return string.Empty;
            }
            else return string.Empty;
        }

        /// <summary>
        /// Same address-and-port match as GetRemoteComment, but it returns the RemoteDeviceTypeStr
        /// attribute; a matching entry that lacks that attribute makes the Value access throw.
        /// </summary>
        public static string GetRemoteDeviceTypeStr(int driverId, IpAddressInfo ipAddressInfo) {
            string path = CommgrSetInfo.GetDriverInfoPath();
            System.Collections.Generic.IEnumerable<XElement> netInfoXmlList;
            if (path == string.Empty) return string.Empty;
            if (xdoc == null)
                CommgrSetInfo.LoadDriverInfoXml(path);

            if (xdoc == null)
                return string.Empty;
            netInfoXmlList = from drivers in xdoc.Elements()
                             where (string)drivers.Attribute("DriverID") == driverId.ToString()
                             select drivers.Element("NetInfo");

            if (netInfoXmlList.Any()) {
                foreach (var netInfo in netInfoXmlList.Elements()) {
                    if (netInfo.Attribute("RemoteIPAddr").Value.Equals(ipAddressInfo.IpAddress) &&
                    netInfo.Attribute("RemotePort").Value.Equals(ipAddressInfo.Port.ToString())) {
                        return netInfo.Attribute("RemoteDeviceTypeStr").Value;
                    }
                }
                return string.Empty;
            }
            else return string.Empty;
        }

        /// <summary>
        /// Reads the driver's CommInterface attribute as an integer and casts it to
        /// DriverInterface. The out value starts as UNKNOWN, so a false return always leaves
        /// UNKNOWN. Example: "3" gives ETHERNET.
        /// </summary>
        public static bool GetDriverType(int driverId, out DriverInterface driverType) {
            driverType = DriverInterface.UNKNOWN;
            string path = CommgrSetInfo.GetDriverInfoPath();
            if (path == string.Empty) return false;
            if (xdoc == null)
                CommgrSetInfo.LoadDriverInfoXml(path);

            if (xdoc == null)
                return false;

            var driverIdXmlList = from drivers in xdoc.Elements()
                                  where (string)drivers.Attribute("DriverID") == driverId.ToString()
                                  select drivers.Attribute("CommInterface");

            if (driverIdXmlList.Any()) {
                foreach (XAttribute driverIdXml in driverIdXmlList) {
                    // The cast does not check the value, so a number with no declared member, such
                    // as 4, still comes out as a DriverInterface of that number.
                    driverType = (DriverInterface)int.Parse((string)driverIdXml);
                    return true;
                }
            }
            else
                return false;
            return false;
        }

        /// <summary>
        /// Same lookup as GetDriverType, but Enum.Parse accepts either a member name such as
        /// "ETHERNET" or a numeric string such as "3"; text that is neither makes it throw.
        /// </summary>
        public static bool GetDriverInterface(int driverId, out DriverInterface driverInterface) {
            driverInterface = DriverInterface.UNKNOWN;
            string path = CommgrSetInfo.GetDriverInfoPath();
            if (path == string.Empty) return false;
            if (xdoc == null)
                CommgrSetInfo.LoadDriverInfoXml(path);

            if (xdoc == null)
                return false;

            var driverIdXmlList = from drivers in xdoc.Elements()
                                  where (string)drivers.Attribute("DriverID") == driverId.ToString()
                                  select drivers.Attribute("CommInterface");

            if (driverIdXmlList.Any()) {
                foreach (XAttribute driverIdXml in driverIdXmlList) {
                    driverInterface = (DriverInterface)Enum.Parse(typeof(DriverInterface), driverIdXml.Value);
                    return true;
                }
            }
            else
                return false;
            return false;
        }

        /// <summary>
        /// Returns the EthCardName attribute of the first matching driver's NetInfo element; the
        /// null checks skip drivers that have no NetInfo or no such attribute.
        /// </summary>
        public static bool GetEthCardName(int driverId, out string ethCardName) {
            ethCardName = string.Empty;
            string path = CommgrSetInfo.GetDriverInfoPath();
            System.Collections.Generic.IEnumerable<XElement> netInfoXmlList;
            if (path == string.Empty) return false;
            if (xdoc == null)
                CommgrSetInfo.LoadDriverInfoXml(path);

            if (xdoc == null)
                return false;
            netInfoXmlList = from drivers in xdoc.Elements()
                             where (string)drivers.Attribute("DriverID") == driverId.ToString()
                             select drivers.Element("NetInfo");

            if (netInfoXmlList.Any()) {
                foreach (var netInfo in netInfoXmlList) {
                    if (netInfo != null && netInfo.Attribute("EthCardName") != null) {
                        ethCardName = netInfo.Attribute("EthCardName").Value;
                        return true;
                    }
                }
                return false;
            }
            else return false;
        }

        /// <summary>
        /// Same pattern as GetEthCardName for the MACAddr attribute of NetInfo.
        /// </summary>
        public static bool GetEthCardMacAddress(int driverId, out string ethCardMacAddress) {
            ethCardMacAddress = string.Empty;
            string path = CommgrSetInfo.GetDriverInfoPath();
            System.Collections.Generic.IEnumerable<XElement> netInfoXmlList;
            if (path == string.Empty) return false;
            if (xdoc == null)
                CommgrSetInfo.LoadDriverInfoXml(path);

            if (xdoc == null)
                return false;
            netInfoXmlList = from drivers in xdoc.Elements()
                             where (string)drivers.Attribute("DriverID") == driverId.ToString()
                             select drivers.Element("NetInfo");

            if (netInfoXmlList.Any()) {
                foreach (var netInfo in netInfoXmlList) {
                    if (netInfo != null && netInfo.Attribute("MACAddr") != null) {
                        ethCardMacAddress = netInfo.Attribute("MACAddr").Value;
                        return true;
                    }
                }
                return false;
            }
            else return false;
        }

        /// <summary>
        /// Same pattern for LocalIPAddr, but this method re-reads the file unconditionally, as the
        /// name list methods do.
        /// </summary>
        public static bool GetLocalIpAddress(int driverId, out string localIpAddress) {
            localIpAddress = string.Empty;
            string path = CommgrSetInfo.GetDriverInfoPath();
            System.Collections.Generic.IEnumerable<XElement> netInfoXmlList;
            if (path == string.Empty) return false;
            // Re-read on every call, so the local address reflects the file as it is now, and the
            // shared cache is refreshed for other queries too.
            CommgrSetInfo.LoadDriverInfoXml(path);

            if (xdoc == null)
                return false;
            netInfoXmlList = from drivers in xdoc.Elements()
                             where (string)drivers.Attribute("DriverID") == driverId.ToString()
                             select drivers.Element("NetInfo");

            if (netInfoXmlList.Any()) {
                foreach (var netInfo in netInfoXmlList) {
                    if (netInfo != null && netInfo.Attribute("LocalIPAddr") != null) {
                        localIpAddress = netInfo.Attribute("LocalIPAddr").Value;
                        return true;
                    }
                }
                return false;
            }
            else return false;
        }

        /// <summary>
        /// Reads PortNumber from the driver's ComInfo child element; portNumber stays -1 when no
        /// matching driver has one, and a non-numeric value makes int.Parse throw.
        /// </summary>
        public static bool GetPortNumber(int driverId, out int portNumber) {
            portNumber = -1;
            string path = CommgrSetInfo.GetDriverInfoPath();
            System.Collections.Generic.IEnumerable<XElement> comInfoXmlList;
            if (path == string.Empty) return false;
            if (xdoc == null)
                CommgrSetInfo.LoadDriverInfoXml(path);

            if (xdoc == null)
                return false;
            comInfoXmlList = from drivers in xdoc.Elements()
                             where (string)drivers.Attribute("DriverID") == driverId.ToString()
                             select drivers.Element("ComInfo");

            if (comInfoXmlList.Any()) {
                foreach (var comInfo in comInfoXmlList) {
                    if (comInfo != null && comInfo.Attribute("PortNumber") != null) {
                        portNumber = int.Parse(comInfo.Attribute("PortNumber").Value);
                        return true;
                    }
                }
                return false;
            }
            else return false;
        }

        /// <summary>
        /// Reads the driver's TimeOutInterval attribute. int.TryParse sets the out value to 0 when
        /// parsing fails, so a false return always comes with 0.
        /// </summary>
        public static bool GetTimeoutIntervalMs(int driverId, out int timeoutInterval) {
            timeoutInterval = 0;
            string path = CommgrSetInfo.GetDriverInfoPath();
            if (path == string.Empty) return false;
            if (xdoc == null)
                CommgrSetInfo.LoadDriverInfoXml(path);

            if (xdoc == null)
                return false;

            // FirstOrDefault takes the first driver with this ID, the same one the
            // foreach-and-return loops in other methods pick.
            var xe = xdoc.Elements().FirstOrDefault(x => (string)x.Attribute("DriverID") == driverId.ToString());
            if (xe == null) {
                return false;
            }

            var a = xe.Attribute("TimeOutInterval");
            if (a == null) return false;

            bool isSuccess;
            isSuccess = int.TryParse(xe.Attribute("TimeOutInterval").Value, out timeoutInterval);

            return isSuccess;
        }

        /// <summary>
        /// Same pattern for the TimeOutRetryTime attribute, and again 0 on any failure.
        /// </summary>
        public static bool GetRetryTime(int driverId, out int retryTime) {
            retryTime = 0;
            string path = CommgrSetInfo.GetDriverInfoPath();
            if (path == string.Empty) return false;
            if (xdoc == null)
                CommgrSetInfo.LoadDriverInfoXml(path);

            if (xdoc == null)
                return false;

            var xe = xdoc.Elements().FirstOrDefault(x => (string)x.Attribute("DriverID") == driverId.ToString());
            if (xe == null) {
                return false;
            }

            var a = xe.Attribute("TimeOutRetryTime");
            if (a == null) return false;

            bool isSuccess = int.TryParse(xe.Attribute("TimeOutRetryTime").Value, out retryTime);
            return isSuccess;
        }

        /// <summary>
        /// Total wait time, found as retry count times interval. Example: TimeOutRetryTime 3 and
        /// TimeOutInterval 1000 give 3000. Both attributes must exist and parse, otherwise the
        /// result is false with timeout 0.
        /// </summary>
        public static bool GetRetryTimeoutMs(int driverId, out int timeout) {
            timeout = 0;
            string path = CommgrSetInfo.GetDriverInfoPath();
            if (path == string.Empty) return false;
            if (xdoc == null)
                CommgrSetInfo.LoadDriverInfoXml(path);

            if (xdoc == null)
                return false;

            var xe = xdoc.Elements().FirstOrDefault(x => (string)x.Attribute("DriverID") == driverId.ToString());
            if (xe != null) {
                // check retryTime property
                var ae = xe.Attributes().Any(x => x.Name == "TimeOutRetryTime");
                // Both presence checks are folded into one flag, so a missing attribute of either
                // kind fails before any Value access.
                ae &= xe.Attributes().Any(x => x.Name == "TimeOutInterval");
                if (!ae) return false;

                bool isSuccess = int.TryParse(xe.Attribute("TimeOutRetryTime").Value, out int retryTime);
                isSuccess &= int.TryParse(xe.Attribute("TimeOutInterval").Value, out int timeoutInterval);
                if (!isSuccess) return false;
                timeout = retryTime * timeoutInterval;
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Returns true at once when WndSearcher.SearchForWindow finds a window with class
        /// TMainForm and title COMMGR. Otherwise it starts COMMGR.exe from the registry install
        /// path.
        /// </summary>
        public static bool Start() {
            IntPtr hWND = WndSearcher.SearchForWindow("TMainForm", "COMMGR");
            if (hWND == IntPtr.Zero) {
                string REG_PATH = string.Empty;
                if (CommgrSetInfo.GetCommgrPath(ref REG_PATH) == false)
                    return false;

                // Joined by plain concatenation, so this only forms a valid file name when the
                // registry value ends with a path separator.
                string PROCESS_PATH = REG_PATH + "COMMGR.exe";
                if (File.Exists(PROCESS_PATH) == false)
                    return false;
                Process p = Process.Start(PROCESS_PATH);
                // Waits up to 3000 ms for the new process to reach an idle input state; the method
                // returns true whether or not that wait succeeds.
                p.WaitForInputIdle(3000);
            }
            return true;
        }

        /// <summary>
        /// True only when the named driver's interface is one of the five simulator members; an
        /// unknown name or a failed interface lookup gives false.
        /// </summary>
        public static bool IsSimulator(string driverName) {
            List<string> driverNameList = new List<string>();
            // GetDriverNameList re-reads the file into xdoc, so the two lookups below, which load
            // only while xdoc is null, see the current file.
            CommgrSetInfo.GetDriverNameList(ref driverNameList);
            // -1 is the "not found" sentinel, since GetDriverIdByDriverName writes driverId only
            // when a driver matches.
            int driverId = -1;
            CommgrSetInfo.GetDriverIdByDriverName(driverName, ref driverId);
            if (driverId == -1)
                return false;
            // On failure the out value is UNKNOWN, which falls through the switch to false.
            CommgrSetInfo.GetDriverInterface(driverId, out DriverInterface driverInterface);
            switch (driverInterface) {
                case DriverInterface.AH5X0_SIMULATOR:
                case DriverInterface.AH5X1_SIMULATOR:
                case DriverInterface.AS200_SIMULATOR:
                case DriverInterface.AS300_SIMULATOR:
                case DriverInterface.DVP_SIMULATOR:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True only for the ETHERNET interface; DirectLink Ethernet and the simulators count as
        /// false. Unlike IsSimulator, this does not refresh the cache first.
        /// </summary>
        public static bool IsEthernetDriver(string driverName) {
            int driverId = -1;
            CommgrSetInfo.GetDriverIdByDriverName(driverName, ref driverId);
            if (driverId == -1)
                return false;
            CommgrSetInfo.GetDriverInterface(driverId, out DriverInterface driverInterface);
            if (driverInterface == DriverInterface.ETHERNET)
                return true;
            return false;
        }

        /// <summary>
        /// Maps an install path to its per-user VirtualStore mirror by cutting off everything
        /// before the first backslash (the drive). Example: with install path "C:\Apps\COMMGR\",
        /// the cut leaves "\Apps\COMMGR\", which is appended to
        /// "&lt;LocalAppData&gt;\VirtualStore". The path must contain a backslash, otherwise
        /// Substring(-1) throws.
        /// </summary>
        private static string GetCommgrVirtualStorePath(string commgrRegPath) {
            int index = commgrRegPath.IndexOf('\\');
            string path = commgrRegPath.Substring(index);
            string appdataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            appdataPath += "\\VirtualStore";
            path = appdataPath + path;
            return path;
        }

        /// <summary>
        /// Per-user roaming location: ApplicationData, then "Obledex Industrial Automation", then
        /// "COMMGR". GetDriverInfoPath checks it before any install folder.
        /// </summary>
        private static string GetCommgrRoamingPath() {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            path = Path.Combine(path, "Obledex Industrial Automation", "COMMGR");
            return path;
        }

        /// <summary>
        /// Reads the whole file and passes the text through
        /// RemoveNonPrintableCharacterWithoutNewLine with "?" before parsing it as XML into xdoc.
        /// </summary>
        private static void LoadDriverInfoXml(string path, bool retryOnce = true) {
            try {
                var driverInfoText = File.ReadAllText(path);
                var result = driverInfoText.RemoveNonPrintableCharacterWithoutNewLine("?");
                xdoc = XElement.Parse(result);
            }
            catch (Exception e) {
                // A failed read or parse is retried once, for example when the file is briefly
                // locked; the retry passes false, so recursion stops after two attempts.
                if (retryOnce) {
                    CommgrSetInfo.LoadDriverInfoXml(path, false);
                    return;
                }
                // After the second failure this only reports through Debug.Fail and then returns,
                // leaving xdoc as it was. Callers then see either a null (and return false) or the
                // previously loaded document.
                Debug.Fail($"COMMGR DriverInfo.dri load fail: {e.ToString()}");
            }
        }
    }
}
