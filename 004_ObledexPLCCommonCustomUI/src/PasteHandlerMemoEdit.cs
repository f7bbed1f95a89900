/*
 * Memo editor that refuses any edit whose byte size in Encoding exceeds MaxByteLength. Its inner
 * text box turns a paste into single typed characters, so each one passes that check.
 */
using System;
using System.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace Obledex.PLC.Common.CustomUI
{
    public class PasteHandlerMemoEdit : MemoEdit
    {
        /// <summary>
        /// 對應的 PLC Max ByteLength
        /// </summary>
        public uint MaxByteLength { get; set; } = 0;
        /// <summary>
        /// 設定編碼
        /// </summary>
        public Encoding Encoding { get; set; } = Encoding.Unicode;
        public PasteHandlerMemoEdit()
        {
            EditValueChanging += PasteHandlerMemoEdit_EditValueChanging;
        }

        protected override TextBoxMaskBox CreateMaskBoxInstance() => new PasteHandlerTextBoxMaskBox(this);

        private void PasteHandlerMemoEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            TextEdit textEdit = sender as TextEdit;

            //改變的變動值
            int changeValue = Encoding.GetByteCount(Convert.ToString(e.NewValue));
            //後面要插入的值
            int nextValue = Encoding.GetByteCount(textEdit.SelectedText);

            // The new value's byte count minus the selected text's byte count is compared in long
            // arithmetic against MaxByteLength. With UTF-16 and a limit of 10, a new value of
            // "abcdef" (12 bytes) with nothing selected gives 12 > 10, so the change is cancelled.
            // With the default limit of 0, any non-empty new value with an empty selection is
            // cancelled.
            if ((changeValue - nextValue) > MaxByteLength)
            {
                e.Cancel = true;
                // The caret, a character index, is put back where it was before the rejected change.
                var oldCaretPosition = textEdit.SelectionStart;
                // BeginInvoke makes the restore run after this handler returns, from the control's
                // message loop.
                textEdit.BeginInvoke((Action)(() =>
                {
                    textEdit.SelectionStart = oldCaretPosition;
                }));
            }
        }
    }

}
