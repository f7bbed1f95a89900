/*
 * Pairs a byte-level connector with the protocol that encodes and decodes its data.
 */
namespace Obledex.Interface
{
    public interface ICommunication
    {
        IConnector Connector { get; }

        IProtocol Protocol { get; }
    }
}
