/*
 * Two enums: dialog tabs with implicit values 0–2, and action codes pinned to 0–2.
 */
using System;

namespace Obledex.PLC.Define.Enum
{
    public enum ActionDialogTaskTab
    {
        HwConfig,

        NwConfig,

        FunctionCard
    }

    public enum ActionCode
    {
        ACTION_IMPORT = 0,

        ACTION_DELETE = 1,

        ACTION_IMAGE = 2
    }
}
