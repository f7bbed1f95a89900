using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Numerics;
using Obledex.PLC.Common.Utility;
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Common.Utility.IO;
using Obledex.PLC.Define.Enum;
using Xunit;

namespace Obledex.Tests.Foundation
{
    public class UtilityTests
    {
        [Fact]
        public void Crc16AndLrcOfKnownFrames()
        {
            // Modbus RTU "read 10 holding registers from slave 1": CRC bytes C5 CD on the wire.
            Assert.Equal(0xCDC5u, new List<byte> { 0x01, 0x03, 0x00, 0x00, 0x00, 0x0A }.CalculateCRCCheckSum());
            // With no bytes the result is the initial value, 0xFFFF.
            Assert.Equal(0xFFFFu, new List<byte>().CalculateCRCCheckSum());
            // Words 0x1234 + 0x5678 = 0x68AC, two's complement 0x9754.
            Assert.Equal((ushort)0x9754, DataConvert.CalculateLRCCheckSum(new byte[] { 0x34, 0x12, 0x78, 0x56 }));
            // The high byte of each word comes first: 0x1234 becomes 12 34.
            Assert.Equal(new byte[] { 0x12, 0x34 }, DataConvert.ConvertWordListToByteList(new List<ushort> { 0x1234 }));
            // Odd-length hex is padded at the front: "ABC" is read as 0A BC.
            Assert.Equal(new byte[] { 0x0A, 0xBC }, DataConvert.HexStringToByteArray("ABC"));
        }

        [Fact]
        public void SubnetOfAddressAndMaskAndIpByteOrder()
        {
            Assert.Equal("192.168.1.0", DataConvert.GetSubnetString("192.168.1.99", "255.255.255.0"));
            // 200 AND 128 = 128, so the subnet is 10.1.128.0.
            Assert.Equal("10.1.128.0", DataConvert.GetSubnetString("10.1.200.7", "255.255.128.0"));
            // The first octet is the most significant byte: 192 is 0xC0.
            Assert.Equal(0xC0A80105u, "192.168.1.5".IpAddressStringToUint());
            Assert.Equal("192.168.1.5", 0xC0A80105u.ToIpAddressString());
            Assert.Equal((ushort)0x3412, ((ushort)0x1234).ReverseBytes());
            Assert.Equal(0x78563412u, 0x12345678u.ReverseBytes());
            // "ab" is padded to 4 bytes and then reversed, so the zero padding ends up in front.
            Assert.Equal(new byte[] { 0, 0, (byte)'b', (byte)'a' }, "ab".ConvertToUtf8Bytes(4, true));
            // The two conversions are not inverses: 0x1234 reads as "01.23.40", while "01.23"
            // gives 0x12.
            Assert.Equal("01.23.40", DataConvert.GetDdfVersionFromLast2Bytes(0x1234));
            Assert.Equal(0x12u, DataConvert.GetDdfVersionFromString("01.23"));
        }

        [Fact]
        public void EnumFoundByKeywordAndShownByDisplayName()
        {
            // The keyword matches regardless of case.
            Assert.Equal(RegisterType.X_Coil, "x coil".GetEnumValueFromPrimaryKeyword<RegisterType>());
            // An unknown keyword throws exactly Exception, not a derived type.
            Assert.Throws<Exception>(() => "no such".GetEnumValueFromPrimaryKeyword<RegisterType>());
            Assert.Equal("%IW", RegisterType.X_Register.GetIecAliasName());
            Assert.Equal("X Register", RegisterType.X_Register.GetPrimaryKeyword());
            Assert.Equal(RegisterType.X_Coil, ((ushort)10).ChangeToEnum<RegisterType>());
            // 9999 does not fit the enum's underlying type, so the conversion overflows rather
            // than giving an undefined value.
            Assert.Throws<OverflowException>(() => 9999.ChangeToEnum<RegisterType>());
            // Display names come from 015's resources.
            Assert.Equal("Power", DetailModuleType.Power.GetDisplayName());
            Assert.Equal("LC Wizard", ExternalExecute.Soft.LC_WIZARD.GetDisplayName());
        }

        [Fact]
        public void NumberHelpers()
        {
            // 0b1011_0000 is 176: bit 7 is set, and bits 4 to 7 hold 0b1011 = 11.
            var value = new BigInteger(0b1011_0000);
            Assert.True(value.GetBitState(7));
            Assert.Equal(0b1011, value.GetBitRangeValue(4, 7));
            Assert.Equal("3FF0000000000000", 1.0.ToIEEE754HexString());
            // A difference of 0.5 at 100000 still counts as equal.
            Assert.True(100000.0.ToleranceEquals(100000.5));
            // The byte overload gives a fixed number of decimals, so 1.5 shows as "1.50".
            Assert.Equal("1.50", 1.5.ToString((byte)2));
        }

