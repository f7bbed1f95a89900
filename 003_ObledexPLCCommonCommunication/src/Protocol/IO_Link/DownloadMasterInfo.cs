/*
 * Holds the per-port configuration of one master for a download: DownloadMasterInfo carries BID,
 * SID, SlaveId and a port array, and each DownloadPortInfo bundles one port's device setting,
 * input and output process data and online-check condition.
 */
namespace Obledex.PLC.Common.Communication.Protocol.IO_Link
{
    public sealed class DownloadMasterInfo
    {
        public DownloadMasterInfo(int bid, int sid, int slaveId, byte portCount)
        {
            this.BID = bid;
            this.SID = sid;
            this.SlaveId = slaveId;
            this.PortCount = portCount;
            // The array gets PortCount slots that all start as null; callers fill each slot with a
            // DownloadPortInfo.
            this.DownloadPortInfoList = new DownloadPortInfo[this.PortCount];
        }
        public int BID { get; }
        public int SID { get; }
        public int SlaveId { get; }
        public byte PortCount { get; }
        public DownloadPortInfo[] DownloadPortInfoList { get; set; }
    }
    public sealed class DownloadPortInfo
    {
        public DownloadPortInfo(byte portIndex)
        {
            this.PortIndex = portIndex;
            this.DeviceSetting = new DeviceSetting(this.PortIndex);
            this.ProcessDataInput = new ProcessData(Define.Enum.DeviceRangeInOut.Input);
            this.ProcessDataOutput = new ProcessData(Define.Enum.DeviceRangeInOut.Output);
            // CheckOnlineConditionInfo accepts only port indices 0 to 3 and throws
            // NotImplementedException for any other index.
            this.CheckOnlineCondition = new CheckOnlineConditionInfo(this.PortIndex);
        }
        public byte PortIndex { get; }
        public DeviceSetting DeviceSetting { get; set; }
        public ProcessData ProcessDataInput { get; set; }
        public ProcessData ProcessDataOutput { get; set; }
        public CheckOnlineConditionInfo CheckOnlineCondition { get; set; }
    }
}
