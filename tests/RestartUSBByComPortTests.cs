using System.Collections.Generic;
using System.IO;
using Obledex.CheckOutCode;
using Xunit;

namespace Obledex.Tests
{
    public class RestartUSBByComPortTests
    {
        private readonly string dir = ProgramRunner.TempDir();

        private int Restart(string args)
        {
            // The device list is rewritten on every call, while the log collects one line per
            // restart across calls.
            File.WriteAllText(Path.Combine(dir, "devices.txt"),
                "USB\\VID_0403&PID_6001\\A50285BI: USB Serial Port (COM3)\nUSB\\VID_067B&PID_2303\\5: Prolific USB-to-Serial Comm Port (COM13)\n" +
                "ACPI\\PNP0501\\1: Communications Port (COM1)\n");
            // DEVCON_DEVICES points the tool at this list instead of the real devices.
            return ProgramRunner.Run("RestartUSBByComPort.exe", args, dir, ("DEVCON_DEVICES", Path.Combine(dir, "devices.txt"))).code;
        }

        [Fact]
        public void RestartsTheDeviceBehindThePort()
        {
            // The port name is matched without regard to case.
            Assert.Equal(0, Restart("com3"));
            // COM13, listed first, is not taken for COM1.
            Assert.Equal(0, Restart("COM1"));
            // The log holds each restarted device's id, the part before ": ", in call order.
            Assert.Equal(new[] { "USB\\VID_0403&PID_6001\\A50285BI", "ACPI\\PNP0501\\1" }, File.ReadAllLines(Path.Combine(dir, "devices.txt.log")));
        }

        [Fact]
        public void BadArgumentsGiveTwoAndAnUnknownPortOne()
        {
            Assert.Equal(2, Restart(""));
            Assert.Equal(2, Restart("COM3 COM1"));
            Assert.Equal(1, Restart("COM9"));
            // Failed runs leave no log at all.
            Assert.False(File.Exists(Path.Combine(dir, "devices.txt.log")));
        }

        [Fact]
        public void ExecuteReturnsOutputLinesAndNotifiesEach()
        {
            var notified = new List<string>();
            RunBatch.RegisterLogChangedNotify(notified.Add);
            // A line sent to stderr counts as output and is notified too.
            var lines = RunBatch.Execute("echo first\necho second 1>&2", dir, false);
            // The registration is static, so it is removed before the asserts can fail.
            RunBatch.RegisterLogChangedNotify(null);
            Assert.Equal(2, lines.Count);
            Assert.Contains("first" + System.Environment.NewLine, lines);
            Assert.Equal(2, notified.Count);
            Assert.False(File.Exists(Path.Combine(dir, "~Temp.bat")));
        }
    }
}
