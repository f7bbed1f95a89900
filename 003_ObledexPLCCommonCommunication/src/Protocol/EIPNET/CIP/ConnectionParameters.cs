namespace Obledex.PLC.Common.Communication.Protocol.EIPNET.CIP
{
    /// <summary>
    /// Because this is a struct, assignment copies every field, and default(ConnectionParameters)
    /// has all fields zero. Field widths differ (byte, ushort, uint), so any packing must write
    /// each field at its own size.
    /// </summary>
    public struct ConnectionParameters
    {
        #region 公共字段

        /// <summary>
        /// 連線優先
        /// </summary>
        public byte PriorityAndTick;

        /// <summary>
        /// 連線逾期時間
        /// </summary>
        public byte ConnectionTimeoutTicks;

        /// <summary>
        /// O-T 連線 ID
        /// </summary>
        public uint O2T_CID;

        /// <summary>
        /// T-O 連線 ID
        /// </summary>
        public uint T2O_CID;

        /// <summary>
        /// 連線序號
        /// </summary>
        public ushort ConnectionSerialNumber;

        /// <summary>
        /// 供應商編號
        /// </summary>
        public ushort VendorID;

        /// <summary>
        /// Originator 序號
        /// </summary>
        public uint OriginatorSerialNumber;

        /// <summary>
        /// O-T API
        /// </summary>
        public uint O2T_API;

        /// <summary>
        /// T-O API
        /// </summary>
        public uint T2O_API;
        #endregion
    }
}
