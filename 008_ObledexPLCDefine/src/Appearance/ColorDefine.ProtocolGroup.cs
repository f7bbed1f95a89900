/*
 * Defines the protocol colors shared by every theme and exposes three ready-made palettes as
 * static fields of ColorDefine. IColorCommonDefine carries the protocol colors, and IColorDefine
 * extends it with the theme colors, so any IColorDefine can also answer protocol lookups. The
 * fields are created once by the type initializer. They are read through their interface types
 * because the implementing classes are private.
 */
using System.Drawing;
using Newtonsoft.Json;

namespace Obledex.PLC.Define.Appearance
{
    public interface IColorCommonDefine
    {
        Color PROTOCOL_MODBUS { get; }
        Color PROTOCOL_MODBUS_TCP { get; }
        Color PROTOCOL_ETHERNETIP { get; }
        Color PROTOCOL_DEVICENET { get; }
        Color PROTOCOL_ETHERCAT { get; }
        Color PROTOCOL_CANOPEN { get; }
        Color PROTOCOL_IOLINK { get; }
    }

    public partial class ColorDefine
    {
        /// <summary>
        /// COMMON_COLOR offers only the protocol colors. DARK_COLOR and LIGHT_COLOR return the same
        /// protocol values, because both theme classes inherit them from ColorCommonDefine.
        /// </summary>
        public static readonly IColorCommonDefine COMMON_COLOR = new ColorCommonDefine();
        public static readonly IColorDefine DARK_COLOR = new ColorDefineDark();
        public static readonly IColorDefine LIGHT_COLOR = new ColorDefineLight();


        /// <summary>
        /// Members are explicit interface implementations, so they are reachable only through an
        /// IColorCommonDefine or IColorDefine reference, never through the class type.
        /// </summary>
        private class ColorCommonDefine : IColorCommonDefine
        {
            Color IColorCommonDefine.PROTOCOL_MODBUS => Color.Blue;
            /// <summary>
            /// Modbus and Modbus TCP share Color.Blue, so color alone does not tell those two
            /// apart.
            /// </summary>
            Color IColorCommonDefine.PROTOCOL_MODBUS_TCP => Color.Blue;
            Color IColorCommonDefine.PROTOCOL_ETHERNETIP => Color.Red;
            Color IColorCommonDefine.PROTOCOL_DEVICENET => Color.Yellow;
            Color IColorCommonDefine.PROTOCOL_ETHERCAT => Color.DarkRed;
            Color IColorCommonDefine.PROTOCOL_CANOPEN => Color.Green;
            Color IColorCommonDefine.PROTOCOL_IOLINK => Color.Goldenrod;
        }
    }

    public interface IColorDefine : IColorCommonDefine
    {
        Color BACKCOLOR { get; }
        Color TRANSPARENT { get; }
        Color MOVE_SELECTED { get; }
        Color SELECTED { get; }
        Color DIAGRAM_SELECTED { get; }
        Color HOVERED { get; }
        Color PHYSICAL_PORT_BORDER { get; }
        Color RTU_LINE { get; }
        Color CONNECTOR_LINE { get; }
        Color HAS_EDITED { get; }
        Color TREE_HEADING1_BACK { get; }
        Color CANNOT_EDIT_BACK { get; }
        Color CANNOT_EDIT_FORE { get; }
        Color TEXT_DEFAULT { get; }
        Color TEXT_SUCCESS { get; }
        Color TEXT_ERROR { get; }
        Color TEXT_WARNING { get; }
        Color PROGRESS_BAR_START { get; }
        Color PROGRESS_BAR_END { get; }
        Color LIGHT_ERROR { get; }
        Color LIGHT_RUN { get; }
        Color LIGHT_OFFLINE { get; }
        Color TEXT_ONLINE { get; }
        Color TAB_HEADER_ACTIVE_COLOR { get; }
        Color TREELIST_HIGHLIGHT_HOVER { get; }
        Color IOLINK_WARNING { get; }
        Color TagRootNode { get; }
        Color EIP_RTU_BORDER_COLOR { get; }
        Color EIP_RTU_HEADER_TEXT_COLOR { get; }
        Color ECAT_BACKCOLOR { get; }
        Color ECAT_MII_COLOR { get; }
        Color ECAT_EBUS_COLOR { get; }
        Color ECAT_JUNCTION_COLOR { get; }
        Color ECAT_MODULE_BORDER_COLOR { get; }
        Color ECAT_DEVICE_NAME_COLOR { get; }
        Color ECAT_MODULE_TEXT_COLOR { get; }
        Color ECAT_MODULE_BACK_COLOR { get; }
    }
}
