/*
 * Port configuration kind: Default 0, UnknownDevice 1, KnownDevice 2.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum IoLinkPortType
    {
        Default = 0,
        UnknownDevice = 1,
        KnownDevice =2
    }
}
