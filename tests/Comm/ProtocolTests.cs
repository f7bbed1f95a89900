using System;
using System.Text;
using Obledex.Communication.Protocol;
using Obledex.Communication.Protocol.EIPNET.EIP;
using Xunit;

namespace Obledex.Tests.Comm
{
    public class ProtocolTests
    {
        [Fact]
        public void Crc32MatchesTheStandardCheckValue()
        {
            // Two filler bytes sit in front of the digits, so the second call must start at index
            // 2 to cover the same nine bytes and give the same value.
            byte[] data = Encoding.ASCII.GetBytes("xx123456789");
            // 0xCBF43926 is the standard CRC-32 check value for the ASCII digits "123456789".
            Assert.Equal(0xCBF43926u, ErrorDetection.Crc.ComputeCrc32(Encoding.ASCII.GetBytes("123456789")));
            // length is an end index: bytes 2 to 10.
            Assert.Equal(0xCBF43926u, ErrorDetection.Crc.ComputeCrc32(data, data.Length, 2));
        }

        [Fact]
        public void AhForwardPacketPacksWithLrcAndUnpacksTheInnerPacket()
        {
            var factory = new AHForwardPacketFactory(2, 3, 0x0102);
            factory.RequestBlock.SlaveID = 1;
            factory.RequestBlock.FunctionCode = 0x0010;
            // The second argument limits the data to its first two bytes, so 0xCC never appears in
            // the packet.
            byte[] packet = factory.Pack(new byte[] { 0xAA, 0xBB, 0xCC }, 2);
            // slave, 0x4251, length 4 + 6, bid, sid, sequence (little endian), inner packet, LRC.
            Assert.Equal(new byte[] { 1, 0x42, 0x51, 0, 10, 2, 3, 0x02, 0x01, 1, 0x00, 0x10, 0xAA, 0xBB, 0x8A }, packet);

            // The packed request is read back as a reply: the response block gets the function
            // code and the two data bytes, but not the slave ID.
            Assert.True(factory.Unpack(packet));
            Assert.Equal(0x0010, factory.ResponseBlock.FunctionCode);
            Assert.Equal(new byte[] { 0xAA, 0xBB }, factory.ResponseBlock.Data);

            // With 0xC2 in place of 0x42 the reply is refused, and the two bytes after it appear
            // in the error text as 0x001A.
            Assert.False(factory.Unpack(new byte[] { 1, 0xC2, 0x51, 0x00, 0x1A }));
            Assert.Contains("0x001A", factory.LastErrorMsg);
        }

        [Fact]
        public void EncapsUnitDataPacksAndExpandsItsCommonPacket()
        {
            var unit = new EncapsUnitData { InterfaceHandle = 0, Timeout = 10, CPF = new CommonPacket() };
            // BitConverter gives little-endian bytes here, so they show up as 0x44 0x33 0x22 0x11
            // in the packed form.
            unit.CPF.Items.Add(new CommonPacket.Item { TypeId = 0x00A1, Data = BitConverter.GetBytes(0x11223344) });
            unit.CPF.Items.Add(new CommonPacket.Item { TypeId = 0x00B1, Data = new byte[] { 1, 0, 0x10 } });
            byte[] packed = unit.Pack();
            // Layout: interface handle (4 bytes), timeout (2), item count (2), then each item as
            // type id (2), length (2) and its data, all little endian.
            Assert.Equal(new byte[] { 0, 0, 0, 0, 10, 0, 2, 0, 0xA1, 0, 4, 0, 0x44, 0x33, 0x22, 0x11, 0xB1, 0, 3, 0, 1, 0, 0x10 }, packed);

            var read = new EncapsUnitData();
            // The body sits after 24 leading bytes, so Expand must honour its start offset. end is
            // the index just past the last item: 24 + 23 = 47.
            byte[] framed = new byte[packed.Length + 24];
            Array.Copy(packed, 0, framed, 24, packed.Length);
            read.Expand(framed, 24, out int end);
            Assert.Equal(framed.Length, end);
            Assert.Equal(10, read.Timeout);
            Assert.Equal(new byte[] { 1, 0, 0x10 }, read.CPF.Items[1].Data);
            Assert.Equal(0x00B1, read.CPF.Items[1].TypeId);
        }

        [Fact]
        public void ModbusTcpJoinsAFrameSplitAcrossReads()
        {
            var tcp = new ModbusTcp(1);
            tcp.Encode(new byte[] { 1, 3, 0, 0, 0, 1 }, out byte[] request);
            // Modbus TCP header: transaction 1 from the constructor, protocol 0, then length 6,
            // which counts the unit id and the five PDU bytes.
            Assert.Equal(new byte[] { 0, 1, 0, 0, 0, 6, 1, 3, 0, 0, 0, 1 }, request);
            // The header announces 5 more bytes but only one has arrived, so the decoder holds the
            // partial frame and waits.
            Assert.Equal(Obledex.Interface.ResultType.IncompleteData, tcp.Decode(new byte[] { 0, 1, 0, 0, 0, 5, 1 }, 7, out _, out _, out _));
            // The next read supplies the remaining four bytes. The joined frame is everything
            // after the six-byte header prefix.
            Assert.Equal(Obledex.Interface.ResultType.CompleteData, tcp.Decode(new byte[] { 3, 2, 0, 9 }, 4, out byte[] frame, out int length, out _));
            Assert.Equal(new byte[] { 1, 3, 2, 0, 9 }, frame);
            // Function code 0x83 is 0x03 with the high bit set, which marks a Modbus exception;
            // the byte after it is the exception code.
            Assert.Equal(Obledex.Interface.ResultType.ExceptionData, tcp.Decode(new byte[] { 0, 1, 0, 0, 0, 3, 1, 0x83, 2 }, 9, out _, out _, out int code));
            Assert.Equal(2, code);
        }
    }
}
