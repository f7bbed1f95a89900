/*
 * Entry point: enables visual styles, then runs PingTestForm on the STA main thread until it
 * closes.
 */
using System;
using System.Windows.Forms;

namespace PingTest
{
    /// <summary>
    /// 應用程式的主要進入點。
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new PingTest.PingTestForm());
        }
    }
}
