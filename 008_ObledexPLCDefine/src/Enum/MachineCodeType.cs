/*
 * Machine-code categories with implicit values, Module 0 through PWR 4.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum MachineCodeType
    {
        Module,
        CPU,
        EBD,
        MBD,
        PWR
    }
}
