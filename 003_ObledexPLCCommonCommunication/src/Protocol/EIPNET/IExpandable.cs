namespace Obledex.PLC.Common.Communication.Protocol.EIPNET
{
    // 资料拆解
    interface IExpandable
    {
        // 将 Byte[] 数组打包成对象
        void Expand(byte[] dataArray, int offset, out int newOffset); 
    }
}
