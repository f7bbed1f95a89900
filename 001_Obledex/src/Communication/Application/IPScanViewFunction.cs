/*
 * Discovers devices on the local subnet over UDP and queries one of them for an identification
 * value. BroadCast sends an identify request from port 501 to the subnet broadcast address on port
 * 502 and records the endpoint of each reply. QIP_Function takes such an endpoint string, sends a
 * request carrying the chosen device and object codes, and decodes one reply into text. Both build
 * the request with Protocol.QipLib and then overwrite its leading bytes before sending.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Net;
using System.Text;
using System.Threading;

using Obledex.Communication.Connector;

namespace Obledex.Communication.Application
{
    /// <summary>
    /// IP scan view fuction
    /// update@2015/2/5
    /// </summary>
    public class IPScanViewFunction
    {
        public string QIP_Function(String IP_Address, Protocol.QipLib.DeviceIdCode DeviceId, Protocol.QipLib.ObjectIdCode objectID)
        {
            try
            {
                IPEndPoint ipEndpoint_Destination = new IPEndPoint(IPAddress.Parse(IP_Address.Remove(IP_Address.LastIndexOf(':'))), 502);
                UdpConnector UDP = new UdpConnector(501, ipEndpoint_Destination);

                #region send device identify request
                byte[] TX_data;
                Protocol.QipLib.ReadDeviceIdentifyRequest(0x01, Protocol.QipLib.DeviceIdCode.ReadExtraInformation, Protocol.QipLib.ObjectIdCode.MAC, out TX_data, 0x06);

                byte[] Get_Info = new byte[30];
                string Get_Value = "";

                // Bytes 0 to 5 are forced to 0,1,0,0,0,5 whatever the builder wrote.
                TX_data[0] = (Byte)(0);
                TX_data[1] = (Byte)(1);
                TX_data[2] = (Byte)(0);
                TX_data[3] = (Byte)(0);
                TX_data[4] = (Byte)(0);
                TX_data[5] = (Byte)(5);
                // The caller's codes replace the device and object codes fixed in the builder call
                // above.
                TX_data[9] = (Byte)DeviceId;
                TX_data[10] = (Byte)objectID;

                UDP.SendBroadcast(TX_data);
                // Only one reply is read, after a 200 ms wait.
                Thread.Sleep(200);
                byte[] rx_data = UDP.Receive();
                UDP.Close();

                // An empty reply returns "", while any exception returns null, so callers can tell
                // the two apart.
                if (rx_data.Length == 0)
                    return "";

                if ((Byte)objectID != 0x88)
                {
                    // Byte 15 holds the value length and the text starts at byte 16; a length
                    // above 30 overruns Get_Info and ends in the catch.
                    Array.Copy(rx_data, 16, Get_Info, 0, (Int32)rx_data[15]);
                    Get_Value = Encoding.UTF8.GetString(Get_Info);
                    // Trims the unused zero bytes of the 30-byte buffer, e.g. length 6 keeps six
                    // characters.
                    Get_Value = Get_Value.Substring(0, (Int32)rx_data[15]);
                }
                else
                {
                    Get_Value = UDP.Description.ToString();
                    Get_Value = Get_Value.Remove(Get_Value.LastIndexOf(":"));
                }
                Byte checksum_result; Int32 Length; Boolean end_RFC; Int32 code_page; Byte encoding;
                Dictionary<string, string> DIC = new Dictionary<string, string>();
                Protocol.QipLib.TryDeviceIdentifyResponse(rx_data, out checksum_result, ref DIC, out Length, out end_RFC, out code_page, out encoding, 0);
                #endregion

                return Get_Value;
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Broad cast function.
        /// </summary>
        /// <param name="localIP">Local IP address used to build the broadcast address.</param>
        /// <param name="TotalNum">Number of responding devices.</param>
        /// <param name="IP_Address">Endpoints of the responding devices.</param>
        public void BroadCast(String localIP, ref UInt16 TotalNum, ref String[] IP_Address)
        {
            TotalNum = 0;
            IP_Address = new String[10]; //指定預設長度

            IPEndPoint ipEndpoint_Destination = new IPEndPoint(IPAddress.Parse(localIP.Remove(localIP.LastIndexOf('.')) + ".255"), 502); // get local IP segment remove last IP address
            UdpClient udpClient = new UdpClient(501);

            #region send device identify request
            Byte[] byteTransmitted;
            Protocol.QipLib.ReadDeviceIdentifyRequest(0x01, Protocol.QipLib.DeviceIdCode.ReadExtraInformation, Protocol.QipLib.ObjectIdCode.MAC, out byteTransmitted, 0x06);

            byteTransmitted[0] = (Byte)(0);
            byteTransmitted[1] = (Byte)(1);
            byteTransmitted[2] = (Byte)(0);
            byteTransmitted[3] = (Byte)(0);
            byteTransmitted[4] = (Byte)(0);
            byteTransmitted[5] = (Byte)(5);

            udpClient.Send(byteTransmitted, byteTransmitted.Length, ipEndpoint_Destination);
            Thread.Sleep(200);

            IPEndPoint Point_Source = new IPEndPoint(IPAddress.Any, 501);
            // Reads only datagrams already queued after the 200 ms wait and stops as soon as none
            // remain.
            while (udpClient.Available > 0)
            {
                // Receive overwrites Point_Source with each sender's address and port.
                udpClient.Receive(ref Point_Source);
                // Doubling keeps room, 10 to 20 to 40; slots past TotalNum stay null.
                if (TotalNum >= IP_Address.Length)
                    Array.Resize(ref IP_Address, IP_Address.Length * 2);
                // Each datagram adds a row, so a device that answers twice is listed twice.
                IP_Address[TotalNum] = Point_Source.ToString();
                TotalNum++;
            }
            udpClient.Close();
            #endregion

        }
    }
}
