/*
 * Two modes; AutoDetect is 0 and so the default value.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum CardDetectMode { AutoDetect, Manual }
}
