/*
 * Turns a function code and an exception code into a readable message, with text provided only for
 * function code 199.
 */
namespace Obledex.PLC.Common.Communication.Protocol.QIP
{
    public sealed class QipExceptionCode
    {
        public string GetExceptionCodeMsg(int functionCode, int exceptionCode)
        {
            var msg = string.Empty;
            // Under 199, exception codes 1 to 6, 8, 10 and 11 have text; 7, 9 and any other value
            // return an empty string.
            if (functionCode == 199)
            {
                switch (exceptionCode)
                {
                        case 1:
                        msg = "Illegal Function";
                        break;
                        case 2:
                        msg = "Illegal Data Address";
                        break;
                        case 3:
                        msg = "Illegal Data Value";
                        break;
                        case 4:
                        msg = "Salve Device Failure";
                        break;
                        case 5:
                        msg = "Acknowledge";
                        break;
                        case 6:
                        msg = "Slave Device Busy";
                        break;
                        case 8:
                        msg = "Memory Parity Error";
                        break;
                        case 10:
                        msg = "Gateway Path Unavailable";
                        break;
                        case 11:
                        msg = "Gateway Target Device Failed to Respond";
                        break;
                }
            }
            else
            {
                // Example: functionCode 3 with exceptionCode 2 gives 'Unknown Function Code: 0x03,
                // Exception Code: 0x02'; values above 255 print more than two hex digits.
                msg = "Unknown Function Code: " + string.Format("0x{0:X2}", functionCode) + ", Exception Code: " + string.Format("0x{0:X2}", exceptionCode);
            }

            return msg;
        }
    }
}
