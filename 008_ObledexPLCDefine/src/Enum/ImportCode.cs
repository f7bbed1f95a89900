namespace Obledex.PLC.Define.Enum
{
    /// <summary>
    /// The value 0 means importing chosen files, 1 means importing a whole directory.
    /// </summary>
    public enum ImportCode
    {
        /// <summary>
        /// 匯入檔案
        /// </summary>
        IMPORT_FILES = 0,

        /// <summary>
        /// 匯入目錄
        /// </summary>
        IMPORT_FROM_DIR = 1
    }
}
