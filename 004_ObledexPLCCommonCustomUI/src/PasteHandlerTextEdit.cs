/*
 * Text editor whose properties are a PasteHandlerRepositoryItemTextEdit and whose inner text box
 * replaces the paste message with typed characters. The static constructor registers the editor
 * before the first instance is created, and EditorTypeName gives the registered name.
 * PasteHandlerTextBoxMaskBox, also used by PasteHandlerMemoEdit, turns a paste into one WM_CHAR
 * per clipboard character.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace Obledex.PLC.Common.CustomUI
{
    /// <summary>
    /// 當貼上操作時，可於 OnPaste 事件拿到貼上的內容
    /// </summary>
    [ToolboxItem(true)]
    public class PasteHandlerTextEdit : TextEdit
    {
        static PasteHandlerTextEdit() { PasteHandlerRepositoryItemTextEdit.RegisterPasteHandlerEdit(); }
        public PasteHandlerTextEdit() { }
        /// <summary>
        /// RepositoryItemTextBase
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public new PasteHandlerRepositoryItemTextEdit Properties => base.Properties as PasteHandlerRepositoryItemTextEdit;


        public override string EditorTypeName => PasteHandlerRepositoryItemTextEdit.CustomEditName;
        protected override TextBoxMaskBox CreateMaskBoxInstance() => new PasteHandlerTextBoxMaskBox(this);
    }

    public class PasteHandlerTextBoxMaskBox : TextBoxMaskBox
    {

        // https://learn.microsoft.com/zh-tw/windows/win32/inputdev/wm-char
        static readonly int WM_PASTE = 0x0302; // 文字貼上事件
        static readonly int WM_CHAR = 0x0102; // 文字輸入事件

        public PasteHandlerTextBoxMaskBox(TextEdit ownerEdit) : base(ownerEdit)
        { }

        /// <summary>
        /// 重寫 WndProc 方法以攔截 Windows 訊息
        /// </summary>
        /// <param name="msg"></param>
        protected override void WndProc(ref Message msg)
        {
            // A paste never reaches the base handler, so the default paste does not run. Instead
            // each character goes through base.WndProc as if typed, and per-change checks such as
            // the byte limit apply one character at a time. Empty clipboard text pastes nothing,
            // and a character outside the basic plane arrives as two separate messages.
            if (msg.Msg == WM_PASTE)
                SendCharFromClipboard();
            else
                base.WndProc(ref msg);
        }

        /// <summary>
        /// 逐一讀取剪貼簿中的每個文字, 並將其作為訊息傳送至訊息佇列中
        /// </summary>
        private void SendCharFromClipboard()
        {
            // 取出剪貼簿中的文字
            string text = Clipboard.GetText();
            // 逐一讀取剪貼簿中的每個文字, 並將其作為訊息傳送至訊息佇列中
            for (int i = 0; i < text.Length; i++)
            {
                // 取得指定位置的文字
                char ch = text[i];
                // 建立一個新的訊息物件, 用來將 char 文字傳送至訊息佇列中
                Message m = new Message
                {
                    HWnd = this.Handle,
                    Msg = WM_CHAR,
                    WParam = (IntPtr)ch,
                    LParam = IntPtr.Zero
                };
                // 將剪貼簿中的文字寫入至訊息佇列中
                base.WndProc(ref m);
                // 刷新顯示訊窗, 文字顯示輸入的 WM_CHAR 訊息會在佇列中, 必須呼叫此方驅使訊息佇列中的 WM_CHAR 訊息執行
                Application.DoEvents();
            }
        }



    }
}
