// Stand-in for DevExpress.XtraEditors.XtraMessageBox and XtraDialog (DevExpress WinForms, not served): a
// modal Windows Forms dialog that shows its text or content and returns the button pressed.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>The form of an XtraDialog and an XtraMessageBox.</summary>
    public class NativeDialogForm : XtraForm
    {
    }

    public class XtraMessageShowingArgs : EventArgs
    {
        internal XtraMessageShowingArgs(NativeDialogForm form, Dictionary<DialogResult, Button> buttons)
        {
            Form = form;
            Buttons = buttons;
        }

        public NativeDialogForm Form { get; }

        public Dictionary<DialogResult, Button> Buttons { get; }
    }

    public class XtraDialogArgs
    {
        public string Caption { get; set; }
        public DialogResult[] Buttons { get; set; } = { DialogResult.OK };
        public Control Content { get; set; }
        internal int DefaultButtonIndex { get; set; }
        internal DialogResult? EscapeResult { get; set; }

        /// <summary>Raised just before the dialog opens, with its form and buttons.</summary>
        public event EventHandler<XtraMessageShowingArgs> Showing;

        internal void RaiseShowing(XtraMessageShowingArgs e) => Showing?.Invoke(this, e);
    }

    public static class XtraDialog
    {
        public static DialogResult Show(XtraDialogArgs args) => Show(null, args);

        internal static DialogResult Show(IWin32Window owner, XtraDialogArgs args)
        {
            using (var form = new NativeDialogForm
            {
                Text = args.Caption,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                MaximizeBox = false,
                MinimizeBox = false,
                ShowInTaskbar = false,
                KeyPreview = true,
                StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent
            })
            {
                var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 42, Padding = new Padding(6) };
                var buttons = new Dictionary<DialogResult, Button>();
                foreach (var result in args.Buttons.Reverse())
                {
                    var button = new Button { Text = result.ToString(), Name = result.ToString(), DialogResult = result };
                    buttons[result] = button;
                    bar.Controls.Add(button);
                }
                var content = args.Content ?? new Panel();
                content.Dock = DockStyle.Fill;
                var size = content.Size;
                form.Controls.Add(content);
                form.Controls.Add(bar);
                form.ClientSize = new Size(Math.Max(size.Width, buttons.Count * 84 + 24), size.Height + bar.Height);
                var defaultButton = buttons[args.Buttons[Math.Min(args.DefaultButtonIndex, args.Buttons.Length - 1)]];
                form.AcceptButton = defaultButton;
                if (args.EscapeResult.HasValue)
                    form.CancelButton = buttons[args.EscapeResult.Value];
                form.Shown += (s, e) => defaultButton.Focus();
                args.RaiseShowing(new XtraMessageShowingArgs(form, buttons));
                return form.ShowDialog(owner);
            }
        }
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) =>
            Show(null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) =>
            Show(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) =>
            Show(null, text, caption, buttons, icon, defaultButton);

        /// <summary>Shows the text beside the icon; Escape answers Cancel where there is one, or OK when it is alone.</summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            var results = Results(buttons);
            var panel = new Panel { Padding = new Padding(12) };
            var label = new Label { Text = text, AutoSize = true, MaximumSize = new Size(560, 0), Location = new Point(12, 14) };
            var image = Icon(icon);
            if (image != null)
            {
                panel.Controls.Add(new PictureBox { Image = image.ToBitmap(), Location = new Point(12, 12), Size = new Size(32, 32) });
                label.Left = 56;
            }
            panel.Controls.Add(label);
            var labelSize = label.PreferredSize;
            panel.Size = new Size(label.Left + labelSize.Width + 24, Math.Max(56, labelSize.Height + 28));
            var args = new XtraDialogArgs
            {
                Caption = caption,
                Buttons = results,
                Content = panel,
                DefaultButtonIndex = (int)defaultButton >> 8,
                EscapeResult = results.Contains(DialogResult.Cancel) ? DialogResult.Cancel : results.Length == 1 ? results[0] : (DialogResult?)null
            };
            return XtraDialog.Show(owner, args);
        }

        private static DialogResult[] Results(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Retry, DialogResult.Cancel };
                default: return new[] { DialogResult.OK };
            }
        }

        private static Icon Icon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error: return SystemIcons.Error;
                case MessageBoxIcon.Question: return SystemIcons.Question;
                case MessageBoxIcon.Warning: return SystemIcons.Warning;
                case MessageBoxIcon.Information: return SystemIcons.Information;
                default: return null;
            }
        }
    }
}
