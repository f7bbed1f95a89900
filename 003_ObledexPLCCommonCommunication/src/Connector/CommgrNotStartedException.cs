/*
 * Socket exception that COMMGR.Open throws when the local service cannot be reached, using the
 * localized cannot-connect text as both message and string form.
 */
using Obledex.PLC.Common.Communication.Connector;

namespace Obledex.PLC.Common.Communication.Connector
{
    public class CommgrNotStartedException : System.Net.Sockets.SocketException
    {
        public override string Message => CommgrLanguage.CannotConnect;

        public override string ToString()
        {
            return CommgrLanguage.CannotConnect;
        }
    }
}
