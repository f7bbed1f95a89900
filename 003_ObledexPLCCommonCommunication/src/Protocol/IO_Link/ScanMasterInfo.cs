/*
 * Drives a port scan on an IO-Link master. ScanPack builds the start or cancel pattern to write,
 * and ScanStatusUnpack spreads a returned status word over the ScanPortInfo entries, two bits per
 * port, using GetStatusDataArray.
 */
using Obledex.PLC.Common.Utility;
using Obledex.PLC.Common.Utility.Extension;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Obledex.PLC.Common.Communication.Protocol.IO_Link
{
    public sealed class ScanMasterInfo
    {
        public ScanMasterInfo(int bid, int sid, int slaveId, byte portCount)
        {
            BID = bid;
            SID = sid;
            SlaveId = slaveId;
            PortCount = portCount;
            // Starts empty; callers add a ScanPortInfo for each port that ScanStatusUnpack should
            // decode.
            ScanPortInfoList = new List<ScanPortInfo>();
        }
        public int BID { get; }
        public int SID { get; }
        public int SlaveId { get; }
        public byte PortCount { get; }
        public List<ScanPortInfo> ScanPortInfoList { get; set; }
        /// <summary>
        /// Decodes only the ports in ScanPortInfoList and always reports success; an empty list
        /// changes nothing.
        /// </summary>
        public MyResult ScanStatusUnpack(byte[] byteArray)
        {
            foreach (ScanPortInfo scanPortInfo in this.ScanPortInfoList)
            {
                var dataArray = GetStatusDataArray(byteArray, scanPortInfo.PortIndex);
                var deviceStaus = dataArray.ChangeToEnum<Define.Enum.ScanDeviceStatus>();
                scanPortInfo.ScanStatus.DeviceStatus = deviceStaus;
            }

            return new MyResult() { Result = true };
        }
        /// <summary>
        /// Builds one bit per port, all set to start a scan or all clear to cancel. For example, 4
        /// ports give "1111", which is 0x000F, written as two bytes after ReverseBytes.
        /// </summary>
        public byte[] ScanPack(bool isCanceled = false)
        {
            var portCount = this.PortCount;
            // Above 8 ports no pattern is built and null is returned.
            if (portCount > 8) return null;

            var dataArrayStr = string.Empty;
            var byteArrayCount = 0;
            var bitString = isCanceled ? "0" : "1";
            for (int i = 0; i < portCount; i++)
            {
                dataArrayStr += bitString;
            }

            var pattern = Convert.ToUInt16(dataArrayStr, 2);
            byte[] writeDataArray = null;
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(ms))
                {
                    writer.Write(pattern.ReverseBytes());
                    writeDataArray = ms.ToArray();
                    byteArrayCount = writeDataArray.Length;
                }
            }

            return writeDataArray;
        }
        /// <summary>
        /// Treats the last byte as least significant, then takes the two bits at 2*portIndex. For
        /// example, bytes {0x00, 0x24} give 0x24 = 0b00100100, so port 1 yields 1 and port 2 yields
        /// 2.
        /// </summary>
        internal static ulong GetStatusDataArray(byte[] data, int portIndex)
        {
            ulong val = 0;
            data = data.Reverse().ToArray();
            for (int i = 0; i < data.Length; i++)
            {
                val += (ulong)(data[i] << i * 8);
            }
            var s = 2 * portIndex;

            return (val >> s) & 3UL;
        }
    }
    public sealed class ScanPortInfo
    {
        public ScanPortInfo(byte portIndex)
        {
            PortIndex = portIndex;
            ScanInformation = new ScanInformation(portIndex);
            ScanStatus = new ScanStatus(portIndex);
        }
        public byte PortIndex { get; }
        public ScanInformation ScanInformation { get; set; }
        public ScanStatus ScanStatus { get; set; }
    }
}
