namespace Obledex.PLC.Common.Communication.Protocol.EIPNET.EIP
{
    /// <summary>
    /// 封裝指令碼
    /// </summary>
    public enum EncapsCommand : ushort
    {
        /// <summary>
        /// Commands are 16-bit values. Nothing between 0x0004 and 0x0063 is named here, so those
        /// codes stay unnamed.
        /// </summary>
        NOP           = 0X0000,   // 无操作    
        ListServices  = 0X0004,   // 初始化列出服务功能的通信
        ListIdentity  = 0X0063,   //  广播搜索同网 LAN 上的所有支援 Ethernet/IP 的装置，并接收相关资讯
        ListInterfaces= 0X0064,   //  初始化列出介面功能的通信
        RegisterSession=0X0065,   // 向网关注册会话
        UnRegisterSession=0X0066, // 注销会话
        SendRRData    = 0X006F,   // 显式讯息
        SendUnitData  = 0X0070,   // 隐式讯息
        IndicateStatus= 0X0072,
        Cancel        = 0X0073,
    }
}
