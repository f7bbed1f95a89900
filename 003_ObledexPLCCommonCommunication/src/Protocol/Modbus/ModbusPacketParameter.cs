namespace Obledex.PLC.Common.Communication.Protocol.Modbus
{
    /// <summary>
    /// Modbus共通的封包參數格式
    /// </summary>
    public sealed class ModbusPacketParameter
    {
        /// <summary>
        /// Slave ID
        /// </summary>
        public byte SlaveID { get; set; }

        /// <summary>
        /// Function code
        /// </summary>
        public byte FunctionCode { get; set; }

        /// <summary>
        /// 起始位置
        /// </summary>
        public ushort StartAddress { get; set; }

        /// <summary>
        /// 資料長度
        /// </summary>
        public ushort RegisterCount { get; set; }

        /// <summary>
        /// 資料長度2
        /// </summary>
        public byte ByteCount { get; set; }

        /// <summary>
        /// Exception訊息數值
        /// </summary>
        public byte ExceptionCode { get; set; }

        /// <summary>
        /// Data資料封包
        /// </summary>
        public byte[] Data { get; set; }
    }
}
