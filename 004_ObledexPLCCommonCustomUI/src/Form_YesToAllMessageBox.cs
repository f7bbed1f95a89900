using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Obledex.PLC.Common.CustomUI
{
    /// <summary>
    /// Asks one question with Yes, Yes to All, No, No to All and Cancel. Escape or closing the box answers Cancel.
    /// </summary>
    public class Form_YesToAllMessageBox : XtraForm
    {
        /// <summary>
        /// Stays Cancel unless a button sets it, so closing the window answers Cancel.
        /// </summary>
        private YesToAllDialogResult _result = YesToAllDialogResult.Cancel;

        private Form_YesToAllMessageBox(string caption, string content)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            var label = new Label { Text = content, AutoSize = true, MaximumSize = new Size(520, 0), Location = new Point(12, 14) };
            var buttonBar = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 42, Padding = new Padding(6) };
            // Right-to-left flow puts the first button on the right, so the screen reads Yes, Yes
            // to All, No, No to All, Cancel from left to right.
            foreach (var (result, text) in new[]
            {
                (YesToAllDialogResult.Cancel, "Cancel"), (YesToAllDialogResult.NoToAll, "No to All"), (YesToAllDialogResult.No, "No"),
                (YesToAllDialogResult.YesToAll, "Yes to All"), (YesToAllDialogResult.Yes, "Yes")
            })
            {
                var button = new Button { Text = text, Name = result.ToString(), AutoSize = true };
                button.Click += (s, e) =>
                {
                    _result = result;
                    // Any DialogResult other than None closes the modal box; the answer itself
                    // travels in _result.
                    DialogResult = DialogResult.OK;
                };
                buttonBar.Controls.Add(button);
                // Enter presses Yes and Escape presses Cancel.
                if (result == YesToAllDialogResult.Yes)
                    AcceptButton = button;
                else if (result == YesToAllDialogResult.Cancel)
                    CancelButton = button;
            }
            Controls.Add(label);
            Controls.Add(buttonBar);
            // Yes has focus at start; the cast holds because the loop always sets AcceptButton.
            ActiveControl = (Button)AcceptButton;
            // At least 460 wide; the label is capped at 520, so the box is at most 544 wide. A
            // 300×40 label gives 460×110.
            ClientSize = new Size(Math.Max(label.PreferredSize.Width + 24, 460), label.PreferredSize.Height + 28 + buttonBar.Height);
        }

        public static YesToAllDialogResult ShowDialog(string caption, string content)
        {
            using (var form = new Form_YesToAllMessageBox(caption, content))
            {
                form.ShowDialog();
                // Read before the using block disposes the form.
                return form._result;
            }
        }
    }
}
