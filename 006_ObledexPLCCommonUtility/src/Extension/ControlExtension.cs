/*
 * Runs a delegate on the thread that owns a synchronizing object: from another thread it goes
 * through a blocking Invoke, otherwise it runs directly.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Obledex.PLC.Common.Utility.Extension
{
    public static class ControlExtension
    {
        public static void SafeInvoke(this ISynchronizeInvoke obj, MethodInvoker action)
        {
            if (obj.InvokeRequired)
            {
                var args = new object[0];
                obj.Invoke(action, args);
            }
            else
            {
                action();
            }
        }
    }
}
