/*
 * Two row options, with Read 0 as default and Write 1.
 */
namespace Obledex.PLC.ProjectFile.V0006
{
    public enum DataExchangeInfoRowTypeOptions
    {
        Read,
        Write
    }
}
