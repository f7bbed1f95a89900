/*
 * Builds and reads the request and response blocks of a forwarded command. The constructor fills
 * the request header fields, and Pack writes each of them through ReverseBytes, followed by an
 * optional payload. Unpack copies payload bytes into the response block, using a length the caller
 * must already have placed in ResponseBlock.DataByteLength. Problems are recorded in a last-error
 * string: Unpack resets it at its start, Pack only sets it, and ClearLastError empties it.
 */
using Obledex.PLC.Common.Utility.Extension;
using System;
using System.IO;

namespace Obledex.PLC.Common.Communication.Protocol.QIP
{
    public sealed class EipForwardCmd
    {
        /// <summary>
        /// Payload limit checked by Pack; exceeding it only records a message.
        /// </summary>
        private static readonly int MODBUS_MAX_RW_BLOCK = 510;
        // RequestBlock
        public EipForwardCmdParameter RequestBlock { get; set; } = new EipForwardCmdParameter();

        // ResponseBlock
        public EipForwardCmdParameter ResponseBlock { get; set; } = new EipForwardCmdParameter();

        private string lastErrorMsg = string.Empty;

        /// <summary>
        /// Each int is cast without range checks, so out-of-range values are truncated; for
        /// example, classType 70000 becomes 4464 and a classId of -1 becomes 4294967295.
        /// </summary>
        public EipForwardCmd(int type, int serviceCode, int linkPathLength, int classType, int classId, int instanceType, int instanceId, int attributeType, int attributeId)
        {
            RequestBlock.Type = (ushort) type;
            RequestBlock.ServiceCode = (ushort) serviceCode;
            RequestBlock.LinkPathLength = (ushort) linkPathLength;
            RequestBlock.ClassType = (ushort) classType;
            RequestBlock.ClassId = (uint) classId;
            RequestBlock.InstanceType = (ushort) instanceType;
            RequestBlock.InstanceId = (uint) instanceId;
            RequestBlock.AttributeType = (ushort) attributeType;
            RequestBlock.AttributeId = (uint) attributeId;
        }

        /// <summary>
        /// Get the alst error msg
        /// </summary>
        /// <returns></returns>
        public string GetLastError()
        {
            return lastErrorMsg;
        }

        /// <summary>
        /// Clear error msg
        /// </summary>
        public void ClearLastError()
        {
            lastErrorMsg = string.Empty;
        }

        /// <summary>
        /// Filke forward cmd request data
        /// </summary>
        /// <param name="dataArray"></param>
        /// <param name="dataLen"></param>
        /// <returns></returns>
        public byte[] Pack(byte[] dataArray = null, int dataLen = 0)
        {
            byte[] result = null;
            using (MemoryStream s = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(s))
                {
                    // The check does not stop packing: the header and the payload are still
                    // written, and the message remains until ClearLastError or Unpack resets it.
                    if (dataLen > MODBUS_MAX_RW_BLOCK)
                    {
                        lastErrorMsg = "Data length exceed process buffer: " + MODBUS_MAX_RW_BLOCK;
                    }
                    
                    // The length field comes from dataLen rather than from dataArray.Length.
                    RequestBlock.DataByteLength = (ushort) dataLen;
                    writer.Write(RequestBlock.Type.ReverseBytes());
                    writer.Write(RequestBlock.ServiceCode.ReverseBytes());
                    writer.Write(RequestBlock.LinkPathLength.ReverseBytes());
                    writer.Write(RequestBlock.ClassType.ReverseBytes());
                    writer.Write(RequestBlock.ClassId.ReverseBytes());
                    writer.Write(RequestBlock.InstanceType.ReverseBytes());
                    writer.Write(RequestBlock.InstanceId.ReverseBytes());
                    writer.Write(RequestBlock.AttributeType.ReverseBytes());
                    writer.Write(RequestBlock.AttributeId.ReverseBytes());
                    writer.Write(RequestBlock.DataByteLength.ReverseBytes());

                    // With no dataArray only the header is written; otherwise exactly dataLen
                    // bytes from index 0 are appended, so dataArray must hold at least that many.
                    if (dataArray != null)
                        writer.Write(dataArray, 0, dataLen);

                    result = s.ToArray();
                }
            }

            return result;
        }


        /// <summary>
        /// Unpack forward cmd response data
        /// </summary>
        /// <param name="dataArray"></param>
        /// <returns></returns>
        public bool Unpack(byte[] dataArray)
        {
            lastErrorMsg = string.Empty;

            // dataArray must not be null, because Length is read first; arrays shorter than five
            // bytes are rejected with a message.
            if (dataArray.Length < 5)
            {
                lastErrorMsg = "Not enough data in the DataArray for the Unpack";
                return false;
            }

            using (MemoryStream s = new MemoryStream(dataArray))
            {
                using (BinaryReader reader = new BinaryReader(s))
                {
                    // Unpack never reads a length from dataArray, so DataByteLength must be set
                    // beforehand. When it is zero, Data keeps its previous value, and ReadBytes
                    // returns fewer bytes if dataArray is shorter.
                    if (ResponseBlock.DataByteLength > 0)
                    {
                        int dataLen = (int) ResponseBlock.DataByteLength;
                        ResponseBlock.Data = reader.ReadBytes(dataLen);
                    }
                }
            }

            return true;
        }
    }

    /// <summary>
    /// Field set shared by request and response blocks; for responses, Data receives the payload,
    /// while Pack takes its payload as an argument.
    /// </summary>
    public sealed class EipForwardCmdParameter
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
