/*
 * Four info kinds numbered 0 to 3, with DefaultString as the default.
 */
namespace Obledex.PLC.ProjectFile.V0006
{
    public enum ObjectInfoType
    {
        DefaultString,
        SequenceData,
        SequenceValue,
        SubItem
    }
}
