/*
 * Groups a list of parameter items under a header of ParameterNumber, an 18-byte reserved block,
 * and two checksums, one for the header and one for the parameter data. A new instance starts with
 * an empty item list.
 */
using System.Collections.Generic;

namespace Obledex.PLC.Common.Communication.Protocol.AH
{
    public sealed class AhEcatParameterData
    {
        public AhEcatParameterData()
        {
            Reserve = new byte[18];
            ParameterDataItemList = new List<AhEcatParameterDataItem>();
        }

        public ulong                      ParameterNumber       { get; set; }
        public byte[]                     Reserve               { get; set; }
        public ushort                     HeaderChecksum        { get; set; }
        public uint                       ParameterDataChecksum { get; set; }
        public List<AhEcatParameterDataItem> ParameterDataItemList { get; set; }
    }
}
