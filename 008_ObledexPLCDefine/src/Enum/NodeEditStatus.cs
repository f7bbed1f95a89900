namespace Obledex.PLC.Define.Enum
{
    using System;

    /// <summary>
    /// 节点设备的编辑状态
    /// </summary>
    public enum NodeEditStatus
    {
        /// <summary>
        /// 普通状态
        /// </summary>
        NORMAL = 0x00,
        
        /// <summary>
        /// 拔掉主机
        /// </summary>
        ISCUT = 0x01
    }
}
