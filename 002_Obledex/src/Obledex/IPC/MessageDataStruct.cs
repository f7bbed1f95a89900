using System;
using System.Runtime.InteropServices;

namespace Obledex.IPC
{
    /// <summary>
    /// The COPYDATASTRUCT that MessageHandleSender passes with WM_COPYDATA.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MessageDataStruct
    {
        public IntPtr Header;
        public int TotalLength;
        public IntPtr Message;
    }
}
