namespace Obledex.PLC.Define.Project
{
    using Obledex.PLC.ProjectFile.V0007;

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
        public static bool CanBeShownOnNetworkView(Obledex.PLC.ProjectFile.V0007.ProtocolType protocolType)
        {
            switch (protocolType)
            {
                // These four protocols fall through to one result; any protocol not listed here
                // returns false.
                case Obledex.PLC.ProjectFile.V0007.ProtocolType.MODBUS_TCP:
                case Obledex.PLC.ProjectFile.V0007.ProtocolType.MODBUS_RTU:
                case Obledex.PLC.ProjectFile.V0007.ProtocolType.ETHERNET_IP_SCANNER:
                case Obledex.PLC.ProjectFile.V0007.ProtocolType.ETHERNET_IP_ADAPTER:
                    return true;
                default:
                    break;
            }
            return false;
        }
    }
}
