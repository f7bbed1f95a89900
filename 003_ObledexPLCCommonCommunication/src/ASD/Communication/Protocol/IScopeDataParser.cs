namespace ASD.Communication.Protocol
{
    /// <summary>
    /// Scope has only a getter, so it cannot be swapped through this interface. ScopeDataParse
    /// reads only the first length bytes of buffer.
    /// </summary>
    public interface IScopeDataParser
    {
        #region 公共属性

        /// <summary>
        /// 示波器
        /// </summary>
        IScope Scope
        {
            get;
        }
        /// <summary>
        /// 每次接收封包,含有几个时点
        /// </summary>
        int NumPerPoint
        {
            get;set;
        }
        #endregion

        #region 公共方法

        /// <summary>
        /// 接收封包，解像素
        /// </summary>
        /// <param name="buffer">资料串</param>
        /// <param name="length">资料长度</param>
        void ScopeDataParse(byte[] buffer, int length);
        void Reset();
        #endregion
    }
}
