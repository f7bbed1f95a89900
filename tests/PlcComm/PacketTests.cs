using System.Collections.Generic;
using System.Linq;
using Obledex.PLC.Common.Communication.Protocol.AH;
using Obledex.PLC.Common.Communication.Protocol.AS;
using Obledex.PLC.Common.Communication.Protocol.DNP3;
using Obledex.PLC.Common.Communication.Protocol.DVP50MC;
using Obledex.PLC.Common.Communication.Protocol.EIPNET;
using Obledex.PLC.Common.Communication.Protocol.EZConfig;
using Obledex.PLC.Common.Communication.Protocol.IO_Link;
using Obledex.PLC.Common.Communication.Protocol.Modbus;
using Obledex.PLC.Common.Communication.Protocol.QIP;
using Obledex.PLC.Define.Enum;
using Obledex.PLC.ProjectFile.V0006;
using Xunit;
using IolinkPacketFactory = Obledex.PLC.Common.Communication.Protocol.IOLINK.PacketFactory;

namespace Obledex.Tests.PlcComm
{
    /// <summary>Packing and parsing of each protocol family on known frames, with their error texts.</summary>
    public class PacketTests
    {
        [Fact]
        public void ModbusPacksARequestAndReadsReplyExceptionAndShortFrame()
        {
            var factory = new ModbusPacketFactory();
            factory.Set03FuncParams(1, 0x10, 2);
            // Station 1, function 3, start 0x0010 and count 2, each 16-bit value big-endian.
            Assert.Equal(new byte[] { 1, 3, 0, 0x10, 0, 2 }, factory.Pack());
            // Byte count 4 covers the two registers. Data holds only those 4 bytes.
            Assert.True(factory.Unpack(new byte[] { 1, 3, 4, 0, 0x0A, 0, 0x0B }));
            Assert.Equal(new byte[] { 0, 0x0A, 0, 0x0B }, factory.ResponseBlock.Data);

            // 0x83 is function 3 with the high bit set, which marks a Modbus exception. Code 2 is
            // "Illegal data address" in the Modbus standard.
            Assert.False(factory.Unpack(new byte[] { 1, 0x83, 2 }));
            Assert.Equal("Modbus error: Illegal data address : 0x83", factory.GetLastError());
            Assert.False(factory.Unpack(new byte[] { 1, 3 }));
            Assert.Equal("Modbus error: The response is too short", factory.GetLastError());
            // The byte count says 4 but only 2 bytes follow.
            Assert.False(factory.Unpack(new byte[] { 1, 3, 4, 0, 0x0A }));
            Assert.Equal("Modbus error: The response is too short", factory.GetLastError());
        }

        [Fact]
        public void Dvp50McPacksAnSdoReadAndReadsReplyAndException()
        {
            var factory = new Dvp50McPacketFactory();
            factory.Set4221FuncParamsAreaCodeF006(1, 2, 0x6040, 0, 2);
            // 0x6040 appears big-endian at bytes 8 and 9.
            Assert.Equal(new byte[] { 1, 0x42, 0x21, 0, 8, 0xF0, 0x06, 2, 0x60, 0x40, 0, 0, 2 }, factory.Pack());
            Assert.True(factory.Unpack(new byte[] { 1, 0x42, 0x21, 0, 8, 0xF0, 0x06, 0, 1, 0, 2, 0x12, 0x34 }));
            Assert.Equal(new byte[] { 0x12, 0x34 }, factory.ResponseBlock.Data);

            // 0xC2 is 0x42 with the high bit set. Only 0x75 ends up in ExceptCode, as its high
            // byte, giving 0x7500.
            Assert.False(factory.Unpack(new byte[] { 1, 0xC2, 0x21, 0x75, 0x12 }));
            Assert.Equal(0x7500, factory.ResponseBlock.ExceptCode);
            Assert.Contains("16#7500", factory.GetLastError());
            Assert.False(factory.Unpack(new byte[] { 1, 0x42 }));
        }

        [Fact]
        public void AhForwardPacksWithLrcAndReadsTheInnerReplyOrTheException()
        {
            var factory = new AhForwardPacketFactory(2, 3, 0x0102);
            factory.RequestBlock.SlaveId = 1;
            factory.RequestBlock.FuncCode = 0x0010;
            var packet = factory.Pack(new byte[] { 0xAA, 0xBB, 0xCC }, 2);
            // Pack is given length 2, so the third data byte 0xCC is left out. 0x0102 appears low
            // byte first (2, 1) and FuncCode big-endian. The last byte is the LRC.
            Assert.Equal(new byte[] { 1, 0x42, 0x51, 0, 10, 2, 3, 2, 1, 1, 0, 0x10, 0xAA, 0xBB, 0x8A }, packet);
            // The packed request is also accepted as a reply.
            Assert.True(factory.Unpack(packet));
            Assert.Equal(new byte[] { 0xAA, 0xBB }, factory.ResponseBlock.Data);

            // An inner function code with 0x80 in its high byte marks an inner exception, with
            // code 0x0005 after it.
            Assert.False(factory.Unpack(new byte[] { 1, 0x42, 0x51, 0, 10, 2, 3, 2, 1, 1, 0x80, 0x10, 0, 5, 0x6A }));
            Assert.Contains("16#0005", factory.GetLastError());
            // An outer exception (0xC2) gives its code 0x1A in the text instead.
            Assert.False(factory.Unpack(new byte[] { 1, 0xC2, 0x51, 0, 0x1A }));
            Assert.Contains("16#001A", factory.GetLastError());
        }

