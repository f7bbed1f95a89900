using System;

namespace Obledex.PLC.ProjectFile.Setting
{
    /// <summary>
    /// 專案常數設定
    /// </summary>
    public class ProjectSetting
    {

        /// <summary>
        /// Project File Encrypt Key。
        /// </summary>
        public static readonly String PROJECT_ENCRYPT_KEY = "{00000000-0000-0000-0000-000000000000}";
    }
}
