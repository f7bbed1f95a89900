/*
 * Declares the contract a communication object meets: read-only access to its connector and its
 * protocol.
 */
using Obledex.Communication.Connector;
using Obledex.Communication.Protocol;
using static Obledex.Communication.Protocol.QipLib;

namespace Obledex.Communication.Application
{
    public interface ICommunication
    {
        IConnector Connector { get; }
        IProtocol Protocol { get; }
    }
}
