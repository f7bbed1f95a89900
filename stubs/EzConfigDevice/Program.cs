// Command line of the EZConfig device stand-in:
//   EzConfigDevice.exe [port [mac [ip [password]]]]   (defaults 20001 02-00-00-00-00-01 192.168.1.5 1234)
using System;
using System.Linq;
using System.Text;
using System.Threading;

namespace Obledex.Stubs
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 20001;
            byte[] mac = (args.Length > 1 ? args[1] : "02-00-00-00-00-01").Split('-', ':').Select(x => Convert.ToByte(x, 16)).ToArray();
            var device = new EzConfigDevice(mac, args.Length > 2 ? args[2] : "192.168.1.5");
            if (args.Length > 3) device.Password = Encoding.ASCII.GetBytes(args[3]);
            device.Start(port);
            Console.WriteLine("EZConfig device {0} ({1}) on UDP {2}; stop with Ctrl+C", BitConverter.ToString(mac), device.IpAddress, port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
