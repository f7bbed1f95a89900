/*
 * Scan result: 0 while unfinished, then 1 if a device was found, 2 if not.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum ScanDeviceStatus
    {
        NotFinished = 0,
        HasDevice = 1,
        HasntDevice = 2,
    }
}
