/*
 * Runs a small BOOTP/DHCP server on one chosen Ethernet adapter and hands out fixed IPv4 addresses
 * from a MAC-to-IP mapping table shown in listView2. Start builds a clsDHCP on the adapter's
 * address and runs StartDHCPServer on its own thread. Its Announced, Request and BootpRequest
 * events call back into this form from that thread, so every list read or write goes through
 * Invoke. Each request is logged in listView1 (rows mirrored in RequestItems), matched to a
 * mapping row, answered with the form's network settings, then pinged to record whether the device
 * took the address. Mapping rows also drive device mode changes through SetIPMode, and settings
 * plus the table are loaded from an ini file on Load and saved on closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Obledex.Communication.Protocol.EIPNET.EIP;
using Obledex.General;
using Obledex.IO;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Threading;
using System.Globalization;
using Infralution.Localization;
using IPManager.Language;
using DevExpress.XtraEditors;
using NLog;

namespace IPManager
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Parameterless delegate used to wrap the lambdas passed to Invoke, so their list and
        /// dialog work runs on the UI thread instead of the server thread.
        /// </summary>
        private delegate void SimpleDelegate();

        /// <summary>
        /// IPv4 address of the selected adapter, set by GetDefaultIp on each Start; sent as the
        /// server's own address (MyIP) in every offer, ack and BOOTP reply.
        /// </summary>
        public string adapterIP = "0.0.0.0";

        /// <summary>
        /// Network values copied into every reply; LoadFile overwrites these defaults when the ini
        /// value passes check, and the network settings dialog replaces them on OK.
        /// </summary>
        public string submask = "255.255.255.0";

        public string gateway = "0.0.0.0";

        public string primaryDNS = "0.0.0.0";

        public string secondDNS = "0.0.0.0";
        public string disModeIP = "0.0.0.0";
        public string disModePort = "0";
        public string domainName = "";
        /// <summary>
        /// Description of the chosen adapter; loaded from the ini, replaced when the combo
        /// selection changes, and matched by GetDefaultIp to find the server address.
        /// </summary>
        public string networkInterface = "";
        /// <summary>
        /// Culture name in force after InitUICulture, handed to each InputBox so the dialog uses
        /// the same language.
        /// </summary>
        public string uiCulture = "";
        /// <summary>
        /// Created fresh on every Start; disposed on Stop and again when the form closes if one
        /// exists.
        /// </summary>
        private clsDHCP cDhcp;
        private Thread dHCPThread;
        /// <summary>
        /// The request log rows, kept in step with listView1: lookups match SubItems[1] (request
        /// type) and SubItems[2] (MAC), and both are cleared together.
        /// </summary>
        private List<ListViewItem> RequestItems = new List<ListViewItem>();
        public bool NetCardAlive;
        /// <summary>
        /// Sequence number passed to each SetIPMode call; starts at 1 and grows by one per call.
        /// </summary>
        private int seqCnt = 1;
        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Culture name from the first command-line argument, or else the thread's UI culture;
        /// reapplied on the UI thread before the mode prompts.
        /// </summary>
        private String language = "";

        public MainForm()
        {
            // Refuses to start when any local UDP listener already holds port 67, the DHCP server
            // port, because this server could not bind it; the process exits before any form is
            // built.
            if (!CheckServerPort(67))
            {
                string error = MultiLanguage.GetString("Manager", "PortError");
                MessageBox.Show(MultiLanguage.GetString("Manager", "serverPortUsed"), error);
                Environment.Exit(0);
            }
            // Element 0 of GetCommandLineArgs is the program path, so index 1 is the first user
            // argument; with no argument the index throws and the catch falls back to the current
            // UI culture.
            string[] cmdlines = System.Environment.GetCommandLineArgs();
            try
            {
                this.language = cmdlines[1];
            }
            catch (Exception)
            {
                this.language = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
            }
            // The culture must be set before InitializeComponent so that ApplyResources loads the
            // control texts in the chosen language.
            this.InitUICulture(this.language);
            this.uiCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
            InitializeComponent();

            // startBtn_Click decides start or stop by comparing the button text with this same
            // localized string, so both must come from the same lookup.
            String s = MultiLanguage.GetString("Manager", "startServer");
            this.startBtn.Text = s;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Row actions stay off until exactly one mapping row is selected. LoadFile must run
            // before the adapter scan, because the scan uses the networkInterface value read from
            // the ini to preselect the combo.
            this.EnableButton(false);
            this.LoadFile();
            this.GetAllEthernetCardInfo();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves settings and the table first, then shuts down the server object and ends its
            // thread.
            this.SaveFile();
            if (this.cDhcp != null)
            {
                this.cDhcp.Dispose();
            }

            if (this.dHCPThread != null)
            {
                this.dHCPThread.Abort();
            }
        }

        private void cultureManager1_UICultureChanged(CultureInfo newCulture)
        {
            var ss = Infralution.Localization.CultureManager.ApplicationUICulture;
        }

        private void InitUICulture(string userUICulture)
        {
            // An empty or null name falls back to the thread's UI culture. Only zh-TW and zh-CN
            // are recognized; every other name, for example "fr-FR", maps to en-US.
            if (userUICulture == "" || userUICulture == null)
            {
                userUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
            }
            switch (userUICulture)
            {
                case "zh-TW":
                    CultureManager.ApplicationUICulture = new CultureInfo("zh-TW");
                    break;
                case "zh-CN":
                    CultureManager.ApplicationUICulture = new CultureInfo("zh-CN");
                    break;
                case "en-US":
                default:
                    CultureManager.ApplicationUICulture = new CultureInfo("en-US");
                    break;
            }
        }

        // Disable/Enable Buttons
        private void EnableButton(bool enable)
        {
            // Enables or disables the four actions that need exactly one selected mapping row;
            // New, Import and Export are not touched.
            this.deleteBtn.Enabled = enable;
            this.enBOOTPBtn.Enabled = enable;
            this.enDHCPBtn.Enabled = enable;
            this.disableBtn.Enabled = enable;
        }

        public void GetAllEthernetCardInfo()
        {
            // Adds the description of every Ethernet-type adapter to the combo; the saved
            // description is compared against all adapters, including non-Ethernet ones.
            foreach (NetworkInterface item in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (item.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                {
                    this.netInterface.Items.Add(item.Description);
                }
                if (item.Description.Equals(this.networkInterface))
                {
                    this.netInterface.Text = item.Description;
                }
            }
            // When the saved adapter is not in the list and the list is not empty, the first
            // adapter is selected, which runs netInterface_SelectedIndexChanged and replaces
            // networkInterface.
            if (this.netInterface.Items.IndexOf(this.networkInterface) == -1 && this.netInterface.Items.Count > 0)
            {
                this.netInterface.SelectedIndex = 0;
            }
        }

        public static bool CheckAlive(string IpAdd)
        {
            // Sends one ping with a 100 ms timeout and returns true only on Success. A parse
            // failure or any ping exception returns false. The request handlers use a true result
            // to mean the address is already in use by another host; the console lines are only
            // diagnostics.
            IPAddress iPAddress = null;
            PingReply pingReply = null;
            Ping ping = new Ping();
            String AddressString = MultiLanguage.GetString("Manager", "Address");
            String RTtimeString = MultiLanguage.GetString("Manager", "RTtime");
            String TimeToLiveString = MultiLanguage.GetString("Manager", "TimeToLive");
            string DonotFragmentString = MultiLanguage.GetString("Manager", "DonotFragment");
            string BuffreSizeString = MultiLanguage.GetString("Manager", "BuffreSize");
            try
            {
                iPAddress = IPAddress.Parse(IpAdd);
                pingReply = ping.Send(iPAddress, 100);
                if (pingReply.Status == IPStatus.Success)
                {
                    Console.WriteLine(AddressString + ": {0}", pingReply.Address.ToString());
                    Console.WriteLine(RTtimeString + ": {0}", pingReply.RoundtripTime);
                    Console.WriteLine(TimeToLiveString + ": {0}", pingReply.Options.Ttl);
                    Console.WriteLine(DonotFragmentString + ": {0}", pingReply.Options.DontFragment);
                    Console.WriteLine(BuffreSizeString + ": {0}", pingReply.Buffer.Length);
                    return true;
                }
                else
                {
                    Console.WriteLine(pingReply.Status);
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (ping != null)
                {
                    ping.Dispose();
                }
                ping = null;
                iPAddress = null;
                pingReply = null;
            }
        }

        private bool CheckServerPort(int port)
        {
            bool result = true;
            // Returns false as soon as any active UDP listener on any local address uses the port,
            // true otherwise, including when there are no listeners.
            IPEndPoint[] activeUdpListeners = IPGlobalProperties.GetIPGlobalProperties().GetActiveUdpListeners();
            foreach (IPEndPoint iPEndPoint in activeUdpListeners)
            {
                if (iPEndPoint.Port == port)
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        private bool LocalIPAddress()
        {
            // True when the operating system reports any network connection as available,
            // regardless of which adapter is selected.
            bool result = true;
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                result = false;
            }
            return result;
        }

        public void DHCP_Announced(cDHCPStruct d_DHCP, string MacID)
        {
            // Raised on the server thread. The timestamp is taken here, then the log step runs on
            // the UI thread: an existing DHCP row for this MAC gets the new time and a cleared
            // status, otherwise a new row is inserted at the top and tracked in RequestItems.
            string time = DateTime.Now.ToString();
            this.Invoke(new SimpleDelegate(delegate ()
            {
                var dhcp_req_item = RequestItems.FirstOrDefault(x => x.SubItems[1].Text == "DHCP" && x.SubItems[2].Text == MacID);
                if (dhcp_req_item != null)
                {
                    dhcp_req_item.SubItems[0].Text = time;
                    dhcp_req_item.SubItems[3].Text = "";
                }
                else
                {
                    ListViewItem li_request_item = new ListViewItem(time);
                    li_request_item.SubItems.Add("DHCP");
                    li_request_item.SubItems.Add(MacID);
                    li_request_item.SubItems.Add("");
                    listView1.Items.Insert(0, li_request_item);
                    RequestItems.Add(li_request_item);
                }
            }));
            // Empty when the MAC has no mapping row, in which case nothing is sent. The lookup
            // also writes "DHCP" into the mapping row's first column.
            string setIPAddr = this.checkMappingTable(MacID, "DHCP");
            if (setIPAddr != "")
            {
                // Check IP Alive
                if (!CheckAlive(setIPAddr))
                {
                    // Offer is sent only when the mapped address does not answer a ping. LeaseTime
                    // is all bits set, which DHCP treats as an infinite lease; the rest of the
                    // reply comes from the form's settings.
                    d_DHCP.dData.IPAddr = setIPAddr;
                    d_DHCP.dData.LeaseTime = uint.MaxValue;
                    d_DHCP.dData.MyIP = this.adapterIP;
                    d_DHCP.dData.SubnetMask = this.submask;
                    d_DHCP.dData.Router = this.gateway;
                    d_DHCP.dData.PrimaryDNS = this.primaryDNS;
                    d_DHCP.dData.SecondDNS = this.secondDNS;
                    d_DHCP.dData.DomainName = this.domainName;
                    this.cDhcp.SendDHCPMessage(DHCPMsgType.DHCPOFFER, d_DHCP);
                }
                else
                {
                    // The mapped address answered, so no offer is sent and every log row for this
                    // MAC shows the duplicate notice with the address.
                    this.setIPDuplicateStatus(MacID, setIPAddr);
                }
            }
            Application.DoEvents();
        }

        public void DHCP_Request(cDHCPStruct d_DHCP, string MacID)
        {
            // Answers a DHCP request for a mapped MAC with an ACK carrying the same fields as the
            // offer; unmapped MACs get no reply.
            var setIPAddr = this.checkMappingTable(MacID, "DHCP");
            if (setIPAddr != "")
            {
                bool bPing = false;
                d_DHCP.dData.IPAddr = setIPAddr;
                d_DHCP.dData.LeaseTime = uint.MaxValue;
                d_DHCP.dData.MyIP = this.adapterIP;
                d_DHCP.dData.SubnetMask = this.submask;
                d_DHCP.dData.Router = this.gateway;
                d_DHCP.dData.PrimaryDNS = this.primaryDNS;
                d_DHCP.dData.SecondDNS = this.secondDNS;
                d_DHCP.dData.DomainName = this.domainName;
                this.cDhcp.SendDHCPMessage(DHCPMsgType.DHCPACK, d_DHCP);
                // Waits 3 seconds for the device to apply the address, then pings up to 5 times at
                // 200 ms each and writes assigned or failed into the log rows for this MAC.
                Thread.Sleep(3000);
                bPing = this.PingHost(setIPAddr, 5);
                this.setIPAssignStatus(MacID, setIPAddr, bPing);
                // Only the address most recently added through New or a log double-click triggers
                // the prompt, and only if the device answered the ping.
                if (setIPAddr == this.disModeIP)
                {
                    if (bPing)
                    {
                        this.Invoke(new SimpleDelegate(() =>
                        {
                            // The lambda runs on the UI thread via Invoke, so this sets that
                            // thread's culture to the startup language before the localized prompt
                            // strings are fetched.
                            Thread.CurrentThread.CurrentUICulture = new CultureInfo(language);
                            var result = XtraMessageBox.Show(MultiLanguage.GetString("Manager", "DisableMode"), MultiLanguage.GetString("Manager", "WARNING"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result == DialogResult.Yes)
                            {
                                // Mode 0 is sent to the port saved with disModeIP; success and
                                // failure both clear disModeIP so the prompt is not offered again
                                // for that address.
                                bool flag = this.SetIPMode(setIPAddr, Convert.ToInt32(this.disModePort), 0);
                                if (flag)
                                {
                                    XtraMessageBox.Show(MultiLanguage.GetString("Manager", "DisDHCPsuccess"), MultiLanguage.GetString("Manager", "WARNING"), MessageBoxButtons.OK);
                                    this.disModeIP = "0.0.0.0";
                                }
                                else
                                {
                                    XtraMessageBox.Show(MultiLanguage.GetString("Manager", "DisDHCPfail"), MultiLanguage.GetString("Manager", "WARNING"), MessageBoxButtons.OK);
                                    this.disModeIP = "0.0.0.0";
                                }
                            }
                            else
                            {
                                this.disModeIP = "0.0.0.0";
                            }
                        }));
                    }
                }
            }
        }

        public void BooTP_Request(cDHCPStruct d_DHCP, string MacID)
        {
            // Same log step as DHCP_Announced but keyed on the "BOOTP" type, so one MAC can have
            // both a DHCP and a BOOTP row.
            string time = DateTime.Now.ToString();
            this.Invoke(new SimpleDelegate(delegate ()
            {
                var bootp_req_item = RequestItems.FirstOrDefault(x => x.SubItems[1].Text == "BOOTP" && x.SubItems[2].Text == MacID);
                if (bootp_req_item != null)
                {
                    bootp_req_item.SubItems[0].Text = time;
                    bootp_req_item.SubItems[3].Text = "";
                }
                else
                {
                    ListViewItem li_request_item = new ListViewItem(time);
                    li_request_item.SubItems.Add("BOOTP");
                    li_request_item.SubItems.Add(MacID);
                    li_request_item.SubItems.Add("");
                    listView1.Items.Insert(0, li_request_item);
                    RequestItems.Add(li_request_item);
                }
            }));
            string setIPAddr = this.checkMappingTable(MacID, "BOOTP");
            if (setIPAddr != "")
            {
                // BOOTP is a single exchange: if the mapped address does not answer, the reply is
                // sent, then after 2 seconds the address is pinged up to 10 times to set the
                // assigned or failed status.
                if (!CheckAlive(setIPAddr))
                {
                    bool bPing = false;
                    d_DHCP.dData.IPAddr = setIPAddr;
                    d_DHCP.dData.LeaseTime = uint.MaxValue;
                    d_DHCP.dData.MyIP = this.adapterIP;
                    d_DHCP.dData.SubnetMask = this.submask;
                    d_DHCP.dData.Router = this.gateway;
                    d_DHCP.dData.PrimaryDNS = this.primaryDNS;
                    d_DHCP.dData.SecondDNS = this.secondDNS;
                    d_DHCP.dData.DomainName = this.domainName;
                    this.cDhcp.SendDHCPMessage(DHCPMsgType.BOOTPREPLY, d_DHCP);
                    Thread.Sleep(2000);
                    bPing = this.PingHost(setIPAddr, 10);
                    this.setIPAssignStatus(MacID, setIPAddr, bPing);
                    // Same disable-mode prompt as the DHCP path, with BOOTP-specific result
                    // messages.
                    if (setIPAddr == this.disModeIP)
                    {
                        if (bPing)
                        {
                            this.Invoke(new SimpleDelegate(() =>
                            {
                                System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(language); 
                                var result = XtraMessageBox.Show(MultiLanguage.GetString("Manager", "DisableMode"), MultiLanguage.GetString("Manager", "WARNING"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (result == DialogResult.Yes)
                                {
                                    bool flag = this.SetIPMode(setIPAddr, Convert.ToInt32(this.disModePort), 0);
                                    if (flag)
                                    {
                                        XtraMessageBox.Show(MultiLanguage.GetString("Manager", "DisBOOTPsuccess"), MultiLanguage.GetString("Manager", "WARNING"), MessageBoxButtons.OK);
                                        this.disModeIP = "0.0.0.0";
                                    }
                                    else
                                    {
                                        XtraMessageBox.Show(MultiLanguage.GetString("Manager", "DisBOOTPfail"), MultiLanguage.GetString("Manager", "WARNING"), MessageBoxButtons.OK);
                                        this.disModeIP = "0.0.0.0";
                                    }
                                }
                                else
                                {
                                    this.disModeIP = "0.0.0.0";
                                }
                            }));
                        }
                    }
                }
                else
                {
                    // The mapped address already answers, so no reply is sent and the log rows for
                    // this MAC show the duplicate notice.
                    this.setIPDuplicateStatus(MacID, setIPAddr);
                }
            }
        }

        /// <summary>
        /// Check whether the MAC exists in mapping table or not.
        /// </summary>
        private string checkMappingTable(string MacId, string type = "")
        {
            // The row count is read on the calling thread, then the scan runs on the UI thread.
            // The loop does not stop at a match, so with several rows for one MAC the last one's
            // IP is returned and each matching row gets the type written into its first column.
            // Returns "" when nothing matches.
            string ipAddr = "";
            if (listView2.Items.Count > 0)
            {
                this.Invoke(new SimpleDelegate(() =>
                {
                    foreach (ListViewItem eth in listView2.Items)
                    {
                        if (eth.SubItems[1].Text == MacId)
                        {
                            ipAddr = eth.SubItems[2].Text;
                            if (type != "")
                            {
                                eth.SubItems[0].Text = type;
                            }
                        }
                    }
                }));
            }
            return ipAddr;
        }
        /// <summary>
        /// Set IP duplicate status in the request list.
        /// </summary>
        /// <param name="MacId">MAC ID</param>
        /// <param name="IP">IP</param>
        private void setIPDuplicateStatus(string MacId, string IP)
        {
            string duplicateIp = "";
            if (RequestItems.Count > 0)
            {
                this.Invoke(new SimpleDelegate(() =>
                {
                    foreach (ListViewItem eth in RequestItems)
                    {
                        if (eth.SubItems[2].Text == MacId)
                        {
                            duplicateIp = MultiLanguage.GetString("Manager", "DuplicateIp");
                            eth.SubItems[3].Text = duplicateIp + " " + IP;
                        }
                    }
                }));
            }
        }
        /// <summary>
        /// Set IP assign status in the request list.
        /// </summary>
        /// <param name="MacId">MAC ID</param>
        /// <param name="IP">IP</param>
        private void setIPAssignStatus(string MacId, string IP, bool pingflag)
        {
            // Writes the assigned or failed text followed by the address into the status column of
            // every log row whose MAC matches; an empty log is left untouched.
            string ipStatus = "";
            if (RequestItems.Count > 0)
            {
                this.Invoke(new SimpleDelegate(() =>
                {
                    foreach (ListViewItem eth in RequestItems)
                    {
                        if (eth.SubItems[2].Text == MacId)
                        {
                            if (pingflag)
                            {
                                ipStatus = MultiLanguage.GetString("Manager", "IPAssigned");
                                eth.SubItems[3].Text = ipStatus + " " + IP;
                            }
                            else
                            {
                                ipStatus = MultiLanguage.GetString("Manager", "IPAssignFailed");
                                eth.SubItems[3].Text = ipStatus + " " + IP;
                            }
                        }
                    }
                }));
            }
        }

        /// <summary>
        /// Start UDP Server
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_Shown(object sender, EventArgs e)
        {
            // Lets the form paint first, then clicks Start so the server runs as soon as the
            // window appears.
            System.Windows.Forms.Application.DoEvents();
            this.startBtn.PerformClick();
        }

        private bool PingHost(string IP, int time)
        {
            // Tries up to time pings with a 200 ms timeout each and stops at the first Success; 5
            // tries wait at most about 1 second, 10 tries about 2 seconds. Exceptions from Send
            // are not caught here.
            bool result = false;
            Ping ping = new Ping();
            //count the Pingnum
            for (int i = 0; i < time; i++)
            {
                PingReply pingReply = ping.Send(IP, 200);
                if (pingReply.Status == IPStatus.Success)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        private string GetDefaultIp()
        {
            string result = "0.0.0.0";
            NetworkInterface[] allNetworkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface networkInterface in allNetworkInterfaces)
            {
                if (networkInterface.Description.Equals(this.networkInterface))
                {
                    if (networkInterface.NetworkInterfaceType == NetworkInterfaceType.Ethernet && networkInterface.OperationalStatus == OperationalStatus.Up)
                    {
                        UnicastIPAddressInformationCollection unicastAddresses = networkInterface.GetIPProperties().UnicastAddresses;
                        foreach (IPAddressInformation iPAddressInformation in unicastAddresses)
                        {
                            if (iPAddressInformation.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                result = iPAddressInformation.Address.ToString();
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }

        private void clearListBtn_Click(object sender, EventArgs e)
        {
            // Both are cleared together so RequestItems keeps matching the visible log rows.
            listView1.Items.Clear();
            RequestItems.Clear();
        }

        private void importBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // Each CSV line is read as MAC, IP, port, the layout Export writes.
                OpenFileDialog openFileDialog = new OpenFileDialog();
                string text = "";
                openFileDialog.Title = "Import map list";
                openFileDialog.Filter = "Text File (.csv) | *.csv";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    text = openFileDialog.FileName.ToString();

                    if (!(text == ""))
                    {
                        using (StreamReader sr = new StreamReader(text))
                        {
                            while (!sr.EndOfStream)
                            {
                                Obledex.IO.Csv csv = new Obledex.IO.Csv();
                                csv.getline(sr.ReadLine());
                                // The && chain short-circuits, so a later check and its message
                                // run only when the earlier ones pass. checkExist may update an
                                // existing row in place and still return false, so only lines that
                                // clash with nothing become new rows.
                                if (this.checkMAC(csv.getfield(0)) && this.checkIP(csv.getfield(1)) && this.checkPort(csv.getfield(2)) && this.checkExist(csv.getfield(0), csv.getfield(1), csv.getfield(2)))
                                {
                                    // New rows go to the top with a blank type column, then MAC,
                                    // IP, port and blank status.
                                    ListViewItem listViewItem = new ListViewItem("");
                                    listViewItem.SubItems.Add(csv.getfield(0));
                                    listViewItem.SubItems.Add(csv.getfield(1));
                                    listViewItem.SubItems.Add(csv.getfield(2));
                                    listViewItem.SubItems.Add("");
                                    listViewItem.SubItems.Add("");
                                    listView2.Items.Insert(0, listViewItem);
                                }
                            }
                            sr.Close();
                        }
                    }

                }
            }
            catch (System.IO.IOException)
            {
                // Any IOException while opening or reading the file ends the import with the
                // localized in-use message; rows already inserted stay.
                MessageBox.Show(MultiLanguage.GetString("Manager", "Inuse"), MultiLanguage.GetString("Manager", "Error"));
            }

        }

        private void exportBtn_Click(object sender, EventArgs e)
        {
            string fileName = "";
            SaveFileDialog SaveFileDialog = new SaveFileDialog();
            SaveFileDialog.Title = "Export list";
            SaveFileDialog.Filter = "Text File (.csv) | *.csv";
            if (SaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                fileName = SaveFileDialog.FileName.ToString();

                if (!(fileName == ""))
                {
                    using (StreamWriter sw = new StreamWriter(fileName))
                    {
                        // Writes MAC, IP and port per row in list order; the type and status
                        // columns are not exported.
                        foreach (ListViewItem eth in listView2.Items)
                        {
                            sw.WriteLine(eth.SubItems[1].Text + "," + eth.SubItems[2].Text + "," + eth.SubItems[3].Text);
                        }
                        sw.Close();
                    }
                }
            }
        }

        private void enBOOTPBtn_Click(object sender, EventArgs e)
        {
            // Sends mode 1 to the selected row's IP at the port from its port column and writes
            // the localized result into the status column.
            if (listView2.SelectedItems.Count == 1)
            {
                // Read mapping table
                ListView.SelectedListViewItemCollection selectedListViewItem = listView2.SelectedItems;
                int port = Convert.ToInt32(selectedListViewItem[0].SubItems[3].Text);

                // Execute Enable BOOTP Service
                if (SetIPMode(selectedListViewItem[0].SubItems[2].Text, port, 1))
                {
                    string setSuccess = MultiLanguage.GetString("Manager", "EnBOOTPsuccess");
                    selectedListViewItem[0].SubItems[4].Text = setSuccess;
                }
                else
                {
                    string setFail = MultiLanguage.GetString("Manager", "EnBOOTPfail");
                    selectedListViewItem[0].SubItems[4].Text = setFail;
                }
                // Buttons are turned off even though the row stays selected, so another action
                // needs the row to be selected again.
                this.EnableButton(false);
            }
        }

        private void enDHCPBtn_Click(object sender, EventArgs e)
        {
            // Same flow as the BOOTP button but sends mode 2.
            if (listView2.SelectedItems.Count == 1)
            {
                // Read mapping table
                ListView.SelectedListViewItemCollection selectedListViewItem = listView2.SelectedItems;
                int port = Convert.ToInt32(selectedListViewItem[0].SubItems[3].Text);

                // Execute Enable DHCP Service
                if (SetIPMode(selectedListViewItem[0].SubItems[2].Text, port, 2))
                {
                    String setSuccess = MultiLanguage.GetString("Manager", "EnDHCPsuccess");
                    selectedListViewItem[0].SubItems[4].Text = setSuccess;
                }
                else
                {
                    String setFail = MultiLanguage.GetString("Manager", "EnDHCPfail");
                    selectedListViewItem[0].SubItems[4].Text = setFail;
                }
                this.EnableButton(false);
            }
        }

        private void disableBtn_Click(object sender, EventArgs e)
        {
            // Same flow but sends mode 0, the value the disable-mode prompts also send.
            if (listView2.SelectedItems.Count == 1)
            {
                // Read mapping table
                ListView.SelectedListViewItemCollection selectedListViewItem = listView2.SelectedItems;
                int port = Convert.ToInt32(selectedListViewItem[0].SubItems[3].Text);

                // Execute Disable BOOTP/DHCP Service
                if (SetIPMode(selectedListViewItem[0].SubItems[2].Text, port, 0))
                {
                    String setSuccess = MultiLanguage.GetString("Manager", "DisBOOTPDHCPsuccess");
                    selectedListViewItem[0].SubItems[4].Text = setSuccess;
                }
                else
                {
                    String setFail = MultiLanguage.GetString("Manager", "DisBOOTPDHCPfail");
                    selectedListViewItem[0].SubItems[4].Text = setFail;
                }
                this.EnableButton(false);
            }
        }

        private void deleteBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // With no selection, SelectedItems[0] throws ArgumentOutOfRangeException and the
                // catch shows the localized message. After a delete the top row is selected so the
                // action buttons come back on through SelectedIndexChanged.
                listView2.Items.Remove(listView2.SelectedItems[0]);
                if (listView2.Items.Count > 0)
                {
                    listView2.Items[0].Selected = true;
                    listView2.Select();
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                MessageBox.Show(MultiLanguage.GetString("Manager", "delete"));
            }
        }

        private bool SetIPMode(string ip, int port, int mode)
        {
            // Opens a session to the device, forwards the open, sends the mode as the four bytes
            // BitConverter gives for the int in the machine's byte order (mode 2 gives 02 00 00 00
            // on a little-endian machine), then closes in reverse order.
            bool result = true;
            EncapsReply encapsReply = new EncapsReply();
            SessionInfo info = new SessionInfo();
            EIPCommLib eIPCommLib = new EIPCommLib();
            eIPCommLib.RegisterSession(ref info, ip);
            eIPCommLib.ForwardOpen(ref info, uint.MinValue);
            encapsReply = eIPCommLib.SetIPMode(info, seqCnt++, port, BitConverter.GetBytes(mode));
            // A null reply or a nonzero byte at offset 24 of EncapsData counts as failure; any
            // other reply counts as success.
            if (encapsReply != null)
            {
                if (encapsReply.EncapsData[24] != 0)
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }
            eIPCommLib.ForwardClose(ref info);
            eIPCommLib.UnregisterSession(ref info);
            return result;
        }

        private void listView2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Actions are enabled only with exactly one row selected; none or several disables
            // them.
            if (listView2.SelectedItems.Count == 1)
            {
                this.EnableButton(true);
            }
            else
            {
                this.EnableButton(false);
            }
            Thread.Sleep(1);
        }

        private void newBtn_Click(object sender, EventArgs e)
        {
            // The dialog gets every MAC already in the table through macList. On OK the new row
            // goes to the top and becomes the target of the disable-mode prompt.
            InputBox form = new InputBox(this.uiCulture);
            foreach (ListViewItem item in listView2.Items)
            {
                form.macList.Add(item.SubItems[1].Text);
            }
            if (form.ShowDialog() == DialogResult.OK)
            {
                ListViewItem item = new ListViewItem("");
                item.SubItems.Add(form.macEdit.Text);
                item.SubItems.Add(form.ipEdit.Text);
                item.SubItems.Add(form.portEdit.Text);
                item.SubItems.Add("");
                listView2.Items.Insert(0, item);
                disModeIP = form.ipEdit.Text;
                disModePort = form.portEdit.Text;
            }
        }

        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Prefills the dialog with the MAC from the selected log row so a device that sent a
            // request can be mapped directly; on OK the row is added like New and becomes the
            // prompt target.
            if (listView1.SelectedItems.Count == 1)
            {
                // Get selected items.
                ListView.SelectedListViewItemCollection selectedListViewItem = listView1.SelectedItems;
                InputBox form = new InputBox(this.uiCulture);
                // Set MAC 
                form.macEdit.Text = selectedListViewItem[0].SubItems[2].Text;
                foreach (ListViewItem item in listView2.Items)
                {
                    form.macList.Add(item.SubItems[1].Text);
                }
                if (form.ShowDialog() == DialogResult.OK)
                {
                    ListViewItem item = new ListViewItem("");
                    item.SubItems.Add(form.macEdit.Text);
                    item.SubItems.Add(form.ipEdit.Text);
                    item.SubItems.Add(form.portEdit.Text);
                    item.SubItems.Add("");
                    listView2.Items.Insert(0, item);
                    disModeIP = form.ipEdit.Text;
                    disModePort = form.portEdit.Text;
                }
            }
        }

        private void listView2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Opens the dialog with type 1 and the row's current values, passing every other row's
            // MAC but not the row's own. On OK the row is edited in place and disModeIP is not
            // changed.
            if (listView2.SelectedItems.Count == 1)
            {
                // Get selected items.
                ListView.SelectedListViewItemCollection selectedListViewItem = listView2.SelectedItems;
                InputBox form = new InputBox(this.uiCulture);
                form.type = 1;
                form.macEdit.Text = selectedListViewItem[0].SubItems[1].Text;
                form.ipEdit.Text = selectedListViewItem[0].SubItems[2].Text;
                form.portEdit.Text = selectedListViewItem[0].SubItems[3].Text;
                foreach (ListViewItem item in listView2.Items)
                {
                    if (selectedListViewItem[0].SubItems[1].Text != item.SubItems[1].Text)
                    {
                        form.macList.Add(item.SubItems[1].Text);
                    }
                }
                if (form.ShowDialog() == DialogResult.OK)
                {
                    selectedListViewItem[0].SubItems[1].Text = form.macEdit.Text;
                    selectedListViewItem[0].SubItems[2].Text = form.ipEdit.Text;
                    selectedListViewItem[0].SubItems[3].Text = form.portEdit.Text;
                }
            }
        }

        private void startBtn_Click(object sender, EventArgs e)
        {
            // The button text is the only start/stop state: text equal to the start string means
            // the server is not running.
            String sStartServer = MultiLanguage.GetString("Manager", "startServer");
            if (startBtn.Text == sStartServer)
            {
                this.netInterface.Enabled = false;
                String sStopServer = MultiLanguage.GetString("Manager", "stopServer");
                startBtn.Text = sStopServer;
                // The adapter combo is locked while running so GetDefaultIp and the server keep
                // using the same adapter.
                adapterIP = GetDefaultIp();

                // Sometimes, user can not select ethernet driver
                if (this.adapterIP.Equals("0.0.0.0"))
                {
                    String cannotUse = MultiLanguage.GetString("Manager", "INTERFACE_CANNOT_USE");
                    MessageBox.Show(cannotUse, MultiLanguage.GetString("Manager", "Error"));
                    this.netInterface.Enabled = true;
                    startBtn.Text = sStartServer;
                    return;
                }

                // A new server object is built and its three events hooked on each start, so
                // handlers are never attached twice to one object; the log is cleared for the new
                // run.
                this.cDhcp = new clsDHCP(this.adapterIP);
                this.cDhcp.Announced += new clsDHCP.AnnouncedEventHandler(this.DHCP_Announced);
                this.cDhcp.Request += new clsDHCP.RequestEventHandler(this.DHCP_Request);
                this.cDhcp.BootpRequest += new clsDHCP.RequestEventHandler(this.BooTP_Request);

                this.dHCPThread = new Thread(new ThreadStart(this.cDhcp.StartDHCPServer));
                this.dHCPThread.Start();
                this.clearListBtn.PerformClick();
            }
            else
            {
                // Stop unlocks the combo and disposes the server; the thread field keeps its last
                // value.
                this.netInterface.Enabled = true;
                startBtn.Text = sStartServer;
                this.cDhcp.Dispose();
            }
        }
        private void netSetupBtn_Click(object sender, EventArgs e)
        {
            // Loads the current values into the dialog; on OK they replace the fields and apply to
            // replies sent after that.
            NetworkSettings form = new NetworkSettings();
            form.submask.Text = this.submask;
            form.gateway.Text = this.gateway;
            form.priDNS.Text = this.primaryDNS;
            form.secDNS.Text = this.secondDNS;
            form.domainName.Text = this.domainName;

            if (form.ShowDialog(this) == DialogResult.OK)
            {
                this.submask = form.submask.Text;
                this.gateway = form.gateway.Text;
                this.primaryDNS = form.priDNS.Text;
                this.secondDNS = form.secDNS.Text;
                this.domainName = form.domainName.Text;

                form.Dispose();
            }
        }

        /// <summary>
        /// Saves the network settings and the mapping table to IPManager.ini in the user's
        /// Documents folder. Any exception returns false; the closing handler disposes the server
        /// and aborts its thread either way.
        /// </summary>
        private bool SaveFile()
        {
            // The file lives in a fixed subfolder of the user's Documents folder. It is deleted
            // first so the ini is rebuilt from the current values only.
            string filePath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            filePath = filePath + "\\Fabrikam Controls";
            try
            {
                if (System.IO.File.Exists(filePath + "\\IPManager.ini"))
                {
                    System.IO.File.Delete(filePath + "\\IPManager.ini");
                }
                Obledex.IO.Ini ini = new Obledex.IO.Ini(filePath + "\\IPManager.ini");
                ini.Write("Vendor", "SubMask", this.submask);
                ini.Write("Vendor", "Gateway", this.gateway);
                ini.Write("Vendor", "PrimaryDNS", this.primaryDNS);
                ini.Write("Vendor", "SecondDNS", this.secondDNS);
                ini.Write("Vendor", "DomainName", this.domainName);
                ini.Write("Vendor", "NetworkInterface", this.networkInterface);

                this.WriteMappingList(ini);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void WriteMappingList(Obledex.IO.Ini ini)
        {
            // Skips rows whose first five columns are all blank. Each kept row goes into a section
            // named by a running counter, and the Mapping key lists those names with a trailing
            // comma, e.g. three rows give sections 0, 1, 2 and "0,1,2,". Type and status columns
            // are not saved.
            string map = null;
            int count = 0;
            foreach (ListViewItem item in listView2.Items)
            {
                if (!string.IsNullOrWhiteSpace(item.SubItems[0].Text.ToString() + item.SubItems[1].Text.ToString() + item.SubItems[2].Text.ToString() + item.SubItems[3].Text.ToString() + item.SubItems[4].Text.ToString()))
                {
                    ini.Write(count.ToString(), "MACAddress", item.SubItems[1].Text.ToString());
                    ini.Write(count.ToString(), "IPAddress", item.SubItems[2].Text.ToString());
                    ini.Write(count.ToString(), "Port", item.SubItems[3].Text.ToString());
                    map = map + count.ToString() + ",";
                    count += 1;
                }
            }
            ini.Write("MappingList", "Mapping", map);
        }

        /// <summary>
        /// If the file is absent the field defaults stay. An exception anywhere silently ends the
        /// load: fields already read keep their new values and the rest keep their defaults.
        /// </summary>
        private void LoadFile()
        {
            // Only the four address values pass through check before use; domain name and adapter
            // description are taken as read, empty when the key is missing.
            string path = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            path = path + "\\Fabrikam Controls";
            try
            {
                if (!File.Exists(path + "\\IPManager.ini"))
                {
                    return;
                }
                Obledex.IO.Ini ini = new Obledex.IO.Ini(path + "\\IPManager.ini");
                if (this.check(ini.ReadString("Vendor", "SubMask", "", 1024)))
                {
                    this.submask = ini.ReadString("Vendor", "SubMask", "", 1024);
                }
                if (this.check(ini.ReadString("Vendor", "Gateway", "", 1024)))
                {
                    this.gateway = ini.ReadString("Vendor", "Gateway", "", 1024);
                }
                if (this.check(ini.ReadString("Vendor", "PrimaryDNS", "", 1024)))
                {
                    this.primaryDNS = ini.ReadString("Vendor", "PrimaryDNS", "", 1024);
                }
                if (this.check(ini.ReadString("Vendor", "SecondDNS", "", 1024)))
                {
                    this.secondDNS = ini.ReadString("Vendor", "SecondDNS", "", 1024);
                }
                this.domainName = ini.ReadString("Vendor", "DomainName", "", 1024);
                this.networkInterface = ini.ReadString("Vendor", "NetworkInterface", "", 1024);

                this.ReadMappingList(ini);
            }
            catch (Exception)
            {
            }
        }

        private bool check(string info)
        {
            string[] info_Split = info.Split('.');
            foreach (string s in info_Split)
            {
                int value;
                if (!int.TryParse(s, out value) || value > 255)
                {
                    return false;
                }
            }
            return true;
        }

        private void ReadMappingList(Obledex.IO.Ini ini)
        {
            // Walks the section list backwards and inserts each row at the top, so the table keeps
            // the saved order: "0,1,2," splits to "0","1","2","" and the blank entry is skipped.
            // Rows failing a check are dropped after the check's message.
            string[] map = ini.ReadString("MappingList", "Mapping", "", 1024).Split(',');
            for (int i = map.Length - 1; i >= 0; i--)
            {
                if (!string.IsNullOrWhiteSpace(map[i]))
                {
                    if (this.checkMAC(ini.ReadString(map[i], "MACAddress", "", 1024)) && this.checkIP(ini.ReadString(map[i], "IPAddress", "", 1024)) && this.checkPort(ini.ReadString(map[i], "Port", "", 1024)))
                    {
                        ListViewItem listViewItem = new ListViewItem("");
                        listViewItem.SubItems.Add(ini.ReadString(map[i], "MACAddress", "", 1024));
                        listViewItem.SubItems.Add(ini.ReadString(map[i], "IPAddress", "", 1024));
                        listViewItem.SubItems.Add(ini.ReadString(map[i], "Port", "", 1024));
                        listViewItem.SubItems.Add("");
                        listView2.Items.Insert(0, listViewItem);
                    }
                }
            }
        }

        private bool checkExist(string mac, string ip, string port)
        {
            // The first row sharing the MAC or the IP decides; true only when no row shares
            // either.
            foreach (ListViewItem item in listView2.Items)
            {
                // Same MAC with another IP: the user may replace that row's IP and port in place.
                // Either way false is returned, so no second row is added.
                if (item.SubItems[1].Text == mac && item.SubItems[2].Text != ip)
                {
                    if (MessageBox.Show(MultiLanguage.GetString("Manager", "Duplicate") + ": " + item.SubItems[1].Text + ", " + MultiLanguage.GetString("Manager", "DuplicateMAC") + ":" + ip + "\n" + MultiLanguage.GetString("Manager", "DuplicateRe")+ ": " + item.SubItems[2].Text + "?", MultiLanguage.GetString("Manager", "Error"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        item.SubItems[1].Text = mac;
                        item.SubItems[2].Text = ip;
                        item.SubItems[3].Text = port;
                    }
                    return false;
                }
                if (item.SubItems[1].Text == mac && item.SubItems[2].Text == ip)
                {
                    MessageBox.Show(MultiLanguage.GetString("Manager", "Duplicate") + ": " + item.SubItems[1].Text + ", " + MultiLanguage.GetString("Manager", "DuplicateIp") + ": " + ip, MultiLanguage.GetString("Manager", "Error"));
                    return false;
                }
                if (item.SubItems[1].Text != mac && item.SubItems[2].Text == ip)
                {
                    MessageBox.Show(MultiLanguage.GetString("Manager", "DuplicateIp") + ": " + ip, MultiLanguage.GetString("Manager", "Error"));
                    return false;
                }
            }
            return true;
        }

        private bool checkMAC(string mac)
        {
            // Only the length and the twelve-zero value are checked; any other 12-character string
            // passes.
            if (mac == "000000000000")
            {
                MessageBox.Show(MultiLanguage.GetString("Manager", "WrongMAC") + ": " + mac, MultiLanguage.GetString("Manager", "Error"));
                return false;
            }
            if (mac.Length != 12)
            {
                MessageBox.Show(MultiLanguage.GetString("Manager", "WrongMAC") + ": " + mac, MultiLanguage.GetString("Manager", "Error"));
                return false;
            }
            return true;
        }

        private bool checkIP(string ip)
        {
            if (ip == "0.0.0.0")
            {
                MessageBox.Show(MultiLanguage.GetString("Manager", "WrongIP") + ": " + ip, MultiLanguage.GetString("Manager", "Error"));
                return false;
            }
            if (!this.check(ip))
            {
                MessageBox.Show(MultiLanguage.GetString("Manager", "WrongIP") + ": " + ip, MultiLanguage.GetString("Manager", "Error"));
                return false;
            }
            return true;
        }

        private bool checkPort(string port)
        {
            // Accepts at most two characters, so "10" passes and "100" is rejected; an empty
            // string passes here.
            if (port.Length > 2)
            {
                MessageBox.Show(MultiLanguage.GetString("Manager", "WrongPort") + ": " + port, MultiLanguage.GetString("Manager", "Error"));
                return false;
            }
            return true;
        }

        private void netInterface_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the selected description and shows the adapter's IPv4 address in ipLB; with
            // several IPv4 addresses the label ends on the last, and an adapter without IPv4
            // leaves networkInterface unchanged.
            NetworkInterface[] allNetworkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface networkInterface in allNetworkInterfaces)
            {
                if (networkInterface.Description.Equals(this.netInterface.Text))
                {
                    UnicastIPAddressInformationCollection unicastAddresses = networkInterface.GetIPProperties().UnicastAddresses;
                    foreach (IPAddressInformation iPAddressInformation in unicastAddresses)
                    {
                        if (iPAddressInformation.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            this.networkInterface = this.netInterface.Text;
                            this.ipLB.Text = iPAddressInformation.Address.ToString();
                        }
                    }
                }
            }
        }

        private void listView2_Leave(object sender, EventArgs e)
        {
            // Turns off the four actions that need exactly one selected mapping row.
            this.EnableButton(false);
        }
    }
}
