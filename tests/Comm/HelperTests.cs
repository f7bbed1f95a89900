/*
 * Checks small shared helpers by their results: bit setting and testing, enum descriptions, string
 * and array helpers, event clearing and weak handlers, byte-buffer packing, ChannelInfo change
 * notices, and the Recorder's bounded send and receive lists. Each test builds its own objects and
 * asserts outputs directly. The Recorder test disposes what it opens in a finally block.
 */
using System;
using System.ComponentModel;
using System.Linq;
using ASD.Interface;
using Obledex.Communication.Connector;
using Obledex.CSharp;
using Obledex.General.CSharp;
using Obledex.Handler;
using Obledex.IO;
using Xunit;

namespace Obledex.Tests.Comm
{
    public class HelperTests
    {
        /// <summary>
        /// Only Static carries a Description. Dhcp shows the fallback: GetDescription returns the
        /// bare name, and GetAttributeOfType returns null.
        /// </summary>
        private enum Mode { [Description("Static IP")] Static, Dhcp }

        /// <summary>
        /// Count reads the invocation list so the test can see whether RemoveEvent really emptied
        /// the event. With no subscribers it yields 0.
        /// </summary>
        public class Source { public event EventHandler<EventArgs> Changed; public int Count => Changed?.GetInvocationList().Length ?? 0; }

        /// <summary>
        /// Counts calls that reach OnChanged through a WeakEventHandler.
        /// </summary>
        private int weakCalls;
        private void OnChanged(object sender, EventArgs e) => weakCalls++;

        [Fact]
        public void BitEnumStringDelegateAndBinaryHelpers()
        {
            // 0b1000 with bit 1 set becomes 8 + 2 = 10, which is 0b1010.
            Assert.Equal(0b1010, Bit.SetBit(0b1000, 1, true));
            Assert.Equal(0b1000, Bit.SetBit(0b1010, 1, false));
            // The byte overload sets the top bit: 0x01 | 0x80 = 0x81.
            Assert.Equal((byte)0x81, Bit.SetBit((byte)0x01, 7, true));
            Assert.True(Bit.GetBit(0b100, 2));
            Assert.Equal(0b110, Bit.InverseBit(0b100, 1));

            Assert.Equal("Static IP", Mode.Static.GetDescription());
            Assert.Equal("Dhcp", Mode.Dhcp.GetDescription());
            Assert.Null(Mode.Dhcp.GetAttributeOfType<DescriptionAttribute>());
            // Skip(1, 2) drops the two characters from index 1 ("bc"), so it works as a removal,
            // not as LINQ Skip.
            Assert.Equal("adef", "abcdef".Skip(1, 2));
            // Both "\r\n" and a lone "\n" become one space each.
            Assert.Equal("a b c", "a\r\nb\nc".RemoveNewlineCharacter());
            Assert.Equal(2, new[] { 5, 6, 7 }.IndexOf(7));
            // With duplicates the first match wins, at index 1.
            Assert.Equal(1, new[] { 5, 7, 7 }.IndexOf(7));
            Assert.Equal(-1, new[] { 5 }.IndexOf(1));
            Assert.Equal(2, Variables.RoundOff(1.25));

            var source = new Source();
            source.Changed += (s, e) => { };
            source.Changed += new WeakEventHandler<EventArgs>(OnChanged).Handler;
            // The event is cleared by its name, and both the lambda and the weak handler's
            // delegate go.
            DelegateHelper.RemoveEvent(source, "Changed");
            Assert.Equal(0, source.Count);

            var weak = new WeakEventHandler<EventArgs>(OnChanged);
            // The target (this) is still alive, so the call goes through to OnChanged.
            weak.Handler(this, EventArgs.Empty);
            Assert.Equal(1, weakCalls);

            Assert.Equal(new byte[] { 1, 2, 3 }, BinaryHelper.Combine(new byte[] { 1 }, new byte[] { 2, 3 }));
            // "ab" goes into a six-byte buffer at offset 1 with a field length of 3. Only its two
            // UTF-8 bytes are written, and the rest stay zero.
            byte[] buffer = BinaryHelper.SubReplaceByUTF8Format(new byte[6], 1, "ab", 3);
            Assert.Equal(new byte[] { 0, 0x61, 0x62, 0, 0, 0 }, buffer);
            // Reading four bytes from offset 1 gives "ab", so the trailing zero bytes are dropped.
            Assert.Equal("ab", BinaryHelper.ExtractUTF8String(buffer, 1, 4));
            // Each uint becomes four bytes, lowest byte first.
            Assert.Equal(new byte[] { 1, 0, 0, 0 }, BinaryHelper.ConvertUInt32ArrayToByteArray(new uint[] { 1 }));
        }

        [Fact]
        public void ChannelInfoNotifiesOnlyOnChange()
        {
            var channel = new ChannelInfo();
            var changed = new System.Collections.Generic.List<string>();
            channel.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            channel.IsBit32 = true;
            // The second identical assignment raises nothing, so IsBit32 appears only once in the
            // list.
            channel.IsBit32 = true;
            channel.IsEnable = false;
            channel.DataType = "Float";
            Assert.Equal(new[] { "IsBit32", "IsEnable", "DataType" }, changed);
        }

        [Fact]
        public void RecorderKeepsTheLatestRecordsOfEachDirection()
        {
            var connector = new UartConnector(9600, "COM9", "rec");
            // With 2 and 1, the send list keeps the newest two records and the receive list keeps
            // one.
            var recorder = new Recorder(connector, 2, 1);
            try
            {
                var seen = 0;
                recorder.SendChanged += (s, d) => seen++;
                foreach (byte b in new byte[] { 1, 2, 3 }) recorder.RecordSendBuffer(new[] { b });
                recorder.RecordReceivedBuffer(new byte[] { 9 });
                // SendChanged fires for all three sends, including the record that is later
                // dropped.
                Assert.Equal(3, seen);
                Assert.Equal(new byte[] { 2, 3 }, recorder.SendBuffer.Select(r => r.Buffer[0]));
                // History is in record order and has already lost the first send.
                Assert.Equal(new byte[] { 2, 3, 9 }, recorder.HistoryBuffer.Select(r => r.Buffer[0]));
                Assert.Equal(Recorder.RecordData.ActionType.Received, recorder.ReceiveBuffer.Single().Action);
            }
            finally
            {
                // The recorder goes before the connector it was built on.
                recorder.Dispose();
                connector.Dispose();
            }
        }
    }
}
