// Stand-in for IPAddressControlLib.IPAddressControl (not served by any registry): only the
// members that 016 IPManager and 017 PingTest call. One text box whose Text is the dotted
// address; it takes digits and dots only.
using System.Windows.Forms;

namespace IPAddressControlLib
{
    public class IPAddressControl : TextBox
    {
        /// <summary>Whether Tab moves inside the control; a single box has no inner fields.</summary>
        public bool AllowInternalTab { get; set; }

        /// <summary>Fits the height to the font.</summary>
        public bool AutoHeight
        {
            get { return AutoSize; }
            set { AutoSize = value; }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.' && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }
}
