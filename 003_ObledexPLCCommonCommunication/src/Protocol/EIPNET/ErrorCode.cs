/*
 * Turns a 16-bit Ethernet/IP error code into a localized message by looking up a resource key
 * built from its four-digit hex form, then appending that hex code in 16# notation.
 */
using Obledex.PLC.ProjectFile.V0006;
using System;

namespace Obledex.PLC.Common.Communication.Protocol.EIPNET
{
    /// <summary>
    /// Ethernet/IP Error Code
    /// </summary>
    public static class ErrorCode
    {
        /// <summary>
        /// 透過 Error Code 取得錯誤代碼的描述
        /// </summary>
        /// <param name="errCode"><see cref="UInt16"/>錯誤代碼</param>
        /// <returns><see cref="string"/> 錯誤描述</returns>
        public static String GetErrorMessageByErrorCode(UInt16 errCode, DataExchangeRemoteRowType remoteRowType)
        {
            // X4 pads to four uppercase hex digits, so 0x31C becomes "031C" and the key
            // "ErrorCode_031C".
            String hexErrCode = errCode.ToString("X4");
            String keyStr = "ErrorCode_" + hexErrCode;
            string retStr;

            // For 031C the key gets an "_ASRTU" suffix, and the text is returned without the hex
            // code appended.
            if (hexErrCode == "031C")
            {
                return Obledex.PLC.Language.EthernetIpErrorCode.ResourceManager.GetString(keyStr + "_ASRTU");
            }
            else
            {
                retStr = Obledex.PLC.Language.EthernetIpErrorCode.ResourceManager.GetString(keyStr);
                // ResourceManager.GetString returns null for an unknown key, so the generic
                // undefined-exception text is used instead.
                if (retStr == null)
                    return Obledex.PLC.Language.EthernetIpErrorCode.UndefinedException + " (16#" + hexErrCode + ")";
            }

            return retStr + " (16#" + hexErrCode + ")";
        }
    }
}
