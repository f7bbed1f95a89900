/*
 * Cancelable event data for a paste; Text reads the clipboard on every access, not when the args
 * were created.
 */
using System.ComponentModel;
using System.Windows.Forms;
namespace Obledex.PLC.Common.CustomUI
{
    public class PasteEventArgs : CancelEventArgs
    {
        public PasteEventArgs() { }
        public PasteEventArgs(bool cancel) : base(cancel) { }
        public string Text => System.Windows.Forms.Clipboard.GetText();
    }
}
