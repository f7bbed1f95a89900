/*
 * Chooses PNP (0, the default) or NPN (1).
 */
namespace Obledex.PLC.ProjectFile.V0006
{
    public enum DIDOType
    {
        PNP,
        NPN
    }

}
