/*
 * None is explicitly 0, then NetworkView 1, DeviceView 2, Tag 3.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum DiagramView
    {
        None = 0,
        NetworkView,
        DeviceView,
        /// <summary>
        /// 路径类型
        /// </summary>
        Tag,
    }
}
