namespace Obledex.PLC.Define.Project
{
    using Obledex.PLC.ProjectFile.V0006;

    /// <summary>
    /// NOT_SETTING_VALUE marks a network value that has not been set.
    /// </summary>
    public sealed class NetworkDefine
    {
        /// <summary>
        /// Not_Setting_Value
        /// </summary>
        public const int NOT_SETTING_VALUE = -1;

        /// <summary>
        /// Can be shown on network view.
        /// </summary>
        /// <param name="protocolType">The protocol type, such as Modbus TCP or Modbus RTU.</param>
        /// <returns>
        /// If the input protocol type can be shown on network view, the result would return true; otherwise, false.
        /// </returns>
        public static bool CanBeShownOnNetworkView(Obledex.PLC.ProjectFile.V0006.ProtocolType protocolType)
        {
            switch (protocolType)
            {
                // Modbus TCP, Modbus (RTU) and EtherNet/IP (scanner or adapter) fall through to one
                // result; any protocol not listed here returns false.
                case Obledex.PLC.ProjectFile.V0006.ProtocolType.ModbusTCP:
                case Obledex.PLC.ProjectFile.V0006.ProtocolType.Modbus:
                case Obledex.PLC.ProjectFile.V0006.ProtocolType.EtherNetIp:
                    return true;
                default:
                    break;
            }
            return false;
        }
    }
}
