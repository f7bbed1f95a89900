using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace Obledex
{
    public static class Time
    {
        /// <summary>
        /// Waits the given time. Unless blocked, a thread that runs a message loop keeps handling
        /// its window messages meanwhile.
        /// </summary>
        public static void Delay_ms(int milliseconds, bool blocked = false)
        {
            if (blocked || !System.Windows.Forms.Application.MessageLoop)
            {
                Thread.Sleep(milliseconds);
                return;
            }
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Waits a fraction of a millisecond or more by yielding the thread with Sleep(0).
        /// </summary>
        public static void Delay_msBySleep0(double milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalMilliseconds < milliseconds) Thread.Sleep(0);
        }
    }
}
