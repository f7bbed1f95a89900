/*
 * Splits addresses into Register (0) and Coil (1).
 */
namespace Obledex.PLC.Define.Enum
{
    public enum RegisterClass
    {
        Register = 0,
        Coil,
    }
}
