namespace Obledex.PLC.Common.Communication.Protocol.Modbus
{
    /// <summary>
    /// Text of a Modbus exception code (the byte after a function code with its high bit set).
    /// </summary>
    public sealed class ModbusExceptionCode
    {
        public string GetExceptionCodeMessage(byte exceptionCode)
        {
            return ModbusProtocolLanguage.ResourceManager.GetString($"ExceptionCode0x{exceptionCode:X2}")
                ?? string.Format(ModbusProtocolLanguage.ExceptionCodeUnknown_Format, $"0x{exceptionCode:X2}");
        }
    }
}
