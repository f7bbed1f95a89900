/*
 * Helpers for lists, enums and screens. Swapping exchanges two positions in place; the
 * binding-list version sends one reset notification instead of per-item change events. Enum lists
 * become value/display-name pairs, lists of objects with an Id get the next free id, and sequences
 * can be tested for null or empty. Screen DPI is read for the monitor that holds a screen's
 * top-left corner.
 */
using Obledex.PLC.Common.Utility;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Obledex.PLC.Common.Utility.Extension
{
    public static class IListExtension
    {
        public static void Swap<T>(this IList<T> list, int indexA, int indexB)
        {
            if (indexA == indexB)
                return;
            T obj = list[indexA];
            list[indexA] = list[indexB];
            list[indexB] = obj;
        }

        public static void Swap<T>(this BindingListEx<T> list, int indexA, int indexB)
        {
            if (indexA == indexB)
                return;
            // The caller's setting is kept so it can be restored after the two assignments, and
            // again in finally if an assignment throws.
            bool raiseListChangedEvents = list.RaiseListChangedEvents;
            try
            {
                list.RaiseListChangedEvents = false;
                T obj = list[indexA];
                list[indexA] = list[indexB];
                list[indexB] = obj;
                list.RaiseListChangedEvents = raiseListChangedEvents;
                // With events back on, one reset notification replaces the two item-changed events
                // the assignments would have raised.
                list.ResetBindings();
            }
            finally
            {
                list.RaiseListChangedEvents = raiseListChangedEvents;
            }
        }

        public static IList<KeyValuePair<Enum, string>> ToKeyValuePairListByDisplayName<T>(
            this IList<T> list)
          where T : Enum
        {
            Type type = typeof(T);
            // The Enum constraint still allows T to be System.Enum itself, whose IsEnum is false,
            // so this check rejects that case.
            if (!type.IsEnum)
                throw new ArgumentException("T must be an enum");
            return list.OfType<Enum>().Select(e => new KeyValuePair<Enum, string>(e, e.GetDisplayName())).ToArray();
        }

        public static int GetAutoId<T>(this List<T> list)
        {
            int num = -1;
            // An empty list gets id 0; otherwise ids 3 and 7 give 8.
            if (!list.Any())
                return 0;
            try
            {
                num = list.Max(x => (int)x.GetPropertyValue<T>("Id")) + 1;
            }
            catch
            {
                // Any failure reading or casting Id ends up as this exception, and the original
                // one is discarded.
                throw new ArgumentException("T must have Id");
            }
            return num;
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            // Being an extension method, this can be called on a null reference, which counts as
            // empty.
            return source == null || !source.Any();
        }

        public static bool HasItem<T>(this IEnumerable<T> source)
        {
            return !source.IsNullOrEmpty();
        }
    }

    public static class ScreenExtensions
    {
        public enum DpiType
        {
            Effective = 0,
            Angular = 1,
            Raw = 2,
        }

        [DllImport("Shcore.dll")]
        private static extern IntPtr GetDpiForMonitor([In] IntPtr hmonitor, [In] DpiType dpiType, out uint dpiX, out uint dpiY);

        [DllImport("User32.dll")]
        private static extern IntPtr MonitorFromPoint([In] System.Drawing.Point pt, [In] uint dwFlags);

        public static void GetDpi(this Screen screen, DpiType dpiType, out uint dpiX, out uint dpiY)
        {
            // One pixel in from the top-left corner, the point lies inside this screen's bounds.
            System.Drawing.Point pt = new System.Drawing.Point(screen.Bounds.Left + 1, screen.Bounds.Top + 1);
            var hmonitor = MonitorFromPoint(pt, 2);
            GetDpiForMonitor(hmonitor, dpiType, out dpiX, out dpiY);
        }
    }
}
