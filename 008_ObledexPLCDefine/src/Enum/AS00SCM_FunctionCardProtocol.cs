/*
 * Function card protocol codes with pinned values. NotApplicable sits at 99, apart from the 0–4
 * run.
 */
using Obledex.PLC.Common.Utility.Extension;

namespace Obledex.PLC.Define.Enum
{
    public enum AS00SCM_FunctionCardProtocol
    {
        None = 0,
        ModbusAscii = 1,
        ModbusRtu = 2,
        UdLink = 3,
        CanopenDs301 = 4,
        NotApplicable = 99
    }
}
