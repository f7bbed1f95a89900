/*
 * Four CAN port working modes. Explicit values 0–3 keep each member's number fixed if members are
 * reordered.
 */
using Obledex.PLC.Common.Utility.Extension;

namespace Obledex.PLC.Define.Enum
{
    public enum ASCanPortWorkingMode
    {
        AS_Remote_Communication = 0,
        Obledex_Special_Driver_And_AS_Remote_Mode = 1,
        CANopen_DS301 = 2,
        Obledex_Special_Driver_And_CANopen_DS301_mode = 3
    }
}
