/*
 * Delegate signature for paste handlers that receive a PasteEventArgs and the raising sender.
 */
namespace Obledex.PLC.Common.CustomUI
{
    public delegate void PasteEventHandler(object sender, PasteEventArgs e);
}
