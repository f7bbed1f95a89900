/*
 * Holds the serial-port settings for a Modbus link to a drive and turns them into a connector
 * through ModbusMaster, in ASCII or RTU mode. Every property setter stores its value and then
 * raises a change notification, and switching Mode to RTU also changes DataBits. CharTime and
 * DelayAfterCommunicationMs derive the inter-frame timing from the baud rate and framing.
 * IsSettingValid checks the data bits against the mode before a connector is built, and Clone
 * copies the settings into a new instance.
 */
namespace Obledex.PLC.Common.Communication.ConnectorSource
{
    using System;
    using System.IO.Ports;
    using System.Linq;
    using Obledex.PLC.Common.Communication.Connector;
    using Obledex.PLC.Common.Communication.ConnectorSource.UartOption;
    using Obledex.PLC.Common.Utility.Extension;
    using Obledex.PLC.Define.Enum;

    public sealed class VfdConnectorSource : ConnectorSource
    {
        /// <summary>
        /// Baud rates at or above this value get a fixed character time in CharTime instead of the
        /// computed one.
        /// </summary>
        private static readonly int BAUD_RATE_19200 = 19200;

        private Mode _mode;

        /// <summary>
        /// The defaults give an empty port name, 9600 baud, 7 data bits, even parity, one stop bit,
        /// a 500 ms timeout and 5 retries. Mode has no initializer, so it starts at the enum's
        /// default value.
        /// </summary>
        private string _portName = string.Empty;

        private int _baudRate = 9600;

        private int _dataBits = 7;

        private UartOption.Parity _parity = UartOption.Parity.Even;

        private UartOption.StopBits _stopBits = UartOption.StopBits.One;

        private int _timeoutMs = 500;

        private int _retryCount = 5;

        /// <summary>
        /// Takes the first name from SerialPort.GetPortNames. When the machine reports no ports,
        /// PortName stays empty. Clone also runs this constructor, but then overwrites the port
        /// name.
        /// </summary>
        public VfdConnectorSource()
        {
            var ports = SerialPort.GetPortNames();
            if (!ports.Any())
            {
                return;
            }

            this._portName = ports.FirstOrDefault();
        }

        public override ConnectorType Type => ConnectorType.Uart;

        public override bool IsSimulator => false;

        public string PortName
        {
            get
            {
                return this._portName;
            }

            set
            {
                this._portName = value;
                this.OnPropertyChanged(nameof(PortName));
            }
        }

        public int BaudRate
        {
            get
            {
                return this._baudRate;
            }

            set
            {
                this._baudRate = value;
                this.OnPropertyChanged(nameof(BaudRate));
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
                this.OnPropertyChanged(nameof(DataBits));
            }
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
                // Switching to RTU sets DataBits through its property, so listeners get a DataBits
                // change before the Mode change. Switching to ASCII leaves DataBits as it was.
                if (this._mode == Mode.RTU)
                {
                    this.DataBits = 8;
                }

                this.OnPropertyChanged(nameof(Mode));
            }
        }

        public UartOption.Parity Parity
        {
            get
            {
                return this._parity;
            }

            set
            {
                this._parity = value;
                this.OnPropertyChanged(nameof(Parity));
            }
        }

        public UartOption.StopBits StopBits
        {
            get
            {
                return this._stopBits;
            }

            set
            {
                this._stopBits = value;
                this.OnPropertyChanged(nameof(StopBits));
            }
        }

        public int TimeoutMs
        {
            get
            {
                return this._timeoutMs;
            }

            set
            {
                // Values under 20 ms are refused with ArgumentException, and the old timeout stays
                // in place. RetryCount has no such bound.
                if (value < 20)
                {
                    throw new ArgumentException(string.Format("Timeout should be at least {0}ms", 20));
                }

                this._timeoutMs = value;
                this.OnPropertyChanged(nameof(TimeoutMs));
            }
        }

        public int RetryCount
        {
            get
            {
                return this._retryCount;
            }

            set
            {
                this._retryCount = value;
                this.OnPropertyChanged(nameof(RetryCount));
            }
        }

