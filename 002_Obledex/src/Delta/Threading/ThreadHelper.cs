using System.Threading;

namespace Delta.Threading
{
    public static class ThreadHelper
    {
        /// <summary>
        /// Starts the work on a background thread, so a loop that never ends does not keep the
        /// process alive.
        /// </summary>
        public static Thread Start(ThreadStart start)
        {
            Thread thread = new Thread(start);
            thread.IsBackground = true;
            thread.Start();
            return thread;
        }
    }
}
