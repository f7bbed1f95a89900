/*
 * CIP routing error codes stored as ushort, in ascending order and grouped by high byte. 0x01xx
 * covers connection request and parameter errors, 0x02xx covers timeouts and the UCSEND and UCMM
 * errors, and 0x03xx covers resource, port, link and segment errors. The numbers are not
 * contiguous, so casting an unlisted code gives an unnamed value whose ToString is only the
 * number.
 */
namespace Obledex.PLC.Common.Communication.Protocol.EIPNET.CIP
{
    /// <summary>
    /// Routing CIP Message Errors
    /// </summary>
    public enum RoutingErrors : ushort
    {
        ALREADY_USED = 0X0100,
        BAD_TRANSPORT = 0X0103,
        OWNER_CONFLICT = 0X0106,
        BAD_CONNECTION = 0X0107,
        BAD_CONN_TYPE = 0X0108,
        BAD_CONN_SIZE = 0X0109,
        CONN_UNCONFIGURED = 0X0110,
        BAD_RPI = 0X0111,
        RPI_VAL_NOT_ACCEPT = 0X0112,
        NO_CM_RESOURCES = 0X0113,
        BAD_VENDOR_PRODUCT = 0X0114,
        BAD_DEVICE_TYPE = 0X0115,
        BAD_REVISION = 0X0116,
        BAD_CONN_POINT = 0X0117,
        BAD_CONFIGURATION = 0X0118,
        /// <summary>
        /// 0X119 is written without the leading zero but equals 0x0119, which keeps the ascending
        /// order.
        /// </summary>
        CONN_REQ_FAILS = 0X119,
        NO_APP_RESOURCES = 0X011A,
        RPI_LESS_PRODINHIB = 0X11B,
        XPORT_CLASS_NOT_SUPRTED = 0X11C,
        PROD_TRIG_NOT_SUPPORTED = 0X011D,
        DIRECTION_NOT_SUPPORTED = 0X011E,
        O2T_FIXVAR_NOT_SUPPORTED = 0X011F,
        T2O_FIXVAR_NOT_SUPPORTED = 0X0120,
        O2T_PRI_NOT_SUPPORTED = 0X0121,
        T2O_PRI_NOT_SUPPORTED = 0X0122,
        O2T_CNXNTYP_NOT_SUPPORTED = 0X0123,
        T2O_CNXNTYP_NOT_SUPPORTED = 0X0124,
        REDUND_OWN_NOT_SUPPORTED = 0X0125,
        INV_CNXN_SIZE = 0X0126,
        INV_O2T_SIZE = 0X0127,
        INV_T2O_SIZE = 0X0128,
        INV_CNXN_PATH = 0X0129,
        INV_O2T_PATH = 0X012A,
        INV_T2O_PATH = 0X012B,
        /// <summary>
        /// The values jump from 0x012B to 0x0132, and 0x012C through 0x0131 have no members.
        /// </summary>
        FORWORD_OPEN_NOT_SUPPORTED = 0X0132,
        CONN_TIMED_OUT = 0X0203,
        UCSEND_TIMED_OUT = 0X0204,
        UCSEND_PARAM_ERR = 0X0205,
        MSGTOOLARGE4UCMM = 0X0206,
        UCMMACKNOREPLY = 0X0207,
        NO_BUFFER = 0X0301,
        NO_BANDWIDTH = 0X0302,
        NO_SCREENER = 0X0303,
        NOT_CONF_FOR_RT = 0X0304,
        SIGNATURE_MISMATCH = 0X0305,
        CCM_NOT_AVAIL = 0X0306,
        BAD_PORT = 0X0311,
        BAD_LINK_ADDRESS = 0X0312,
        BAD_SEGMENT = 0X0315,
        BAD_CLOSE = 0X0316,
        BAD_NET_SEGMENT = 0X0317,
        BAD_LINK_AD_TO_SELF = 0X0318,
        NO_SEC_RESOURCE = 0X0319,
        RACKCNXN_ALREADY_ESTAB = 0X031A,
        MODULECNXN_ALREADY_ESTAB = 0X031B,
        MISC_CATCHALL = 0X031C,
        REDUND_CONN_MISMATCH = 0X031D,
    }
}