        /// <summary>
        /// Character time used for the inter-frame delay. From 19200 baud upward it is fixed at
        /// 500. Below that it is 1,000,000 × (start bit + data bits + parity bit + stop bits) /
        /// baud, using integer division; for example, 10 bits at 9600 baud gives 1041.
        /// </summary>
        public int CharTime
        {
            get
            {
                int charTime;
                if (this.BaudRate >= BAUD_RATE_19200)
                {
                    charTime = 500;
                }
                else
                {
                    // Counts in half bits so that 1.5 stop bits stays an integer. For 8 data bits,
                    // even parity and one stop bit this is 2 × (1 + 8 + 1) + 2 = 22.
                    var halfBits = (2 * (1 + this.DataBits + (this.Parity == UartOption.Parity.None ? 0 : 1)))
                        + (this.StopBits == UartOption.StopBits.OnePointFive ? 3 : this.StopBits == UartOption.StopBits.Two ? 4 : 2);
                    // 500000 × half bits equals 1,000,000 × bits. With 22 half bits at 9600 baud,
                    // 11,000,000 / 9600 truncates to 1145. A BaudRate of 0 reaches this branch and
                    // makes the integer division throw.
                    charTime = (500000 * halfBits) / this.BaudRate;
                }

                return charTime;
            }
        }

        /// <summary>
        /// This is 3.5 character times, the Modbus silent interval between frames. A CharTime of
        /// 1145 gives 4007.5, and at 19200 baud or more the delay is 500 × 3.5 = 1750.
        /// </summary>
        public double DelayAfterCommunicationMs => this.CharTime * 3.5;

        public string Description
        {
            get
            {
                // Joins port, mode, baud, data bits, the parity and stop-bit display names,
                // retries and timeout into one line, starting for example "COM1, RTU,
                // Protocol=9600,8,".
                return $"{this.PortName}, {this.Mode}, Protocol={this.BaudRate},{this.DataBits},{this.Parity.GetDisplayName()},{this.StopBits.GetDisplayName()}, " +
                    $"Retry={this.RetryCount}, Timeout={this.TimeoutMs}ms";
            }
        }

        public override ConnectorSource Clone()
        {
            // Copies the backing fields directly, so the new object raises no change events and
            // skips the Mode and TimeoutMs setter logic. RetryCount and SlaveID are assigned
            // through their members.
            return new VfdConnectorSource() { _mode = this._mode, _portName = this._portName, _baudRate = this._baudRate, _dataBits = this._dataBits, _parity = this._parity, _stopBits = this._stopBits, _timeoutMs = this._timeoutMs, RetryCount = this.RetryCount, SlaveID = this.SlaveID };
        }

        public override IConnector GenerateConnector()
        {
            IConnector modbusConnector;

            // The option enums are converted to their System.IO.Ports counterparts before the
            // ModbusMaster factory calls.
            var stopBits = this.StopBits.ToSystem_IO_StopBits();
            var parity = this.Parity.ToSystem_IO_Parity();
            // ASCII passes DataBits through, while the RTU call takes no data-bit argument.
            // SlaveID is cast to byte, so only its low 8 bits reach the connector.
            switch (this.Mode)
            {
                case Mode.ASCII:
                    modbusConnector = ModbusMaster.GetModbusASCII((byte)this.SlaveID, this.PortName, this.BaudRate, this.DataBits, parity, stopBits, readTimeout: this.TimeoutMs, tryResendCount: this.RetryCount);
                    break;
                case Mode.RTU:
                    modbusConnector = ModbusMaster.GetModbusRTU((byte)this.SlaveID, this.PortName, this.BaudRate, parity, stopBits, readTimeout: this.TimeoutMs, tryResendCount: this.RetryCount);
                    break;
                default:
                    throw new NotImplementedException("Unknown Mode");
            }

            return modbusConnector;
        }

        public override (bool isValid, string invalidMessage) IsSettingValid()
        {
            // Only 7 or 8 data bits pass, and RTU additionally requires 8. The result pairs a flag
            // with a message, which is empty on success.
            if (this.DataBits != 7 && this.DataBits != 8)
            {
                return (false, "Invalid data bits");
            }

            if ((this._mode == Mode.RTU) && this.DataBits != 8)
            {
                return (false, "Invalid data bits");
            }

            return (true, string.Empty);
        }
    }
}
