using System;

namespace Obledex.PLC.Common.CustomUI
{
    /// <summary>
    /// Data of AllowMergeRowCellsEventHandler; no handler in this product reads a member of it.
    /// </summary>
    public class AllowMergeRowCellsEventArgs : EventArgs
    {
    }
}
