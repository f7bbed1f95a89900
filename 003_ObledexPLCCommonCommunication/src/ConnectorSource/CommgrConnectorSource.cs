/*
 * Describes a connection made through a communication-manager driver chosen by name. Setting
 * DriverName resolves the name to DriverId, and the reads of LocalIp, ComNumber, ConInterface,
 * EthCardName and EthCardMacAddress then come from CommgrSetInfo for that id, not from the stored
 * fields. The target endpoint lives in TargetIpAddressInfo. Its change events are relayed as
 * RemoteComment and RemoteDeviceTypeStr changes and also rebuild Description. RefreshDescription
 * recomputes Description from the driver's interface type after each setter or target change.
 * GenerateConnector turns the driver id, target address, port and driver timeout into a COMMGR
 * connector, and Clone copies the state without rerunning the setters.
 */
namespace Obledex.PLC.Common.Communication.ConnectorSource
{
    using global::Obledex.PLC.Common.Communication.Connector;
    using global::Obledex.PLC.Common.Utility;
    using global::Obledex.PLC.Common.Utility.Extension;
    using global::Obledex.PLC.Language;
    using System.Collections.Generic;
    using System.Linq;

    public sealed class CommgrConnectorSource : ConnectorSource
    {
        private int _comNumber;
        private int _comInterface;

        private string _localIpAddress;
        private string _ethCardName;
        private string _ethCardMacAddress;
        private string _driverName;

        private bool _isShowIpAddress;

        /// <summary>
        /// Initializes a new instance of the CommgrConnectorSource class.
        /// </summary>
        public CommgrConnectorSource( )
        {
            // SlaveID starts at 0. The target info is created once here and can never be replaced,
            // because the property has no setter, so the subscription made next stays valid for
            // the object's whole lifetime.
            this.SlaveID         = 0;
            this.TargetIpAddressInfo = new IpAddressInfo( );
            this.TargetIpAddressInfo.PropertyChanged += this.IpAddressInfo_PropertyChanged;
        }

        /// <summary>
        /// Detaches the relay handler from the target info when the object is finalized.
        /// </summary>
        ~CommgrConnectorSource( )
        {
            if (this.TargetIpAddressInfo != null)
                this.TargetIpAddressInfo.PropertyChanged -= this.IpAddressInfo_PropertyChanged;
        }

        public override ConnectorType Type
        {
            get { return ConnectorType.COMMGR; }
        }

