/*
 * Builds request frames and parses response frames for two function codes, 0x4221 and 0x4222. A
 * caller first fills the single RequestBlock through Set4221FuncParamsAreaCodeF006 or
 * Set4222FuncParamsAreaCodeF007, then calls Pack. A received frame goes to Unpack, which fills the
 * single ResponseBlock and, on failure, the message that GetLastError returns. Because both blocks
 * are reused, one factory holds the state of one exchange at a time, and fields the latest call
 * does not set keep older values. Multi-byte fields pass through ReverseBytes around BinaryWriter
 * and BinaryReader, which use little-endian order.
 */
namespace Obledex.PLC.Common.Communication.Protocol.DVP50MC
{
    using System;
    using System.IO;
    using Obledex.PLC.Common.Utility.Extension;

    /// <summary>
    /// A flat set of header and request fields shared by requests and responses. The factory below
    /// uses the header fields, AreaCode, AccessCode, WordCount, Status, OperLen, Data, and the Sdo
    /// and station fields.
    /// </summary>
    public sealed class Dvp50McPacketParameter
    {
        #region Header

        public byte SlaveID { get; set; }

        public ushort FuncCode { get; set; }

        public ushort ExceptCode { get; set; }

        public ushort ByteLength { get; set; }

        #endregion

        #region Request

        public byte BID { get; set; }

        public byte SID { get; set; }

        public ushort AreaCode { get; set; }

        public ushort ProgramType { get; set; }

        public uint BeginAddr { get; set; }

        public ushort WordCount { get; set; }

        public ushort ByteCount { get; set; }

        public ushort ActionType { get; set; }

        public ushort OperStatus { get; set; }

        public ushort BoardNo { get; set; }

        public ushort SlotNo { get; set; }

        public ushort Status { get; set; }

        public ushort AccessCode { get; set; }

        public ushort PowerModuleID { get; set; }

        public byte ModuleAmount { get; set; }

        public ushort IOTableChksum { get; set; }

        public uint IOTableCode { get; set; }

        public ushort IOConfigChecksum { get; set; }

        public ushort IOConfigQuantity { get; set; }

        public ushort ConfigDataLength { get; set; }

        public ushort ConfigDataChecksum { get; set; }

        public ushort ModuleID { get; set; }

        public ushort Version { get; set; }

        public ushort CheckStatus { get; set; }

        public ushort ForceTableStartAddress { get; set; }

        public ushort ReadingForceDeviceAmount { get; set; }

        public byte MpuModuleAmount { get; set; }

        public ushort AreaNumber { get; set; }

        public ushort DataArea { get; set; }

        public byte[] Data { get; set; }

        public byte PortId { get; set; }

        public ushort ConfigurationWay { get; set; }

        public ushort LogType { get; set; }

        public ushort BeginningRecordNo { get; set; }

        public ushort NoOfRecords { get; set; }

        public ushort ParameterCode { get; set; }

        public uint RestoreQuantity { get; set; }

        /// <summary>
        /// These four have internal setters, so only code in this assembly, such as the factory's
        /// Set methods and Unpack, can assign them.
        /// </summary>
        public byte OperLen { get; internal set; }

        public ushort SdoObjectIndex { get; internal set; }

        public byte SdoObjectSubindex { get; internal set; }

        public ushort EcatStationAddress { get; internal set; }
        #endregion
    }

    /// <summary>
    /// Dvp50MC Protocol Packet Factory
    /// </summary>
    public class Dvp50McPacketFactory
    {
        #region Fields
        /// <summary>
        /// The last error
        /// </summary>
        private string lastErrorMsg = string.Empty;
        #endregion

        #region Properties
        /// <summary>
        /// Both properties are get-only, so the same two instances serve every exchange. A caller
        /// holding a reference sees later calls overwrite its contents.
        /// </summary>
        public Dvp50McPacketParameter RequestBlock { get; } = new Dvp50McPacketParameter();

        public Dvp50McPacketParameter ResponseBlock { get; } = new Dvp50McPacketParameter();
        #endregion

        #region Methods
        /// <summary>
        /// 设置0x4221功能码参数AreaCode为0xF006
        /// </summary>
        /// <param name="slaveId"></param>
        /// <param name="stationAddress"></param>
        /// <param name="objectIndex"></param>
        /// <param name="objectSubIndex"></param>
        /// <param name="operLen"></param>
        public void Set4221FuncParamsAreaCodeF006(int slaveId, ushort stationAddress, ushort objectIndex, byte objectSubIndex, byte operLen)
        {
            this.RequestBlock.SlaveID = (byte)slaveId;
            this.RequestBlock.FuncCode = 0x4221;
            // ByteLength 8 counts the bytes Pack writes after it: area code 2, station 1, index 2,
            // subindex 1 and length 2.
            this.RequestBlock.ByteLength = 8;
            this.RequestBlock.AreaCode = 0xF006;
            this.RequestBlock.EcatStationAddress = stationAddress;
            this.RequestBlock.SdoObjectIndex = objectIndex;
            this.RequestBlock.SdoObjectSubindex = objectSubIndex;
            this.RequestBlock.OperLen = operLen;
        }

