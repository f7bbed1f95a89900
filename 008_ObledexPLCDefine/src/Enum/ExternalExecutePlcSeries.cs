/*
 * Implicit values DVP 0, AH 1, AS 2; inserting a member renumbers later ones.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum ExternalExecutePlcSeries
    {
        DVP,
        AH,
        AS
    }
}
