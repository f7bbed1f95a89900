/*
 * Supplies the light and dark palettes behind ColorDefine.LIGHT_COLOR and DARK_COLOR. Both classes
 * inherit the protocol colors from ColorCommonDefine and add every IColorDefine member. Each
 * property builds a new Color struct on every read, and nothing is stored except obledexBlue.
 * Three-argument FromArgb yields an opaque color, while four-argument FromArgb takes alpha first,
 * which is how the translucent tints are made.
 */
using System.Drawing;
using Newtonsoft.Json;

namespace Obledex.PLC.Define.Appearance
{
    public partial class ColorDefine
    {

        /// <summary>
        /// Light palette with white backgrounds, dark text and a pale yellow selection. Public and
        /// explicit members behave the same when read through LIGHT_COLOR.
        /// </summary>
        private sealed class ColorDefineLight : ColorCommonDefine, IColorDefine
        {
            /// <summary>
            /// DIAGRAM_SELECTED reads this field, and the dark class keeps its own copy with
            /// identical components, so both themes select diagrams in the same blue.
            /// </summary>
            private readonly Color obledexBlue = Color.FromArgb(0, 135, 220);

            /// <summary>
            /// Alpha 0x01 out of 255 makes this almost fully transparent, whereas the dark theme
            /// uses Color.Transparent at alpha 0.
            /// </summary>
            public Color TAB_HEADER_ACTIVE_COLOR => Color.FromArgb(0x01, 0xFD, 0xF4, 0xBF);

            public Color EIP_RTU_BORDER_COLOR => Color.Green;
            public Color EIP_RTU_HEADER_TEXT_COLOR => Color.FromArgb(0xFF, 60, 100, 137);
            public Color ECAT_BACKCOLOR => Color.White;
            public Color ECAT_MII_COLOR => Color.FromArgb(189, 61, 58);
            public Color ECAT_EBUS_COLOR => Color.FromArgb(63, 105, 170);
            public Color ECAT_JUNCTION_COLOR => Color.FromArgb(115, 115, 115);
            public Color ECAT_MODULE_BORDER_COLOR => Color.FromArgb(30, 30, 30);
            public Color ECAT_DEVICE_NAME_COLOR => Color.FromArgb(30, 30, 30);
            public Color ECAT_MODULE_TEXT_COLOR => Color.FromArgb(30, 30, 30);
            public Color ECAT_MODULE_BACK_COLOR => Color.FromArgb(250, 250, 250);
            Color IColorDefine.BACKCOLOR => Color.White;
            Color IColorDefine.TRANSPARENT => Color.Transparent;
            /// <summary>
            /// Alpha 80 over the SELECTED RGB (255, 242, 157) gives a faint version of the
            /// selection color.
            /// </summary>
            Color IColorDefine.MOVE_SELECTED => Color.FromArgb(80, 255, 242, 157);
            Color IColorDefine.SELECTED => Color.FromArgb(255, 242, 157);
            Color IColorDefine.DIAGRAM_SELECTED => obledexBlue;
            Color IColorDefine.HOVERED => Color.FromArgb(253, 244, 191);
            Color IColorDefine.PHYSICAL_PORT_BORDER => Color.FromArgb(253, 244, 191);
            Color IColorDefine.RTU_LINE => Color.MediumPurple;
            Color IColorDefine.CONNECTOR_LINE => Color.Black;
            Color IColorDefine.HAS_EDITED => Color.Blue;
            Color IColorDefine.TREE_HEADING1_BACK => Color.Beige;
            Color IColorDefine.CANNOT_EDIT_BACK => Color.FromArgb(214, 219, 233);
            Color IColorDefine.CANNOT_EDIT_FORE => Color.FromArgb(144, 154, 171);
            Color IColorDefine.TEXT_DEFAULT => Color.FromArgb(27, 41, 62);
            Color IColorDefine.TEXT_SUCCESS => Color.Green;
            Color IColorDefine.TEXT_ERROR => Color.Red;
            Color IColorDefine.TEXT_WARNING => Color.Chocolate;
            /// <summary>
            /// Start and end are the same opaque color (R 255, G 213, B 83), so any blend between
            /// them yields that single color.
            /// </summary>
            Color IColorDefine.PROGRESS_BAR_START => Color.FromArgb(0xFF, 213, 83);
            Color IColorDefine.PROGRESS_BAR_END => Color.FromArgb(0xFF, 213, 83);
            Color IColorDefine.LIGHT_ERROR => Color.Red;
            Color IColorDefine.LIGHT_RUN => Color.Green;
            Color IColorDefine.LIGHT_OFFLINE => Color.Gray;
            Color IColorDefine.TEXT_ONLINE => Color.Green;
            /// <summary>
            /// Alpha 70 over the same yellow RGB as SELECTED, slightly lighter than MOVE_SELECTED
            /// at alpha 80.
            /// </summary>
            Color IColorDefine.TREELIST_HIGHLIGHT_HOVER => Color.FromArgb(70, 255, 242, 157);
            Color IColorDefine.IOLINK_WARNING => Color.FromArgb(205, 182, 36);
            Color IColorDefine.TagRootNode => Color.LightSteelBlue;
        }

