using System.IO;
using System.Linq;
using System.Windows.Forms;
using Obledex.PLC.Common.CustomUI;
using Obledex.PLC.Common.Logger;
using Xunit;

namespace Obledex.Tests.CustomUI
{
    public class OutputMessageTests
    {
        [Fact]
        public void PaneListsLoggedEntriesNewestFirstFiltersByLevelAndClears()
        {
            var folder = ProgramRunner.TempDir();
            var file = Path.Combine(folder, DefaultLogger.FILE_NAME);
            UiThread.Run(() =>
            {
                var form = new Form();
                var pane = new UserControl_OutputMessage(file, DefaultLogger.FILE_NAME) { Dock = DockStyle.Fill };
                form.Controls.Add(pane);
                form.Show();
                // The logger and the pane must point at the same folder for the pane to pick up
                // what is logged.
                Log.ChangeDirectory(folder);
                pane.ChangeMonitorPath(folder);
                try
                {
                    // A hand-written line in the file is not among the listed rows; only the two
                    // entries logged below appear.
                    File.AppendAllText(file, "1|***|2030-01-01 00:00:00.000|***|1|***|1|***|ERROR|***|HWCONFIG|***|another process\r\n");
                    Log.Info("module added");
                    // The line break inside a message is kept and shown as Environment.NewLine.
                    Log.Error("module lost\r\nretrying");
                    var tree = UiThread.Find<MyRestrictTreeList>(pane);
                    var bar = UiThread.Find<ToolStrip>(pane).Items;
                    // The counts are written after the rows, from the reading thread.
                    UiThread.WaitFor(() => tree.VisibleNodesCount == 2 && bar["barCheckItemError"].Text == "1 " + PLC.Language.Common.Error,
                        "the pane did not list and count the two entries");

                    // The newest entry comes first.
                    Assert.Equal(new[] { "module lost" + System.Environment.NewLine + "retrying", "module added" },
                        tree.Nodes.Select(n => n.GetDisplayText("treeListColumnDescription")));

                    // Toggling the error item hides the other levels; the info row stays in the
                    // tree but is not visible.
                    bar["barCheckItemError"].PerformClick();
                    Assert.Equal(new[] { false, true }, tree.Nodes.Select(n => n.Visible));
                    Assert.Equal(1, tree.VisibleNodesCount);

                    // Clear removes every row and resets the counts to zero.
                    bar["barButtonItemClear"].PerformClick();
                    Assert.Empty(tree.Nodes);
                    Assert.Equal("0 " + PLC.Language.Common.Error, bar["barCheckItemError"].Text);
                }
                finally
                {
                    // The log directory is process-wide and is reset for other tests.
                    Log.ChangeDirectory(null);
                    form.Close();
                }
            });
        }
    }
}
