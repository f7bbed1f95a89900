/*
 * Describes a Modbus TCP connection as an IPv4 address, the inherited port, a network adapter
 * name, a timeout and a retry count. Setting the address validates it and rebuilds Description.
 * GenerateConnector hands these values to ModbusMaster.GetModbusTCP. Clone copies every setting
 * into a new instance through the constructor that takes the adapter name, so no interface
 * enumeration happens there.
 */
namespace Obledex.PLC.Common.Communication.ConnectorSource
{
    using global::Obledex.PLC.Common.Communication.Connector;

    using System;
    using System.Linq;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;

    public sealed class TcpConnectorSource : EthernetConnectorSource
    {
        private int _timeoutMs;

        public TcpConnectorSource( ) : this( "192.168.1.5" ) {
        }

        public TcpConnectorSource( string ipAddress )
        {
            this.IpAddressString = ipAddress;
            this._timeoutMs = 3000;
            this.RetryCount = 3;

            // Takes the description of the first interface that is up and not loopback. When there
            // is none, the adapter name becomes empty rather than null.
            var validNICNames = NetworkInterface.GetAllNetworkInterfaces( )
                .Where( x => x.OperationalStatus == OperationalStatus.Up && !( x.NetworkInterfaceType == NetworkInterfaceType.Loopback ) )
                .Select( x => x.Description );

            this._networkAdapterName = validNICNames.FirstOrDefault( );

            if (this._networkAdapterName == null)
                this._networkAdapterName = string.Empty;
        }

        public TcpConnectorSource( string ipAddress , string nicName )
        {
            this.IpAddressString = ipAddress;
            this._timeoutMs = 3000;
            this.RetryCount = 3;
            this._networkAdapterName = nicName;
        }

        public override ConnectorType Type
        {
            get { return ConnectorType.TCP; }
        }

        public override string NetworkAdapterName
        {
            get { return this._networkAdapterName; }
            set {
                if (value == this._networkAdapterName)
                    return;

                this._networkAdapterName = value;
                this.OnPropertyChanged( nameof( this.NetworkAdapterName ) );
            }
        }

        public override string IpAddressString
        {
            get { return this._ipAddressString; }
            set
            {
                // An unchanged value returns before validation. So a null address given while the
                // field is still null raises no exception and leaves Description unset.
                if (value == this._ipAddressString)
                    return;

                IPAddress addr;
                if (!IPAddress.TryParse( value , out addr ) || addr.AddressFamily != AddressFamily.InterNetwork)
                {
                    throw new ArgumentException( "invalid IPv4 address" );
                }

                this._ipAddressString = value;
                this.OnPropertyChanged( nameof( this.IpAddressString ) );

                this.Description = "Ethernet: " + value;
            }
        }

        public int TimeoutMs
        {
            get { return this._timeoutMs; }
            set
            {
                // Values below 50 ms throw. This setter raises no change event and does not touch
                // Description.
                if (value < 50)
                    throw new ArgumentException( "Timeout should be at least " + 50.ToString( ) + "ms" );

                this._timeoutMs = value;
            }
        }

        public int RetryCount { get; set; }

        public override IConnector GenerateConnector( )
        {
            // SlaveID is cast to byte, so only 0 to 255 pass unchanged; in an unchecked context a
            // larger id wraps, for example 256 becomes 0.
            var conn = Connector.ModbusMaster.GetModbusTCP( ( byte ) this.SlaveID , this.IpAddressString , this.Port , this.TimeoutMs , this.RetryCount );
            return conn;
        }

        public override ConnectorSource Clone( )
        {
            // SlaveID and Port are copied so the clone targets the same slave and port.
            var clone = new TcpConnectorSource( this._ipAddressString , this._networkAdapterName )
            {
                SlaveID = this.SlaveID ,
                Port = this.Port ,
                RetryCount = this.RetryCount ,
                _timeoutMs = this._timeoutMs
            };

            return clone;
        }
    }
}
