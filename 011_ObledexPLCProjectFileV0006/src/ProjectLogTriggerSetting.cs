using Obledex.PLC.Language;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    /// <summary>
    /// 目錄及檔案命名
    /// </summary>
    public enum DirectoryNaming
    {
        /// <summary>
        /// 目錄
        /// </summary>
        [Display(Name = "Directory", ResourceType = typeof(UserInterface))]
        Directory,
        /// <summary>
        /// 目錄加日期
        /// </summary>
        [Display(Name = "DirectoryDate", ResourceType = typeof(UserInterface))]
        DirectoryDate,
        /// <summary>
        ///  目錄加日期時間
        /// </summary>
        [Display(Name = "DirectoryDateTime", ResourceType = typeof(UserInterface))]
        DirectoryDateTime
    }
    /// <summary>
    /// 建立新目錄方式
    /// </summary>
    public enum DirectoryTiming
    {
        /// <summary>
        ///  不建立新目錄
        /// </summary>
        [Display(Name = "NotCreateNewDirectory", ResourceType = typeof(UserInterface))]
        NotCreateNewDirectory,
        /// <summary>
        /// 每天
        /// </summary>
        [Display(Name = "Daily", ResourceType = typeof(UserInterface))]
        Daily,
        /// <summary>
        /// 每週
        /// </summary>
        [Display(Name = "Weekly", ResourceType = typeof(UserInterface))]
        Weekly,
        /// <summary>
        /// 每月
        /// </summary>
        [Display(Name = "Monthly", ResourceType = typeof(UserInterface))]
        Monthly
    }

    /// <summary>
    /// 使用者輸入檔名的方式
    /// </summary>
    public enum FileNaming
    {
        /// <summary>
        /// 檔案
        /// </summary>
        [Display(Name = "File", ResourceType = typeof(UserInterface))]
        File,
        /// <summary>
        /// 檔案加日期
        /// </summary>
        [Display(Name = "FileDate", ResourceType = typeof(UserInterface))]
        FileDate,
        /// <summary>
        ///  檔案加日期時間
        /// </summary>
        [Display(Name = "FileDateTime", ResourceType = typeof(UserInterface))]
        FileDateTime
    }

    /// <summary>
    /// 建立新檔案的時機
    /// </summary>
    public enum FileTiming
    {
        /// <summary>
        /// 不建立新檔
        /// </summary>
        [Display(Name = "NotCreateNewFile", ResourceType = typeof(UserInterface))]
        NotCreateNewDirectory,
        /// <summary>
        /// 分鐘
        /// </summary>
        [Display(Name = "Minute", ResourceType = typeof(UserInterface))]
        Minute,
        /// <summary>
        /// 小時
        /// </summary>
        [Display(Name = "Hourly", ResourceType = typeof(UserInterface))]
        Hourly,
        /// <summary>
        /// 每天
        /// </summary>
        [Display(Name = "Daily", ResourceType = typeof(UserInterface))]
        Daily,
        /// <summary>
        /// 達到檔案記錄上限
        /// </summary>
        [Display(Name = "UpToLimitationRecording", ResourceType = typeof(UserInterface))]
        UpToLimitationRecording,
    }

    /// <summary>
    /// 寫檔時機
    /// </summary>
    public enum WriteFileTiming
    {
        /// <summary>
        /// 已達次數
        /// </summary>
        [Display(Name = "Count", ResourceType = typeof(UserInterface))]
        ByLogCount,
        /// <summary>
        /// 已經過秒
        /// </summary>
        [Display(Name = "Second", ResourceType = typeof(UserInterface))]
        BySecond
    }

    /// <summary>
    /// 啟用時機
    /// </summary>
    public enum ActivateMode
    {
        /// <summary>
        /// 不啟用
        /// </summary>
        [Display(Name = "Disable", ResourceType = typeof(UserInterface))]
        Disable,
        /// <summary>
        /// 程式控制
        /// </summary>
        [Display(Name = "ProgramControl", ResourceType = typeof(UserInterface))]
        ProgramControl,
        /// <summary>
        /// PLC Run
        /// </summary>
        [Display(Name = "PLCRun", ResourceType = typeof(UserInterface))]
        PlcRun,
        /// <summary>
        /// 永遠啟用
        /// </summary>
        [Display(Name = "AlwaysEnable", ResourceType = typeof(UserInterface))]
        AlwaysEnable
    }

    //--------------------------------------------------------------------------
    /// <summary>
    /// 專案設定檔案 - 上傳設定
    /// </summary>
    public class ProjectLogTriggerSetting
    {
        /// <summary>
        ///  啟用時機
        /// </summary>
        public ActivateMode ActivateMode { get; set; }
        /// <summary>
        /// 執行週期
        /// </summary>
        public ushort ExecuteFrequency { get; set; }
        /// <summary>
        /// 路徑
        /// </summary>
        public string SavePath { get; set; }
        /// <summary>
        /// 目錄名稱
        /// </summary>
        public string DirectoryName { get; set; }
        /// <summary>
        /// 目錄及檔案名稱
        /// </summary>
        public DirectoryNaming DirectoryNaming { get; set; }
        /// <summary>
        /// 檔案名稱
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 目錄及檔案名稱
        /// </summary>
        public FileNaming FileNaming { get; set; }
        /// <summary>
        /// 檔案最大筆數
        /// </summary>
        public ushort LogMaxAmount { get; set; }
        /// <summary>
        /// 建立新目錄
        /// </summary>
        public DirectoryTiming DirectoryTiming { get; set; }
        /// <summary>
        /// 每隔幾個建立新目錄
        /// </summary>
        public ushort NewDirectoryTimingValue { get; set; }
        /// <summary>
        /// 建立新檔
        /// </summary>
        public FileTiming FileTiming { get; set; }
        /// <summary>
        /// 每隔幾個建立新檔
        /// </summary>
        public ushort NewFileTimingValue { get; set; }
        /// <summary>
        /// 寫檔時機
        /// </summary>
        public WriteFileTiming WriteFileTiming { get; set; }
        /// <summary>
        /// 寫檔時機數值
        /// </summary>
        public ushort WriteFileTimingValue { get; set; }

    }
}
