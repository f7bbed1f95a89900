using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using IPAddressControlLib;
using IPManager.Language;

namespace IPManager
{
    /// <summary>
    /// The settings the server hands out with each address: mask, gateway, DNS and domain.
    /// </summary>
    public class NetworkSettings : Form
    {
        public IPAddressControl submask = new IPAddressControl();
        public IPAddressControl gateway = new IPAddressControl();
        public IPAddressControl priDNS = new IPAddressControl();
        public IPAddressControl secDNS = new IPAddressControl();
        public TextBox domainName = new TextBox();

        public NetworkSettings()
        {
            this.Text = MultiLanguage.GetString("Manager", "NetworkSettings");
            InputBox.Build(this, new[] { "SubnetMask", "Gateway", "PrimaryDNS", "SecondDNS", "DomainName" },
                new Control[] { this.submask, this.gateway, this.priDNS, this.secDNS, this.domainName }, this.ok_Click);
        }

        /// <summary>
        /// Each address must be four dotted numbers; the dialog stays open on the first that is not.
        /// </summary>
        private void ok_Click(object sender, EventArgs e)
        {
            IPAddress ip;
            IPAddressControl wrong = new[] { this.submask, this.gateway, this.priDNS, this.secDNS }
                .FirstOrDefault(x => !IPAddress.TryParse(x.Text, out ip) || x.Text.Split('.').Length != 4);
            if (wrong != null)
            {
                MessageBox.Show(MultiLanguage.GetString("Manager", "WrongIP") + ": " + wrong.Text, MultiLanguage.GetString("Manager", "Error"));
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
