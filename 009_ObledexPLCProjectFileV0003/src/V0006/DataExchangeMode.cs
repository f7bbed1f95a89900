/*
 * Three modes: ProgramControl 0 by default, PLCRun 1, AlwaysEnabled 2.
 */
namespace Obledex.PLC.ProjectFile.V0006
{
    public enum DataExchangeMode
    {
        ProgramControl,
        PLCRun,
        AlwaysEnabled
    }
}
