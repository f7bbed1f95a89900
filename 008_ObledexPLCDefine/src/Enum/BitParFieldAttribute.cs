/*
 * Visible is 0, the no-flags state, and Hidden and ReadOnly are separate bits that can be
 * combined.
 */
using System;

namespace Obledex.PLC.Define.Enum
{
    [Flags]
    public enum BitParFieldAttribute
    {
        Visible = 0,
        Hidden = 1,
        ReadOnly = 2
    }
}
