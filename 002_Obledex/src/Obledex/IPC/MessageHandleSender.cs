/*
 * Sends text messages to another window, found by its title, with the Win32 SendMessage call.
 * SendMessage(string) looks up the target window on each call and stores its handle. It then
 * appends the sending module's name and passes the text as unmanaged UTF-16 memory inside a
 * MessageDataStruct, retrying while the send returns 0. The message type starts as WM_DATACOPY
 * (0x004A) and can be changed through MessageType.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;

namespace Obledex.IPC
{
    public class MessageHandleSender
    {
        public enum InformationType { Exception = 0, Information = 1, Test = 2, Warning = 3 };

        #region Members
        /// <summary>
        /// Separates the message text from the sender's module name, as in "Done%app.exe".
        /// </summary>
        public const char SPILT_CHAR = '%';
        public const int WM_DATACOPY = 0x004A;
        public const int WM_USER = 0x0400;
        public const int WM_APP = 0x8000;
        public uint MessageType
        {
            get { return g_uiMessageType; }
            set { g_uiMessageType = value; }
        }
        uint g_uiMessageType = WM_DATACOPY;

        /// <summary>
        /// Default title of the message manager window
        /// </summary>
        public const string MESSAGE_WINDOW_TITLE = "Message Manager";

        string windowTitle;
        IntPtr windowUid;
        #endregion

        #region Methods

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        static extern System.IntPtr SendMessage(System.IntPtr hWnd, uint Msg, UIntPtr wParam, IntPtr lParam);

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hwnd, uint wMsg, int wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint uiMessageType, uint wParam, ref MessageDataStruct lParam);

        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        extern static IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="windowTitle"></param>
        public MessageHandleSender(string windowTitle = MESSAGE_WINDOW_TITLE)
        {
            this.windowTitle = windowTitle;
        }

        /// <summary>
        /// Does nothing when no matching window exists, and swallows any exception, so the caller
        /// gets no sign of failure.
        /// </summary>
        public void SendMessage(string message)
        {
            try
            {
                if (true == IsWindowExists(windowTitle))
                {
                    SetTargetWindow(windowTitle);
                }
                else  //not exists
                {
                    return; // return not exception
                }

                message = message + SPILT_CHAR + Process.GetCurrentProcess().MainModule.ModuleName;

                IntPtr StringPtr = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(message);
                MessageDataStruct data = new MessageDataStruct();
                data.Header = IntPtr.Zero;
                // Byte length of the UTF-16 text at two bytes per char, so 5 chars give 10; the
                // terminating null written by StringToHGlobalUni is not counted.
                data.TotalLength = message.Length * 2;//Unicode
                data.Message = StringPtr;

                long lResult = MessageHandleSender.SendMessage(windowUid, MessageType, 0, ref data).ToInt64();
                int iRetry = 0;  //Retry Number
                // A result of 0 is taken as failure. Up to five more sends follow, with a sleep of
                // 1, 2, 3, 4 and 5 ms after each, so there are at most six sends.
                while (lResult == 0 && iRetry++ < 5)  //如果沒傳遞成功, 且回圈內次數小於最大次數
                {
                    lResult = MessageHandleSender.SendMessage(windowUid, MessageType, 0, ref data).ToInt64();
                    Thread.Sleep(iRetry);
                }

                // SendMessage returns only after the target window has handled the message, so the
                // buffer is no longer in use when it is freed here.
                System.Runtime.InteropServices.Marshal.FreeHGlobal(StringPtr);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses a raw window handle value directly, without any title lookup.
        /// </summary>
        public void SetTargetWindow(int windowUid)
        {
            this.windowUid = new IntPtr(windowUid);
        }
        public void SetTargetWindow(string windowTitle)
        {
            windowUid = GetWindowID(windowTitle);
        }
        /// <summary>
        /// Runs the same lookup that SetTargetWindow then repeats, so SendMessage searches for the
        /// window twice per message.
        /// </summary>
        public bool IsWindowExists(string windowTitle)
        {
            return IntPtr.Zero != GetWindowID(windowTitle);
        }
        /// <summary>
        /// Tries an exact title match first, then FindWindowID's partial match; IntPtr.Zero means
        /// no window was found.
        /// </summary>
        IntPtr GetWindowID(string windowTitle)
        {
            IntPtr windowID = FindWindow(null, windowTitle);

            if (windowID == IntPtr.Zero) //fail to find by title and class
                windowID = FindWindowID(windowTitle);

            return windowID;
        }
        /// <summary>
        /// 使window 重複時可找到
        /// </summary>
        /// <param name="strTitle"></param>
        /// <returns></returns>
        public static IntPtr FindWindowID(string strTitle)
        {
            // Takes the first process whose main window title contains strTitle and looks the
            // window up by that full title. When several processes match, process order decides
            // which one is used; IntPtr.Zero is returned when none match.
            IntPtr WId = IntPtr.Zero;
            Process[] myProcess = Process.GetProcesses();
            foreach (Process p in myProcess)
            {
                if (p.MainWindowTitle.Contains(strTitle))
                {
                    WId = FindWindow(null, p.MainWindowTitle);
                    break;
                }
            }
            return WId;
        }

        #endregion
    }
}
