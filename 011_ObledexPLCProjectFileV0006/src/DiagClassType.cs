/*
 * Diagnostic severity classes: Error 0, Warning 1 and Information 2.
 */
using Obledex.PLC.Common.Utility.Extension;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    public enum DiagClassType
    {
        Error,
        Warning,
        Information,
    }
}