        [Fact]
        public void AsSystemDataReadsItsFieldsAndRefusesAShortFrame()
        {
            // 142 bytes is the smallest frame accepted; 141 is refused below. The fields are
            // big-endian: module number at 0 to 1, status at 5, CRC-32 at 128 to 131.
            var data = new byte[142];
            data[0] = 0x12; data[1] = 0x34;
            data[5] = 1;
            data[128] = 0xCA; data[129] = 0xFE; data[130] = 0xBA; data[131] = 0xBE;
            var system = new AsSystemData();
            Assert.True(system.Unpack(data));
            Assert.Equal(0x1234, system.CPUModuleNo);
            Assert.Equal(ModuleStatus.RUN, system.CPUModuleStatus);
            Assert.Equal(0xCAFEBABE, system.UserProgChecksumCrc32);

            Assert.False(system.Unpack(new byte[141]));
            Assert.Equal("Not enough data to unpack", system.GetLastError());
            Assert.Contains("16#01A2", AsExceptionCode.GetExceptionCodeMsg(0x1A2));
        }

        [Fact]
        public void IoLinkPacketFactoryPacksIsduRequestsAndReadsAnswersAndScanStatus()
        {
            var factory = new IolinkPacketFactory();
            // The same bytes as the read request built by IsduCommunicateInfo in the next test.
            Assert.Equal(new byte[] { 0x0A, 8, 1, 1, 0, 0x10, 0, 0x12 }, factory.ReadPack(1, 0x10, 0));
            var read = factory.IsduReadUnpackResult(new byte[] { 0x0B, 7, 1, 3, 0xAA, 0xBB, 0 }, 2);
            Assert.True(read.Result);
            Assert.Equal(new byte[] { 0xAA, 0xBB }, read.ReturnValue);
            // On a refused read the two error bytes come back in ReturnValue, with Result false.
            var refused = factory.IsduReadUnpackResult(new byte[] { 0x0B, 5, 1, 4, 0x80, 0x11, 0 }, 0);
            Assert.False(refused.Result);
            Assert.Equal(new byte[] { 0x80, 0x11 }, refused.ReturnValue);

            Assert.Equal(new byte[] { 0, 0x0F }, factory.ScanPack(4));
            // Two bits per port from the low end of 0x24 (0010 0100): 00, 01, 10 give NotFinished,
            // HasDevice, HasntDevice.
            Assert.Equal(new List<ScanDeviceStatus> { ScanDeviceStatus.NotFinished, ScanDeviceStatus.HasDevice, ScanDeviceStatus.HasntDevice },
                factory.ScanUnpack(new byte[] { 0, 0x24 }, 3).Select(x => x.DeviceStatus).ToList());
        }

        [Fact]
        public void IoLinkIsduInfoBuildsReadAndWriteRequestsAndReadsTheAnswer()
        {
            var read = new IsduCommunicateInfo(0, 1, 1, 1, 0x10, 0, 2);
            Assert.Equal(new byte[] { 0x0A, 8, 1, 1, 0, 0x10, 0, 0x12 }, read.GetIsduRequest().ReturnValue);
            read.SetIsduResult(new byte[] { 0x0B, 7, 1, 3, 0xAA, 0xBB, 0 });
            Assert.Equal(IsduCommunicateStatus.E_ISDUANS_READPOS, read.IsduResult.IsduAnswer);
            Assert.Equal(new byte[] { 0xAA, 0xBB }, read.IsduResult.DataArray);

            var write = new IsduCommunicateInfo(0, 1, 1, 1, 0x10, 0, new byte[] { 1, 2 });
            // Two data bytes make the length 10 instead of 8, and byte 3 is 0 for a write where a
            // read has 1.
            Assert.Equal(new byte[] { 0x0A, 10, 1, 0, 0, 0x10, 0, 1, 2, 0x12 }, write.GetIsduRequest().ReturnValue);
            Assert.Equal(108, new DeviceSetting(1) { ProductId = "Sensor" }.Packet().ReturnValue.Length);
        }

