using System;

namespace Obledex.PLC.Common.Communication.Protocol.AS
{
    /// <summary>
    /// Settings for one remote station inside a data exchange.
    /// </summary>
    public sealed class AsDataExchangeItem
    {
        public AsDataExchangeItem()
        {
            // These fixed sizes (4, 8 and 4 bytes) are the field widths; arrays of any other
            // length should not be assigned here.
            RemoteIp = new byte[4];
            RemoteDeviceType = new byte[8];
            RemoteDeviceFirmwareVersion = new byte[4];
        }

        public ushort Enabled { get; set; }
        public ushort StationId { get; set; }

        /// <summary>
        /// 仅 Modbus TCP 有此参数
        /// size = 4 
        /// </summary>
        public byte[] RemoteIp { get; set; }

        /// <summary>
        /// X SERIES MO-TCP10R 
        /// </summary>
        public byte[] RemoteDeviceType { get; set; }

        /// <summary>
        /// EX:V10.56
        /// </summary>
        public byte[] RemoteDeviceFirmwareVersion { get; set; }

        /// <summary>
        /// A placeholder that keeps the field layout.
        /// </summary>
        public ushort Reserved1 { get; set; }

        /// <summary>
        /// Not Used
        /// </summary>
        public byte Reserved2 { get; set; }

        /// <summary>
        /// 地址类型
        /// 0: Bit
        /// 1: 16-bit signed
        /// 2: 16-bit unsigned
        /// 3 : 32-bit signed
        /// 4 : 32-bit unsigned
        /// 5 : IEEE floating point
        /// 0xFF = Unknown
        /// </summary>
        public byte AddressType { get; set; }

        /// <summary>
        /// 输出缓存器起始地址
        /// </summary>
        public UInt32 OutAddress { get; set; }

        /// <summary>
        /// 写入远程装置的起始地址
        /// </summary>
        public UInt32 WriteAddress { get; set; }

        /// <summary>
        /// 装置读取输出缓存器起始地址
        /// </summary>
        public UInt32 InAddress { get; set; }

        /// <summary>
        /// 远程装置起始地址
        /// </summary>
        public UInt32 ReadAddress { get; set; }

        /// <summary>
        /// 写入W寄存器长度
        /// </summary>
        public UInt16 WriteQuantity { get; set; }

        /// <summary>
        /// 读取W寄存器长度
        /// </summary>
        public UInt16 ReadQuantity { get; set; }

        /// <summary>
        /// 写功能码
        /// </summary>
        public UInt16 WriteFunctionCode { get; set; }

        /// <summary>
        /// 读功能码
        /// </summary>
        public UInt16 ReadFunctionCode { get; set; }

        /// <summary>
        /// 封包通讯的短延时间
        /// </summary>
        public ushort RequestPacketInterval { get; set; }
        
        /// <summary>
        /// 通讯响应超时 ms 
        /// </summary>
        public ushort Timeout { get; set; }
    }
}
