using System.Reflection;
using System.Windows.Forms;

namespace Obledex.WinOS
{
    public static class WinApi
    {
        /// <summary>
        /// Turns on the protected DoubleBuffered property of a control, such as a ListView.
        /// </summary>
        public static void SetDoubleBuffered(Control control)
        {
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(control, true, null);
        }
    }
}
