namespace Obledex.PLC.ProjectFile.V0006
{
    /// <summary>
    /// Unknown and NONE are plain values; Y, H and K are single bits 2, 4 and 8.
    /// </summary>
    public enum PhysicsType
    {
        /// <summary>
        /// IO-Link internal
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// 沒有主站功能
        /// </summary>
        NONE = 1,
        
        /// <summary>
        /// 黃 EBUS
        /// </summary>
        Y = 2,
        
        /// <summary>
        /// 藍 X 紅 H
        /// </summary>
        H = 0x04,
        
        /// <summary>
        /// 灰 MII
        /// </summary>
        K = 0x08,
    };
}
