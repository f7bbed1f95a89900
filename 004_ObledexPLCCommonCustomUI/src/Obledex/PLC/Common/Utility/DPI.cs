/*
 * Scales logical pixel values into device units using the DevExpress default DPI scale factor, for
 * whole numbers, floats and sizes.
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
            // Math.Round rounds halves to even: at factor 1.5, 3 becomes 4 and 5 becomes 8.
            return (int)Math.Round(value * DpiProvider.Default.DpiScaleFactor);
        }

        public static float LogicalToDeviceUnits(float value)
        {
            // Not rounded, so fractional results are kept.
            return (float)(value * DpiProvider.Default.DpiScaleFactor);
        }

        public static Size LogicalToDeviceUnits(Size value)
        {
            var scaleFactor = DpiProvider.Default.DpiScaleFactor;
            return new Size((int)Math.Round(value.Width * scaleFactor), (int)Math.Round(value.Height * scaleFactor));
        }
    }
}
