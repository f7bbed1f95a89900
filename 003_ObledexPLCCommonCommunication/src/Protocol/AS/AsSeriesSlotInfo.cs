/*
 * Describes one slot: its SID, configuration data with length and checksum, function-card support
 * and two card types, FcopmMode, parameter blocks, slot configuration data and data-exchange
 * entries.
 */
using System.Collections.Generic;

namespace Obledex.PLC.Common.Communication.Protocol.AS
{
    public sealed class AsSeriesSlotInfo
    {
        /// <summary>
        /// Creates every list and the AsSlotConfigData, so none of them is null on a new instance.
        /// </summary>
        public AsSeriesSlotInfo()
        {
            ParameterInfoList            = new List<ParameterInfo>();
            AsSlotConfigData             = new AsSlotConfigData();
            DataExchangeList             = new List<AsDataExchange>();
            ConfigData                   = new List<ushort>();
        }

        public byte                   SID                 { get; set; }
        /// <summary>
        /// ConfigDataLength and ConfigDataChecksum are plain values. Nothing here derives them from
        /// ConfigData, so they must be updated together with it.
        /// </summary>
        public ushort                 ConfigDataLength    { get; set; }
        public ushort                 ConfigDataChecksum  { get; set; }
        public List<ushort>           ConfigData          { get; set; }
        public bool                   IsSupportFunctionCard         { get; set; }
        public ushort                 FunctionCard1Type             { get; set; }
        public ushort                 FunctionCard2Type             { get; set; }
        public ushort                 FcopmMode                     { get; set; }
        public List<ParameterInfo>    ParameterInfoList             { get; set; }
        public AsSlotConfigData       AsSlotConfigData              { get; set; }
        public List<AsDataExchange>   DataExchangeList              { get; set; }
    }
}