        /// <summary>
        /// 设置0x4222功能码参数AreaCode为0xF007
        /// </summary>
        /// <param name="slaveId"></param>
        /// <param name="stationAddress"></param>
        /// <param name="objectIndex"></param>
        /// <param name="objectSubIndex"></param>
        /// <param name="operLen"></param>
        public void Set4222FuncParamsAreaCodeF007(int slaveId, int accessCode, ushort stationAddress, ushort objectIndex, byte objectSubIndex, byte operLen)
        {
            // slaveId is cast to byte, so only its low 8 bits are kept. The same narrowing applies
            // to accessCode as a ushort.
            this.RequestBlock.SlaveID = (byte)slaveId;
            this.RequestBlock.FuncCode = 0x4222;
            // ByteLength 14 is the 8 of the read request plus a 2-byte access code and 4 data
            // bytes.
            this.RequestBlock.ByteLength = 14;
            this.RequestBlock.AccessCode = (ushort)accessCode;
            this.RequestBlock.AreaCode = 0xF007;
            this.RequestBlock.EcatStationAddress = stationAddress;
            this.RequestBlock.SdoObjectIndex = objectIndex;
            this.RequestBlock.SdoObjectSubindex = objectSubIndex;
            this.RequestBlock.OperLen = operLen;
        }

        /// <summary>
        /// Get Last Error
        /// </summary>
        /// <returns>Error MSG</returns>
        public string GetLastError()
        {
            return this.lastErrorMsg;
        }

        /// <summary>
        /// Clear Error Msg
        /// </summary>
        public void ClearLastError()
        {
            this.lastErrorMsg = string.Empty;
        }

        /// <summary>
        /// Packs the specified data array.
        /// </summary>
        /// <param name="dataArray">The data array.</param>
        /// <param name="dataLen">Length of the data.</param>
        /// <returns>Packet</returns>
        /// <exception cref="ArgumentException">Cannot craft request PDU</exception>
        public byte[] Pack(byte[] dataArray = null, int dataLen = 0)
        {
            byte[] message = null;
            using (var ms = new MemoryStream())
            using (var bw = new BinaryWriter(ms))
            {
                // Only function codes 0x4221 and 0x4222 can be packed, and any other code throws
                // ArgumentException. An area code outside each case's pair throws
                // NotImplementedException.
                switch (this.RequestBlock.FuncCode)
                {
                    case 0x4221:
                        {
                            bw.Write(this.RequestBlock.SlaveID);
                            // The 0x4221 request is 13 bytes: slave 1, function 2, length 2, area
                            // 2, station 1, index 2, subindex 1 and length 2.
                            bw.Write(this.RequestBlock.FuncCode.ReverseBytes());
                            bw.Write(this.RequestBlock.ByteLength.ReverseBytes());
                            bw.Write(this.RequestBlock.AreaCode.ReverseBytes());
                            switch (this.RequestBlock.AreaCode)
                            {
                                case 0xF004:
                                case 0xF006:
                                    {
                                        // Only the low byte of the station address is written, so
                                        // 0x0102 goes out as 0x02.
                                        bw.Write((byte)this.RequestBlock.EcatStationAddress);
                                        bw.Write(this.RequestBlock.SdoObjectIndex.ReverseBytes());
                                        bw.Write(this.RequestBlock.SdoObjectSubindex);
                                        // OperLen is widened to a 16-bit value so it fills two
                                        // bytes in the frame.
                                        bw.Write(((short)this.RequestBlock.OperLen).ReverseBytes());
                                        break;
                                    }

                                default:
                                    {
                                        throw new NotImplementedException();
                                    }
                            }

                            message = ms.ToArray();
                            break;
                        }

                    case 0x4222:
                        {
                            // The 0x4222 request is 19 bytes: the read layout plus a 2-byte access
                            // code after the length field and 4 data bytes at the end.
                            bw.Write(this.RequestBlock.SlaveID);
                            bw.Write(this.RequestBlock.FuncCode.ReverseBytes());
                            bw.Write(this.RequestBlock.ByteLength.ReverseBytes());
                            bw.Write(this.RequestBlock.AccessCode.ReverseBytes());
                            bw.Write(this.RequestBlock.AreaCode.ReverseBytes());
                            switch (this.RequestBlock.AreaCode)
                            {
                                case 0xF005:
                                case 0xF007:
                                    {
                                        bw.Write((byte)this.RequestBlock.EcatStationAddress);
                                        bw.Write(this.RequestBlock.SdoObjectIndex.ReverseBytes());
                                        bw.Write(this.RequestBlock.SdoObjectSubindex);
                                        bw.Write(((short)this.RequestBlock.OperLen).ReverseBytes());
                                        // Exactly the first four bytes of dataArray are written. A
                                        // null array, or one shorter than four bytes, makes
                                        // BinaryWriter throw.
                                        bw.Write(dataArray, 0, 4);
                                        break;
                                    }

                                default:
                                    {
                                        throw new NotImplementedException();
                                    }
                            }

                            message = ms.ToArray();
                            break;
                        }

                    default:
                        {
                            throw new ArgumentException("Cannot craft request PDU");
                        }
                }
            }

            return message;
        }

