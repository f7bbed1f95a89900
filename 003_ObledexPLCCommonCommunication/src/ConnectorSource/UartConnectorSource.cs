/*
 * Describes a Modbus serial connection in ASCII or RTU mode: port name, baud rate, data bits,
 * parity and stop bits, plus timeout and retry count. Most setters raise a change event and
 * rebuild Description. The constructors and Clone write most fields directly, so Description is
 * not built there. GenerateConnector converts the local parity and stop-bit enums to
 * System.IO.Ports values and calls the ModbusMaster factory for the current mode. GetComPortNames
 * lists serial ports for selection, with WMI captions where WMI is available.
 */
namespace Obledex.PLC.Common.Communication.ConnectorSource
{
    using global::Obledex.PLC.Common.Communication.Connector;
    using global::Obledex.PLC.Common.Communication.ConnectorSource.UartOption;
    using global::Obledex.PLC.Common.Utility;
    using global::Obledex.PLC.Common.Utility.Extension;
    using global::Obledex.PLC.Define.Enum;

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management;

    public sealed class UartConnectorSource : ConnectorSource
    {
        /// <summary>
        /// Defaults used by the parameterless constructor: ASCII, 9600 baud, 7 data bits, even
        /// parity, one stop bit.
        /// </summary>
        private Mode _mode = Mode.ASCII;
        private string _portName = string.Empty;
        private int _baudrate = 9600;
        private int _dataBits = 7;
        private Parity _parity = Parity.Even;
        private StopBits _stopBits = StopBits.One;

        private int _timeoutMs;

        /// <summary>
        /// Initializes a new instance of the UartConnectorSource class.
        /// </summary>
        public UartConnectorSource( )
        {
            this.TimeoutMs   = 3000;
            this.RetryCount  = 3;
        }

        /// <summary>
        /// Fields are assigned directly, so no change events fire for the serial settings and
        /// Description is not built. Only TimeoutMs goes through its setter.
        /// </summary>
        public UartConnectorSource( Mode mode , int baudrate, int dataBits, Parity parity, StopBits stopBits)
        {
            this._mode     = mode;
            this._baudrate = baudrate;
            this._dataBits = dataBits;
            this._parity   = parity;
            this._stopBits = stopBits;
            this.TimeoutMs = 3000;
            this.RetryCount = 3;
        }

        #region custom proprties
        public override ConnectorType Type
        {
            get { return ConnectorType.Uart; }
        }

        public Mode Mode
        {
            get
            {
                return this._mode;
            }

            set
            {
                this._mode = value;

                // RTU forces 8 data bits through the DataBits setter, which also rebuilds
                // Description. Switching back to ASCII keeps the 8.
                if (this._mode == Mode.RTU)
                    this.DataBits = 8;

                this.OnPropertyChanged( nameof( this.Mode ) );
            }
        }

        public string PortName
        {
            get
            {
                return this._portName;
            }

            set
            {
                this._portName = value;
                this.OnPropertyChanged( nameof( this.PortName ) );
                this.RefreshDescription( );
            }
        }

        public int BaudRate
        {
            get
            {
                return this._baudrate;
            }

            set
            {
                this._baudrate = value;
                this.OnPropertyChanged( nameof( this.BaudRate ) );
                this.RefreshDescription( );
            }
        }

        public int DataBits
        {
            get
            {
                return this._dataBits;
            }

            set
            {
                this._dataBits = value;
                this.OnPropertyChanged( nameof( this.DataBits ) );
                this.RefreshDescription( );
            }
        }

        public Parity Parity
        {
            get
            {
                return this._parity;
            }

            set
            {
                this._parity = value;
                this.OnPropertyChanged( nameof( this.Parity ) );
                this.RefreshDescription( );
            }
        }

        public StopBits StopBits
        {
            get
            {
                return this._stopBits;
            }

            set
            {
                this._stopBits = value;
                this.OnPropertyChanged( nameof( this.StopBits ) );
                this.RefreshDescription( );
            }
        }

        public int TimeoutMs
        {
            get { return this._timeoutMs; }
            set
            {
                // Minimum 20 ms. Neither this setter nor RetryCount rebuilds Description, so both
                // appear in it only as of the last refresh.
                if (value < 20)
                    throw new ArgumentException( "Timeout should be at least " + 20.ToString( ) + "ms" );

                this._timeoutMs = value;
                this.OnPropertyChanged( nameof( this.TimeoutMs ) );
            }
        }

