namespace Obledex.PLC.Common.Communication.Protocol.AH
{
    /// <summary>
    /// 操作類型
    /// </summary>
    public enum AHActionType : ushort
    {
        /// <summary>
        /// 執行自動偵測
        /// </summary>
        ExecuteAutoDetect = 0X0000,

        /// <summary>
        /// 檢查自動偵測狀態
        /// </summary>
        CheckAutoDetectStatus = 0X0001,

        /// <summary>
        /// 取消自動偵測
        /// </summary>
        CancelAutoDetect = 0X0002
    }
}
