/*
 * Decodes one 12-byte error-log record into BordNo, SlotNo, module id, error code and a timestamp
 * split into single-byte year, month, day, hour, minute and second fields. BinaryReader reads
 * little-endian, and the two 16-bit fields are then passed through ReverseBytes, so the record
 * stores them in the opposite order from the reader's default.
 */
using System.IO;
using Obledex.PLC.Common.Utility.Extension;

namespace Obledex.PLC.Common.Communication.Protocol.AH
{
    public sealed class AhErrorLogData
    {
        /// <summary>
        /// Sum of what Unpack reads: 1 + 1 for BordNo and SlotNo, 2 + 2 for module id and error
        /// code, and six 1-byte time fields, giving 12.
        /// </summary>
        public static readonly int BYTE_LENGTH = 12;

        public AhErrorLogData()
        {
        }

        public byte   BordNo    { get; set; }
        public byte   SlotNo    { get; set; }
        public ushort ModuleId  { get; set; }
        public ushort ErrorCode { get; set; }
        public byte   Year      { get; set; }
        public byte   Month     { get; set; }
        public byte   Day       { get; set; }
        public byte   Hour      { get; set; }
        public byte   Minute    { get; set; }
        public byte   Second    { get; set; }

        private string _lastErrorMsg = string.Empty;

        public string GetLastError()
        {
            return _lastErrorMsg;
        }

        public void ClearLastError()
        {
            _lastErrorMsg = string.Empty;
        }

        public bool Unpack(byte[] dataArray)
        {
            // A null buffer throws here instead of setting the error.
            if (dataArray.Length < BYTE_LENGTH)
            {
                // All fields keep their old values when the buffer is short. A later successful
                // Unpack does not clear this text; only ClearLastError does.
                _lastErrorMsg = "DataNotEnoughUnpack";
                return false;
            }

            using (var ms = new MemoryStream(dataArray))
            using (var br = new BinaryReader(ms))
            {
                BordNo    = br.ReadByte();
                SlotNo    = br.ReadByte();
                ModuleId  = br.ReadUInt16().ReverseBytes();
                ErrorCode = br.ReadUInt16().ReverseBytes();
                Year      = br.ReadByte();
                Month     = br.ReadByte();
                Day       = br.ReadByte();
                Hour      = br.ReadByte();
                Minute    = br.ReadByte();
                Second    = br.ReadByte();
            }

            return true;
        }


    }
}
