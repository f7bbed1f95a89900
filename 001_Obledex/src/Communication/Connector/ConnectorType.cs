/*
 * String constants naming each connector kind, so a connector's type can be shown or compared as
 * plain text.
 */
namespace Obledex.Communication.Connector
{
    public static class ConnectorType
    {
        public const string UART = "UART";

        public const string TCP_SERVER = "TCP-Server";

        public const string TCP_CLIENT = "TCP-Client";

        public const string UDP_CLIENT = "UDP-Client";

        public const string USB = "USB";

        public const string COMMGR_UART = "COMMGR-UART";
    }
}
