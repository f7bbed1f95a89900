using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Obledex.Communication.Connector;
using Obledex.Interface;
using Xunit;
using static Obledex.Tests.Comm.CommTestHelpers;
using static Obledex.Tests.CustomUI.UiThread;

namespace Obledex.Tests.Comm
{
    /// <summary>The connector dialogs under Xvfb, opened and clicked as a calling program would.</summary>
    public class ConnectorWindowTests
    {
        [Fact]
        public void ManagerListsConnectorsAndOpensSetupAndRecorderWindows()
        {
            int port = FreePort();
            var server = new TcpServer("127.0.0.1:" + port);
            var connector = new TcpClient2Connector("127.0.0.1", port, "mgr-test");
            var manager = new ConnectorManagerWindow();
            try
            {
                manager.Show();
                var list = Find<ListView>(manager, "lstHistoryMessage");
                ListViewItem row = null;
                Assert.True(WaitFor(() => (row = list.Items.Cast<ListViewItem>().FirstOrDefault(i => i.SubItems[1].Text == "mgr-test")) != null));
                Assert.Equal("127.0.0.1:" + port, row.SubItems[3].Text);
                Assert.NotNull(manager.Icon);

                // Show Setup Window, then Open there: the row turns to connected.
                row.Selected = true;
                list.ContextMenuStrip.Items[0].PerformClick();
                var setup = (TcpClientSetupWindow)connector.SetupForm;
                Assert.True(setup.Visible);
                Find<Button>(setup, "btnOpen").PerformClick();
                Assert.True(WaitFor(() => Find<TextBox>(setup, "txtConnectState").Text == "Connected"));
                Assert.True(WaitFor(() => server.TunnelsCount == 1 && server.Tunnels[0] != null));

                // Show Recorder Window, send a string from its sender pane: recorded as "Out".
                list.ContextMenuStrip.Items[1].PerformClick();
                var recorder = Application.OpenForms.OfType<RecorderWindow>().Single();
                Find<TabControl>(recorder, "tabSelectFormat").SelectedTab = Find<TabPage>(recorder, "tabString");
                Find<TextBox>(recorder, "txtSendMessage").Text = "hello";
                Find<Button>(recorder, "btnSend").PerformClick();
                Assert.True(WaitFor(() => server.Tunnels[0].ReceiveDataCount == 1));
                Assert.Equal("hello", Encoding.ASCII.GetString(server.Tunnels[0].Receive()));
                var history = Find<ListView>(recorder, "lstHistoryList");
                Assert.True(WaitFor(() => history.Items.Count == 1));
                Assert.Equal("Out", history.Items[0].SubItems[1].Text);
                Assert.Equal("68-65-6C-6C-6F", history.Items[0].SubItems[3].Text);
                recorder.Close();
                setup.Close();
            }
            finally
            {
                manager.Close();
                connector.Dispose();
                server.Dispose();
            }
        }

        [Fact]
        public void CreateConnectorWindowKeepsTheConnectorOnlyOnOk()
        {
            var connectors = new List<IConnector>();
            var window = new CreateConnectorWindow(connectors);
            window.Show();
            Application.DoEvents();
            Assert.IsType<UartConnector>(connectors.Single());
            var type = Find<ComboBox>(window, "cmbType");
            type.SelectedItem = "TCP-Client";
            Find<Button>(window, "btnCreateConnector").PerformClick();
            Assert.Equal(DialogResult.OK, window.DialogResult);
            var client = Assert.IsType<TcpClient2Connector>(connectors.Single());
            Assert.Equal("127.0.0.1:880", client.Description);
            client.Dispose();

            var servers = new List<TcpServer>();
            window = new CreateConnectorWindow(servers);
            window.Show();
            Application.DoEvents();
            Assert.Single(servers);
            Find<Button>(window, "btnCancel").PerformClick();
            Assert.Empty(servers);
        }
    }
}
