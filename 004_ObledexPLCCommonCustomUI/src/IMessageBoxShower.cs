namespace Obledex.PLC.Common.CustomUI
{
    /// <summary>
    /// Shows one message box and returns the button pressed; MyRestrictMessageBox.SetProvider swaps it.
    /// </summary>
    public interface IMessageBoxShower
    {
        MyDialogResult Show(
            string text,
            string caption,
            MyMessageBoxButtons buttons,
            MyMessageBoxIcon icon = MyMessageBoxIcon.Information,
            MyMessageBoxDefaultButton defaultButton = MyMessageBoxDefaultButton.Button1);
    }
}
