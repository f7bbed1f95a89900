/*
 * Turns a numeric device exception code into a localized message that also shows the code in 16#
 * hexadecimal form.
 */
using Obledex.PLC.Language;

namespace Obledex.PLC.Common.Communication.Protocol.EZConfig
{
    /// <summary>
    /// 例外狀況碼回報
    /// Exception Code
    /// </summary>
    internal class ExceptionCode
    {
        /// <summary>
        /// Gets the message text for an exception code.
        /// </summary>
        public static string GetExceptionCodeMsg(int exceptionCode)
        {
            var msg = string.Empty;

            // For example, 255 becomes "00FF" and is looked up as EXCEPTION_00FF; a missing
            // resource falls back to the undefined-exception text.
            var exceptionCodeMsg = exceptionCode.ToString("X4");
            var resourceName = "EXCEPTION_" + exceptionCodeMsg;
            var resExceptionCode = EzConfigExceptionCode.ResourceManager.GetString(resourceName);

            var exceptionCodeString = resExceptionCode ?? PlcExceptionCode.UndefinedException;

            return string.Format(Message.MessageWithErrorCode, exceptionCodeString, "16#" + exceptionCodeMsg);
        }
    }
}
