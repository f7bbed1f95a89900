using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PingTest;
using Xunit;

namespace Obledex.Tests.PingTest
{
    /// <summary>
    /// Runs PingTestForm on its own STA thread as Program.Main does. A timer on that thread closes
    /// every message box and keeps its text, and hands an AddNewIPForm to the test's handler.
    /// </summary>
    internal sealed class FormRunner : IDisposable
    {
        /// <summary>
        /// Set on the runner thread and read by the test thread only after shown.Wait returns, so
        /// it is never null when a test uses it.
        /// </summary>
        public PingTestForm Form;
        public readonly List<string> Messages = new List<string>();
        public Action<AddNewIPForm> OnAddNewIP;
        private readonly Thread thread;

        public FormRunner()
        {
            // The constructor blocks until Shown fires, so the form's handle exists before any
            // Invoke is made on it.
            var shown = new ManualResetEventSlim();
            thread = new Thread(() =>
            {
                Form = new PingTestForm();
                // This timer ticks on the form's thread. A message box runs its own modal loop,
                // and that loop still dispatches these ticks, so a box opened inside an Invoke
                // call still gets closed.
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) => HandleDialogs();
                timer.Start();
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
                timer.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            // A background thread cannot keep the test process alive if the form never closes.
            thread.IsBackground = true;
            thread.Start();
            Assert.True(shown.Wait(30000), "the form did not show");
        }

        private void HandleDialogs()
        {
            // ToArray takes a snapshot first, because closing a dialog changes
            // Application.OpenForms during the loop.
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != Form && f.Visible).ToArray())
            {
                if (dialog is AddNewIPForm addNewIP)
                {
                    // OnAddNewIP is null unless the test sets it. Any test that can open this
                    // dialog must set the handler first.
                    OnAddNewIP(addNewIP);
                    continue;
                }
                // A message box keeps its text in a field of its own form.
                lock (Messages) Messages.Add(string.Join("|", dialog.GetType()
                    .GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                    .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(dialog))));
                // Closing the box ends its modal loop, so the Invoke call that opened it can
                // return.
                dialog.Close();
            }
        }

        /// <summary>
        /// Only direct children of the form are found by name. A missing name gives null.
        /// </summary>
        public T Control<T>(string name) where T : Control => (T)Form.Controls[name];

        /// <summary>
        /// Invoke runs the delegate on the form's thread and blocks until it finishes. Controls may
        /// only be touched there.
        /// </summary>
        public T Ui<T>(Func<T> f) => (T)Form.Invoke(f);

        public void Ui(Action a) => Form.Invoke(a);

        public string[] Rows() => Ui(() => Control<ListView>("listView1").Items.Cast<ListViewItem>()
            .Select(i => i.Text + " " + i.SubItems[1].Text).ToArray());

        public void Scan(string from, string to)
        {
            Ui(() =>
            {
                Control<TextBox>("ipEdit_From").Text = from;
                Control<TextBox>("ipEdit_To").Text = to;
                Control<Button>("bt_StartScanning").PerformClick();
            });
        }

        /// <summary>Waits until Start is enabled again (the scan finished) or the time is up.</summary>
        public bool WaitScanEnd(int ms = 30000)
        {
            var watch = Stopwatch.StartNew();
            // The first check comes after one 200 ms sleep, not right after the click.
            do Thread.Sleep(200);
            while (!Ui(() => Control<Button>("bt_StartScanning").Enabled) && watch.ElapsedMilliseconds < ms);
            // Read again so that a timeout returns false.
            return Ui(() => Control<Button>("bt_StartScanning").Enabled);
        }

        public void Dispose()
        {
            // Dispose may run twice (once by a test, then by using). The IsDisposed check skips
            // the Invoke on a closed form, and a second Join returns at once.
            if (!Form.IsDisposed) Ui(() => Form.Close());
            Assert.True(thread.Join(10000), "the form did not close");
        }
    }

    public class PingTestFormTests
    {
        /// <summary>
        /// 10.77.0.x is pinged only inside .ci/test's namespace (lo, veth0 10.77.0.1, veth1 10.77.0.2),
        /// from which no packet leaves.
        /// </summary>
        private static void AssertInsideTestNamespace()
        {
            // Sorted, so the check does not depend on the order the interfaces are listed in.
            var names = NetworkInterface.GetAllNetworkInterfaces().Select(n => n.Name).OrderBy(n => n);
            Assert.Equal(new[] { "lo", "veth0", "veth1" }, names);
        }

        [Fact]
        public void Picking_an_adapter_fills_From_and_To_with_its_network()
        {
            AssertInsideTestNamespace();
            using (var runner = new FormRunner())
            {
                var picker = runner.Control<ComboBox>("netInterface");
                // lo is never offered as a choice, only the two veth adapters.
                Assert.Equal(new[] { "veth0", "veth1" }, runner.Ui(() => picker.Items.Cast<string>().OrderBy(n => n).ToArray()));
                runner.Ui(() => picker.SelectedItem = "veth0");
                Assert.Equal("10.77.0.1", runner.Ui(() => runner.Control<TextBox>("ipEdit_From").Text));
                Assert.Equal("10.77.0.254", runner.Ui(() => runner.Control<TextBox>("ipEdit_To").Text));
            }
        }

        [Fact]
        public void Start_pings_the_range_and_the_window_closes_without_an_error()
        {
            using (var runner = new FormRunner())
            {
                runner.Scan("127.0.0.1", "127.0.0.3");
                Assert.True(runner.WaitScanEnd());
                Assert.Equal(new[] { "v 127.0.0.1", "v 127.0.0.2", "v 127.0.0.3" }, runner.Rows());
                // The third column of a host that answered must hold text.
                Assert.DoesNotContain(runner.Ui(() => runner.Control<ListView>("listView1").Items[0].SubItems[2].Text), new[] { "", null });

                // Disposed inside the using so the closing of the window can be checked before the
                // test ends.
                runner.Dispose();
                Assert.True(runner.Form.IsDisposed);
                // No message box appeared while the scan ran or the window closed.
                Assert.Empty(runner.Messages);
            }
        }

        [Theory]
        [InlineData("", "127.0.0.2", "Please enter the IP address.")]
        [InlineData("127.0.0.1", "127.0.0.300", "The IP address is not valid.")]
        public void An_empty_or_invalid_address_is_reported_and_no_scan_starts(string from, string to, string message)
        {
            using (var runner = new FormRunner())
            {
                runner.Scan(from, to);
                // No scan starts, so there is no end to wait for. The sleep gives the 100 ms timer
                // time to catch the message box.
                Thread.Sleep(1000);
                Assert.Contains(runner.Messages, m => m.Contains(message));
                Assert.Empty(runner.Rows());
                Assert.True(runner.Ui(() => runner.Control<Button>("bt_StartScanning").Enabled));
            }
        }

        [Fact]
        public void A_To_below_From_scans_nothing()
        {
            using (var runner = new FormRunner())
            {
                runner.Scan("127.0.0.3", "127.0.0.1");
                // An empty range should finish almost at once, so 5 s is enough.
                Assert.True(runner.WaitScanEnd(5000));
                Assert.Empty(runner.Rows());
            }
        }

        [Fact]
        public void Stop_ends_the_scan_early()
        {
            using (var runner = new FormRunner())
            {
                runner.Scan("127.0.0.1", "127.0.0.254");
                runner.Ui(() => runner.Control<Button>("btnStop").PerformClick());
                Assert.True(runner.WaitScanEnd(5000));
                // The count must stay the same afterwards, so no rows keep arriving after Stop.
                Thread.Sleep(2000);
                int rows = runner.Rows().Length;
                Thread.Sleep(1000);
                Assert.Equal(rows, runner.Rows().Length);
                // At most 253 of the 254 addresses, so the scan did not run to the end.
                Assert.InRange(rows, 0, 253);
            }
        }

        [Fact]
        public void Hide_dead_hosts_hides_only_the_dead_rows()
        {
            AssertInsideTestNamespace();
            using (var runner = new FormRunner())
            {
                runner.Scan("10.77.0.2", "10.77.0.3");
                Assert.True(runner.WaitScanEnd());
                Assert.Equal(new[] { "v 10.77.0.2", "x 10.77.0.3" }, runner.Rows());
                var hide = runner.Control<CheckBox>("cB_HideDeadHosts");
                runner.Ui(() => hide.Checked = true);
                Assert.Equal(new[] { "v 10.77.0.2" }, runner.Rows());
                runner.Ui(() => hide.Checked = false);
                Assert.Equal(new[] { "v 10.77.0.2", "x 10.77.0.3" }, runner.Rows());

                // Ticked before the scan, the dead row never shows, yet the scan still ends.
                runner.Ui(() => hide.Checked = true);
                runner.Scan("10.77.0.2", "10.77.0.3");
                Assert.True(runner.WaitScanEnd());
                Assert.Equal(new[] { "v 10.77.0.2" }, runner.Rows());
            }
        }

        [Fact]
        public void Add_IP_pings_one_more_address_and_adds_its_row()
        {
            using (var runner = new FormRunner())
            {
                runner.OnAddNewIP = dialog =>
                {
                    dialog.Controls.OfType<TextBox>().Single().Text = "127.0.0.9";
                    ((Button)dialog.AcceptButton).PerformClick();
                };
                runner.Ui(() => runner.Control<Button>("bt_AddNewIp").PerformClick());
                Assert.Equal(new[] { "v 127.0.0.9" }, runner.Rows());
            }
        }

        [Fact]
        public void The_first_argument_chooses_the_language()
        {
            var exe = Path.Combine(AppContext.BaseDirectory, "PingTest.exe");
            // The language is read from the command line at startup, so it needs a separate
            // process. The path is quoted in case it contains spaces.
            using (var program = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" zh-TW") { UseShellExecute = false }))
            {
                try
                {
                    var watch = Stopwatch.StartNew();
                    while (!X11.TopLevelTitles().Contains("Ping 測試") && watch.ElapsedMilliseconds < 30000) Thread.Sleep(300);
                    Assert.Contains("Ping 測試", X11.TopLevelTitles());
                }
                finally
                {
                    // Killed in finally, so the program ends with the test even when the assert
                    // fails.
                    program.Kill();
                }
            }
        }
    }

    /// <summary>Reads the titles of the top-level windows on the X display, where the program's own window is.</summary>
    internal static class X11
    {
        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11.so.6")] private static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11.so.6")] private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
        [DllImport("libX11.so.6")] private static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);
        [DllImport("libX11.so.6")] private static extern int XFree(IntPtr data);

        public static List<string> TopLevelTitles()
        {
            var titles = new List<string>();
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            Assert.NotEqual(IntPtr.Zero, display);
            // Lists only the direct children of the root window, which are the top-level windows.
            XQueryTree(display, XDefaultRootWindow(display), out _, out _, out IntPtr children, out int count);
            for (int i = 0; i < count; i++)
            {
                // The children are an array of window handles, read one by one at an offset of i *
                // IntPtr.Size. XFetchName returns 0 on failure, and a window with no title gives a
                // null name.
                if (XFetchName(display, Marshal.ReadIntPtr(children, i * IntPtr.Size), out IntPtr name) != 0 && name != IntPtr.Zero)
                {
                    // Mono stores the UTF-8 bytes of the title.
                    var bytes = new List<byte>();
                    // Reads up to the terminating zero byte.
                    for (int j = 0; Marshal.ReadByte(name, j) != 0; j++) bytes.Add(Marshal.ReadByte(name, j));
                    titles.Add(Encoding.UTF8.GetString(bytes.ToArray()));
                    // Both the name and the child list are allocated by Xlib and must be released
                    // with XFree.
                    XFree(name);
                }
            }
            if (children != IntPtr.Zero) XFree(children);
            XCloseDisplay(display);
            return titles;
        }
    }
}
