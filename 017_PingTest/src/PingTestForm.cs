/*
 * Pings every IPv4 address in a user-entered range and lists which ones answer, with their host
 * names. The constructor picks a UI culture from the first command-line argument or the current
 * thread, then lists the machine's Ethernet adapters; choosing one stores its IPv4 address and
 * prefills the range with .1 to .254 of that network. Start turns both ends into host-order
 * integers and runs a background task that builds the address list and pings it one address at a
 * time, checking the shared CancellationTokenSource that Stop cancels. Each reply goes to the UI
 * thread, where a live host gets a name lookup and the result is appended to resultList and shown
 * as a row. The controls are locked during a scan and unlocked when the row count reaches
 * totalIpNumber or the loop ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices; //Marshal 
using System.Reflection;
using Infralution.Localization;
using PingTest.Language;
using System.Linq;
using System.Resources;

namespace PingTest
{
    public partial class PingTestForm : Form
    {
        /// <summary>
        /// Every recorded ping result is appended here in arrival order; WriteResultTreeList
        /// rebuilds the list view from it, so rows hidden by the checkbox can be shown again, and
        /// it is handed to AddNewIPForm.
        /// </summary>
        List<ResultInfo> resultList = new List<ResultInfo>();
        /// <summary>
        /// Shared between threads: PingFinished resets it to "N/A" for each reply, GetHosTName
        /// overwrites it from its lookup thread, and PingCompleteResult reads it afterwards.
        /// </summary>
        private string hostName;
        private string language;
        /// <summary>
        /// Source for the scan in progress; each Start replaces it and Stop cancels it.
        /// </summary>
        private CancellationTokenSource cts;
        /// <summary>
        /// Number of addresses queued by the latest PingIPAddress call.
        /// </summary>
        int totalIpNumber;
        /// <summary>
        /// Dotted IPv4 address of the adapter chosen in the combo box, or empty before one is
        /// chosen; ShowIpAddress derives the default range from it.
        /// </summary>
        String networkInterface = "";
        /// <summary>
        /// CloseForm calls Close only while this is false.
        /// </summary>
        private bool FlagInvoke = false;
        /// <summary>
        /// Lets the second pass through FormClosing close the form; Start clears it, while
        /// FormClosing and Stop set it.
        /// </summary>
        bool FlagClose = false;

        /// <summary>
        /// The culture is applied before InitializeComponent so the designer's resources are loaded
        /// in it, and adapters are listed afterwards because that fills the netInterface combo box.
        /// </summary>
        public PingTestForm()
        {
            String[] args = Environment.GetCommandLineArgs();
            String Cuiculture = "";

            try
            {
                // args[0] is the program path, so args[1] is the first user argument, such as
                // "zh-TW"; with none the index throws and the thread's UI culture name is used
                // instead.
                Cuiculture = args[1];
            }
            catch (Exception E)
            {
                Cuiculture = Thread.CurrentThread.CurrentUICulture.Name;
            }
            InitUICulture(Cuiculture);

            InitializeComponent();
            // With cross-thread checks off, the background scan can read the address fields and
            // call SetElementEnable without Invoke.
            Control.CheckForIllegalCrossThreadCalls = false;
            GetAllEthernetCardInfo();
        }
        public void GetAllEthernetCardInfo()
        {
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Only adapters of type Ethernet are offered; wireless and loopback adapters are
                // skipped.
                if (adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                {
                    this.netInterface.Items.Add(adapter.Description);
                }
                if (adapter.Description.Equals(this.networkInterface))
                {
                    this.netInterface.Text = adapter.Description;
                }
            }
            // Setting SelectedIndex raises SelectedIndexChanged, which stores the first adapter's
            // IPv4 address and prefills the range.
            if (string.IsNullOrEmpty(this.networkInterface) && this.netInterface.Items.Count > 0)
            {
                this.netInterface.SelectedIndex = 0;
            }
        }
        private void PingForm_Load(object sender, EventArgs e)
        {
            try
            {
                FormBorderStyle = FormBorderStyle.FixedSingle;
                #region 設定元件
                // Inputs start enabled and Stop disabled.
                SetElementEnable(true);
                ShowIpAddress();
                #endregion
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.ToString());
            }

        }
        void ShowIpAddress()
        {
            String[] strIpList = this.networkInterface.ToString().Split('.');
            if (strIpList.Length < 3)
            {
                return;
            }
            this.ipEdit_From.Text = strIpList[0] + "." + strIpList[1] + "." + strIpList[2] + "." + 1;
            this.ipEdit_To.Text = strIpList[0] + "." + strIpList[1] + "." + strIpList[2] + "." + 254;
        }
        private void bt_Clear_Click(object sender, EventArgs e)
        {
            this.resultList.Clear();
            this.listView1.Items.Clear();
        }

        private enum IPAddressRange
        {
            From,
            To
        }
        private void bt_StartScanning_Click(object sender, EventArgs e)
        {
            // An empty or invalid From/To is reported before anything is parsed, and no scan starts.
            IPAddress iPAddress;
            if (string.IsNullOrWhiteSpace(ipEdit_From.Text) || string.IsNullOrWhiteSpace(ipEdit_To.Text))
            {
                MessageBox.Show(GetResourcesString("ERROR_MESSAGE_2"));
                return;
            }
            if (!IPAddress.TryParse(ipEdit_From.Text, out iPAddress) || !IPAddress.TryParse(ipEdit_To.Text, out iPAddress))
            {
                MessageBox.Show(GetResourcesString("ERROR_MESSAGE_3"));
                return;
            }
            // With the flag cleared, the next close request goes through releaseObject first.
            FlagClose = false;
            #region 如果IP為空集就反灰
            totalIpNumber = 0;
            listView1.Items.Clear();
            resultList.Clear();
            // Disabling the inputs also enables Stop until the scan finishes.
            SetElementEnable(false);
            #endregion

            #region 取得兩段IP位置
            uint iFromNetAddress = BitConverter.ToUInt32(IPAddress.Parse(ipEdit_From.Text).GetAddressBytes().Reverse().ToArray(), 0);
            uint iToNetAddress = BitConverter.ToUInt32(IPAddress.Parse(ipEdit_To.Text).GetAddressBytes().Reverse().ToArray(), 0);

            uint totalPrintIPAddress = 0;
            // This is one less than the number of addresses, since the loop bound is inclusive: .1
            // to .254 gives 253 and 254 passes. A To below From returns before the subtraction.
            if (iToNetAddress < iFromNetAddress)
            {
                // An inverted range gives the controls back and starts nothing.
                SetElementEnable(true);
                return;
            }
            totalPrintIPAddress = iToNetAddress - iFromNetAddress;
            #endregion

            #region 用某強大的執行緒去Ping Host
            // The task captures this local source, so its token stays tied to this scan even after
            // cts is replaced by a later one.
            CancellationTokenSource scanCts = new CancellationTokenSource();
            cts = scanCts;
            Task.Factory.StartNew(() =>
            {
                // Runs off the UI thread; the count is boxed into the object parameter of
                // CountPingIPAddress.
                CountPingIPAddress(totalPrintIPAddress, scanCts.Token);
            });
            #endregion


        }

        /// <summary>
        /// Builds the full address list on the worker thread, reading ipEdit_From again, and only
        /// then hands it to PingIPAddress.
        /// </summary>
        private void CountPingIPAddress(object totalPrintIPAddress, CancellationToken token)
        {
            #region  可能會成長的IP陣列
            List<string> pingIPAddressList = new List<string>();
            #endregion

            #region IP是否為全域,再把IP都加進陣列
            //new增加判斷，IP不能到廣播AP用
            uint iFromNetAddress = BitConverter.ToUInt32(IPAddress.Parse(ipEdit_From.Text).GetAddressBytes().Reverse().ToArray(), 0);

            for (uint iPPrintNum = 0; iPPrintNum <= Convert.ToUInt32(totalPrintIPAddress); iPPrintNum++)
            {
                IPAddress IPValidate;

                // The number is turned back into an address by parsing its decimal text, which
                // IPAddress reads as one 32-bit value: 3232235777 gives 192.168.1.1.
                if (IPAddress.TryParse(ipEdit_From.Text, out IPValidate))
                {
                    //如果要印出192.168.1.3-5=>
                    //    totalPrintIPAddress : 要印的數量3=>5-3

                    //    192. 168.  1  .  3  => 192.168.1.3
                    //    255.255.255.   255  => 255.255.255.255
                    //       0   0    1    2   iPPrintNum

                    IPValidate = IPAddress.Parse((iFromNetAddress + iPPrintNum).ToString());
                    // Reaching the broadcast address ends the method at once.
                    if (IPValidate.ToString() == "255.255.255.255")
                    {
                        return;
                    }
                    else
                    {
                        string ss = IPValidate.ToString();
                        string[] split = ss.Split(new Char[] { '.' });
                        //   192.168.1.3 => [3]、 [4]
                        string lastlastNumber = split[3];
                        if (lastlastNumber != "255")
                        {
                            pingIPAddressList.Add(IPValidate.ToString());
                        }
                    }
                }
                else if (string.IsNullOrWhiteSpace(ipEdit_From.Text) || string.IsNullOrWhiteSpace(ipEdit_From.Text))
                {
                    GetResourcesString("ERROR_MESSAGE_2");
                }
                else
                {
                    GetResourcesString("ERROR_MESSAGE_3");
                }
            }
            #endregion

            PingIPAddress(pingIPAddressList);  //(pingIPAddressList)裡面每個IP都會進入去執行Ping
        }
        /// <summary>
        /// Pings the addresses one after another; cancellation is checked only before each address,
        /// so Stop takes effect once the ping in progress and its result handling are done.
        /// </summary>
        private void PingIPAddress(List<string> pingIPAddressList)
        {
            // CheckShowButton compares the list view row count with this value while the loop
            // runs, and the controls are re-enabled when the loop ends.
            totalIpNumber = pingIPAddressList.Count;
            // The source is read once, at entry, so a later Start does not change which token this
            // loop watches.
            CancellationTokenSource pingCts = cts;
            foreach (String startIP in pingIPAddressList)
            {
                if (pingCts != null && pingCts.IsCancellationRequested)
                {
                    SetElementEnable(true);
                    return;
                }
                String clients = startIP;

                try
                {
                    #region ping main 
                    Ping pingSender = new Ping();
                    // Each attempt waits at most 300 ms and only a timeout is retried, once, so a
                    // silent host costs about 600 ms; other statuses are reported at once.
                    int timeout = 300;
                    PingReply reply;
                    reply = pingSender.Send(clients, timeout);
                    if (reply.Status == IPStatus.TimedOut)
                    {
                        reply = pingSender.Send(clients, timeout);
                    }
                    // A PingException or ArgumentException from Send skips the address without
                    // adding a row.
                    PingFinished(reply.Status, clients, pingIPAddressList);
                    #endregion

                }
                catch (PingException)
                {
                }
                catch (ArgumentException)
                {
                }
            }
            // Controls are restored after the loop whether or not every address produced a row.
            SetElementEnable(true);
        }

        /// <summary>
        /// Called from the worker, it re-enters itself through Invoke, which blocks the worker
        /// until the UI thread has finished the row, so each reply is shown before the next ping.
        /// </summary>
        private void PingFinished(IPStatus iPStatus, System.String ipAddress, List<string> pingIPAddressList)
        {
            if (listView1.InvokeRequired)
            {
                Invoke(new Action(() =>
                  {
                      PingFinished(iPStatus, ipAddress, pingIPAddressList);
                      return;
                  }));

                return;
            }
            bool deadLine = true;

            String macAddress = "N/A";
            // Reset for each reply, so failed pings and lookups that fail or time out show "N/A"
            // rather than the previous host's name.
            hostName = "N/A";
            if (iPStatus == IPStatus.Success)
            {
                #region TreadHostName
                // The lookup runs on its own thread so it can be given up after 3000 ms; meanwhile
                // the UI thread waits in Join.
                Thread hostNameThread = new Thread(GetHosTName);
                hostNameThread.Start(ipAddress);
                if (!hostNameThread.Join(3000))
                {
                    if (hostNameThread.IsAlive)
                    {
                        hostNameThread.Abort();
                    }
                }
                #endregion

                deadLine = false;

            }
            #region Prepare Ping result

            try
            {
                // This point is reached on the UI thread, so Invoke runs the delegate directly and
                // reads hostName as the lookup left it.
                Invoke(new Action(() =>
                {
                    PingCompleteResult(deadLine, iPStatus, ipAddress, hostName, macAddress, pingIPAddressList);
                    return;
                }));
            }
            catch
                (ThreadAbortException)
            {
             
            }
            #endregion


        }

        /// <summary>
        /// Reverse DNS lookup: any error leaves hostName untouched; a dotted name is cut to its
        /// first label and upper-cased, so "pc01.lan" becomes "PC01", and a name without dots is
        /// kept as returned.
        /// </summary>
        private void GetHosTName(object obj)
        {
            IPHostEntry myEntry;
            String ipAddress = (String)obj;
            try
            {
                myEntry = Dns.GetHostEntry(ipAddress);
            }
            catch (Exception ex)
            {
                myEntry = null;
            }
            if (myEntry != null)
            {
                if (myEntry.HostName.ToString().Contains("."))
                {
                    this.hostName = myEntry.HostName.ToString().Split('.')[0].ToUpper();
                }
                else
                {
                    this.hostName = myEntry.HostName.ToString();
                }
            }
        }

        /// <summary>
        /// Splits a hex string into byte pairs and joins them in reverse order with dashes:
        /// "001122334455" gives "55-44-33-22-11-00"; any exception, such as a null input or one
        /// longer than 12 characters overflowing the six slots, returns "N/A".
        /// </summary>
        private String OrderMACAddress(String macAddress)
        {
            try
            {
                if (macAddress.Length != 12)
                {
                    for (int i = 0; i <= 12 - macAddress.Length; i++)
                    {
                        macAddress = "0" + macAddress;
                    }
                }

                String[] correctMacAddress = new String[6] { "00", "00", "00", "00", "00", "00" };
                String orderMacAddress = null;

                for (int i = 0; i < macAddress.Length; i = i + 2)
                {
                    correctMacAddress[i / 2] = macAddress.Substring(i, 2);
                }

                for (int i = correctMacAddress.Length - 1; i >= 0; i--)
                {
                    if (i == correctMacAddress.Length - 1)
                    {
                        orderMacAddress += correctMacAddress[i];
                    }
                    else
                    {
                        orderMacAddress = orderMacAddress + "-" + correctMacAddress[i];
                    }
                }
                return orderMacAddress;
            }
            catch (Exception Ex)
            {
                return "N/A";
            }

        }

        /// <summary>
        /// Records one reply in resultList and adds its row: the first column is "v" for success or
        /// a red "x" otherwise, followed by the IP address and host name.
        /// </summary>
        private void PingCompleteResult(bool dealLine, IPStatus ipStatus, string ipAddress, string hostName, string macAddress, List<string> pingIPAddressList)
        {
            var resultInfo = new ResultInfo();

            if (dealLine)
            {
                resultInfo.Succeeed = false;
            }
            resultInfo.IPAddress = ipAddress;
            resultInfo.HostName = hostName;
            resultInfo.MACAddress = macAddress;
            // sortNum is the position the result will take in resultList: 0, 1, 2 and so on.
            resultInfo.sortNum = resultList.Count();

            // These branches set Succeeed in every case, so the dealLine flag above does not
            // change the result; only IPStatus.Success counts as alive.
            if (ipStatus == IPStatus.TimedOut)
            {
                resultInfo.Succeeed = false;
            }
            else if (ipStatus == IPStatus.Success)
            {
                resultInfo.Succeeed = true;
            }
            else
            {
                resultInfo.Succeeed = false;
            }

            resultList.Add(resultInfo);

            // With the box ticked, failed results are still stored, so unticking it brings them
            // back through WriteResultTreeList.
            if (cB_HideDeadHosts.Checked)
            {
                if (resultInfo.Succeeed == true)
                {
                    ListViewItem lvi = new ListViewItem("v");
                    lvi.SubItems.Add(ipAddress);
                    lvi.SubItems.Add(hostName);
                    listView1.Items.Add(lvi);
                    CheckShowButton();
                }
            }
            else
            {
                if (resultInfo.Succeeed == true)
                {
                    ListViewItem lvi = new ListViewItem("v");
                    lvi.SubItems.Add(ipAddress);
                    lvi.SubItems.Add(hostName);
                    listView1.Items.Add(lvi);
                    CheckShowButton();
                }
                else
                {
                    ListViewItem lvi = new ListViewItem("x");
                    lvi.ForeColor = Color.Red;
                    lvi.SubItems.Add(ipAddress);
                    lvi.SubItems.Add(hostName);
                    listView1.Items.Add(lvi);
                    CheckShowButton();
                }
            }
        }

        private void CheckShowButton()
        {
            // This method brings the controls back only when the row count equals totalIpNumber exactly.
            if (listView1.Items.Count == this.totalIpNumber)
            {
                SetElementEnable(true);
            }
            else
            {
                // Below that count the inputs stay disabled and Stop stays enabled.
                SetElementEnable(false);
            }
        }

        /// <summary>
        /// Clears the list view and re-adds rows from resultList in stored order, using the same
        /// "v" and red "x" layout as PingCompleteResult; HideFalseConnect leaves out failed
        /// results.
        /// </summary>
        private void WriteResultTreeList(Boolean HideFalseConnect)
        {
            listView1.Items.Clear();
            foreach (ResultInfo rInfo in resultList)
            {
                if (HideFalseConnect)
                {
                    if (rInfo.Succeeed == true)
                    {
                        ListViewItem lvi = new ListViewItem("v");
                        lvi.SubItems.Add(rInfo.IPAddress);
                        lvi.SubItems.Add(rInfo.HostName);
                        listView1.Items.Add(lvi);
                    }
                }
                else
                {
                    if (rInfo.Succeeed == true)
                    {
                        ListViewItem lvi = new ListViewItem("v");
                        lvi.SubItems.Add(rInfo.IPAddress);
                        lvi.SubItems.Add(rInfo.HostName);
                        listView1.Items.Add(lvi);
                    }
                    else
                    {
                        ListViewItem lvi = new ListViewItem("x");
                        lvi.ForeColor = Color.Red;
                        lvi.SubItems.Add(rInfo.IPAddress);
                        lvi.SubItems.Add(rInfo.HostName);
                        listView1.Items.Add(lvi);
                    }
                }
            }
        }

        /// <summary>
        /// Copies each result with an integer key from ConvertToUInt, sorts the copies by that key
        /// and makes the copy list the new resultList; the list view is not redrawn here.
        /// </summary>
        private void SortIPAddress()
        {

            List<ResultInfo> tableV = new List<ResultInfo>();

            foreach (ResultInfo result in resultList)
            {
                ResultInfo nowRonT = new ResultInfo();
                nowRonT.IPAddress = result.IPAddress;
                nowRonT.MACAddress = result.MACAddress;
                nowRonT.sortNum = result.sortNum;
                nowRonT.HostName = result.HostName;
                nowRonT.Succeeed = result.Succeeed;
                nowRonT.uintIPAddress = ConvertToUInt(result.IPAddress);
                tableV.Add(nowRonT);
            }

            tableV.Sort((x, y) => x.uintIPAddress.CompareTo(y.uintIPAddress));

            resultList.Clear();
            resultList = tableV;
        }

        /// <summary>
        /// The address must split into at least four numeric parts, otherwise the index or
        /// uint.Parse throws.
        /// </summary>
        static uint ConvertToUInt(string ip1)
        {
            String[] ip = ip1.Split('.');
            return ((uint.Parse(ip[0]) * 255 * 255 * 255) + (uint.Parse(ip[1]) * 255 * 255) + (uint.Parse(ip[2]) * 255) + (uint.Parse(ip[3])));
        }

        #region 多語系

        private void cultureManager1_UICultureChanged(System.Globalization.CultureInfo newCulture)
        {
        }

        /// <summary>
        /// Only an exact "zh-TW" or "zh-CN" is kept; anything else, such as "ja-JP" or "zh-tw",
        /// falls back to en-US. An empty or null argument takes the thread's UI culture first.
        /// </summary>
        private void InitUICulture(string userUICulture)
        {

            if (userUICulture == "" || userUICulture == null)
            {
                userUICulture = Thread.CurrentThread.CurrentUICulture.Name;
            }

            switch (userUICulture)
            {
                case "zh-TW":
                    CultureManager.ApplicationUICulture = new System.Globalization.CultureInfo("zh-TW");
                    break;
                case "zh-CN":
                    CultureManager.ApplicationUICulture = new System.Globalization.CultureInfo("zh-CN");
                    break;
                default:
                    CultureManager.ApplicationUICulture = new System.Globalization.CultureInfo("en-US");
                    break;
            }

        }

        //----ResourceManager
        private string GetResourcesString(string name)
        {
            // A new ResourceManager over PingTest.Properties.Resources is made on each call and
            // the lookup uses the current UI culture; a missing key gives null.
            string resourcesPath = this.GetType().Namespace + @".Properties.Resources";
            var resources = new ResourceManager(resourcesPath, typeof(PingTestForm).Assembly);
            return resources.GetString(name);
        }
        #endregion

        /// <summary>
        /// Stop is always the opposite of the inputs, so it is usable only while they are locked.
        /// </summary>
        private void SetElementEnable(bool value)
        {
            ipEdit_From.Enabled = value;
            ipEdit_To.Enabled = value;
            bt_StartScanning.Enabled = value;
            btnStop.Enabled = !value;
            cB_HideDeadHosts.Enabled = value;
            netInterface.Enabled = value;
        }

        private void cB_HideDeadHosts_CheckedChanged(object sender, EventArgs e)
        {
            // Redraws from the stored results rather than pinging again.
            if (cB_HideDeadHosts.Checked == true)
            {
                WriteResultTreeList(true);
            }
            else
            {
                WriteResultTreeList(false);
            }
        }

        private void bt_AddNewIp_Click(object sender, EventArgs e)
        {
            AddNewIPForm newIp = new AddNewIPForm(this.resultList, this.language);
            if (newIp.ShowDialog() == DialogResult.OK)
            {
                // The chosen address is pinged through PingIPAddress on the UI thread, so the form
                // waits for it; totalIpNumber becomes 1 and the row is appended after earlier
                // results.
                string userInputIP = newIp.AddIPAddress();
                List<string> pingIPAddressList = new List<string>();
                pingIPAddressList.Add(userInputIP);
                PingIPAddress(pingIPAddressList);
            }
        }

        private void PingTestForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The first close request is cancelled, cleanup runs, and CloseForm calls Close again;
            // that second pass finds FlagClose set and lets the form close. After Stop the flag is
            // already set, so closing skips the cleanup.
            if (FlagClose == false)
            {
                e.Cancel = true;
                FlagClose = true;
                releaseObject();
                CloseForm();
            }
        }
        private void releaseObject()
        {
            try
            {
                System.Runtime.InteropServices.Marshal.ReleaseThreadCache();
            }
            catch (NotImplementedException)
            {
                // Mono has no COM thread cache to release.
            }
            catch (Exception theException)
            {
                MessageBox.Show("Exception Occured while releasing object " + theException.ToString());
            }
            finally
            {
                // After the thread cache is released, a full collection runs and waits for pending
                // finalizers before the form closes.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }
        private void CloseForm()
        {
            if (FlagInvoke == false)
            {
                this.Close();
            }
        }

        private void netInterface_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                // The adapter is matched by description; if it has several IPv4 addresses the last
                // one listed wins, and with none networkInterface keeps its previous value.
                if (adapter.Description.Equals(this.netInterface.Text))
                {
                    foreach (UnicastIPAddressInformation info in adapter.GetIPProperties().UnicastAddresses)
                    {
                        if (info.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        {
                            this.networkInterface = info.Address.ToString();
                        }
                    }
                }
            }
            ShowIpAddress();
        }



        private void btnStop_Click(object sender, EventArgs e)
        {
            SetElementEnable(true);
            // Cancel only signals the token; the loop stops before its next address, while the
            // inputs are re-enabled at once.
            cts.Cancel();
            FlagClose = true;
        }


    }
}
