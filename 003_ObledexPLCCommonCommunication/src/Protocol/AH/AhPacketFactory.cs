namespace Obledex.PLC.Common.Communication.Protocol.AH
{
    using System.IO;
    using Utility.Extension;

    /// <summary>
    /// Fields of one AH frame; the factory keeps one for the request and one for the reply.
    /// </summary>
    public sealed class AhPacketParameter
    {
        public byte SlaveId { get; set; }
        public ushort FuncCode { get; set; }
        public ushort ExceptCode { get; set; }
        public byte[] Data { get; set; }
    }

    /// <summary>
    /// AH frame: slave id, function code (u16, high byte first), data. A reply with another function
    /// code than the request's carries the device exception code (u16) as its data.
    /// </summary>
    public class AhPacketFactory
    {
        protected string _lastErrorMsg = string.Empty;

        public AhPacketParameter RequestBlock { get; } = new AhPacketParameter();

        public AhPacketParameter ResponseBlock { get; } = new AhPacketParameter();

        public string GetLastError()
        {
            return _lastErrorMsg;
        }

        public virtual byte[] Pack(byte[] dataArray = null, int dataLen = 0)
        {
            using (var ms = new MemoryStream())
            using (var bw = new BinaryWriter(ms))
            {
                bw.Write(RequestBlock.SlaveId);
                bw.Write(RequestBlock.FuncCode.ReverseBytes());
                if (dataArray != null)
                    bw.Write(dataArray, 0, dataLen);
                return ms.ToArray();
            }
        }

        public virtual bool Unpack(byte[] dataArray)
        {
            _lastErrorMsg = string.Empty;
            if (dataArray == null || dataArray.Length < 3)
            {
                _lastErrorMsg = Language.DataNotEnoughUnpack;
                return false;
            }

            using (var br = new BinaryReader(new MemoryStream(dataArray)))
            {
                ResponseBlock.SlaveId = br.ReadByte();
                ResponseBlock.FuncCode = br.ReadUInt16().ReverseBytes();
                if (ResponseBlock.FuncCode != RequestBlock.FuncCode)
                {
                    ResponseBlock.ExceptCode = br.ReadUInt16().ReverseBytes();
                    _lastErrorMsg = string.Format(Language.DeviceCannotProcessRequest, AhExceptionCode.GetExceptionCodeMsg(ResponseBlock.ExceptCode));
                    return false;
                }

                ResponseBlock.Data = br.ReadBytes(dataArray.Length - 3);
            }

            return true;
        }
    }
}
