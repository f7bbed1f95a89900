/*
 * Port types MII 0, EBUS 1 and NONE 2; the default is MII, not NONE.
 */
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Language;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    public enum PortType
    {
        MII,
        EBUS,
        NONE
    }
}
