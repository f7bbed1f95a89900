namespace Obledex.PLC.Define.Enum
{
    using System;

    /// <summary>
    /// 模块类型
    /// 这里与 builder.xml 的设备类型是相同的
    /// 因为主Controller的PLC的PLCKind经过转换并不是简单的PLC1类似的格式而是PLC.PLC1.PLC_ES3
    /// 所以这里枚举ModuleType仅保留 PLC/Inverter/HMI三个类型用来匹配PLCKind的一级目录
    /// 这样子是方便代码中一部分需要匹配原始类型而另外一部分需要匹配PLCKind的一级目录
    /// </summary>
    public enum ModuleType
    {
        /// <summary>
        /// PLC
        /// </summary>
        PLC = 0x00,

        /// <summary>
        /// Inverter
        /// </summary>
        Inverter = 0x01,

        /// <summary>
        /// HMI
        /// </summary>
        HMI = 0x02,
    }
}
