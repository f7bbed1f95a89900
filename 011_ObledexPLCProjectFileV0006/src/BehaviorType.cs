/*
 * Six behavior states, from NONE 0 through SafeOpNoSync 5, without display attributes.
 */
using Obledex.PLC.Common.Utility.Extension;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    public enum BehaviorType
    {
        NONE,
        OP,
        INIT,
        PreOp,
        SafeOp,
        SafeOpNoSync,
    }
}
