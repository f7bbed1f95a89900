/*
 * Holds the values of one DVP-MC packet as plain get/set properties with no behaviour of its own.
 * It does no validation, sets no defaults beyond the type defaults and does no encoding, so any
 * range checks or byte packing belong to the code that fills or reads it. Integer fields start at
 * zero and Data starts as null.
 */
namespace Obledex.PLC.Common.Communication.Protocol.DvpMc
{
    /// <summary>
    /// Include all informations of DVP-MC communication.
    /// </summary>
    public sealed class DvpMcPacketParameter
    {
        public byte SlaveID { get; set; }
        public ushort FuncCode { get; set; }
        public ushort ExceptCode { get; set; }
        public ushort ByteLength { get; set; }
        public byte BID { get; set; }
        public byte SID { get; set; }
        public ushort AreaCode { get; set; }
        public ushort ProgramType { get; set; }
        /// <summary>
        /// BeginAddr, IOTableCode and RestoreQuantity are 32-bit, while most counts, codes and
        /// checksums here are 16-bit.
        /// </summary>
        public uint BeginAddr { get; set; }
        public ushort WordCount { get; set; }
        public ushort ByteCount { get; set; }
        public ushort ActionType { get; set; }
        public ushort OperStatus { get; set; }
        public ushort Status { get; set; }
        public ushort AccessCode { get; set; }
        public ushort RackNo { get; set; }
        public ushort RackID { get; set; }
        public ushort RackLinkStatus { get; set; }
        public ushort PowerID { get; set; }
        public ushort MStoDNo { get; set; }
        public ushort IOMStoDChksum { get; set; }
        public ushort IOMStoDCount { get; set; }
        public ushort RackCount { get; set; }
        /// <summary>
        /// ModuleAmount is a byte, so it can only hold values from 0 to 255.
        /// </summary>
        public byte ModuleAmount { get; set; }
        public ushort IOTableChksum { get; set; }
        public uint IOTableCode { get; set; }
        public ushort IOConfChksum { get; set; }
        public ushort IOConfCount { get; set; }
        public ushort ConfDataWordCount { get; set; }
        public ushort ConfDataChksum { get; set; }
        public ushort ModuleID { get; set; }
        public ushort Version { get; set; }
        public ushort DEReadLen { get; set; }
        public ushort DEWriteLen { get; set; }
        public ushort ModuleStatus { get; set; }
        public ushort ModuleSetLen { get; set; }
        public ushort AutoDetectStatus { get; set; }
        public ushort CheckStatus { get; set; }
        public uint RestoreQuantity { get; set; }
        /// <summary>
        /// Raw payload bytes; this stays null until a caller assigns an array.
        /// </summary>
        public byte[] Data { get; set; }
    }
}
