using System;
using System.Diagnostics;

namespace Obledex
{
    /// <summary>
    /// Records caught errors and notes as timestamped lines on the trace listeners.
    /// </summary>
    public static class ErrorProcessor
    {
        public static void Record(Exception ex)
        {
            Record(ex.GetType().Name + ": " + ex.Message);
        }

        public static void Record(string message)
        {
            Trace.WriteLine(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff ") + message);
        }

        public static void Record(string message, byte[] data)
        {
            Record(message + " " + (data == null ? "" : BitConverter.ToString(data)));
        }
    }
}
