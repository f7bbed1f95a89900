/*
 * Read-only appearance constants, set once when the class is first initialized; the two zoom
 * values are float literals widened to double.
 */
namespace Obledex.PLC.Define.Appearance
{
    public sealed class AppearanceDefine
    {
        public static readonly int  MODULE_BORDER_SIZE  = 2;
        public static readonly int  PADDING_SIZE        = 1;
        public static readonly int  MODULE_HEIGHT       = 50;
        public static readonly double ZOOM              = 1.2f;
        public static readonly double ZOOM_OFFSET       = 0.3f;
        public static readonly int TRANSPARENT_IMAGE    = 50;
    }
}