        [Fact]
        public void ZipAndGZipRoundTrip()
        {
            // Both an entry under a folder path and an empty entry must survive the round trip.
            var data = new Dictionary<string, byte[]> { ["a.txt"] = new byte[] { 1, 2, 3 }, ["dir/b.bin"] = new byte[0] };
            Assert.True(ZipUtility.TryZip(data, out byte[] zipped));
            Assert.True(ZipUtility.TryUnZip(zipped, out var back));
            Assert.Equal(new byte[] { 1, 2, 3 }, back["a.txt"]);
            Assert.Empty(back["dir/b.bin"]);
            // Bytes that are not a zip give false and an empty dictionary, not null.
            Assert.False(ZipUtility.TryUnZip(new byte[] { 1, 2, 3 }, out var none));
            Assert.Empty(none);
            Assert.Equal("héllo", ZipUtility.UnGZipToUTF8(ZipUtility.GZipFromUTF8("héllo")));
        }

        [Fact]
        public void IniWritesSavesAndReadsBackWithDefaultsForMissingKeys()
        {
            // The "sub" folder does not exist yet; SaveToFile has to create it.
            var path = Path.Combine(ProgramRunner.TempDir(), "sub", "a.ini");
            var ini = new Ini(path);
            Assert.False(ini.IsFileLoaded);
            ini.WriteInteger("Main", "Count", 7);
            ini.WriteString("Main", "Name", "abcdef");
            ini.WriteString("Main", "Flag", " yes ");
            ini.SaveToFile();

            var read = new Ini(path);
            Assert.True(read.IsFileLoaded);
            // Section and key names match regardless of case.
            Assert.Equal(7, read.ReadInteger("main", "COUNT", -1));
            // The last argument caps the length: "abcdef" is cut to "abc".
            Assert.Equal("abc", read.ReadString("Main", "Name", "x", 3));
            // " yes " is trimmed and read as true.
            Assert.True(read.ReadBoolean("Main", "Flag", false));
            Assert.Equal(-1, read.ReadInteger("Main", "Missing", -1));
            Assert.Equal("def", read.ReadString("Other", "Name", "def"));
            Assert.Equal(7, read.ReadAnyBasicType("Main", "Count", 0));
            read.DeleteKey("Main", "Count");
            Assert.False(read.HasKeyUnderSection("Main", "Count"));
            // With the key given twice, the later value (2) wins.
            Assert.Equal(2, Ini.LoadText("[S]\nk=1\nk=2").ReturnValue.ReadInteger("S", "k", 0));
        }

        public class Item { public int Id { get; set; } }
        public interface IShape { }
        public class Square : IShape { public int Side { get; set; } }
        /// <summary>
        /// JsonProperty makes this static field part of the JSON; see the PROJECT_FILE_VERSION
        /// check below.
        /// </summary>
        public class Drawing { [Newtonsoft.Json.JsonProperty] public static readonly string PROJECT_FILE_VERSION = "0003"; public Version Version { get; set; } public List<IShape> Shapes { get; set; } public ReferenceInt Id { get; set; } }

        [Fact]
        public void JsonKeepsVersionsAndInterfaceMembersAndAesRoundTrips()
        {
            var drawing = new Drawing { Version = new Version(1, 2, 3, 4), Shapes = new List<IShape> { new Square { Side = 5 } }, Id = new ReferenceInt(-1) };
            string json = drawing.SerializeObject(false);
            var back = json.DeserializeObject<Drawing>();
            Assert.Equal(new Version(1, 2, 3, 4), back.Version);
            // The interface list comes back as a Square, so the serializer must write type
            // information.
            Assert.Equal(5, Assert.IsType<Square>(Assert.Single(back.Shapes)).Side);
            Assert.Equal(-1, back.Id.Value);
            Assert.Equal("1.2.3.4", (string)json.DeserializeObjectByLoose<dynamic>().Version);
            Assert.Equal("0003", (string)json.DeserializeObjectByLoose<dynamic>().PROJECT_FILE_VERSION);

            Assert.True(json.TryAesEncryptToBase64String("key", out string cipher));
            Assert.NotEqual(json, cipher);
            Assert.True(cipher.TryAesDecryptFromBase64String("key", out string plain));
            Assert.Equal(json, plain);
            // A wrong key must give false, not garbled text.
            Assert.False(cipher.TryAesDecryptFromBase64String("other key", out _));
            // Input that is not Base64 gives false instead of throwing.
            Assert.False("not base64!".TryAesDecryptFromBase64String("key", out _));
        }

