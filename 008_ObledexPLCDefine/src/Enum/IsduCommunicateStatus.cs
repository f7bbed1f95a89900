/*
 * Implicit values run from 0 to 4 in declaration order.
 */
namespace Obledex.PLC.Define.Enum
{
    /// <summary>
    /// ISDU communicate state
    /// </summary>
    public enum IsduCommunicateStatus
    {
        /// <summary>
        /// NOREQ is 0, the default, followed by the WRITE pair (1, 2) and the READ pair (3, 4).
        /// </summary>
        E_ISDUANS_NOREQ,
        E_ISDUANS_WRITEPOS,
        E_ISDUANS_WRITENEG,
        E_ISDUANS_READPOS,
        E_ISDUANS_READNEG
    };
}
