/*
 * Separates Device (0, the default) from Module (1).
 */
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Language;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    public enum ProfileTag
    {
        Device,
        Module
    }
}
