using System.Net.Sockets;

namespace Obledex.PLC.Common.Communication.Protocol.EIPNET.EIP
{
    // 转发异常
    public delegate void SocketErrorCallback(SocketException se);
}
