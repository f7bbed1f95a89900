namespace Obledex.PLC.Common.Communication.Protocol.IndustrialInternetOfThings
{
    /// <summary>
    ///     資料類型
    /// </summary>
    public enum FileInfoType
    {
        /// <summary>
        ///   IoT -觸發檔
        /// </summary>
        IOT,

        /// <summary>
        /// OPCUA -觸發檔
        /// </summary>
        OPCUA,

        /// <summary>
        /// IOT is 0 and OPCUA is 1 implicitly. A member inserted before OPCUA_NOW would also take 2
        /// and duplicate it.
        /// </summary>
        OPCUA_NOW = 2
    }
}
