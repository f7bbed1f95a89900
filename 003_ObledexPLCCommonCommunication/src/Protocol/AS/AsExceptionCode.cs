using Obledex.PLC.Language;

namespace Obledex.PLC.Common.Communication.Protocol.AS
{
    /// <summary>
    /// Turns a controller exception code into a localized message.
    /// </summary>
    public static class AsExceptionCode
    {
        /// <summary>
        /// 傳入 ExceptionCode 後回傳對應的訊息，若查無訊息則為 Undefined Exception
        /// </summary>
        /// <param name="exceptionCode">Exception Code</param>
        public static string GetExceptionCodeMsg(int exceptionCode)
        {
            // Formats the code as at least four hex digits, so 0x1A2 gives "01A2" and the resource
            // key "EXCEPTION_01A2". Negative codes give eight digits.
            var hex = exceptionCode.ToString("X4");

            var resourceName = $"EXCEPTION_{hex}";

            //透過 ResourceManager 依目前語系讀取 PlcExceptionCode 資源中的文字
            var value = PlcExceptionCode.ResourceManager.GetString(resourceName);

            // A code with no matching resource falls back to the undefined-exception text, but its
            // hex value is still shown.
            if (value == null)
                value = PlcExceptionCode.UndefinedException;

            // Shows the code in the "16#" notation, for example 16#01A2.
            return string.Format(Message.MessageWithErrorCode, value, $"16#{hex}");
        }
    }
}
