/*
 * Delegate signature for handlers that receive an AllowMergeRowCellsEventArgs along with the
 * raising sender.
 */
namespace Obledex.PLC.Common.CustomUI
{
    public delegate void AllowMergeRowCellsEventHandler(object sender, AllowMergeRowCellsEventArgs e);
}
