/*
 * Shows message boxes through DevExpress XtraMessageBox behind the IMessageBoxShower interface.
 * The private constructor leaves one shared instance, reached through Instance. Show passes all
 * five arguments straight on and returns the result.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Obledex.PLC.Common.Utility;

namespace Obledex.PLC.Common.CustomUI
{
    sealed class MessageBoxShower : IMessageBoxShower
    {
        private static readonly MessageBoxShower _instance = new MessageBoxShower();

        private MessageBoxShower()
        {
        }

        internal static MessageBoxShower Instance => _instance;

        public MyDialogResult Show(
            string text,
            string caption,
            MyMessageBoxButtons buttons,
            MyMessageBoxIcon icon = MyMessageBoxIcon.Information,
            MyMessageBoxDefaultButton defaultButton = MyMessageBoxDefaultButton.Button1)
        {
            return XtraMessageBox.Show(text, caption, buttons, icon, defaultButton);
        }
    }
}
