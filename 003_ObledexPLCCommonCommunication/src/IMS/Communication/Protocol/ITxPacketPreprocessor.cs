/*
 * Transmit-side hook: Encode takes txBuffer and its used length, returning an int.
 */
namespace IMS.Communication.Protocol
{
    public interface ITxPacketPreprocessor
    {
        #region 公共方法

        int Encode(byte[] txBuffer, int length);
        #endregion
    }
}
