using System.ComponentModel.DataAnnotations;
using System.Drawing.Design;
using Obledex.PLC.Language;
using Obledex.PLC.ProjectFile.Setting;

namespace Obledex.PLC.ProjectFile.V0006
{
    //--------------------------------------------------------------------------
    /// <summary>
    /// 專案設定檔案 - 檢查登錄名單檔
    /// </summary>
    public class ProjectCertification
    {
        /// <summary>
        /// Empty constructor leaves FileName, Extension and FileDataByteArray null until assigned.
        /// </summary>
        public ProjectCertification() { }
        /// <summary>
        /// 參數位址
        /// </summary>
        public uint Param_N { set; get; }
        /// <summary>
        /// 檢查登錄名單檔名稱
        /// </summary>
        public string FileName { set; get; }
        /// <summary>
        /// 檢查登錄名單檔副檔名
        /// </summary>
        public string Extension { set; get; }
        /// <summary>
        /// 檢查登錄名單檔原始資料
        /// </summary>
        public byte[] FileDataByteArray { set; get; }
    }
}
