/*
 * Looks up a product-code string for a machine code in a fixed six-entry table that the static
 * constructor builds once. The result comes back wrapped in MyResult: OK with the code when found,
 * otherwise Failure carrying an empty string.
 */
using Obledex.PLC.Common.Utility;
using System.Collections.Generic;

namespace Obledex.PLC.Define.Protocol.HWCONFIG.MappingTable
{
    public static class MapMachineCodeToProductCode
    {
        private static Dictionary<uint, string> _mapMapMachineCodeToProductCode;

        static MapMachineCodeToProductCode()
        {
            _mapMapMachineCodeToProductCode = new Dictionary<uint, string>()
            {
                [0x00003000] = "0001000002000000",
                [0x00003001] = "0001000002000002",
                [0x00003002] = "0001000002000003",
                [0x00003003] = "0001000002000004",
                [0x00003004] = "0001000002000005",
                [0x00000401] = "0001000002000401",
            };
        }

        public static MyResult<string> GetProductCodeByMachineCode(uint machineCode)
        {
            // The miss returns before the indexer runs, so an unknown code never throws; a hit
            // costs two dictionary lookups.
            if (!_mapMapMachineCodeToProductCode.ContainsKey(machineCode))
                return MyResult<string>.Failure(string.Empty);

            return MyResult<string>.OK(_mapMapMachineCodeToProductCode[machineCode]);
        }
    }
}
