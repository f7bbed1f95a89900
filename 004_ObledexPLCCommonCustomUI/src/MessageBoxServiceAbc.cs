/*
 * Asks the user yes/no questions in three forms: plain text, a question above a list of strings,
 * or a message above a two-column table. Each AskYesNo overload first gets three values from
 * PrepareCheckInvokeRequired, which a subclass supplies. It hands those same three values to
 * InvokeRequired to decide whether to run the dialog through DoInvoke or call it directly. A
 * result is true only when the dialog returns Yes. The list and table forms build an
 * XtraDialogArgs whose dialog hides its close box and turns Escape into No, and show it through
 * MySplashScreenManager.ShowAndCloseWithAction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Obledex.PLC.Common.Utility;
using Padding = DevExpress.XtraLayout.Utils.Padding;

namespace Obledex.PLC.Common.CustomUI
{
    /// <summary>
    /// It is same as DevExpress.XtraEditors.XtraMessageBox.
    /// </summary>
    public abstract class MessageBoxServiceAbc : IMessageBoxService
    {
        protected MessageBoxServiceAbc()
        {
        }

        /// <summary>
        /// Left to subclasses; the AskYesNo overloads here never call it, so it is a separate entry
        /// point with a button set and icon chosen by the caller.
        /// </summary>
        public abstract MyDialogResult ShowDialog(
            string text,
            string caption,
            MyMessageBoxButtons buttons,
            MyMessageBoxIcon icon = MyMessageBoxIcon.Information,
            MyMessageBoxDefaultButton button = MyMessageBoxDefaultButton.Button1);

        public virtual bool AskYesNo(string text, string caption)
        {
            // The three values are opaque to this class; they are only passed unchanged to
            // InvokeRequired and DoInvoke, so the subclass decides what they mean.
            var tuple = PrepareCheckInvokeRequired();

            // Both branches do the same work; the only difference is whether DoInvoke wraps it, so
            // a change to one branch must be made in the other.
            if (InvokeRequired(tuple.Item1, tuple.Item2, tuple.Item3))
                return DoInvoke(() =>
                {
                    return DoAskYesNo(text, caption);
                }, tuple.Item1, tuple.Item2, tuple.Item3);
            else
                return DoAskYesNo(text, caption);
        }

        /// <summary>
        /// Shows the question as a label above a read-only single-column tree list with one row per
        /// string, in enumeration order; an empty list gives a dialog with no rows.
        /// </summary>
        public virtual bool AskYesNo(string question, IEnumerable<string> contentList, string caption)
        {
            var tuple = PrepareCheckInvokeRequired();

            if (InvokeRequired(tuple.Item1, tuple.Item2, tuple.Item3))
                return DoInvoke(() =>
                    {
                        var args = CreateListArgs(question, contentList, caption);
                        // XtraDialog.Show runs inside the callback given to
                        // ShowAndCloseWithAction, and that call's result is compared with
                        // DialogResult.Yes.
                        var result = MySplashScreenManager.ShowAndCloseWithAction(() =>
                            XtraDialog.Show(args));
                        return result == DialogResult.Yes;
                    },
                    tuple.Item1,
                    tuple.Item2,
                    tuple.Item3);
            else
            {
                var args = CreateListArgs(question, contentList, caption);
                var result = MySplashScreenManager.ShowAndCloseWithAction(() => XtraDialog.Show(args));
                return result == DialogResult.Yes;
            }
        }

        /// <summary>
        /// Each tuple becomes one table row: the first item is drawn in the row indicator, and the
        /// second and third fill the two columns.
        /// </summary>
        public virtual bool AskYesNo(string message, IEnumerable<(string, string, string)> contentList, string caption)
        {
            var tuple = PrepareCheckInvokeRequired();

            if (InvokeRequired(tuple.Item1, tuple.Item2, tuple.Item3))
                return DoInvoke(() =>
                    {
                        var args = CreateReportArgs(message, contentList, caption);
                        var result = MySplashScreenManager.ShowAndCloseWithAction(() =>
                            XtraDialog.Show(args));
                        return result == DialogResult.Yes;
                    },
                    tuple.Item1,
                    tuple.Item2,
                    tuple.Item3);
            else
            {
                var args = CreateReportArgs(message, contentList, caption);
                var result = MySplashScreenManager.ShowAndCloseWithAction(() => XtraDialog.Show(args));
                return result == DialogResult.Yes;
            }
        }

        // You can not revise the method from protected to public. This is required to fix a problem.
        // Otherwise, DevExpress does not accept the object to be showed.
        protected abstract (Object, Object, Object) PrepareCheckInvokeRequired();

        /// <summary>
        /// Receives the three values from PrepareCheckInvokeRequired; a true result sends the
        /// dialog code through DoInvoke.
        /// </summary>
        protected abstract bool InvokeRequired(Object p1, Object p2, Object p3);

        /// <summary>
        /// Must run func and return its bool, since every AskYesNo overload returns DoInvoke's
        /// value as its own answer.
        /// </summary>
        protected abstract bool DoInvoke(Func<bool> func, Object p1, Object p2, Object p3);

        /// <summary>
        /// Plain-text form: a Yes/No box with the Question icon and Yes as the default button; any
        /// result other than Yes counts as false.
        /// </summary>
        private bool DoAskYesNo(string text, string caption)
        {
            var result = MyRestrictMessageBox.ShowDialog(
                text,
                caption,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1);
            return result == DialogResult.Yes;
        }

        /// <summary>
        /// Hooked to the KeyUp of the list and table dialogs; senders other than NativeDialogForm
        /// are ignored.
        /// </summary>
        void ProcessKeyUp(object sender, KeyEventArgs e)
        {
            if (!(sender is NativeDialogForm form))
                return;
            // Escape closes the form with No, which stands in for the hidden close box and makes
            // AskYesNo return false.
            if (e.KeyCode == Keys.Escape)
            {
                form.DialogResult = DialogResult.No;
                form.Close();
            }
        }

        /// <summary>
        /// Builds the content in a fixed order: the label is added to the layout first, then the
        /// list, then the layout goes into the user control, and only then is the width widened to
        /// fit the label. For example, a 400-pixel label at 100% scaling gives Max(350, 400 + 30) =
        /// 430.
        /// </summary>
        private XtraDialogArgs CreateListArgs(
            string question,
            IEnumerable<string> contentList,
            string caption)
        {
            //To avoid column narrow when widne is too wide and shorter btn is hide.
            var userControl = new XtraUserControl { Width = 350, Height = 300 };
            var layoutControl = new LayoutControl { Dock = DockStyle.Fill, };

            // Hiding column headers and the indicator, with one field column, makes the tree list
            // look like a plain list.
            var listBox = new MyRestrictTreeList();
            listBox.OptionsView.ShowColumns = false;
            listBox.OptionsView.ShowIndicator = false;
            listBox.OptionsBehavior.ReadOnly = true;
            var col0 = listBox.Columns.AddField("Column");
            col0.VisibleIndex = 0;

            foreach (var content in contentList)
                listBox.AppendNode(new object[] { content }, null);

            var label = new LabelControl { Text = question, AutoSizeMode = LabelAutoSizeMode.Horizontal };
            var item = layoutControl.AddItem(string.Empty, label);
            item.TextVisible = false;
            // The 10-unit bottom spacing separates the question label from the list below it.
            item.Spacing = new Padding(3, 3, 3, 10);
            layoutControl.AddItem(string.Empty, listBox).TextVisible = false;
            userControl.Controls.Add(layoutControl);
            //Guarantee label isn't hide.
            userControl.Width = Math.Max(userControl.Width, label.Width + DPI.LogicalToDeviceUnits(30));

            var args = new XtraDialogArgs()
            {
                Caption = caption,
                Buttons = new[] { DialogResult.Yes, DialogResult.No },
            };
            // Runs when the dialog is about to show: the close box is removed, Escape is wired
            // through ProcessKeyUp, and both buttons are set to 84 by 28 logical units scaled for
            // the current DPI.
            args.Showing += (sender, e) =>
            {
                e.Form.CloseBox = false;
                e.Form.KeyUp += ProcessKeyUp;
                e.Buttons[DialogResult.Yes].Width = DPI.LogicalToDeviceUnits(84);
                e.Buttons[DialogResult.Yes].Height = DPI.LogicalToDeviceUnits(28);
                e.Buttons[DialogResult.No].Width = DPI.LogicalToDeviceUnits(84);
                e.Buttons[DialogResult.No].Height = DPI.LogicalToDeviceUnits(28);
            };
            args.Content = userControl;
            return args;
        }

        /// <summary>
        /// Same layout, width rule and Showing handler as CreateListArgs, but the tree list shows
        /// column headers and a row indicator.
        /// </summary>
        private XtraDialogArgs CreateReportArgs(string message, IEnumerable<(string, string, string)> contentList,
            string caption)
        {
            //To avoid column narrow when window is too wide and shorter btn is hide.
            var userControl = new XtraUserControl { Width = 350, Height = 300 };
            var layoutControl = new LayoutControl { Dock = DockStyle.Fill };

            var report = new MyRestrictTreeList();
            // The indicator is widened to 40 logical units because each row's first tuple item is
            // drawn there.
            report.IndicatorWidth = DPI.LogicalToDeviceUnits(40);
            // Hiding the root lines keeps the nodes looking like table rows, since they are all
            // appended at the top level.
            report.OptionsView.ShowRoot = false;
            report.OptionsView.ShowColumns = true;
            report.OptionsView.ShowIndicator = true;
            report.OptionsBehavior.ReadOnly = true;
            var col0 = report.Columns.AddField("Column");
            var col1 = report.Columns.AddField("Column1");

            col0.Caption = "Used Remote Node No.";
            col0.VisibleIndex = 0;
            col0.OptionsColumn.ReadOnly = true;
            col0.OptionsColumn.AllowFocus = false;

            col1.Caption =
                "Quantity (word)";
            col1.VisibleIndex = 1;
            col1.OptionsColumn.ReadOnly = true;
            col1.OptionsColumn.AllowFocus = false;

            // The first tuple item is stored as the node's Tag rather than in a column, which is
            // where the indicator drawing below reads it.
            foreach (var (details, content0, content1) in contentList)
                report.AppendNode(new object[] { content0, content1 }, null, details);

            report.CustomDrawNodeIndicator += (sender, e) =>
            {
                e.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
                e.Appearance.TextOptions.VAlignment = VertAlignment.Center;
                // Replaces the indicator text with Tag.ToString(), so every row needs a non-null
                // first item.
                e.Info.DisplayText = e.Node.Tag.ToString();
            };

            var label = new LabelControl { Text = message, AutoSizeMode = LabelAutoSizeMode.Horizontal };
            var item = layoutControl.AddItem(string.Empty, label);
            item.TextVisible = false;
            item.Spacing = new Padding(3, 3, 3, 10);
            layoutControl.AddItem(string.Empty, report).TextVisible = false;
            userControl.Controls.Add(layoutControl);
            //Guarantee label isn't hide.
            userControl.Width = Math.Max(userControl.Width, label.Width + DPI.LogicalToDeviceUnits(30));

            // Yes and No are offered, and Escape also closes the form with No.
            var args = new XtraDialogArgs()
            {
                Caption = caption,
                Buttons = new[] { DialogResult.Yes, DialogResult.No },
            };
            // Identical to the Showing handler in CreateListArgs; a change to button size or
            // Escape handling belongs in both places.
            args.Showing += (sender, e) =>
            {
                e.Form.CloseBox = false;
                e.Form.KeyUp += ProcessKeyUp;
                e.Buttons[DialogResult.Yes].Width = DPI.LogicalToDeviceUnits(84);
                e.Buttons[DialogResult.Yes].Height = DPI.LogicalToDeviceUnits(28);
                e.Buttons[DialogResult.No].Width = DPI.LogicalToDeviceUnits(84);
                e.Buttons[DialogResult.No].Height = DPI.LogicalToDeviceUnits(28);
            };
            args.Content = userControl;
            return args;
        }
    }
}
