using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Obledex.PLC.Common.Utility
{
    /// <summary>
    /// Finds a top-level window by class name and title through the Windows API (user32).
    /// </summary>
    public static class WndSearcher
    {
        private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

        /// <summary>
        /// The first window whose class is wndClass and whose title starts with title, else
        /// IntPtr.Zero.
        /// </summary>
        public static IntPtr SearchForWindow(string wndClass, string title)
        {
            IntPtr found = IntPtr.Zero;
            EnumWindows((hWnd, lParam) =>
            {
                var text = new StringBuilder(1024);
                GetClassName(hWnd, text, text.Capacity);
                if (!text.ToString().StartsWith(wndClass)) return true;
                text.Clear();
                GetWindowText(hWnd, text, text.Capacity);
                if (!text.ToString().StartsWith(title)) return true;
                found = hWnd;
                return false;
            }, IntPtr.Zero);
            return found;
        }
    }
}
