namespace Obledex.PLC.Common.Communication.Protocol.EIPNET
{
    // 资料打包
    interface IPackable
    {
        // 将对象打包成 Byte[] 数组
        byte[] Pack(); 
    }
}