        [Fact]
        public void EzConfigPacksAScanAndReadsTheReplyTheErrorAndAShortFrame()
        {
            var factory = new EzPacketFactory();
            factory.SetScanFuncParam();
            var request = factory.Pack();
            Assert.Equal(36, request.Length);
            Assert.Equal(new byte[] { 4, 5, 0, 1, 0, 0, 0, 0, 0, 1 }, request.Take(10));

            // The reply is the 36-byte header followed by a 64-byte appended frame.
            var reply = request.Concat(new byte[64]).ToArray();
            reply[9] = 2;                  // SCAN_UP_CMD
            reply[10] = 0x02; reply[15] = 7; // MAC 02-00-00-00-00-07
            reply[36 + 36] = 192; reply[36 + 37] = 168; reply[36 + 38] = 1; reply[36 + 39] = 5;
            Assert.True(factory.UnPack(reply));
            Assert.Equal(0xC0A80105, factory.ResponseBlock.AppendedFrame_Basic.Dev_Ip_Addr);
            Assert.Equal(new byte[] { 2, 0, 0, 0, 0, 7 }, factory.ResponseBlock.Header.Mac_Address);

            reply[8] = 1; reply[9] = 0;      // operate code 0x0100: an exception code
            // An exception reply is checked on the header alone, with no appended frame.
            Assert.False(factory.UnPack(reply.Take(36).ToArray()));
            Assert.Contains("16#0100", factory.GetLastError());
            Assert.False(factory.UnPack(new byte[10]));
            Assert.Equal("Not enough data to unpack", factory.GetLastError());
        }

        [Fact]
        public void QipForwardPacksTheCipPathAndExceptionCodesHaveTexts()
        {
            var command = new EipForwardCmd(1, 0x0E, 3, 0x20, 0xF5, 0x24, 1, 0x30, 5);
            Assert.Equal(new byte[] { 0, 1, 0, 0x0E, 0, 3, 0, 0x20, 0, 0, 0, 0xF5, 0, 0x24, 0, 0, 0, 1, 0, 0x30, 0, 0, 0, 5, 0, 1, 0xAA },
                command.Pack(new byte[] { 0xAA }, 1));
            // Unpack takes only DataByteLength bytes, and the trailing 9s are ignored.
            command.ResponseBlock.DataByteLength = 2;
            Assert.True(command.Unpack(new byte[] { 7, 8, 9, 9, 9 }));
            Assert.Equal(new byte[] { 7, 8 }, command.ResponseBlock.Data);
            Assert.False(command.Unpack(new byte[4]));

            Assert.Equal("Illegal Data Address", new QipExceptionCode().GetExceptionCodeMsg(199, 2));
            // Codes without a text fall back to this message, with both codes in hex.
            Assert.Equal("Unknown Function Code: 0x05, Exception Code: 0x01", new QipExceptionCode().GetExceptionCodeMsg(5, 1));
        }

        [Fact]
        public void Dnp3PacksItsSessionsAndPadsToTheMaximumCount()
        {
            var exchange = new Dnp3PackedDataExchange(2, 0x10, 1, "dnp3") { OpMode = 1 };
            exchange.Dnp3DataExchangeSessions.Add(new Dnp3PackedDataExchangeSession { Enable = 1, RemoteSessionNumber = 2, RemoteNodeNumber = 0x0A0B0C0D, LocalStartAddress = 0x01020304 });
            var packed = exchange.Pack();
            Assert.Equal(ProtocolType.PackedPro, exchange.ProtocolType);
            Assert.Equal(46, packed.Length);
            // The single session lies at bytes 4 to 23; its 32-bit fields are big-endian.
            Assert.Equal(new byte[] { 0, 1, 0, 1, 0, 1, 0, 2, 0, 0, 0, 0, 0x0A, 0x0B, 0x0C, 0x0D, 0, 0, 0, 0, 1, 2, 3, 4 }, packed.Take(24));
            // Unused session space is zero-filled up to the fixed 46-byte length.
            Assert.All(packed.Skip(24), b => Assert.Equal(0, b));

            var session = new Dnp3PackedDataExchangeSession();
            session.Unpack(packed.Skip(4).Take(20).ToArray());
            Assert.Equal(0x01020304u, session.LocalStartAddress);
        }

        [Fact]
        public void EtherNetIpErrorCodesGetTheirTextAndCode()
        {
            var misc = ErrorCode.GetErrorMessageByErrorCode(0x031C, DataExchangeRemoteRowType.AsRtu);
            Assert.NotNull(misc);
            Assert.Equal(PLC.Language.EthernetIpErrorCode.ResourceManager.GetString("ErrorCode_031C_ASRTU"), misc);
            // A code with no text of its own gets the generic message with the code as 16#xxxx.
            Assert.Equal(PLC.Language.EthernetIpErrorCode.UndefinedException + " (16#0100)", ErrorCode.GetErrorMessageByErrorCode(0x0100, DataExchangeRemoteRowType.PLC));
        }
    }
}
