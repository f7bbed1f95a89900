namespace Obledex.PLC.Common.Communication.Protocol.Modbus
{
    /// <summary>
    /// Modbus function codes used by ModbusPacketFactory.
    /// </summary>
    public enum ModbusFunctionCode : byte
    {
        ReadHoldingRegisters = 0x03,
        WriteMultipleRegisters = 0x10,
        EncapsulatedInterfaceTransport = 0x2B,
    }
}
