/*
 * Builds and parses Modbus frames made of slave ID, function code and function fields, for
 * functions 0x03, 0x10 and 0x2B. A Set*FuncParams call fills RequestBlock, and Pack then reads
 * RequestBlock.FunctionCode to choose the layout, so a Set call must come first. Unpack fills
 * ResponseBlock from a reply and, on failure, leaves the reason in the text returned by
 * GetLastError. Both blocks are single objects reused across calls, so values a later call does
 * not overwrite persist.
 */
using Obledex.PLC.Common.Utility.Extension;

using System.IO;

namespace Obledex.PLC.Common.Communication.Protocol.Modbus
{
    /// <summary>
    /// 所有Function Code的請求及回應電文的處理
    /// </summary>
    public sealed class ModbusPacketFactory
    {
        /// <summary>
        /// 最後一次發生錯誤時的錯誤訊息
        /// </summary>
        private string lastErrorMsg = string.Empty;

        /// <summary> 請求的封包參數 </summary>
        public ModbusPacketParameter RequestBlock { get; } = new ModbusPacketParameter();

        /// <summary> 回應的封包參數 </summary>
        public ModbusPacketParameter ResponseBlock { get; } = new ModbusPacketParameter();

        /// <summary>
        /// 最後一次發生錯誤時的錯誤訊息
        /// </summary>
        public string GetLastError()
        {
            return lastErrorMsg;
        }

        /// <summary>
        /// 清除錯誤訊息
        /// </summary>
        public void ClearLastError()
        {
            lastErrorMsg = string.Empty;
        }

        /// <summary>
        /// 設定Function code為0x03時用的參數
        /// </summary>
        /// <param name="slaveID">Remote machine的Slave ID</param>
        /// <param name="startAddress">Server上讀取的起始Address</param>
        /// <param name="registerCount">Server上讀取的個數</param>
        public void Set03FuncParams(short slaveID, short startAddress, short registerCount)
        {
            // The casts keep bit patterns: a slaveID above 255 keeps only its low byte, and a
            // negative short becomes the matching ushort, so -1 means address 0xFFFF.
            RequestBlock.SlaveID = (byte)slaveID;
            RequestBlock.FunctionCode = (byte)ModbusFunctionCode.ReadHoldingRegisters;
            RequestBlock.StartAddress = (ushort)startAddress;
            RequestBlock.RegisterCount = (ushort)registerCount;
        }

        /// <summary>
        /// 設定Function code為0x10時用的參數
        /// </summary>
        /// <param name="slaveID">Remote machine的Slave ID</param>
        /// <param name="startAddress">Server上寫入的起始Address</param>
        /// <param name="registerCount">Server上寫入的個數</param>
        public void Set10FuncParams(short slaveID, short startAddress, short registerCount)
        {
            // Sets the same fields as Set03FuncParams; the data to write is passed to Pack later.
            RequestBlock.SlaveID = (byte)slaveID;
            RequestBlock.FunctionCode = (byte)ModbusFunctionCode.WriteMultipleRegisters;
            RequestBlock.StartAddress = (ushort)startAddress;
            RequestBlock.RegisterCount = (ushort)registerCount;
        }

        /// <summary>
        /// 設定Function code為0x2B時用的參數
        /// </summary>
        /// <param name="slaveID">Remote machine的Slave ID</param>
        public void Set2BFuncParams(short slaveID)
        {
            // Only slave ID and function code are set here; the MEI bytes that follow them come
            // from Pack's dataArray.
            RequestBlock.SlaveID = (byte)slaveID;
            RequestBlock.FunctionCode = (byte)ModbusFunctionCode.EncapsulatedInterfaceTransport;
        }

