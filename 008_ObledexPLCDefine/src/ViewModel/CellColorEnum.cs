namespace Obledex.PLC.Define.ViewModel
{
    /// <summary>
    /// 儲存格底色
    /// </summary>
    public enum CellBackColor
    {
        /// <summary>
        /// 不可用
        /// </summary>
        Disabled,

        /// <summary>
        /// 可用
        /// </summary>
        Enabled,
    }

    /// <summary>
    /// 儲存格前景色
    /// </summary>
    public enum CellForeColor
    {
        /// <summary>
        /// 一般
        /// </summary>
        Normal,
        /// <summary>
        /// 被編輯
        /// </summary>
        Edited,
    }
}
