/*
 * Holds one data-exchange table: a header of Id, Name, protocol type, connection count, item
 * count, OpMode and AreaCode, plus a list of per-connection items. The constructor sets Reserved1
 * to 61 zero words and sets the download flag to false.
 */
using System.Collections.Generic;

namespace Obledex.PLC.Common.Communication.Protocol.AH
{
    public sealed class Ah5x0DataExchange
    {
        public Ah5x0DataExchange()
        {
            // The item list starts empty and Reserved1 is already allocated, so neither is null on
            // a new instance.
            DataExchangeItemList = new List<Ah5x0DataExchangeItem>();
            Reserved1    = new ushort[61];
            IsDownload = false;
        }

        public List<Ah5x0DataExchangeItem> DataExchangeItemList { get; set; }
        public byte                        Id                   { get; set; }
        public string                  Name                 { get; set; }
        public Obledex.PLC.ProjectFile.V0006.ProtocolType          ProtocolType         { get; set; }
        public ushort                  Connections          { get; set; }
        public ushort                  Count                { get; set; }
        public ushort                  OpMode               { get; set; }
        public ushort                  Reserved             { get; set; }
        public ushort[]                Reserved1            { get; set; }
        public ushort                  AreaCode             { get; set; }
        public bool                    IsDownload           { get; set; }
    }
}
