namespace Obledex.PLC.Define.Enum
{
    /// <summary>
    /// The range conditions come first, at 0 and 1. The single-value comparisons follow from 2 to
    /// 7, so inserting a member renumbers all later ones.
    /// </summary>
    public enum Condition
    {
        #region 范围类比较
        /// <summary>
        /// 匹配范围
        /// </summary>
        Between,
        /// <summary>
        /// 不匹配范围
        /// </summary>
        NotBetween,
        #endregion
        #region 单值比较
        /// <summary>
        /// 等于给定值
        /// </summary>
        Equal,
        /// <summary>
        /// 不等于给定值
        /// </summary>
        NotEqual,
        /// <summary>
        /// 大于给定值
        /// </summary>
        Greater,
        /// <summary>
        /// 小于给定值
        /// </summary>
        Less,
        /// <summary>
        /// 大于等于给定值
        /// </summary>
        GreaterOrEqual,
        /// <summary>
        /// 小于等于给定值
        /// </summary>
        LessOrEqual 
        #endregion
    }
}
