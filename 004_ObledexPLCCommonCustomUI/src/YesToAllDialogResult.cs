/*
 * Five-way dialog outcome that adds yes-to-all and no-to-all to yes, no and cancel; Yes is the
 * default.
 */
namespace Obledex.PLC.Common.CustomUI
{
    using System.Windows.Forms;

    public enum YesToAllDialogResult
    {
        Yes,
        No,
        YesToAll,
        NoToAll,
        Cancel
    }
}
