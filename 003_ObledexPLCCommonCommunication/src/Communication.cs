using System.Collections.Generic;
using Obledex.PLC.Common.Communication.Connector;
using Obledex.PLC.Common.Communication.Protocol.EZConfig;

namespace Obledex.PLC.Common.Communication
{
    /// <summary>
    /// A link (IConnector) together with the packet factory that builds and reads its frames.
    /// </summary>
    public sealed class Communication
    {
        private readonly IConnector _connector;

        public Communication(IConnector connector)
        {
            _connector = connector;
        }

        /// <summary>
        /// Each Communication owns its own factory, created with it.
        /// </summary>
        public EzPacketFactory EzPacketFactory { get; } = new EzPacketFactory();

        public bool IsConnected() => _connector.IsConnected;

        public void Open() => _connector.Open();

        public void Close() => _connector.Close();

        public void Send(byte[] data) => _connector.Send(data);

        /// <summary>
        /// Only the broadcast UDP connector supports this; the TCP and UART connectors throw
        /// NotSupportedException.
        /// </summary>
        public List<byte[]> ReceiveAllBroadcast() => _connector.ReceiveAllBroadcast();
    }
}
