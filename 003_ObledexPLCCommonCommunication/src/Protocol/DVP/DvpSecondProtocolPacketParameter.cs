/*
 * Carries one packet's fields: slave ID, function and command numbers, address with byte or word
 * count, version, machine and model fields, and raw data.
 */
namespace Obledex.PLC.Common.Communication.Protocol.DVP
{
    public sealed class DvpSecondProtocolPacketParameter
    {
        #region Public Properties 

        public byte SlaveID { get; set; }
        public byte FunctionNumber { get; set; }
        public byte CommandType { get; set; }
        public byte CommandNumber { get; set; }
        public byte ByteCount { get; set; }
        public ushort Address { get; set; }
        public ushort WordCount { get; set; }
        public ushort LeftVersion { get; set; }
        public ushort RightVersion { get; set; }
        public ushort MachineType { get; set; }
        public ushort ModelCode { get; set; }
        /// <summary>
        /// Data is not allocated here, so it is null until a caller sets it.
        /// </summary>
        public byte[] Data { get; set; }

        #endregion
    }
}
