/*
 * Holds upload data for an IO-Link master: its identifiers and one UploadPortInfo slot per port,
 * each carrying a DeviceSetting for its port index.
 */
using Obledex.PLC.Common.Utility;

namespace Obledex.PLC.Common.Communication.Protocol.IO_Link
{
    /// <summary>
    /// 上传Master
    /// </summary>
    public sealed class UploadMasterInfo
    {
        public UploadMasterInfo(int bid, int sid, int slaveId, byte portCount)
        {
            this.BID = bid;
            this.SID = sid;
            this.SlaveId = slaveId;
            this.PortCount = portCount;

            // Slots start as null and must be filled with UploadPortInfo objects; a port count of
            // 0 gives an empty array.
            this.UploadPortInfoList = new UploadPortInfo[portCount];
        }

        public int BID { get; }

        public int SID { get; }

        public int SlaveId { get; }

        public byte PortCount { get; }

        /// <summary>
        /// 上载端口信息 
        /// </summary>
        public UploadPortInfo[] UploadPortInfoList { get; set; }
    }

    /// <summary>
    /// 上传端口信息
    /// </summary>
    public sealed class UploadPortInfo
    {
        public UploadPortInfo(byte portIndex)
        {
            this.PortIndex = portIndex;
            // Every port info starts with a DeviceSetting built for the same index.
            this.DeviceSetting = new DeviceSetting(portIndex);
        }

        public byte PortIndex { get; }

        /// <summary>
        /// 设备配置
        /// </summary>
        public DeviceSetting DeviceSetting { get; set; }
    }
}
