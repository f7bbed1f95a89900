namespace Obledex.PLC.Define.Enum
{
    /// <summary>
    /// ISDU request type
    /// </summary>
    public enum IsduRequestType
    {
        /// <summary>
        /// The values are implicit, so WRITE is 0 and READ is 1.
        /// </summary>
        E_ISDUREQ_WRITE,
        E_ISDUREQ_READ
    };
}
