/*
 * Internal send and receive pair that works on whole byte arrays.
 */
namespace Obledex.PLC.Common.Communication.Protocol.EIPNET
{
    interface IDataLinkLayer
    {
        void SendData(byte[] data);
        byte[] ReceiveData();
    }
}