        public int RetryCount { get; set; }

        public override bool IsSimulator
        {
            get { return false; }
        }
        #endregion

        #region functions
        public static IList< ( string portName , string displayName ) > GetComPortNames( )
        {
            try
            {
            // Returns only ports that both SerialPort.GetPortNames and the WMI Win32_SerialPort
            // query report, matched on DeviceID, each with its WMI Caption as display name. ToList
            // runs inside the using block so the join is evaluated before the searcher is
            // disposed.
            using (ManagementObjectSearcher searcher =
                new ManagementObjectSearcher( "SELECT * FROM WIN32_SerialPort" ))
            {
                var validPortNames = System.IO.Ports.SerialPort.GetPortNames( );
                var validPorts = searcher.Get( ).Cast<ManagementBaseObject>( ).ToList( );

                var comPortNames = ( from n in validPortNames
                                    join p in validPorts on n equals p[ "DeviceID" ].ToString( )
                                    select ( portName: n, displayName: p[ "Caption" ].ToString( ) ) )
                                    .ToList( );

                return comPortNames;
            }
            }
            catch (NotImplementedException)
            {
                // WMI is missing under Mono: each port the serial API lists shows under its own name.
                return System.IO.Ports.SerialPort.GetPortNames( ).Select( n => ( portName: n, displayName: n ) ).ToList( );
            }
        }
        public override IConnector GenerateConnector( )
        {
            IConnector connector;

            // Both conversions throw NotImplementedException for values outside the local enums.
            var stopBits = this.StopBits.ToSystem_IO_StopBits( );
            var parity = this.Parity.ToSystem_IO_Parity( );

            // TimeoutMs is the reply timeout and RetryCount the resend count. RTU does not take
            // DataBits.
            switch (this.Mode)
            {
                case Mode.ASCII:
                    connector = ModbusMaster.GetModbusASCII( ( byte ) this.SlaveID , this.PortName , this.BaudRate , this.DataBits , parity , stopBits ,
                                  4096 , 2048 , this.TimeoutMs , 500 , this.RetryCount , 500 );
                    break;
                case Mode.RTU:
                    connector = ModbusMaster.GetModbusRTU( ( byte ) this.SlaveID , this.PortName , this.BaudRate , parity , stopBits ,
                                  4096 , 2048 , this.TimeoutMs , 500 , this.RetryCount , 500 );
                    break;
                default:
                    // A Mode value other than ASCII or RTU throws instead of returning a
                    // connector.
                    throw new NotImplementedException( "Unknown Mode" );
            }

            return connector;
        }

        public override ( bool isValid , string invalidMessage ) IsSettingValid( )
        {
            // Only 7 or 8 data bits pass; the other settings are not checked.
            if (this.DataBits != 7 && this.DataBits != 8)
                return ( false , "Invalid data bits" );

            return ( true , string.Empty );
        }

        public override ConnectorSource Clone( )
        {
            // Fields are set directly so no serial setter runs; only SlaveID goes through its
            // setter.
            var clone = new UartConnectorSource( )
            {
                _mode = this._mode ,
                _portName = this._portName ,
                _baudrate = this._baudrate ,
                _dataBits = this._dataBits ,
                _parity = this._parity ,
                _stopBits = this._stopBits ,
                _timeoutMs = this._timeoutMs ,
                RetryCount = this.RetryCount ,

                SlaveID = this.SlaveID
            };

            return clone;
        }
        #endregion

        private void RefreshDescription( )
        {
            // Example: COM3, ASCII, 9600 baud, 7 data bits, retry 3 and timeout 3000 give "COM3,
            // ASCII, Protocol=9600,7,<parity>,<stop bits>, Retry=3, Timeout=3000ms". Parity and
            // stop bits appear as their GetDisplayName text.
            this.Description = string.Format( "{0}, {1}, Protocol={2},{3},{4},{5}, " , this.PortName , this.Mode , this.BaudRate , this.DataBits , this.Parity.GetDisplayName( ) , this.StopBits.GetDisplayName( ) )
                + string.Format( "Retry={0}, Timeout={1}ms" , this.RetryCount , this.TimeoutMs );
        }
    }
}
