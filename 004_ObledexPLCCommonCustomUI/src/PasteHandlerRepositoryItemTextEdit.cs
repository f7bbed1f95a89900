/*
 * Repository item for PasteHandlerTextEdit that carries the byte limit, the encoding and an
 * OnPaste event. Its static constructor registers the editor name with DevExpress, so grids and
 * other hosts create PasteHandlerTextEdit for this item. EditorTypeName returns that same name.
 * Each instance checks every value change against MaxByteLength in Encoding and cancels changes
 * that would exceed it.
 */
using Obledex.PLC.Common.Utility;
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace Obledex.PLC.Common.CustomUI
{
    /// <summary>
    /// 當貼上操作時，可於 OnPaste 事件拿到貼上的內容
    /// </summary>
    [UserRepositoryItem(nameof(RegisterPasteHandlerEdit))]
    public class PasteHandlerRepositoryItemTextEdit : RepositoryItemTextEdit
    {

        /// <summary>
        /// 對應的 PLC Max ByteLength
        /// </summary>
        public uint MaxByteLength { get; set; } = 0;
        /// <summary>
        /// 設定編碼
        /// </summary>
        public Encoding Encoding { get; set; } = Encoding.Unicode;

        /// <summary>
        /// Both EditorTypeName overrides and the registration use this value, which ties the editor
        /// class to this item.
        /// </summary>
        public static readonly string CustomEditName = nameof(PasteHandlerTextEdit);
        private static readonly object EventPaste = null;
        public PasteHandlerRepositoryItemTextEdit()
        {
            EditValueChanging += RepositoryItemTextEditEx_EditValueChanging;
        }
        static PasteHandlerRepositoryItemTextEdit() { RegisterPasteHandlerEdit(); }
        public event PasteEventHandler OnPaste
        {
            add { Events.AddHandler(EventPaste, value); }
            remove { Events.RemoveHandler(EventPaste, value); }
        }

        public override string EditorTypeName => CustomEditName;

        /// <summary>
        /// Adds the editor name, editor class, this repository class, the standard text-edit view
        /// info and painter, and no toolbox image to the default registry. Both static constructors
        /// call it.
        /// </summary>
        public static void RegisterPasteHandlerEdit()
        {
            Image img = null;
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(CustomEditName, typeof(PasteHandlerTextEdit), typeof(PasteHandlerRepositoryItemTextEdit), typeof(TextEditViewInfo), new TextEditPainter(), true, img));
        }

        /// <summary>
        /// Copies the base settings, then, when the source is also this type, adds its paste
        /// handlers so the copy raises the same handlers. BeginUpdate and EndUpdate group the
        /// changes into one update.
        /// </summary>
        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                var source = item as PasteHandlerRepositoryItemTextEdit;
                if (source == null) return;
                Events.AddHandler(EventPaste, source.Events[EventPaste]);
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Does nothing while events are locked; otherwise it calls the handlers with the sender
        /// from GetEventSender.
        /// </summary>
        protected internal void RaiseOnPaste(PasteEventArgs e)
        {
            if (IsLockEvents) return;
            PasteEventHandler handler = (PasteEventHandler)Events[EventPaste];
            if (handler != null) handler(GetEventSender(), e);
        }

        private void RepositoryItemTextEditEx_EditValueChanging(object sender, ChangingEventArgs e)
        {
            TextEdit textEdit = sender as TextEdit;

            //改變的變動值
            int changeValue = Encoding.GetByteCount(Convert.ToString(e.NewValue));
            //後面要插入的值
            int nextValue = Encoding.GetByteCount(textEdit.SelectedText);

            // Same check as in PasteHandlerMemoEdit: the new value's bytes minus the selection's
            // bytes, compared in long arithmetic with MaxByteLength. With the default limit of 0,
            // a non-empty value with an empty selection is cancelled.
            if ((changeValue - nextValue) > MaxByteLength)
            {
                e.Cancel = true;
                // The caret, a character index, is put back where it was before the rejected change.
                var oldCaretPosition = textEdit.SelectionStart;
                // Deferred with BeginInvoke so the restore runs after this handler returns.
                textEdit.BeginInvoke((Action)(() => { textEdit.SelectionStart = oldCaretPosition; }));
            }
        }
    }
}
