namespace Obledex.PLC.Common.Communication.Protocol.EIPNET.EIP
{
    public enum CommonPacketTypeId : ushort
    {
        NULL                = 0X0000,   // 空地址项
        ListIdentityResponse= 0X000C,
        ConnectionBased     = 0X00A1,   // I/O
        ConnectedTransportPacket = 0X00B1,
        UnconnectedMessage  = 0X00B2,
        /// <summary>
        /// 0x8000 and above do not fit in a signed short, so the backing type must stay ushort.
        /// </summary>
        SocketAddrInfo_O2T  = 0X8000,   // O -> T socket info (sockaddr) Item - (C->T) 通知给 T 端，是 UDP 地址和端口号
        SocketAddrInfo_T2O  = 0X8001,   // T -> O socket info (sockaddr) Item - (T->C) 通知给 C 端，是 UDP 地址和端口号
        SequencedAddressItem = 0X8002
    }
}
