/*
 * Describes one rack by its BID, module count, power module id and list of slots.
 */
using System.Collections.Generic;

namespace Obledex.PLC.Common.Communication.Protocol.AS
{
    public sealed class AsSeriesRackInfo
    {
        /// <summary>
        /// The ints are narrowed by cast, so a moduleAmount of 256 would be stored as 0.
        /// SlotInfoList starts empty.
        /// </summary>
        public AsSeriesRackInfo(int bid, int moduleAmount)
        {
            BID         = (byte)bid;
            ModuleAmount = (byte)moduleAmount;

            SlotInfoList = new List<AsSeriesSlotInfo>();
        }

        public byte                     BID          { get; set; }
        public byte                     ModuleAmount { get; set; }
        public ushort PowerModuleId { get; set; }

        public List<AsSeriesSlotInfo>   SlotInfoList { get; set; }
    }
}