        public override bool IsSimulator
        {
            get
            {
                // The switch gives true for the five simulator interfaces and false for the listed
                // physical interfaces and UNKNOWN. Any other value falls through to the final
                // false.
                CommgrSetInfo.GetDriverType( this.DriverId , out CommgrSetInfo.DriverInterface interfaceType );

                switch( interfaceType )
                {
                    case CommgrSetInfo.DriverInterface.RS232_RS422_RS485:
                    case CommgrSetInfo.DriverInterface.USB_VIRTUAL_COM:
                    case CommgrSetInfo.DriverInterface.ETHERNET:
                    case CommgrSetInfo.DriverInterface.DIRECTLINK_USB:
                    case CommgrSetInfo.DriverInterface.DIRECTLINK_ETHERNET:
                    case CommgrSetInfo.DriverInterface.UNKNOWN:
                        return false;
                    case CommgrSetInfo.DriverInterface.DVP_SIMULATOR:
                    case CommgrSetInfo.DriverInterface.AH5X0_SIMULATOR:
                    case CommgrSetInfo.DriverInterface.AH5X1_SIMULATOR:
                    case CommgrSetInfo.DriverInterface.AS200_SIMULATOR:
                    case CommgrSetInfo.DriverInterface.AS300_SIMULATOR:
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// driver id
        /// </summary>
        public int      DriverId        { get; private set; }

        /// <summary>
        /// Driver名稱
        /// </summary>
        public string   DriverName
        {
            get { return this._driverName; }
            set
            {
                // Order matters here. GetDriverId must run first, because ShowIpAddress and
                // RefreshDescription both look the driver up by DriverId.
                this._driverName = value;
                this.GetDriverId();

                this.ShowIpAddress( );
                this.RefreshDescription( );

                // IpList
                var iplist = new List<IpAddressInfo>( );

                // The target's display name is reset to the first address the driver lists, or to
                // empty when the lookup fails or the list is empty. The target's address and port
                // are not changed here.
                if (!CommgrSetInfo.GetIpList( this.DriverId , iplist , true ) ||
                     !iplist.Any( ))
                    this.TargetIpAddressInfo.DisplayName = string.Empty;
                else
                    this.TargetIpAddressInfo.DisplayName = iplist.First( ).DisplayName;

                this.OnPropertyChanged( nameof( this.DriverName ) );
            }
        }

        /// <summary>
        /// Driver localIp
        /// </summary>
        public string   LocalIp
        {
            get
            {
                // The getter reads the address configured for the driver, not _localIpAddress, and
                // returns an empty string when the lookup fails.
                if (!CommgrSetInfo.GetLocalIpAddress( this.DriverId , out string localIp ))
                    return string.Empty;

                return localIp;
            }
            set
            {
                // The stored field is read only by Clone. Setting it otherwise just rebuilds
                // Description.
                this._localIpAddress = value;
                this.RefreshDescription( );
            }
        }

        /// <summary>
        /// target IP
        /// </summary>
        public IpAddressInfo TargetIpAddressInfo { get; }

        public int      IsNnu           { get; set; }

        public int      ComNumber
        {
            get
            {
                // Each read re-queries the driver's port number and overwrites _comNumber, using
                // -1 when the lookup fails. So a value given to the setter is replaced on the next
                // read.
                if (!CommgrSetInfo.GetPortNumber( this.DriverId , out int portNumber ))
                    this._comNumber = -1;
                else
                    this._comNumber = portNumber;

                return this._comNumber;
            }
            set
            {
                this._comNumber = value;
                this.RefreshDescription( );
            }
        }

        public int      ConInterface
        {
            get
            {
                // Works like ComNumber: the driver's interface enum is cast to int, or -1 is used
                // when the lookup fails.
                if (!CommgrSetInfo.GetDriverInterface( this.DriverId , out CommgrSetInfo.DriverInterface driverInterface ))
                    this._comInterface = -1;
                else
                    this._comInterface = (int)driverInterface;

                return this._comInterface;
            }
            set
            {
                this._comInterface = value;
                this.RefreshDescription( );
            }
        }

        /// <summary>
        /// release default null
        /// </summary>
        public string   FirstStation    { get; set; }

        /// <summary>
        /// 網卡名字
        /// </summary>
        public string   EthCardName
        {
            get
            {
                // Read from the driver configuration, or empty on failure. The field written by
                // the setter is read only by Clone, and the same holds for EthCardMacAddress
                // below.
                if (!CommgrSetInfo.GetEthCardName( this.DriverId , out string ethCardName ))
                    return string.Empty;

                return ethCardName;
            }
            set
            {
                this._ethCardName = value;
                this.RefreshDescription( );
            }
        }

        public string   EthCardMacAddress
        {
            get
            {
                if (!CommgrSetInfo.GetEthCardMacAddress( this.DriverId , out string ethCardMac ))
                    return string.Empty;

                return ethCardMac;
            }
            set
            {
                this._ethCardMacAddress = value;
                this.RefreshDescription( );
            }
        }

        public string   RemoteComment
        {
            // Computed on every read from the driver and the current target, which is why target
            // changes re-raise this property.
            get { return CommgrSetInfo.GetRemoteComment( this.DriverId , this.TargetIpAddressInfo ); }
        }

        public string   RemoteDeviceTypeStr
        {
            get { return CommgrSetInfo.GetRemoteDeviceTypeStr( this.DriverId , this.TargetIpAddressInfo ); }
        }

        public bool     IsShowIpAddress
        {
            get { return this._isShowIpAddress; }
            // Private; only ShowIpAddress changes it, and that runs when DriverName is set.
            private set
            {
                this._isShowIpAddress = value;
                this.OnPropertyChanged( nameof( this.IsShowIpAddress ) );
            }
        }

        #region Functions
        public override ( bool isValid , string invalidMessage ) IsSettingValid( )
        {
            // The message part is always empty here. A blank driver name fails first. After that,
            // an Ethernet driver also needs a target display name, so an Ethernet driver that
            // listed no address when DriverName was set is invalid.
            if (string.IsNullOrWhiteSpace( this.DriverName ))
                return ( false , string.Empty );

            CommgrSetInfo.GetDriverType( this.DriverId , out CommgrSetInfo.DriverInterface driverInterface );

            if (driverInterface == CommgrSetInfo.DriverInterface.ETHERNET &&
                string.IsNullOrWhiteSpace( this.TargetIpAddressInfo.DisplayName ))
                return ( false , string.Empty );

            return ( true , string.Empty );
        }

        public override IConnector GenerateConnector( )
        {
            // An empty or blank address is passed on as 0. Otherwise the string is converted by
            // the IpAddressStringToUint extension.
            var ipString = this.TargetIpAddressInfo.IpAddress;

            uint ipUint;
            if (string.IsNullOrWhiteSpace( ipString ))
                ipUint = 0;
            else
                ipUint = ipString.IpAddressStringToUint( );

            // The timeout comes from the driver's retry-timeout setting, and 9000 ms is used when
            // that lookup fails.
            var    get_timeout_suc = CommgrSetInfo.GetRetryTimeoutMs( this.DriverId , out int timeoutMs );

            IConnector connector;
            if (get_timeout_suc)
                connector = new COMMGR( this.DriverId , ipUint , this.TargetIpAddressInfo.Port , timeoutMs );
            else
                connector = new COMMGR( this.DriverId , ipUint , this.TargetIpAddressInfo.Port , 9000 );

            return connector;
        }

        public override ConnectorSource Clone( )
        {
            // Fields are copied directly so that no setter runs, which avoids a new driver lookup
            // and rebuilding Description. The clone's TargetIpAddressInfo is a new one from the
            // constructor, and the target address and port are copied into it.
            var clone = new CommgrConnectorSource( )
            {
                DriverId = this.DriverId ,
                IsNnu = this.IsNnu ,
                FirstStation = this.FirstStation ,

                _comNumber = this._comNumber ,
                _comInterface = this._comInterface ,

                _localIpAddress = this._localIpAddress ,
                _ethCardName = this._ethCardName ,
                _ethCardMacAddress = this._ethCardMacAddress ,
                _driverName = this._driverName ,

                _isShowIpAddress = this._isShowIpAddress
            };

            // Written into the clone's own target object, so the two sources never share one
            // IpAddressInfo and edits to one target do not reach the other.
            clone.TargetIpAddressInfo.IpAddress = this.TargetIpAddressInfo.IpAddress;
            clone.TargetIpAddressInfo.Port = this.TargetIpAddressInfo.Port;

            return clone;
        }

        /// <summary>
        /// when select<see cref="ConnectorType.COMMGR"/>set default value
        /// parameter:select driver
        /// </summary>
        public void SetSourceToDefault( )
        {
            // Assigning the first driver name through DriverName runs that setter's whole
            // sequence: id, IP visibility, description and target display name. The id is then
            // looked up again into a local starting at 0 to fetch that driver's address list.
            var driverNameList = new List<string>( );

            CommgrSetInfo.GetDriverNameList( ref driverNameList );
            if (driverNameList.Any( ))
            {
                this.DriverName = driverNameList.FirstOrDefault( );

                var driverId = 0;
                CommgrSetInfo.GetDriverIdByDriverName( this.DriverName , ref driverId );

                var ipList     = new List<IpAddressInfo>( );

                CommgrSetInfo.GetIpList( driverId , ipList , true );           //取得本driverIpList

                var defaultIpAddressInfo = ipList.FirstOrDefault( );

                // With no address listed, the target address and port are left as they were. With
                // no drivers at all, nothing is changed.
                if (defaultIpAddressInfo == null)
                    return;

                this.TargetIpAddressInfo.IpAddress = defaultIpAddressInfo.IpAddress;
                this.TargetIpAddressInfo.Port = defaultIpAddressInfo.Port;
            }
        }
        #endregion

        /// <summary>
        /// Any change on the target re-raises the two properties derived from it and rebuilds
        /// Description, which for Ethernet drivers includes the target display name.
        /// </summary>
        private void IpAddressInfo_PropertyChanged( object sender , System.ComponentModel.PropertyChangedEventArgs e )
        {
            this.OnPropertyChanged( nameof( this.RemoteComment ) );
            this.OnPropertyChanged( nameof( this.RemoteDeviceTypeStr ) );
            this.RefreshDescription( );
        }

        private void ShowIpAddress( )
        {
            // Only an ETHERNET interface shows the address field; any other type hides it.
            CommgrSetInfo.GetDriverType( this.DriverId , out CommgrSetInfo.DriverInterface interfaceType );

            if (interfaceType == CommgrSetInfo.DriverInterface.ETHERNET)
                this.IsShowIpAddress = true;
            else
                this.IsShowIpAddress = false;
        }

        private int GetDriverId( )
        {
            // Starts at -1 and takes whatever the name lookup writes back, and that value is also
            // stored in DriverId.
            int driverId = -1;
            CommgrSetInfo.GetDriverIdByDriverName( this._driverName , ref driverId );
            this.DriverId = driverId;

            return this.DriverId;
        }

        private void RefreshDescription( )
        {
            // Example: a serial driver whose ComNumber is 3 gives "Name [<interface display name>:
            // COM3]", and a failed port lookup gives COM-1. Ethernet adds the card name in
            // parentheses, plus ", <target display name>" inside the brackets once the target has
            // one. UNKNOWN uses Message.UnknownCOMMGR, and every other type shows only the
            // interface display name.
            CommgrSetInfo.GetDriverType( this.DriverId , out CommgrSetInfo.DriverInterface interfaceType );

            switch( interfaceType )
            {
                case CommgrSetInfo.DriverInterface.RS232_RS422_RS485:
                    var comPort = string.Format( "COM{0}" , this.ComNumber );
                    this.Description = this.DriverName + " [" + interfaceType.GetDisplayName( ) + ": " + comPort + "]";
                    break;
                case CommgrSetInfo.DriverInterface.ETHERNET:
                    if (string.IsNullOrWhiteSpace( this.TargetIpAddressInfo.DisplayName ))
                        this.Description = this.DriverName + " (" + this.EthCardName + ")" + " [" + interfaceType.GetDisplayName( ) + "]";
                    else
                        this.Description = this.DriverName + " (" + this.EthCardName + ")" + " [" + interfaceType.GetDisplayName( ) + ", " + this.TargetIpAddressInfo.DisplayName + "]";
                    break;
                case CommgrSetInfo.DriverInterface.UNKNOWN:
                    this.Description = Message.UnknownCOMMGR;
                    break;
                default:
                    this.Description = this.DriverName + " [" + interfaceType.GetDisplayName( ) + "]";
                    break;
            }
        }
    }
}
