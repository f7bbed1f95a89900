namespace Obledex.PLC.Define.Enum
{
    using System;

    /// <summary>
    /// 网络状态数据
    /// </summary>
    public enum MsLedLightState
    {
        /// <summary>
        /// 該裝置不支援 DLMS 網路狀態指示機制
        /// </summary>
        NotSupport = 0x00,

        /// <summary>
        /// 有裝置已与其他裝置連線且成功與主站進行通訊
        /// </summary>
        Connected = 0x01,

        /// <summary>
        /// 無裝置不處於連線狀態
        /// </summary>
        NoConnections = 0x02,

        /// <summary>
        /// 连接超时过程中
        /// </summary>
        ConnectionTimeout = 0x03,

        /// <summary>
        /// IP重复
        /// </summary>
        DuplicateIP = 0X04,

        /// <summary>
        /// 运转停止指示
        /// </summary>
        Stop = 0X05,
    }
}
