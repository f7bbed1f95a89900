using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.Common.Communication.ConnectorSource
{ 
    /// <summary>
    /// Values are implicit, 0 to 3 in declaration order, so reordering or inserting members changes
    /// any stored number.
    /// </summary>
    public enum ConnectorType
    {
        /// <summary>
        /// COMMGR
        /// </summary>
        COMMGR,

        /// <summary>
        /// TCP
        /// </summary>
        TCP,

        /// <summary>
        /// UDP
        /// </summary>
        UDP,

        /// <summary>
        /// UART
        /// </summary>
        Uart,
    }
}
