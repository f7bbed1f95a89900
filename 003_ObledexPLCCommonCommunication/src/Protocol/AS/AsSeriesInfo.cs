/*
 * Collects the state of one controller setup: system data, label name, MPU and remote module
 * counts, I/O configuration checksum, quantity and table code, CPU MAC, tag raw data, module
 * enable flags, the CPU slot, and a list of racks.
 */
using System.Collections.Generic;

namespace Obledex.PLC.Common.Communication.Protocol.AS
{
    public sealed class AsSeriesInfo
    {
        /// <summary>
        /// Creates the nested objects and an empty rack list. RemoteModuleAmount, CpuMac and
        /// LabelName stay null until assigned.
        /// </summary>
        public AsSeriesInfo()
        {
            TagRawData    = new TagRawData();
            AsSystemData  = new AsSystemData();
            RackInfoList  = new List<AsSeriesRackInfo>();
            CpuSlotInfo   = new AsSeriesSlotInfo();
            ModuleEnable  = new AsSeriesModuleEnable();
        }

        public AsSystemData AsSystemData           { get; set; }

        public string                 LabelName               { get; set; }
        public byte                   MpuModuleAmount         { get; set; }
        public byte[]                 RemoteModuleAmount      { get; set; }
        public ushort                 IOConfigChecksum        { get; set; }
        public ushort                 IOConfigQuantity        { get; set; }
        public uint                   IOTableCode             { get; set; }
        public byte[]                 CpuMac                  { get; set; }
        public TagRawData             TagRawData              { get; set; }
        public ushort                 ConfigurationWay        { get; set; }
        public AsSeriesModuleEnable   ModuleEnable            { get; set; }
        public AsSeriesSlotInfo       CpuSlotInfo             { get; set; }
        public List<AsSeriesRackInfo> RackInfoList            { get; set; }
        /// <summary>
        /// Defaults to false.
        /// </summary>
        public bool                   IsNeedToCompareLabelName { get; set; }
    }
}
