/*
 * Restarts the USB device behind a COM port given as the only argument, using devcon. It lists all
 * devices and takes the first line that names the port. It then takes the instance ID before that
 * line's colon and restarts that ID. The exit code is 0 on restart, 2 for a wrong argument count,
 * and 1 when nothing matches or any step throws.
 */
using Obledex.CheckOutCode;
using System.Linq;
using System.Text.RegularExpressions;
namespace RestartUSBByComPort
{
    class Program
    {
        static readonly int SUCCESS = 0;
        static readonly int NO_MATCHING_DEVICES = 1;
        static readonly int PARAMETER_ERROR = 2;
        static int Main(string[] args)
        {
            try
            {
                if (args.Length != 1)
                {
                    return PARAMETER_ERROR;
                }

                var fileName = string.Empty;
                // 32bit don't support 64bit
                if (System.IntPtr.Size == 4)
                {
                    fileName = "devcon_x86.exe";
                }
                else
                {
                    fileName = "devcon_x64.exe";
                }


                // The match is case-sensitive, so the argument is upper-cased to match the port
                // name as the listing prints it, e.g. "com3" becomes "COM3".
                var findComPort = args[0].ToUpper();
                var returnLog = Obledex.CheckOutCode.RunBatch.Execute(fileName + " find *", "", false);
                // The lookahead stops COM1 from matching COM10. First throws if no line matches,
                // and the catch turns that into 1.
                var comDevice = returnLog.First(x => Regex.IsMatch(x, Regex.Escape(findComPort) + @"(?!\d)"));
                // For example, "ID : name (COM3)" yields "ID".
                var result = comDevice.Substring(0, comDevice.IndexOf(":")).Trim();

                // The @ prefix makes devcon treat the text as an instance ID instead of a hardware
                // ID pattern.
                returnLog = Obledex.CheckOutCode.RunBatch.Execute(fileName + " restart @\"" + result + "\"", "", false);

                // devcon prints this text when the ID matched nothing.
                if (returnLog.Any(x => x.Contains("No matching devices found")))
                {
                    return NO_MATCHING_DEVICES;
                }

                return SUCCESS;
            }
            catch
            {
                return NO_MATCHING_DEVICES;
            }
        }


    }
}
