using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using IPAddressControlLib;
using IPManager.Language;

namespace IPManager
{
    /// <summary>
    /// Asks for one row of the MAC -> IP table. type 1 edits a row, 0 adds one. A MAC that is in
    /// macList is refused, so one MAC never stands twice in the table.
    /// </summary>
    public class InputBox : Form
    {
        public List<string> macList = new List<string>();
        public int type;
        public TextBox macEdit = new TextBox { CharacterCasing = CharacterCasing.Upper, MaxLength = 12 };
        public IPAddressControl ipEdit = new IPAddressControl();
        public TextBox portEdit = new TextBox { MaxLength = 2, Text = "1" };

        public InputBox(string culture)
        {
            if (!string.IsNullOrEmpty(culture))
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            }
            Build(this, new[] { "MACAddress", "IPAddress", "Port" }, new Control[] { this.macEdit, this.ipEdit, this.portEdit }, this.ok_Click);
        }

        /// <summary>
        /// Lays out a dialog of labelled fields, one a row, with OK (which runs ok) and Cancel.
        /// </summary>
        internal static void Build(Form form, string[] labels, Control[] edits, EventHandler ok)
        {
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.StartPosition = FormStartPosition.CenterParent;
            form.ClientSize = new System.Drawing.Size(300, 50 + 30 * edits.Length);
            for (int i = 0; i < edits.Length; i++)
            {
                form.Controls.Add(new Label { Text = MultiLanguage.GetString("Manager", labels[i]), Location = new System.Drawing.Point(12, 15 + 30 * i), AutoSize = true });
                edits[i].SetBounds(110, 12 + 30 * i, 170, 20);
                form.Controls.Add(edits[i]);
            }
            Button okButton = new Button { Text = MultiLanguage.GetString("Manager", "OK"), Location = new System.Drawing.Point(110, 15 + 30 * edits.Length) };
            Button cancel = new Button { Text = MultiLanguage.GetString("Manager", "Cancel"), Location = new System.Drawing.Point(205, 15 + 30 * edits.Length), DialogResult = DialogResult.Cancel };
            okButton.Click += ok;
            form.Controls.Add(okButton);
            form.Controls.Add(cancel);
            form.AcceptButton = okButton;
            form.CancelButton = cancel;
        }

        protected override void OnLoad(EventArgs e)
        {
            this.Text = MultiLanguage.GetString("Manager", this.type == 1 ? "EditEntry" : "NewEntry");
            base.OnLoad(e);
        }

        private void ok_Click(object sender, EventArgs e)
        {
            string error = MultiLanguage.GetString("Manager", "Error");
            IPAddress ip;
            if (this.macEdit.Text.Length != 12 || !this.macEdit.Text.All(Uri.IsHexDigit) || this.macEdit.Text == "000000000000")
            {
                MessageBox.Show(MultiLanguage.GetString("Manager", "WrongMAC") + ": " + this.macEdit.Text, error);
            }
            else if (this.macList.Contains(this.macEdit.Text))
            {
                MessageBox.Show(MultiLanguage.GetString("Manager", "Duplicate") + ": " + this.macEdit.Text, error);
            }
            else if (!IPAddress.TryParse(this.ipEdit.Text, out ip) || this.ipEdit.Text.Split('.').Length != 4 || ip.Equals(IPAddress.Any))
            {
                MessageBox.Show(MultiLanguage.GetString("Manager", "WrongIP") + ": " + this.ipEdit.Text, error);
            }
            else if (!this.portEdit.Text.All(char.IsDigit) || this.portEdit.Text.Length == 0)
            {
                MessageBox.Show(MultiLanguage.GetString("Manager", "WrongPort") + ": " + this.portEdit.Text, error);
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