        [Fact]
        public void ObserversNotifyUntilSuspendedOrCleared()
        {
            var handler = new MyEventHandler<int>();
            var seen = new List<int>();
            var observer = new object();
            Assert.True(handler.Subscribe(observer, seen.Add));
            // A second subscription by the same observer is refused, and the first callback stays
            // in place.
            Assert.False(handler.Subscribe(observer, x => seen.Add(-x)));
            handler.Invoke(1);
            GlobalMyEventHandlerNotify.SuspendNotify();
            handler.Invoke(2);
            GlobalMyEventHandlerNotify.ResumeNotify();
            handler.Unsubscribe(observer);
            handler.Invoke(3);
            // 2 was raised while notifications were suspended and is not replayed on resume; 3
            // came after unsubscribing.
            Assert.Equal(new[] { 1 }, seen);

            // The port "x" cannot be parsed, so the default 502 is used.
            var info = new IpAddressInfo("192.168.0.5:x");
            Assert.Equal(502, info.Port);
            var changed = new List<string>();
            info.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            info.DisplayName = "10.0.0.1:8000";
            Assert.Equal("10.0.0.1:8000", info.DisplayName);
            // Setting DisplayName also raises PropertyChanged for Port.
            Assert.Contains(nameof(IpAddressInfo.Port), changed);
            info.ClearPropertyChangedEventHandler();
            changed.Clear();
            info.Port = 1;
            Assert.Empty(changed);

            var list = new BindingListEx<int>(new List<int> { 1, 2, 3 });
            list.Swap(0, 2);
            Assert.Equal(new[] { 3, 2, 1 }, list);
            // GetAutoId is the highest Id plus one (7 + 1 = 8), and 0 for an empty list.
            Assert.Equal(8, new List<Item> { new Item { Id = 0 }, new Item { Id = 7 } }.GetAutoId());
            Assert.Equal(0, new List<Item>().GetAutoId());
        }

        [Fact]
        public void DirectoryCopyAndRoboCopyMirrorAFolder()
        {
            var root = ProgramRunner.TempDir();
            var source = Path.Combine(root, "src");
            Path.Combine(source, "sub", "a.txt").WriteTextWheneverDirectoryExistsOrNot("A");
            File.WriteAllText(Path.Combine(source, "b.txt"), "B");
            // Read-only, so the mirror check below can show the attribute is not carried over.
            File.SetAttributes(Path.Combine(source, "b.txt"), FileAttributes.ReadOnly);

            Assert.True(DirectoryExtension.Copy(source, Path.Combine(root, "copy")));
            Assert.Equal("A", File.ReadAllText(Path.Combine(root, "copy", "sub", "a.txt")));
            // A missing source folder gives false.
            Assert.False(DirectoryExtension.Copy(Path.Combine(root, "none"), Path.Combine(root, "copy2")));

            var mirror = Path.Combine(root, "mirror");
            Path.Combine(mirror, "stale.txt").WriteTextWheneverDirectoryExistsOrNot("old");
            // RoboCopy mirrors the source, so files found only in the target are deleted.
            var result = DirectoryExtension.RoboCopy(source, mirror);
            Assert.True(result.Result && result.ReturnValue);
            Assert.False(File.Exists(Path.Combine(mirror, "stale.txt")));
            Assert.Equal("B", File.ReadAllText(Path.Combine(mirror, "b.txt")));
            Assert.False(File.GetAttributes(Path.Combine(mirror, "b.txt")).HasFlag(FileAttributes.ReadOnly));
            // Running it again over an unchanged mirror gives ReturnValue false.
            Assert.False(DirectoryExtension.RoboCopy(source, mirror).ReturnValue);

            // The root still holds the read-only b.txt, which Delete must remove as well.
            DirectoryExtension.Delete(root);
            Assert.False(Directory.Exists(root));
        }

        [Fact]
        public void DeepCloneCopiesTheWholeGraph()
        {
            var drawing = new Drawing { Shapes = new List<IShape> { new Square { Side = 1 } } };
            var copy = drawing.DeepClone();
            ((Square)copy.Shapes[0]).Side = 9;
            // Editing the copy must leave the original untouched.
            Assert.Equal(1, ((Square)drawing.Shapes[0]).Side);
            // A null source gives null.
            Assert.Null(((Drawing)null).DeepClone());
            Assert.Equal(4, new Square { Side = 4 }.MapTo<Square, Square>().Side);
        }
    }
}
