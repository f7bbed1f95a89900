using System.Collections.Generic;

namespace Obledex.PLC.Common.CustomUI
{
    /// <summary>
    /// Message boxes and yes/no questions, alone or with a list; MessageBoxServiceAbc implements it.
    /// </summary>
    public interface IMessageBoxService
    {
        MyDialogResult ShowDialog(
            string text,
            string caption,
            MyMessageBoxButtons buttons,
            MyMessageBoxIcon icon = MyMessageBoxIcon.Information,
            MyMessageBoxDefaultButton button = MyMessageBoxDefaultButton.Button1);

        bool AskYesNo(string text, string caption);

        bool AskYesNo(string question, IEnumerable<string> contentList, string caption);

        bool AskYesNo(string message, IEnumerable<(string, string, string)> contentList, string caption);
    }
}
