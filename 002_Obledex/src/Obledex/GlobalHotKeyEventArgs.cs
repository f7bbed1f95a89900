using System;
using System.Windows.Forms;

namespace Obledex
{
    public class GlobalHotKeyEventArgs : EventArgs
    {
        private Keys hotKey;
        /// <summary>
        /// Keys that determines if HotKey should be active.
        /// </summary>
        public Keys HotKey { get { return hotKey; } private set { } }

        private Keys comboKey;
        /// <summary>
        /// Actual HotKey to listen to.
        /// </summary>
        public Keys ComboKey { get { return comboKey; } private set { } }

        public GlobalHotKeyEventArgs(Keys hotKey, Keys comboKey)
        {
            this.hotKey = hotKey;
            this.comboKey = comboKey;
        }
    }
}
