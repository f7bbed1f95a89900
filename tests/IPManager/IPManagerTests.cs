using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using global::IPManager;
using Obledex.Tests.CustomUI;
using Xunit;

namespace Obledex.Tests.IPManager
{
    /// <summary>
    /// IPManager's window on an STA thread with its DHCP server, against the DhcpClient and
    /// EipDevice stand-ins. Needs the test network namespace (.ci/test): two Ethernet veth links, one
    /// for the server, one for the client. Dialogs are answered by a timer on the window's thread.
    /// </summary>
    public class IPManagerTests : IDisposable
    {
        private static readonly string Stubs = Path.Combine(ProgramRunner.Root, "stubs");
        /// <summary>
        /// The user's own IPManager.ini is moved aside while the tests run and put back in Dispose.
        /// </summary>
        private static readonly string Ini = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Fabrikam Controls\\IPManager.ini";
        private readonly List<string> shown = new List<string>();
        private readonly List<string> device = new List<string>();
        private MainForm form;
        private Thread ui;
        private Process eipDevice;

        public IPManagerTests()
        {
            // An existing .bak is never overwritten, so a backup left by an interrupted run is not
            // lost.
            if (File.Exists(Ini) && !File.Exists(Ini + ".bak")) File.Move(Ini, Ini + ".bak");
            // Each test starts with no saved settings.
            File.Delete(Ini);
            Open();
        }

        public void Dispose()
        {
            Close();
            // Ends the device process that Device may have started.
            eipDevice?.Kill();
            File.Delete(Ini);
            if (File.Exists(Ini + ".bak")) File.Move(Ini + ".bak", Ini);
        }

        private void Open()
        {
            var ready = new ManualResetEventSlim();
            ui = new Thread(() =>
            {
                // The form must be created on the STA thread that runs its message loop.
                form = new MainForm();
                // The test host's first argument is no culture; the program's own start gives it one.
                Field<string>("language", "en-US");
                Field<string>("uiCulture", "en-US");
                // Tests touch the form only after it has been shown.
                form.Shown += (s, e) => ready.Set();
                Application.Run(form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ready.Wait(30000));
        }

        private void Close()
        {
            // The form can only be closed on its own thread; Join then waits for Application.Run
            // to return.
            form.Invoke(new Action(form.Close));
            ui.Join();
        }

        /// <summary>
        /// Uses reflection to reach private fields. A null value means read only, so a field cannot
        /// be set to null this way.
        /// </summary>
        private T Field<T>(string name, object value = null)
        {
            FieldInfo field = typeof(MainForm).GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (value != null) field.SetValue(form, value);
            return (T)field.GetValue(form);
        }

        /// <summary>
        /// Every use of a control goes through Invoke onto the window's thread.
        /// </summary>
        private T On<T>(Func<T> f) => (T)form.Invoke(f);

        private void On(Action a) => form.Invoke(a);

        private void Click(string button, params Action<Form>[] dialogs)
        {
            // Answer must run first: PerformClick does not return while a modal dialog is open,
            // and the timer answers it from inside that loop.
            On(() => { Answer(dialogs); Field<Button>(button).PerformClick(); });
        }

        private void Handler(string name, params Action<Form>[] dialogs)
        {
            // Handlers are invoked directly with a null sender and null event args.
            On(() => { Answer(dialogs); typeof(MainForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null }); });
        }

        /// <summary>Hands the next dialogs that open, in turn, to the given actions; records their texts.</summary>
        private void Answer(Action<Form>[] dialogs)
        {
            // Cleared each time, so indexes into shown count only the dialogs of the latest
            // action.
            lock (shown) shown.Clear();
            var queue = new Queue<Action<Form>>(dialogs);
            var seen = new HashSet<Form>();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // seen makes sure each dialog is recorded and answered once; the main window is
                // skipped.
                foreach (Form f in Mine().Where(f => f != form && f.Visible && seen.Add(f)).ToList())
                {
                    lock (shown) shown.Add(Describe(f));
                    // Later, so that a dialog this one opens is seen by the next tick.
                    if (queue.Count > 0) f.BeginInvoke(queue.Dequeue(), f);
                }
                // After the last action is handed out, dialogs that open later are neither
                // answered nor recorded.
                if (queue.Count == 0) timer.Dispose();
            };
            timer.Start();
        }

        /// <summary>The open forms of the calling thread; other tests' windows may be open beside them.</summary>
        private static List<Form> Mine() => Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToList();

        private static string Describe(Control c)
        {
            // Forms with a private msgbox_text field add its value; all other forms add an empty
            // string.
            var text = c.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(c) as string;
            // Recurses into child controls, so label and button texts can be searched as well.
            return c.Text + " " + text + " " + string.Join(" ", c.Controls.Cast<Control>().Select(Describe));
        }