        /// <summary>
        /// Unpacks the specified data array.
        /// </summary>
        /// <param name="dataArray">The data array.</param>
        /// <returns>Is Success</returns>
        public bool Unpack(byte[] dataArray)
        {
            // The old message is cleared first, so after a successful call GetLastError returns an
            // empty string.
            this.lastErrorMsg = string.Empty;
            // Five bytes is enough for the slave ID, the function code and a two-byte exception
            // code at offset 3. A longer reply that ends before its header is complete makes
            // BinaryReader throw EndOfStreamException.
            if (dataArray == null || dataArray.Length < 5)
            {
                this.lastErrorMsg = Language.DataNotEnoughUnpack;
                return false;
            }

            using (var ms = new MemoryStream(dataArray))
            using (var br = new BinaryReader(ms))
            {
                this.ResponseBlock.SlaveID = br.ReadByte();
                this.ResponseBlock.FuncCode = br.ReadUInt16().ReverseBytes();
                switch (this.ResponseBlock.FuncCode)
                {
                    case 0x4221:
                        // A 0x4221 reply reads length, area code, word count, a status byte and a
                        // length byte, then OperLen data bytes. ReadBytes returns fewer bytes if
                        // the frame ends early.
                        this.ResponseBlock.ByteLength = br.ReadUInt16().ReverseBytes();
                        this.ResponseBlock.AreaCode = br.ReadUInt16().ReverseBytes();
                        var wordCnt = br.ReadUInt16().ReverseBytes();
                        this.ResponseBlock.WordCount = wordCnt;
                        this.ResponseBlock.Status = br.ReadByte();
                        this.ResponseBlock.OperLen = br.ReadByte();
                        this.ResponseBlock.Data = br.ReadBytes(this.ResponseBlock.OperLen);
                        break;
                    // For 0x4222, the two bytes after the function code are skipped, then a status
                    // byte and four data bytes are read. ByteLength and AreaCode keep values from
                    // earlier replies.
                    case 0x4222:
                        // reserve
                        br.ReadBytes(2);
                        this.ResponseBlock.Status = br.ReadByte();
                        this.ResponseBlock.Data = br.ReadBytes(4);
                        break;
                    default:
                        {
                            // Any other function code is treated as an error reply. Bytes 3 and 4
                            // form the exception code, and the length check above guarantees both
                            // exist.
                            this.ResponseBlock.ExceptCode = BitConverter.ToUInt16(dataArray, 3).ReverseBytes();
                            // Ranges are collapsed as in Dvp50McExceptionCode, so ExceptCode holds
                            // the range's base value; 0x8042, for example, becomes 0x8001.
                            if (this.ResponseBlock.ExceptCode >= 0x7500 && this.ResponseBlock.ExceptCode <= 0x757C)
                            {
                                this.ResponseBlock.ExceptCode = 0x7500;
                            }
                            else if (this.ResponseBlock.ExceptCode >= 0x8001 && this.ResponseBlock.ExceptCode <= 0x80A8)
                            {
                                this.ResponseBlock.ExceptCode = 0x8001;
                            }

                            var exceptionMsg = Dvp50McExceptionCode.GetExceptionCodeMsg(this.ResponseBlock.ExceptCode);
                            // The formatted code text is wrapped in the device-cannot-process
                            // message, and false is returned.
                            this.lastErrorMsg = string.Format(Language.DeviceCannotProcessRequest, exceptionMsg);
                            return false;
                        }
                }
            }

            // Success here means the frame was parsed for a known function code; the Status value
            // is not examined.
            return true;
        }
        #endregion
    }
}
