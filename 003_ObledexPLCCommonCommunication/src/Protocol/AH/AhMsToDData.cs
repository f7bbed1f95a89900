/*
 * Describes an MS-to-D number mapping with a size; ToString renders MsNumber 5 and DNumber 100 as
 * "CR5 maps to D100".
 */
namespace Obledex.PLC.Common.Communication.Protocol.AH {
    public sealed class AhMsToDData {
        public override string ToString() {
            return string.Format("CR{0} maps to D{1}", MsNumber, DNumber);
        }

        public uint MsNumber { get; set; }
        public uint DNumber { get; set; }
        public byte Size { get; set; }
    }
}
