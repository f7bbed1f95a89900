// Command line of the communication-manager stand-in:
//   CommManagerService.exe [port [deviceTimeoutMs [devicePort]]]   (defaults 8895 3000 502)
// It also writes DriverInfo.dri: driver 1 "Ethernet" with the device at 127.0.0.1:devicePort.
using System;
using System.Threading;

namespace Obledex.Stubs
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int deviceTimeoutMs = args.Length > 1 ? int.Parse(args[1]) : 3000;
            var service = new CommManagerService();
            service.Start(args.Length > 0 ? int.Parse(args[0]) : 8895, deviceTimeoutMs);
            string driverInfo = CommManagerService.WriteDriverInfo(args.Length > 2 ? int.Parse(args[2]) : 502, deviceTimeoutMs);
            Console.WriteLine("Communication manager stand-in on 127.0.0.1:{0} ({1}); stop with Ctrl+C", service.Port, driverInfo);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
