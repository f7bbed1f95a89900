/*
 * Turns a numeric device exception code into a localized message that includes the code in 16# hex
 * form.
 */
namespace Obledex.PLC.Common.Communication.Protocol.DVP50MC
{
    using Obledex.PLC.Language;

    public static class Dvp50McExceptionCode
    {
        /// <summary>
        /// Gets the exception code MSG.
        /// </summary>
        /// <param name="exceptionCode">The exception code.</param>
        /// <returns>Exception code name</returns>
        public static string GetExceptionCodeMsg(int exceptionCode)
        {
            var _exceptionCode = exceptionCode;
            // Codes 0x7500–0x757C all map to 0x7500, and codes 0x8001–0x80A8 all map to 0x8001, so
            // each range shares one resource entry.
            if (_exceptionCode >= 0x7500 && _exceptionCode <= 0x757C)
            {
                _exceptionCode = 0x7500;
            }
            else if (_exceptionCode >= 0x8001 && _exceptionCode <= 0x80A8)
            {
                _exceptionCode = 0x8001;
            }

            string errorResult;
            string exceptionMsg = string.Empty;

            errorResult = _exceptionCode.ToString("X4");
            // For 0x7512 the key is EXCEPTION_7500. A key with no resource falls back to the
            // undefined-exception text.
            string resourceName = $"EXCEPTION_{errorResult}";
            exceptionMsg = PlcExceptionCode.ResourceManager.GetString(resourceName) ?? PlcExceptionCode.UndefinedException;
            return string.Format(Message.MessageWithErrorCode, exceptionMsg, $"16#{errorResult}");
        }
    }
}
