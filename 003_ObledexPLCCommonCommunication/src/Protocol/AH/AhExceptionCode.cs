/*
 * Maps an exception code to a localized message. For example, 258 becomes the key EXCEPTION_0102,
 * a key missing from the resources falls back to the undefined-exception text, and the code is
 * shown beside the message as 16#0102.
 */
using Obledex.PLC.Language;

namespace Obledex.PLC.Common.Communication.Protocol.AH
{
    public static class AhExceptionCode
    {
        public static string GetExceptionCodeMsg(int exceptionCode)
        {
            string hexValue = exceptionCode.ToString("X4");
            string key      = "EXCEPTION_" + hexValue;

            string resultMsg = PlcExceptionCode.ResourceManager.GetString(key) ?? PlcExceptionCode.UndefinedException;

            return string.Format(Message.MessageWithErrorCode, resultMsg, $"16#{hexValue}");
        }
    }
}
