// Command line of the Modbus TCP device stand-in:
//   ModbusTcpDevice.exe [tcpPort [udpPort [unitId]]]   (defaults 502 502 1; udpPort 0: no discovery)
using System;
using System.Threading;

namespace Obledex.Stubs
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int tcpPort = args.Length > 0 ? int.Parse(args[0]) : 502;
            int udpPort = args.Length > 1 ? int.Parse(args[1]) : 502;
            ModbusTcpDevice device = new ModbusTcpDevice(unitId: args.Length > 2 ? byte.Parse(args[2]) : (byte)1);
            device.Start(tcpPort);
            DiscoveryResponder responder = null;
            if (udpPort > 0)
            {
                responder = new DiscoveryResponder(device);
                responder.Start(udpPort);
            }
            Console.WriteLine("Modbus TCP device on 127.0.0.1:{0}, unit {1}{2}; stop with Ctrl+C",
                device.Port, device.UnitId, responder == null ? "" : ", discovery on UDP " + udpPort);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
