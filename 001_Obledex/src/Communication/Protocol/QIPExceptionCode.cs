/*
 * Turns a function code and exception code pair into a readable message for error logging, using
 * one stateless method and returning text rather than throwing.
 */
namespace Obledex.Communication.Protocol
{
    /// <summary>
    /// QIP回應異常時，計算ExceptionCode，主要是用於error log
    /// </summary>
    public class QIPExceptionCode
    {
        /// <summary>
        /// 計算ExceptionCode
        /// </summary>
        public string GetExceptionCodeMsg(int FunctionCode, int ExceptionCode)
        {
            // Stays empty when FunctionCode is 199 but ExceptionCode has no case below, such as 0,
            // 7, 9 or anything above 11, so callers can receive an empty message.
            string exceptionMsg = "";

            // Only this function code gets named exception messages; every other function code
            // falls through to the generic hex message.
            if (FunctionCode == 199)
            {
                switch (ExceptionCode)
                {
                    case 1:  //Illegal Function
                        exceptionMsg = "Illegal Function";
                        break;
                    case 2:  //Illegal Data Address
                        exceptionMsg = "Illegal Data Address";
                        break;
                    case 3:  //Illegal Data Value
                        exceptionMsg = "Illegal Data Value";
                        break;
                    case 4:  //Salve Device Failure
                        exceptionMsg = "Salve Device Failure";
                        break;
                    case 5:  //Acknowledge
                        exceptionMsg = "Acknowledge";
                        break;
                    case 6:  //Slave Device Busy
                        exceptionMsg = "Slave Device Busy";
                        break;
                    case 8:  //Memory Parity Error
                        exceptionMsg = "Memory Parity Error";
                        break;
                    case 10: //Gateway Path Unavailable
                        exceptionMsg = "Gateway Path Unavailable";
                        break;
                    case 11: //Gateway Target Device Failed to Respond
                        exceptionMsg = "Gateway Target Device Failed to Respond";
                        break;
                }
            }
            else
            {
                // X2 pads each value to at least two hex digits, so FunctionCode 3 with
                // ExceptionCode 2 gives "Unknow Function Code: 0x03, Exception Code: 0x02"; values
                // above 255 print more digits.
                exceptionMsg = "Unknow Function Code: " + string.Format("0x{0:X2}", FunctionCode) + ", Exception Code: " + string.Format("0x{0:X2}", ExceptionCode);
            }

            return exceptionMsg;
        }
    }
}
