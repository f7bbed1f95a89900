/*
 * Static factory methods that build communication objects in three layers: connectors for a serial
 * port, a TCP client or USB, protocols for Modbus ASCII, RTU and TCP, Lua, Hct or a send/receive
 * combination, and a ModbusComm that joins them. CreateCommunication needs a connector and a
 * protocol, so those are built first. No state is kept, and each call returns a new instance.
 */
using Obledex.Communication.Application;
using Obledex.Communication.Connector;
using Obledex.Communication.Protocol;
using Obledex.Interface;
using System.IO.Ports;

namespace Obledex.Helper {
    public static class CommunicationHelper {
        /// <summary>
        /// Only port and baud rate are required; the defaults give 8 data bits, no parity, two stop
        /// bits and a read buffer much larger than the write buffer.
        /// </summary>
        public static UartConnector CreateUart( string comPort, int baudrate, int dataBits = 8 , Parity parity = Parity.None, StopBits stopBits = StopBits.Two, 
            int readBufferSize = 12000 , int writeBufferSize = 1024, int readTimeout = 1000, int writeTimeout = 500, string description = "" ) {
            return new UartConnector( comPort, baudrate, dataBits, parity, stopBits, readBufferSize, writeBufferSize, readTimeout, writeTimeout, description );
        }

        public static TcpClientConnctor CreateTcpClient( string ip, int port ) {
            return new TcpClientConnctor( ip, port );
        }

        public static UsbConnector CreateUsb( ushort bulkVid,  ushort bulkPid ) {
            return new UsbConnector( bulkVid, bulkPid );
        }

        //protocol
        public static ModbusASCII CreateModbusAscii( byte stationNumber ) {
            return new ModbusASCII( stationNumber );
        }

        public static ModbusRTU CreateModbusRTU( byte stationNumber ) {
            // The second constructor argument is fixed to true, so callers of this helper can't
            // choose it.
            return new ModbusRTU( stationNumber, true );
        }

        public static ModbusTcp CreateModbusTcp( byte stationNumber ) {
            return new ModbusTcp( stationNumber );
        }

        public static LuaProtocol CreateLuaProtocol() {
            return new LuaProtocol();
        }

        public static HctProtocol CreateHctProtocol( byte stationNumber, IScope scope,HctProtocol.CType cType, bool enableRtuStopwatch = false, bool skipChecksum = false ) {
            return new HctProtocol( stationNumber, scope, cType, enableRtuStopwatch, skipChecksum );
        }

        /// <summary>
        /// Allows one protocol for outgoing frames and a different one for incoming frames.
        /// </summary>
        public static CombinedProtocol CreateCombinedProtocol( IProtocol sendProtocol, IProtocol receiveProtocol, int stationNumber ) {
            return new CombinedProtocol( sendProtocol, receiveProtocol, stationNumber );
        }

        //Application
        public static ModbusComm CreateCommunication( IConnector connector, IProtocol protocol, int receiveTimeout = 500 ) {
            return new ModbusComm( connector, protocol, receiveTimeout );
        }

    }
}
