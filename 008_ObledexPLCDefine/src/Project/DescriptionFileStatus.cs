namespace Obledex.PLC.Define.Project
{
    /// <summary>
    /// Description 文件類型
    /// </summary>
    public enum DescriptionFileStatus
    {
        /// <summary>
        /// 未知
        /// </summary>
        Unkown
        = -1,

        /// <summary>
        /// 使用者新增
        /// </summary>
        UserAdded
        = 0,
        
        /// <summary>
        /// 預設出廠
        /// </summary>
        DefaultData
        = 1,

        /// <summary>
        /// 預設出廠資料列，但被使用者覆蓋
        /// </summary>
        DefaultDataOverwriteByUser
        = 2,
    }
}
