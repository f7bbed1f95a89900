/*
 * Eight remote row kinds, numbered from PLC 0 through GeneralDevice 7.
 */
namespace Obledex.PLC.ProjectFile.V0006
{
    public enum DataExchangeRemoteRowType
    {
        PLC,
        Other,
        VFD,
        Tag,
        AsRtu,
        AhRtu,
        AhCpuAsRtu,
        GeneralDevice
    }
}
