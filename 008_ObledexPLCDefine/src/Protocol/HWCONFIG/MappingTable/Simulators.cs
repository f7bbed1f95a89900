/*
 * Classifies CPU codes for simulation. IsSimulator asks whether the code is a declared value of
 * the Simulator enum. GetCorrespondingSimulator maps runs of CPU codes to a simulator kind and
 * returns Simulator.Empty for any code it does not list.
 */
using Obledex.PLC.Define.Enum;
using System;
using static System.Enum;

namespace Obledex.PLC.Define.Protocol.HWCONFIG.MappingTable
{
    public static class Simulators
    {
        public static bool IsSimulator(ushort cpuCode)
        {
            // 0xffff is rejected before the enum check, so it never counts as a simulator.
            if (cpuCode == 0xffff)
                return false;

            // Enum.IsDefined checks the code, widened to int, against Simulator's own declared
            // values; this is a separate test from the CPU codes listed in the switch below.
            return IsDefined(typeof(Simulator), (int)cpuCode);
        }

        public static Simulator GetCorrespondingSimulator(ushort cpuCode)
        {
            // Codes come in contiguous runs; for example, 0x3020 through 0x302B (twelve codes)
            // give AS100. 0x3100 and 0x3101 map to Empty explicitly, the same result as an
            // unlisted code. 0x3107 to 0x310F are not listed, so they also give Empty, while
            // 0x3110 and 0x3111 give AS500.
            switch (cpuCode)
            {
                case 0x3000:
                case 0x3001:
                case 0x3002:
                case 0x3003:
                case 0x3004:
                case 0x3005:
                    return Simulator.AS300;
                case 0x3010:
                case 0x3011:
                case 0x3012:
                case 0x3013:
                case 0x3014:
                case 0x3015:
                    return Simulator.AS200;
                case 0x3020:
                case 0x3021:
                case 0x3022:
                case 0x3023:
                case 0x3024:
                case 0x3025:
                case 0x3026:
                case 0x3027:
                case 0x3028:
                case 0x3029:
                case 0x302A:
                case 0x302B:
                    return Simulator.AS100;
                case 0x3100:
                case 0x3101:
                    return Simulator.Empty;
                case 0x3102:
                case 0x3103:
                case 0x3104:
                case 0x3105:
                case 0x3106:
                case 0x3110:
                case 0x3111:
                    return Simulator.AS500;
                case 0xE000:
                case 0xE001:
                case 0xE002:
                case 0xE003:
                case 0xE004:
                case 0xE005:
                case 0xE006:
                case 0xE007:
                    return Simulator.AH5x0;
                case 0xE008:
                case 0xE009:
                case 0xE00A:
                case 0xE00B:
                case 0xE00C:
                case 0xE00D:
                case 0xE00E:
                case 0xE00F:
                case 0xE010:
                case 0xE011:
                    return Simulator.AH5x1;
                default:
                    return Simulator.Empty;
            }
        }
    }
}