        /// <summary>
        /// '&amp;' is dropped because mnemonic markers appear in button texts.
        /// </summary>
        private static Action<Form> Press(string text) => f => UiThread.Descendants(f).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();

        private static readonly Action<Form> Ok = f => f.Close();

        private static Action<Form> Entry(string mac, string ip, string port = "1") => f =>
        {
            var box = (InputBox)f;
            if (mac != null) box.macEdit.Text = mac;
            box.ipEdit.Text = ip;
            box.portEdit.Text = port;
            ((Button)box.AcceptButton).PerformClick();
        };

        /// <summary>Types a path into a file dialog and presses its Open/Save button.</summary>
        private static Action<Form> FileName(string path) => f =>
        {
            // The exact type check skips derived combo boxes in the dialog.
            UiThread.Descendants(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            UiThread.Descendants(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open" || b.Text.Replace("&", "") == "Save").PerformClick();
        };

        private void AddRow(string mac, string ip) => Click("newBtn", Entry(mac, ip));

        private ListView Table => Field<ListView>("listView2");

        private string[] Row(ListView view, int i) => On(() => view.Items[i].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text).ToArray());

        private string ClientIP => Field<string>("adapterIP") == "10.77.0.1" ? "10.77.0.2" : "10.77.0.1";

        /// <summary>
        /// seconds is how long the client waits; on timeout its output contains "no reply".
        /// </summary>
        private string Client(string mode, string mac, int seconds = 3) =>
            ProgramRunner.Run(Path.Combine(Stubs, "DhcpClient", "bin", "Debug", "net48", "DhcpClient.exe"), $"{mode} {mac} {ClientIP} {seconds}", Path.GetTempPath()).output;

        private void Device(string ip)
        {
            var p = eipDevice = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(Stubs, "EipDevice", "bin", "Debug", "net48", "EipDevice.exe")}\" {ip}")
            { UseShellExecute = false, RedirectStandardOutput = true });
            p.OutputDataReceived += (s, e) => { lock (device) device.Add(e.Data); };
            p.BeginOutputReadLine();
            // The device's first output line is taken as the sign that it is ready.
            Assert.True(SpinWait.SpinUntil(() => { lock (device) return device.Count > 0; }, 10000));
        }

        /// <summary>
        /// The selection is cleared first so exactly one row is selected.
        /// </summary>
        private void Select(int row) => On(() => { Table.SelectedItems.Clear(); Table.Items[row].Selected = true; });

        [Fact]
        public void RefusesToStartWhenUdp67IsTaken()
        {
            // The form opened by the constructor holds UDP 67 and must be closed first; Open at
            // the end gives Dispose a form to close.
            Close();
            using (var other = new UdpClient(new IPEndPoint(IPAddress.Loopback, 67)))
            {
                string box = null;
                bool built = true;
                var thread = new Thread(() =>
                {
                    // Pressing OK would end this process; the box is read, then its thread is stopped.
                    var timer = new System.Windows.Forms.Timer { Interval = 200 };
                    timer.Tick += (s, e) =>
                    {
                        box = Mine().Select(Describe).FirstOrDefault();
                        // The abort is raised inside the constructor's modal box, which unwinds
                        // the constructor.
                        if (box != null) { timer.Dispose(); Thread.CurrentThread.Abort(); }
                    };
                    timer.Start();
                    try { new MainForm(); }
                    catch (ThreadAbortException) { built = false; Thread.ResetAbort(); }
                    foreach (Form f in Mine()) f.Dispose();
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                Assert.True(thread.Join(30000));
                Assert.False(built);
                Assert.Contains("UDP port 67 is in use", box);
                Assert.Contains("Port error", box);
            }
            Open();
        }

        [Fact]
        public void DiscoverAndRequestGetTheTableAddressWithTheNetworkSettings()
        {
            Click("netSetupBtn", f =>
            {
                var s = (NetworkSettings)f;
                s.submask.Text = "255.255.0.0";
                s.gateway.Text = "10.77.0.254";
                s.priDNS.Text = "10.77.0.53";
                s.secDNS.Text = "10.77.0.54";
                s.domainName.Text = "plant.local";
                ((Button)s.AcceptButton).PerformClick();
            });
            AddRow("00AABBCCDD01", "10.77.0.50");

            string offer = Client("discover", "00AABBCCDD01");
            Assert.Contains("OFFER\nyiaddr 10.77.0.50\n", offer);
            // 4294967295 is 0xFFFFFFFF, which DHCP treats as an infinite lease.
            foreach (var line in new[] { "server " + Field<string>("adapterIP"), "lease 4294967295", "mask 255.255.0.0", "router 10.77.0.254", "dns 10.77.0.53 10.77.0.54", "domain plant.local" })
                Assert.Contains(line + "\n", offer);
            // The first column is skipped.
            Assert.Equal(new[] { "DHCP", "00AABBCCDD01", "" }, Row(Field<ListView>("listView1"), 0).Skip(1));
            Assert.Equal("DHCP", Row(Table, 0)[0]);

            string ack = Client("request", "00AABBCCDD01");
            Assert.Contains("ACK\nyiaddr 10.77.0.50\n", ack);
            Assert.Contains("domain plant.local\n", ack);
            // Nothing takes 10.77.0.50 here, so the row ends as not assigned.
            Assert.True(SpinWait.SpinUntil(() => Row(Field<ListView>("listView1"), 0)[3] == "IP assign failed 10.77.0.50", 10000));
        }

        [Fact]
        public void AssignedNewDeviceIsSwitchedToStaticOnYes()
        {
            // A loopback address answers ping at once, as a device that took its address does.
            Device("127.0.0.50");
            AddRow("00AABBCCDD02", "127.0.0.50");
            // Set up before the request, since the server asks about the device only after the ACK
            // and a successful ping.
            On(() => Answer(new[] { Press("Yes"), Press("OK") }));
            Assert.Contains("ACK\nyiaddr 127.0.0.50\n", Client("request", "00AABBCCDD02"));
            Assert.True(SpinWait.SpinUntil(() => { lock (shown) return shown.Count == 2; }, 15000));
            Assert.Contains("Switch it to static", shown[0]);
            Assert.Contains("DHCP disabled", shown[1]);
            lock (device) Assert.Contains("mode 0 (static) on instance 1", device);
            Assert.True(SpinWait.SpinUntil(() => Field<string>("disModeIP") == "0.0.0.0", 5000));
        }

        [Fact]
        public void BootpRequestGetsABootpReply()
        {
            AddRow("00AABBCCDD03", "10.77.0.51");
            string reply = Client("bootp", "00AABBCCDD03");
            Assert.Contains("BOOTP reply\nyiaddr 10.77.0.51\nsiaddr " + Field<string>("adapterIP") + "\nmask 255.255.255.0\n", reply);
            // A BOOTP reply carries no lease time.
            Assert.DoesNotContain("lease", reply);
            Assert.Equal(new[] { "BOOTP", "00AABBCCDD03" }, Row(Field<ListView>("listView1"), 0).Skip(1).Take(2));
        }

        [Fact]
        public void UnknownMacIsListedButNotAnsweredAndClearEmptiesTheList()
        {
            AddRow("00AABBCCDD04", "10.77.0.52");
            Assert.Contains("no reply", Client("discover", "00AABBCCDD05", 2));
            Assert.Equal("00AABBCCDD05", Row(Field<ListView>("listView1"), 0)[2]);
            // The unknown MAC has no row in the table, so its first column stays empty.
            Assert.Equal("", Row(Table, 0)[0]);
            Click("clearListBtn");
            Assert.Equal(0, On(() => Field<ListView>("listView1").Items.Count));
        }

        [Fact]
        public void AddressThatAnswersPingGetsNoOffer()
        {
            // The client's own address answers ping, so the server treats it as taken.
            AddRow("00AABBCCDD06", ClientIP);
            Assert.Contains("no reply", Client("discover", "00AABBCCDD06", 2));
            Assert.Equal("Duplicate IP " + ClientIP, Row(Field<ListView>("listView1"), 0)[3]);
        }

        [Fact]
        public void StopEndsAnswersAndStartOnAnotherAdapterAnswersFromIt()
        {
            AddRow("00AABBCCDD07", "10.77.0.53");
            string first = Field<string>("adapterIP");
            // The server is already running after Open, so this first click stops it.
            Click("startBtn");
            Assert.Equal("Start", On(() => Field<Button>("startBtn").Text));
            Assert.Contains("no reply", Client("discover", "00AABBCCDD07", 2));

            // Mirrors the index, which with two adapters switches between 0 and 1.
            On(() => { var c = Field<ComboBox>("netInterface"); c.SelectedIndex = c.Items.Count - 1 - c.SelectedIndex; });
            Assert.NotEqual(first, On(() => Field<Label>("ipLB").Text));
            Click("startBtn");
            Assert.Equal("Stop", On(() => Field<Button>("startBtn").Text));
            Assert.Equal(On(() => Field<Label>("ipLB").Text), Field<string>("adapterIP"));
            Assert.Contains("server " + Field<string>("adapterIP") + "\n", Client("discover", "00AABBCCDD07"));
        }

        [Fact]
        public void TableRowsAreAddedFromRequestsEditedAndDeleted()
        {
            Client("discover", "00AABBCCDD08", 1);
            On(() => Field<ListView>("listView1").Items[0].Selected = true);
            // Double-clicking the request list opens the entry box with the MAC already filled in;
            // null leaves it as it is.
            Handler("listView1_MouseDoubleClick", Entry(null, "10.77.0.54"));
            Assert.Equal(new[] { "00AABBCCDD08", "10.77.0.54", "1" }, Row(Table, 0).Skip(1).Take(3));

            Select(0);
            Handler("listView2_MouseDoubleClick", Entry("00AABBCCDD09", "10.77.0.55", "2"));
            Assert.Equal(new[] { "00AABBCCDD09", "10.77.0.55", "2" }, Row(Table, 0).Skip(1).Take(3));

            Select(0);
            Click("deleteBtn");
            Assert.Equal(0, On(() => Table.Items.Count));
        }

        [Fact]
        public void DuplicateMacIsRefused()
        {
            AddRow("00AABBCCDD0A", "10.77.0.56");
            // The second dialog is the error box; once it is closed, the InputBox under it is
            // still open and is closed too.
            Click("newBtn", Entry("00AABBCCDD0A", "10.77.0.57"), f => { f.Close(); Mine().OfType<InputBox>().Single().Close(); });
            Assert.Contains("Duplicate MAC", shown[1]);
            Assert.Equal(1, On(() => Table.Items.Count));
        }

        [Fact]
        public void ExportedTableImportsBackAndABadLineIsReported()
        {
            string csv = Path.Combine(ProgramRunner.TempDir(), "table.csv");
            AddRow("00AABBCCDD0B", "10.77.0.58");
            AddRow("00AABBCCDD0C", "10.77.0.59");
            Click("exportBtn", FileName(csv));
            // Rows added later come first, and the export keeps the table order.
            Assert.Equal(new[] { "00AABBCCDD0C,10.77.0.59,1", "00AABBCCDD0B,10.77.0.58,1" }, File.ReadAllLines(csv));

            // Appends a short MAC, a malformed IP and one valid line.
            File.AppendAllText(csv, "00AABBCC,10.77.0.60,1\n00AABBCCDD0E,10.77.x.62,1\n00AABBCCDD0D,10.77.0.61,1\n");
            On(() => Table.Items.Clear());
            // One OK for each of the two bad lines; only the valid line is added, at the top.
            Click("importBtn", FileName(csv), Ok, Ok);
            Assert.Contains("Wrong MAC: 00AABBCC", shown[1]);
            Assert.Contains("Wrong IP: 10.77.x.62", shown[2]);
            Assert.Equal(new[] { "00AABBCCDD0D", "00AABBCCDD0B", "00AABBCCDD0C" }, Enumerable.Range(0, 3).Select(i => Row(Table, i)[1]));
        }

        [Fact]
        public void SettingsAndTableAreKeptBetweenRuns()
        {
            AddRow("00AABBCCDD0E", "10.77.0.62");
            AddRow("00AABBCCDD0F", "10.77.0.63");
            // Set through reflection so the saved settings can be checked after Close and Open.
            Field<string>("domainName", "plant.local");
            // Another adapter than the first, which is the one taken when none is saved.
            Click("startBtn");
            On(() => Field<ComboBox>("netInterface").SelectedIndex = 1);
            string adapter = On(() => Field<ComboBox>("netInterface").Text);
            // Closing saves the settings and table; Open reads them back.
            Close();
            Open();
            Assert.Equal("plant.local", Field<string>("domainName"));
            Assert.Equal(adapter, On(() => Field<ComboBox>("netInterface").Text));
            Assert.Equal(new[] { "00AABBCCDD0F", "00AABBCCDD0E" }, Enumerable.Range(0, 2).Select(i => Row(Table, i)[1]));
        }

        [Fact]
        public void ModeButtonsSetTheDeviceAddressMode()
        {
            Device("127.0.0.51");
            AddRow("00AABBCCDD10", "127.0.0.51");
            AddRow("00AABBCCDD11", "127.0.0.52");
            foreach (var (button, text, mode) in new[] { ("enBOOTPBtn", "BOOTP enabled", "1 (BOOTP)"), ("enDHCPBtn", "DHCP enabled", "2 (DHCP)"), ("disableBtn", "BOOTP/DHCP disabled", "0 (static)") })
            {
                Select(1);
                Click(button);
                Assert.Equal(text, Row(Table, 1)[4]);
                // The last line starting with "mode" is taken, because the device's output can
                // also hold null entries.
                lock (device) Assert.Equal("mode " + mode + " on instance 1", device.Last(x => x != null && x.StartsWith("mode")));
            }
            // No device answers at 127.0.0.52.
            Select(0);
            Click("enBOOTPBtn");
            Assert.Equal("Enable BOOTP failed", Row(Table, 0)[4]);
        }
    }
}
