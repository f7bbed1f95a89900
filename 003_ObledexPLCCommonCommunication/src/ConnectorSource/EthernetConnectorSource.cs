/*
 * Shared base for Ethernet connection settings: the port defaults to 502, and validation needs a
 * port from 1 to 65535 and an address that parses as IPv4, so a null or IPv6 address fails.
 */
namespace Obledex.PLC.Common.Communication.ConnectorSource
{
    using System.Net;

    public abstract class EthernetConnectorSource : ConnectorSource
    {
        /// <summary>
        /// Backing fields for the abstract properties below, shared with subclasses.
        /// </summary>
        protected string _ipAddressString;
        protected string _networkAdapterName;

        public abstract string NetworkAdapterName { get; set; }

        public abstract string IpAddressString { get; set; }

        internal EthernetConnectorSource()
        {
            this.Port = 502;
        }

        public override bool IsSimulator
        {
            get { return false; }
        }

        public int Port { get; set; }

        public override ( bool isValid , string invalidMessage ) IsSettingValid( )
        {
            if (this.Port < 1 || this.Port > 65535) return ( false , "Port is out of range" );

            IPAddress addr;
            if (!IPAddress.TryParse( this.IpAddressString , out addr )
                || addr.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork)
            return ( false , "IP address is not valid or not set" );

            return ( true , string.Empty );
        }
    }
}
