namespace Obledex.PLC.Common.Communication.Protocol.AH
{
    /// <summary>
    /// AH 資料區
    /// </summary>
    public enum AHDataArea : ushort
    {
        /// <summary>
        /// IO模組掃描
        /// </summary>
        IOModuleScan = 0,

        /// <summary>
        /// 工廠區固定地方
        /// </summary>
        FactoryArea = 1,

        /// <summary>
        /// SCM 程式固定地方
        /// </summary>
        SCMProgramArea = 2,

        /// <summary>
        /// G-Code 設定區
        /// </summary>
        GCodeArea = 3,

        /// <summary>
        /// 從到設定
        /// </summary>
        FromTo = 4,

        /// <summary>
        /// Device Net 設定區
        /// </summary>
        DevicenetArea = 5,

        /// <summary>
        /// Module to 2D Map
        /// </summary>
        ModuleSetting2DMap = 6,

        /// <summary>
        /// Ethernet IP Map
        /// </summary>
        EthernetArea = 7,

        /// <summary>
        /// 模組資訊
        /// </summary>
        ModuleInformation = 16,

        /// <summary>
        /// 模組診斷
        /// </summary>
        ModuleDiagnosis = 17,

        /// <summary>
        /// 主機模組測試
        /// </summary>
        CPUModuleHWTest = 18,

        /// <summary>
        /// 資料連結設定
        /// </summary>
        DataExchangeSet = 19,

        /// <summary>
        /// 遠端 IO 設定
        /// </summary>
        RemoteIOConfig = 20,

        /// <summary>
        /// QIP 指令
        /// </summary>
        QIPCommand = 21,

        /// <summary>
        /// CANopen Builder
        /// </summary>
        CANopenBuilder = 22,

    }
}
