/*
 * Six kinds, from MBoxOut fixed at 0 through DynamicInputs 5.
 */
namespace Obledex.PLC.ProjectFile.V0006
{
    public enum SmType
    {
        MBoxOut = 0,
        MBoxIn,
        Outputs,
        Inputs,
        DynamicOutputs,
        DynamicInputs,
    }
}