        /// <summary>
        /// 把指定byte陣列裡的所有byte按照指定長度加以打包拼裝成requestArray陣列
        /// </summary>
        /// <param name="dataArray">要傳到Slave端的SDO封包或PDO封包陣列</param>
        /// <param name="dataLen">要從dataArray裡取出的SDO封包長度或PDO封包長度</param>
        /// <returns>完整打包成功的ModBus陣列byte[]，或是null</returns>
        public byte[] Pack(byte[] dataArray = null, int dataLen = 0)
        {
            // Stays null when FunctionCode matches none of the three cases, for example when no
            // Set call came first.
            byte[] packetArray = null;
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(ms))
                {
                    switch (RequestBlock.FunctionCode)
                    {
                        case (byte)ModbusFunctionCode.ReadHoldingRegisters:
                            writer.Write(RequestBlock.SlaveID);
                            writer.Write(RequestBlock.FunctionCode);
                            // ReverseBytes swaps the halves and BinaryWriter writes little-endian,
                            // so the value goes out high byte first. For example, StartAddress
                            // 0x0102 is sent as 01 02.
                            writer.Write(ReverseBytes(RequestBlock.StartAddress));
                            writer.Write(ReverseBytes(RequestBlock.RegisterCount));
                            packetArray = ms.ToArray();
                            break;

                        case (byte)ModbusFunctionCode.WriteMultipleRegisters:
                            writer.Write(RequestBlock.SlaveID);
                            writer.Write(RequestBlock.FunctionCode);
                            writer.Write(ReverseBytes(RequestBlock.StartAddress));
                            writer.Write(ReverseBytes(RequestBlock.RegisterCount));
                            // dataLen is sent as the byte count and is not checked against
                            // RegisterCount; Modbus expects 2 bytes per register, so 3 registers
                            // need dataLen 6. dataArray must hold at least dataLen bytes and must
                            // not be null, since MemoryStream.Write rejects a null buffer even for
                            // a count of 0.
                            writer.Write((byte)dataLen);
                            writer.Write(dataArray, 0, dataLen);
                            packetArray = ms.ToArray();
                            break;

                        case (byte)ModbusFunctionCode.EncapsulatedInterfaceTransport:
                            writer.Write(RequestBlock.SlaveID);
                            writer.Write(RequestBlock.FunctionCode);
                            // The whole PDU after the function code, MEI type included, comes from
                            // the caller.
                            writer.Write(dataArray, 0, dataLen);
                            packetArray = ms.ToArray();
                            break;
                    }
                }
            }
            return packetArray;
        }

        /// <summary>
        /// 解開ModBus陣列裡的SDO封包，填充至ResponseBlock相關屬性中
        /// </summary>
        /// <param name="dataArray">要分解的byte[]陣列</param>
        /// <returns>true(data unpack成功)，false(data unpack失敗)</returns>
        public bool Unpack(byte[] dataArray)
        {
            // Cleared first so that a successful call leaves no earlier error behind.
            lastErrorMsg = string.Empty;
            if (dataArray == null || dataArray.Length < 1)
            {
                lastErrorMsg = Header_ThrowError(ModbusProtocolLanguage.NoResponseFromDevice);
                return false;
            }
            else if (dataArray.Length < 3)
            {
                // Three bytes is the least any reply handled here can be: slave ID, function code
                // and one more byte.
                lastErrorMsg = Header_ThrowError(ModbusProtocolLanguage.NotEnoughData);
                return false;
            }

            using (MemoryStream ms = new MemoryStream(dataArray))
            {
                using (BinaryReader reader = new BinaryReader(ms))
                {
                    ResponseBlock.SlaveID = reader.ReadByte();
                    ResponseBlock.FunctionCode = reader.ReadByte();
                    switch (ResponseBlock.FunctionCode)
                    {
                        case (byte)ModbusFunctionCode.ReadHoldingRegisters:
                            // ByteCount is a single byte, so at most 255 data bytes are read.
                            ResponseBlock.ByteCount = reader.ReadByte();
                            if (ResponseBlock.ByteCount > 0)
                            {
                                int realityCount = ResponseBlock.ByteCount;
                                // ReadBytes returns fewer bytes without throwing when the frame is
                                // shorter than ByteCount; such a frame is reported as too short.
                                ResponseBlock.Data = reader.ReadBytes(realityCount);
                                if (ResponseBlock.Data.Length < realityCount)
                                {
                                    lastErrorMsg = Header_ThrowError(ModbusProtocolLanguage.NotEnoughData);
                                    return false;
                                }
                                return true;
                            }
                            else
                            {
                                // A zero ByteCount is treated as a failed read.
                                lastErrorMsg = Header_ThrowError(ModbusProtocolLanguage.ReadHoldingRegistersFailed);
                                return false;
                            }

                        case (byte)ModbusFunctionCode.WriteMultipleRegisters:
                            // The echoed address and count need 6 bytes in all. A frame of 3 to 5
                            // bytes is reported as too short and Unpack returns false.
                            if (dataArray.Length < 6)
                            {
                                lastErrorMsg = Header_ThrowError(ModbusProtocolLanguage.NotEnoughData);
                                return false;
                            }
                            // The echoed address and count pass through the ReverseBytes extension
                            // before they are stored.
                            ResponseBlock.StartAddress = reader.ReadUInt16().ReverseBytes();
                            ResponseBlock.RegisterCount = reader.ReadUInt16().ReverseBytes();
                            return true;

                        case (byte)ModbusFunctionCode.EncapsulatedInterfaceTransport:
                            // Everything after the function code is kept with no length check, for
                            // a parser such as ReadBasicIdentification.Unpack.
                            ResponseBlock.Data = reader.ReadBytes((int)(reader.BaseStream.Length - reader.BaseStream.Position));
                            return true;

                        default:
                            // Any other function code lands here, including Modbus exception
                            // replies, whose code is the request's code with bit 0x80 set. For
                            // example, reply 01 83 02 stores exception code 2 and ends the message
                            // with 0x83.
                            ResponseBlock.ExceptionCode = reader.ReadByte();
                            ModbusExceptionCode modbusExceptionCode = new ModbusExceptionCode();
                            string message = modbusExceptionCode.GetExceptionCodeMessage(ResponseBlock.ExceptionCode) + " : 0x" + ResponseBlock.FunctionCode.ToString("X");
                            lastErrorMsg = Header_ThrowError(message);
                            break;
                    }
                }
            }
            // Reached only through the default case, so exception replies always return false.
            return false;
        }

        /// <summary>
        /// 把指定ushort整數按照byte為單位進行高低位互換
        /// </summary>
        /// <param name="value">指定ushort整數</param>
        /// <returns>互換後的ushort整數</returns>
        private ushort ReverseBytes(ushort value) => (ushort)(((value & 0xFF) << 8) | ((value & 0xFF00) >> 8));

        /// <summary>
        /// Only formats s into ModbusProtocolLanguage.ThrowedError_Format and returns the text;
        /// nothing is thrown.
        /// </summary>
        internal static string Header_ThrowError(string s)
        {
            return string.Format(ModbusProtocolLanguage.ThrowedError_Format, s);
        }
    }
}