        /// <summary>
        /// Dark palette with a (30, 30, 30) background, (240, 240, 240) text, and (0, 122, 204)
        /// blue for selection, progress and hover tint.
        /// </summary>
        private class ColorDefineDark : ColorCommonDefine, IColorDefine
        {
            private readonly Color obledexBlue = Color.FromArgb(0, 135, 220);

            public Color TAB_HEADER_ACTIVE_COLOR => Color.Transparent;

            public Color EIP_RTU_BORDER_COLOR => obledexBlue;
            public Color EIP_RTU_HEADER_TEXT_COLOR => Color.FromArgb(240, 240, 240);
            public Color ECAT_BACKCOLOR => Color.FromArgb(35, 31, 32);
            /// <summary>
            /// The MII, EBUS, junction and module text colors match the light theme; only the ECAT
            /// background, module border, device name and module back colors differ.
            /// </summary>
            public Color ECAT_MII_COLOR => Color.FromArgb(189, 61, 58);
            public Color ECAT_EBUS_COLOR => Color.FromArgb(63, 105, 170);
            public Color ECAT_JUNCTION_COLOR => Color.FromArgb(115, 115, 115);
            public Color ECAT_MODULE_BORDER_COLOR => Color.FromArgb(35, 31, 32);
            public Color ECAT_DEVICE_NAME_COLOR => Color.FromArgb(238, 238, 238);
            public Color ECAT_MODULE_TEXT_COLOR => Color.FromArgb(30, 30, 30);
            public Color ECAT_MODULE_BACK_COLOR => Color.FromArgb(238, 238, 238);

            Color IColorDefine.BACKCOLOR => Color.FromArgb(30, 30, 30);
            Color IColorDefine.TRANSPARENT => Color.Transparent;
            /// <summary>
            /// Alpha 15 makes this move tint far weaker than the light theme's alpha 80.
            /// </summary>
            Color IColorDefine.MOVE_SELECTED => Color.FromArgb(15, 0, 122, 204);
            Color IColorDefine.SELECTED => Color.FromArgb(0, 122, 204);
            Color IColorDefine.DIAGRAM_SELECTED => obledexBlue;
            Color IColorDefine.HOVERED => Color.White;
            Color IColorDefine.PHYSICAL_PORT_BORDER => Color.White;
            Color IColorDefine.RTU_LINE => Color.MediumPurple;
            Color IColorDefine.CONNECTOR_LINE => Color.FromArgb(240, 240, 240);
            Color IColorDefine.HAS_EDITED => Color.MediumTurquoise;
            Color IColorDefine.TREE_HEADING1_BACK => Color.FromArgb(0, 122, 174);
            Color IColorDefine.CANNOT_EDIT_BACK => Color.FromArgb(63, 63, 63);
            Color IColorDefine.CANNOT_EDIT_FORE => Color.FromArgb(101, 101, 101);
            Color IColorDefine.TEXT_DEFAULT => Color.FromArgb(240, 240, 240);
            Color IColorDefine.TEXT_SUCCESS => Color.Green;
            Color IColorDefine.TEXT_ERROR => Color.Red;
            Color IColorDefine.TEXT_WARNING => Color.Gold;
            Color IColorDefine.PROGRESS_BAR_START => Color.FromArgb(0, 122, 204);
            Color IColorDefine.PROGRESS_BAR_END => Color.FromArgb(0, 122, 204);
            Color IColorDefine.LIGHT_ERROR => Color.Red;
            Color IColorDefine.LIGHT_RUN => Color.Green;
            Color IColorDefine.LIGHT_OFFLINE => Color.Gray;
            /// <summary>
            /// Four-argument FromArgb with alpha 0xFF gives opaque R 128, G 242, B 250, where the
            /// light theme uses Color.Green.
            /// </summary>
            Color IColorDefine.TEXT_ONLINE => Color.FromArgb(0xFF, 128, 242, 250);
            Color IColorDefine.TREELIST_HIGHLIGHT_HOVER => Color.FromArgb(70, 0, 122, 204);
            Color IColorDefine.IOLINK_WARNING => Color.Yellow;
            Color IColorDefine.TagRootNode => Color.Gray;
        }
    }
}
