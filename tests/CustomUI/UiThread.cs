using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Obledex.Tests.Comm;
using Xunit;

namespace Obledex.Tests.CustomUI
{
    /// <summary>
    /// Runs a test's UI code on an STA thread of its own, as a Windows Forms program does. A dialog that opens
    /// on that thread is handed to the test from a timer, which presses its button as a user would.
    /// </summary>
    internal static class UiThread
    {
        public static void Run(Action action)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(thread.Join(60000), "the UI thread did not finish");
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Calls answer once with the first visible T of this thread.</summary>
        public static void OnDialog<T>(Action<T> answer) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !f.InvokeRequired);
                if (dialog == null)
                    return;
                timer.Dispose();
                answer(dialog);
            };
            timer.Start();
        }

        public static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();

        public static T Find<T>(Control root) where T : Control => Descendants(root).OfType<T>().First();

        public static System.Collections.Generic.IEnumerable<Control> Descendants(Control root) =>
            root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        /// <summary>Pumps messages until the condition holds, or fails after ten seconds.</summary>
        public static void WaitFor(Func<bool> condition, string what) => Assert.True(CommTestHelpers.WaitFor(condition, 10000), what);
    }
}
