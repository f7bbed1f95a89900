/*
 * Static helpers that configure DevExpress WinForms editors and diagram images, and load an image
 * picked by the user. The two SetLookUpEditAsComboBox overloads turn a lookup editor (standalone
 * or repository item) into a header-less, footer-less list of enum keys shown by their text. Both
 * overloads subscribe the same Popup handler, which widens the drop-down to match the editor. The
 * other helpers are independent and keep no shared state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace Obledex.PLC.Common.Utility
{
    using System.Windows.Forms;
    using DevExpress.XtraDiagram;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;

    public static class UtilityView
    {
     
        public static void SetLookUpEditAsComboBox(LookUpEdit edit, IEnumerable<KeyValuePair<Enum, string>> dataSource)
        {
            edit.Properties.DataSource = dataSource;
            edit.Properties.DisplayMember = "Value";
            edit.Properties.ValueMember = "Key";
            edit.Properties.ShowHeader = false;
            // Columns are built from the data source's Key and Value properties, so Columns["Key"]
            // exists only after ForceInitialize and PopulateColumns have run.
            edit.Properties.ForceInitialize();
            edit.Properties.PopulateColumns();
            edit.Properties.Columns["Key"].Visible = false;
            edit.Properties.ShowFooter = false;
            // Setting the row count to the item count lets every item show without scrolling; for
            // example, three pairs give three rows.
            edit.Properties.DropDownRows = (int)dataSource.LongCount();
            edit.Popup += SetLookUpEditPopupWidthAsControl;
        }

        public static void SetLookUpEditAsComboBox(RepositoryItemLookUpEdit edit, IEnumerable<KeyValuePair<Enum, string>> dataSource)
        {
            edit.DataSource = dataSource;
            edit.DisplayMember = "Value";
            edit.ValueMember = "Key";
            edit.ShowHeader = false;
            edit.ForceInitialize();
            edit.PopulateColumns();
            edit.Columns["Key"].Visible = false;
            edit.ShowFooter = false;
            edit.DropDownRows = (int)dataSource.LongCount();
            // Keeps the popup at least 100 pixels wide and one item high.
            edit.PopupFormMinSize = new Size(100, edit.DropDownItemHeight);
            edit.Popup += SetLookUpEditPopupWidthAsControl;
        }

        public static void Initialize(DiagramImage diagramImage, Color transparent)
        {
            diagramImage.Appearance.BackColor = transparent;
            diagramImage.CanCopy = false;
            diagramImage.CanDelete = false;
            diagramImage.CanEdit = false;
            diagramImage.CanResize = false;
            diagramImage.CanRotate = false;
            diagramImage.CanMove = false;
            diagramImage.CanSelect = false;
            diagramImage.CanAttachConnectorEndPoint = false;
            diagramImage.CanAttachConnectorBeginPoint = false;
            diagramImage.CanDelete = false;
            diagramImage.StretchMode = DevExpress.Diagram.Core.StretchMode.Stretch;
            diagramImage.Appearance.BorderSize = 5;
        }

        public static void MakeComboBoxEditLooksLikeReadOnlyTextField(ComboBoxEdit comboBoxEdit)
        {
            comboBoxEdit.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            // Assumes the editor has at least one button.
            comboBoxEdit.Properties.Buttons[0].Visible = false;
            comboBoxEdit.Properties.ReadOnly = true;
        }

        public static Image GetImageFromOpenFileDialog()
        {
            // Only a single .png or .bmp file can be picked.
            OpenFileDialog openFileDialog = new OpenFileDialog()
            {
                Filter = "Image Files (*.png *.bmp) |*.png; *.bmp",
                Multiselect = false
            };
            // Returns null when the dialog is cancelled.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Copying into a MemoryStream lets the file stream be closed, since an image
                    // loaded with Image.FromStream needs its stream for its lifetime.
                    using (var fs = new System.IO.FileStream(openFileDialog.FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        var ms = new System.IO.MemoryStream();
                        fs.CopyTo(ms);
                        return Image.FromStream(ms);
                    }
                }
                catch
                {
                    // Any read or decode failure yields null, the same result as cancelling.
                    return null;
                }                
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// For a repository item, the sender is the in-place LookUpEdit, so one handler serves both
        /// overloads; any other sender or popup form is ignored.
        /// </summary>
        private static void SetLookUpEditPopupWidthAsControl(object sender, EventArgs e)
        {
            if (sender is LookUpEdit edit)
            {
                if (((DevExpress.Utils.Win.IPopupControl)edit).PopupWindow is DevExpress.XtraEditors.Popup.PopupLookUpEditForm pop)
                {
                    pop.Width = edit.Width;
                }
            }
        }
    }
}
