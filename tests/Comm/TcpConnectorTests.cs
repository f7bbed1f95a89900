using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Threading;
using Obledex.Communication.Connector;
using Xunit;
using static Obledex.Tests.Comm.CommTestHelpers;

namespace Obledex.Tests.Comm
{
    public class TcpConnectorTests
    {
        [Fact]
        public void ClientAndServerTunnelExchangeDataWithEvents()
        {
            int port = FreePort();
            var server = new TcpServer("127.0.0.1:" + port);
            TcpTunnel tunnel = null;
            // The server reports the accepted connection through this event; the test takes the
            // tunnel from it.
            server.TunnelsChanged += (s, t) => tunnel = t;
            var client = new TcpClient2Connector("127.0.0.1", port, "c2");
            var events = new List<string>();
            client.Opened += (s, e) => events.Add("opened");
            client.Closed += (s, e) => events.Add("closed");
            try
            {
                client.Open();
                Assert.True(WaitFor(() => tunnel != null));
                var atServer = new List<string>();
                // DataReceiving is raised on the tunnel's receive thread, so the list is locked
                // against the test thread reading it.
                tunnel.DataReceiving += (s, d) => { lock (atServer) atServer.Add(Encoding.ASCII.GetString(d)); };
                client.Send(Encoding.ASCII.GetBytes("ping"));
                Assert.True(WaitFor(() => atServer.Contains("ping")));
                // Data handed to DataReceiving is still kept for Receive afterwards.
                Assert.Equal("ping", Encoding.ASCII.GetString(tunnel.Receive()));

                byte[] received = null;
                client.DataReceived += (s, d) => received = d;
                tunnel.Send(Encoding.ASCII.GetBytes("pong"));
                Assert.True(WaitFor(() => client.Receive().Length > 0 || received != null));
                Assert.Equal("pong", Encoding.ASCII.GetString(received));
                // Every open tunnel is also listed in the static Connectors collection.
                Assert.Contains(tunnel, TcpTunnel.Connectors);

                // The server closing the tunnel ends the client's link, and the tunnel's receive
                // thread stops instead of looping on the closed socket.
                tunnel.Close();
                Assert.True(WaitFor(() => events.Contains("closed")));
                // The receive thread is private, so reflection is the only way to check that it
                // has ended.
                var thread = (Thread)typeof(TcpTunnel).GetField("thrAutoReciveThread", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tunnel);
                Assert.True(WaitFor(() => !thread.IsAlive));
                // Opened must have been raised before Closed.
                Assert.Equal("opened", events[0]);
            }
            finally
            {
                client.Dispose();
                server.Dispose();
            }
        }

        [Fact]
        public void TcpClientConnectorReadsWhatTheServerSends()
        {
            int port = FreePort();
            var server = new TcpServer("127.0.0.1:" + port);
            var client = new TcpClientConnector("127.0.0.1", port, "c1");
            try
            {
                client.Open();
                Assert.True(client.IsConnected);
                // The count can rise before the tunnel slot is filled, so the wait covers both.
                Assert.True(WaitFor(() => server.TunnelsCount == 1 && server.Tunnels[0] != null));
                server.Tunnels[0].Send(new byte[] { 1, 2, 3 });
                byte[] data = new byte[0];
                // Data arrives asynchronously, so Receive is polled and its last result kept for
                // the assertion below.
                Assert.True(WaitFor(() => (data = client.Receive()).Length > 0));
                Assert.Equal(new byte[] { 1, 2, 3 }, data);
                client.Close();
                Assert.False(client.IsConnected);
            }
            finally
            {
                client.Dispose();
                server.Dispose();
            }
        }

        [Fact]
        public void OpenFailsWhenNothingListens()
        {
            // No server is started on this port, so the connect attempt has nothing to reach.
            var client = new TcpClient2Connector("127.0.0.1", FreePort());
            try
            {
                // Any exception type is accepted; what matters is that Open fails and leaves the
                // connector disconnected.
                Assert.ThrowsAny<System.Exception>(() => client.Open());
                Assert.False(client.IsConnected);
            }
            finally { client.Dispose(); }
        }
    }
}
