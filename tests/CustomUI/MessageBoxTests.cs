using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Obledex.PLC.Common.CustomUI;
using Message = Obledex.PLC.Language.Message;
using Xunit;

namespace Obledex.Tests.CustomUI
{
    public class MessageBoxTests
    {
        /// <summary>As a program using the service would write it; its boxes open on the calling thread.</summary>
        private sealed class MessageBoxService : MessageBoxServiceAbc
        {
            public override DialogResult ShowDialog(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon = MessageBoxIcon.Information, MessageBoxDefaultButton button = MessageBoxDefaultButton.Button1) =>
                MyRestrictMessageBox.ShowDialog(text, caption, buttons, icon, button);

            /// <summary>
            /// No marshalling: invoke is never required, and DoInvoke runs the function directly on
            /// the caller.
            /// </summary>
            protected override (object, object, object) PrepareCheckInvokeRequired() => (null, null, null);

            protected override bool InvokeRequired(object p1, object p2, object p3) => false;

            protected override bool DoInvoke(Func<bool> func, object p1, object p2, object p3) => func();
        }

        /// <summary>
        /// Buttons are found by control name, not by their caption.
        /// </summary>
        private static void Press(Form dialog, string button) => UiThread.Find<Button>(dialog, button).PerformClick();

        [Fact]
        public void MessageBoxShowsItsTextAndAnswersThePressedButton()
        {
            UiThread.Run(() =>
            {
                // The flag is static and shared across tests, so it is reset before each check.
                MyRestrictMessageBox.IsShownMessageBox = false;
                string shown = null;
                // ShowDialog blocks, so the handler registered here runs once the dialog of this
                // type appears, then answers it.
                UiThread.OnDialog<NativeDialogForm>(d =>
                {
                    shown = d.Text + ": " + UiThread.Find<Label>(d).Text;
                    Press(d, "No");
                });
                Assert.Equal(DialogResult.No, MyRestrictMessageBox.ShowDialog("Delete the module?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question));
                Assert.Equal("Question: Delete the module?", shown);
                // Reading the flag clears it: the first read is true, the next one false.
                Assert.True(MyRestrictMessageBox.IsShownMessageBox);
                Assert.False(MyRestrictMessageBox.IsShownMessageBox);
            });
        }

        [Fact]
        public void SkipAskAnswersQuestionsYesButStillShowsAnOkBox()
        {
            UiThread.Run(() =>
            {
                MyRestrictMessageBox.IsShownMessageBox = false;
                // While set, questions answer Yes or OK without a box, and the flag stays false. A
                // plain OK box with text is still shown.
                MyRestrictMessageBox.IsSkipDialogAsk = true;
                try
                {
                    Assert.Equal(DialogResult.Yes, MyRestrictMessageBox.ShowDialog("Overwrite?", "Question", MessageBoxButtons.YesNo));
                    Assert.True(new MessageBoxService().AskYesNo("Overwrite?", "Question"));
                    Assert.Equal(DialogResult.OK, MyRestrictMessageBox.ShowDialog("Go on?", "Question", MessageBoxButtons.OKCancel));
                    // Text that is only blank returns OK without showing anything.
                    Assert.Equal(DialogResult.OK, MyRestrictMessageBox.ShowDialog(" ", "Blank", MessageBoxButtons.OK));
                    Assert.False(MyRestrictMessageBox.IsShownMessageBox);

                    UiThread.OnDialog<NativeDialogForm>(d => Press(d, "OK"));
                    Assert.Equal(DialogResult.OK, MyRestrictMessageBox.ShowDialog("Saved.", "Information", MessageBoxButtons.OK));
                    Assert.True(MyRestrictMessageBox.IsShownMessageBox);
                }
                finally
                {
                    // The skip flag is static, so it is always turned back off.
                    MyRestrictMessageBox.IsSkipDialogAsk = false;
                }
            });
        }

        [Fact]
        public void RangeWarningNamesTheRangeAndTheInput()
        {
            UiThread.Run(() =>
            {
                string shown = null;
                UiThread.OnDialog<NativeDialogForm>(d =>
                {
                    shown = UiThread.Find<Label>(d).Text;
                    Press(d, "OK");
                });
                Assert.Equal(DialogResult.OK, MyRestrictMessageBox.ShowDialogInputValueOutOfRangeError("123", "0", "100"));
                // Three lines: the range-exceeded text, the formatted range, then the input label
                // followed by the value.
                Assert.Equal(Message.ValueExceedsTheRange + Environment.NewLine + string.Format(Message.ValueRange, "0", "100") + Environment.NewLine + Message.InputValue + "123", shown);
            });
        }

        [Fact]
        public void QuestionWithAListShowsEachRowYesAnswersTrueEscapeFalse()
        {
            UiThread.Run(() =>
            {
                string[] rows = null;
                UiThread.OnDialog<NativeDialogForm>(d =>
                {
                    rows = UiThread.Find<MyRestrictTreeList>(d).Nodes.Select(n => n.GetDisplayText("Column")).ToArray();
                    Press(d, "Yes");
                });
                Assert.True(new MessageBoxService().AskYesNo("Remove these modules?", new[] { "AS332T", "AS324MT" }, "Remove"));
                Assert.Equal(new[] { "AS332T", "AS324MT" }, rows);

                var closeBox = true;
                UiThread.OnDialog<NativeDialogForm>(d =>
                {
                    closeBox = d.CloseBox;
                    // Escape is handled on key-up. The close box is disabled, so the dialog is
                    // left through keys or buttons, and Escape answers false.
                    typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(d, new object[] { new KeyEventArgs(Keys.Escape) });
                });
                Assert.False(new MessageBoxService().AskYesNo("Remove this module?", new[] { "AS332T" }, "Remove"));
                Assert.False(closeBox);
            });
        }

        [Fact]
        public void ReportListsItsRowsWithTheDetailsInTheIndicator()
        {
            UiThread.Run(() =>
            {
                var indicators = new System.Collections.Generic.List<string>();
                string[] cells = null;
                UiThread.OnDialog<NativeDialogForm>(d =>
                {
                    var report = UiThread.Find<MyRestrictTreeList>(d);
                    // The handler is attached before Refresh so that the indicator texts drawn for
                    // the rows are captured.
                    report.CustomDrawNodeIndicator += (s, e) => indicators.Add(e.Info.DisplayText);
                    report.Refresh();
                    cells = report.Nodes.Select(n => n.GetDisplayText("Column") + "/" + n.GetDisplayText("Column1")).ToArray();
                    Press(d, "Yes");
                });
                // In each tuple, the first element goes to the row indicator and the other two to
                // the two columns.
                Assert.True(new MessageBoxService().AskYesNo("Remote nodes in use:", new[] { ("1", "Node 3", "16"), ("2", "Node 7", "32") }, "Report"));
                Assert.Equal(new[] { "Node 3/16", "Node 7/32" }, cells);
                // Painting can draw indicators more than once, so only the first two are compared.
                Assert.Equal(new[] { "1", "2" }, indicators.Take(2));
            });
        }

        [Fact]
        public void YesToAllBoxAnswersThePressedButtonAndCancelWhenClosed()
        {
            UiThread.Run(() =>
            {
                UiThread.OnDialog<Form_YesToAllMessageBox>(d => Press(d, "YesToAll"));
                Assert.Equal(YesToAllDialogResult.YesToAll, MyYesToAllMessageBox.ShowDialog("Overwrite", "a.txt exists."));
                // Closing without pressing a button answers Cancel.
                UiThread.OnDialog<Form_YesToAllMessageBox>(d => d.Close());
                Assert.Equal(YesToAllDialogResult.Cancel, MyYesToAllMessageBox.ShowDialog("Overwrite", "b.txt exists."));
            });
        }

        [Fact]
        public void WaitScreenStepsAsideWhileAMessageBoxIsOpen()
        {
            UiThread.Run(() =>
            {
                MySplashScreenManager.ShowForm("Loading project", "Please wait");
                try
                {
                    Assert.True(MySplashScreenManager.IsVisible());
                    var visibleUnderBox = true;
                    UiThread.OnDialog<NativeDialogForm>(d =>
                    {
                        // Read while the box is open: the wait screen must be hidden underneath
                        // it.
                        visibleUnderBox = MySplashScreenManager.IsVisible();
                        Press(d, "OK");
                    });
                    MyRestrictMessageBox.ShowDialog("Saved.", "Information", MessageBoxButtons.OK);
                    Assert.False(visibleUnderBox);
                    // The wait screen comes back once the box closes.
                    Assert.True(MySplashScreenManager.IsVisible());
                }
                finally
                {
                    // Closed in finally so a failure does not leave the wait screen up for later
                    // tests.
                    MySplashScreenManager.CloseForm();
                }
                Assert.False(MySplashScreenManager.IsVisible());
            });
        }
    }
}
