using System.Resources;

namespace Obledex.PLC.Common.Communication.Protocol.Modbus
{
    /// <summary>
    /// Strings of the Modbus packet factory, from ModbusProtocolLanguage.resx.
    /// </summary>
    internal static class ModbusProtocolLanguage
    {
        /// <summary>
        /// nameof ties each property name to its resx key, so renaming a property needs the same
        /// key in ModbusProtocolLanguage.resx; a missing key returns null.
        /// </summary>
        internal static ResourceManager ResourceManager { get; } = new ResourceManager(typeof(ModbusProtocolLanguage));
        internal static string NoResponseFromDevice => ResourceManager.GetString(nameof(NoResponseFromDevice));
        internal static string NotEnoughData => ResourceManager.GetString(nameof(NotEnoughData));
        internal static string ReadHoldingRegistersFailed => ResourceManager.GetString(nameof(ReadHoldingRegistersFailed));
        internal static string ThrowedError_Format => ResourceManager.GetString(nameof(ThrowedError_Format));
        internal static string ExceptionCodeUnknown_Format => ResourceManager.GetString(nameof(ExceptionCodeUnknown_Format));
    }
}
