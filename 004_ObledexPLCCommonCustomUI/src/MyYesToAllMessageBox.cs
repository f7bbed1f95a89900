/*
 * Runs Form_YesToAllMessageBox.ShowDialog with the given caption and content through
 * WpfDispatcher.Invoke and returns its result.
 */
namespace Obledex.PLC.Common.CustomUI
{
    public static class MyYesToAllMessageBox
    {
        public static YesToAllDialogResult ShowDialog(string caption, string content)
            => WpfDispatcher.Invoke(() => Form_YesToAllMessageBox.ShowDialog(caption, content));
    }
}
