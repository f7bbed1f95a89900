/*
 * Builds and reads a forwarded EIP command. EipForwardCmd fills the addressing fields of
 * RequestBlock. Pack then writes those fields in a fixed order, each passed through ReverseBytes,
 * and appends an optional payload. Unpack copies payload bytes into ResponseBlock. Errors are
 * reported through a last-error string instead of exceptions. Unpack takes the length to read from
 * ResponseBlock.DataByteLength, so that value must be set before Unpack is called.
 */
using System;
using System.IO;
using Obledex.PLC.Common.Utility.Extension;

namespace Obledex.PLC.Common.Communication.Protocol.QIP
{
    public sealed class EipFowardCmd
    {
        public EipFowardCmdParameter RequestBlock
        {
            get;
            set;
        } = new EipFowardCmdParameter();

        public EipFowardCmdParameter ResponseBlock
        {
            get;
            set;
        } = new EipFowardCmdParameter();

        /// <summary>
        /// This is the payload size, in bytes, that Pack checks DataLen against.
        /// </summary>
        private readonly int MODBUS_MAX_RW_BLOCK = 510;
        private string LastErrorMsg = string.Empty;

        public string GetLastError()
        {
            return LastErrorMsg;
        }

        public void ClearLastError()
        {
            LastErrorMsg = string.Empty;
        }

        /// <summary>
        /// The int arguments are narrowed without range checks. For example, a type of 70000
        /// becomes 4464 (70000 minus 65536), and a classId of -1 becomes 4294967295.
        /// </summary>
        public void EipForwardCmd(int type, int serviceCode, int linkPathLength, int classType, int classId, int instanceType, int instanceId, int attributeType, int attributeId)
        {
            RequestBlock.Type = (ushort)type;
            RequestBlock.ServiceCode = (ushort)serviceCode;
            RequestBlock.LinkPathLength = (ushort)linkPathLength;
            RequestBlock.ClassType = (ushort)classType;
            RequestBlock.ClassId = (uint)classId;
            RequestBlock.InstanceType = (ushort)instanceType;
            RequestBlock.InstanceId = (uint)instanceId;
            RequestBlock.AttributeType = (ushort)attributeType;
            RequestBlock.AttributeId = (uint)attributeId;
        }

        public byte[] Pack(byte[] DataArray = null, int DataLen = 0)
        {
            byte[] result = null;
            using (MemoryStream m = new MemoryStream())
            {
                using (BinaryWriter w = new BinaryWriter(m))
                {
                    if (DataLen > MODBUS_MAX_RW_BLOCK)
                        LastErrorMsg = "Data length exceed process buffer: " + MODBUS_MAX_RW_BLOCK;
                    // The header carries DataLen even when DataArray is null, in which case no
                    // payload bytes follow.
                    RequestBlock.DataByteLength = (ushort)DataLen;

                    w.Write(RequestBlock.Type.ReverseBytes());
                    w.Write(RequestBlock.ServiceCode.ReverseBytes());
                    w.Write(RequestBlock.LinkPathLength.ReverseBytes());
                    w.Write(RequestBlock.ClassType.ReverseBytes());
                    w.Write(RequestBlock.ClassId.ReverseBytes());
                    w.Write(RequestBlock.InstanceType.ReverseBytes());
                    w.Write(RequestBlock.InstanceId.ReverseBytes());
                    w.Write(RequestBlock.AttributeType.ReverseBytes());
                    w.Write(RequestBlock.AttributeId.ReverseBytes());
                    w.Write(RequestBlock.DataByteLength.ReverseBytes());
                    // BinaryWriter throws ArgumentException if DataLen exceeds the length of
                    // DataArray.
                    if (DataArray != null)
                        w.Write(DataArray, 0, DataLen);
                    result = m.ToArray();
                }
            }
            return result;
        }

        public bool Unpack(byte[] dataArray)
        {
            LastErrorMsg = string.Empty;
            // Any array of five or more bytes passes this check, even if it is shorter than
            // DataByteLength.
            if (dataArray.Length < 5)
            {
                LastErrorMsg = "Not enough data in the DataArray for the Unpack";
                return false;
            }
            using (MemoryStream m = new MemoryStream(dataArray))
            {
                using (BinaryReader r = new BinaryReader(m))
                {
                    // The header is not parsed, and reading starts at offset 0. If DataByteLength
                    // is zero, Data keeps its earlier value.
                    if (ResponseBlock.DataByteLength > 0)
                    {
                        int len = (int)ResponseBlock.DataByteLength;
                        // ReadBytes returns a shorter array if the buffer runs out, so Data can be
                        // shorter than DataByteLength.
                        ResponseBlock.Data = r.ReadBytes(len);
                    }
                }
            }
            return true;
        }
    }

    /// <summary>
    /// A plain holder for command fields. Pack never reads Data; it takes the payload as a
    /// parameter instead.
    /// </summary>
    public sealed class EipFowardCmdParameter
    {
        public ushort Type { get; set; }
        public ushort ServiceCode { get; set; }
        public ushort LinkPathLength { get; set; }
        public ushort ClassType { get; set; }
        public uint ClassId { get; set; }
        public ushort InstanceType { get; set; }
        public uint InstanceId { get; set; }
        public ushort AttributeType { get; set; }
        public uint AttributeId { get; set; }
        public ushort DataByteLength { get; set; }
        public byte[] Data { get; set; }
    }
}
