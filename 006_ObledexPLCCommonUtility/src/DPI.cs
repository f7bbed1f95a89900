/*
 * Converts logical sizes to device pixels by multiplying by the DevExpress DpiProvider's current
 * scale factor. Int and Size results go through Math.Round and float results are left unrounded.
 * At 1.5, a logical 15 gives 22.5, which Math.Round's default round-half-to-even rule makes 22.
 */
using DevExpress.Skins;

using System;
using System.Drawing;

namespace Obledex.PLC.Common.Utility
{
    public static class DPI
    {
        public static int LogicalToDeviceUnits(int value)
        {
            return (int)Math.Round(value * DpiProvider.Default.DpiScaleFactor);
        }

        public static float LogicalToDeviceUnits(float value)
        {
            return value * DpiProvider.Default.DpiScaleFactor;
        }

        public static Size LogicalToDeviceUnits(Size value)
        {
            float ratio = DpiProvider.Default.DpiScaleFactor;
            return new Size((int)Math.Round(value.Width * ratio), (int)Math.Round(value.Height * ratio));
        }
    }
}
