using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Obledex;
using Obledex.General.IO;
using Obledex.IO;
using Obledex.PLC.Common.Utility.IO;
using Xunit;

namespace Obledex.Tests.Comm
{
    public class FileFormatTests : IDisposable
    {
        private readonly string dir = ProgramRunner.TempDir();

        public void Dispose() { Directory.Delete(dir, true); }

        [Fact]
        public void EdsParserReadsKeysValuesAndAKeyWithoutValue()
        {
            string eds = Path.Combine(dir, "dev.eds");
            File.WriteAllText(eds, string.Join("\r\n",
                "$ comment", "[File]", "DescText = \"Test file\";",
                "[Device]", "VendCode = 0x1A;   $ vendor", "ProdName = \"Dev,One\";", "Text = \"a=b\";",
                "Empty =", "Next = 5;", "Param1 = 1,2,", "   3;", "[Params]", "P = 9", "[Other]", "X = 1;", "[Params2]", "Q = 1;"));
            var parser = new EdsParser();
            var keys = new List<string>();
            parser.ReadSection(eds, "Device", ref keys);
            Assert.Equal(new[] { "VendCode", "ProdName", "Text", "Empty", "Next", "Param1" }, keys);
            parser.ReadString(eds, "Device", "Text", "", out string text);
            Assert.Equal("a=b", text);
            // The open value of [Params] ends the section; the later [Params2] is not read as it.
            keys.Clear();
            parser.ReadSection(eds, "Params", ref keys);
            Assert.Equal(new[] { "P" }, keys);
            parser.ReadString(eds, "Device", "VendCode", "", out string vendor);
            Assert.Equal("0x1A", vendor);
            parser.ReadString(eds, "Device", "ProdName", "", out string name);
            Assert.Equal("Dev,One", name);
            parser.ReadString(eds, "Device", "Empty", "none", out string empty);
            Assert.Equal("none", empty);
            parser.ReadString(eds, "Device", "Next", "", out string next);
            Assert.Equal("5", next);
            var list = new List<string>();
            parser.ReadStringList(eds, "Device", "Param1", ref list);
            Assert.Equal(new[] { "1", "2", "3" }, list);

            // 16-bit ids are little-endian: 34 12 is 0x1234.
            Assert.True(parser.ParsePath(false, "21 34 12 25 02 01 30 03", out int classId, out int instanceId, out int attributeId));
            Assert.Equal((0x1234, 0x0102, 3), (classId, instanceId, attributeId));
        }

        [Fact]
        public void IniFileParserWritesSavesAndReadsBack()
        {
            string path = Path.Combine(dir, "a.ini");
            var ini = new IniFileParser(path);
            ini.WriteString("Net", "Mask", "255.255.255.0");
            ini.WriteInteger("Net", "Count", 3);
            ini.WriteBoolean("Net", "On", true);
            ini.WriteMultiKey("Blob", "b", new byte[] { 1, 0xAB, 0xFF }, 3);
            ini.SaveToFile();
            Assert.Contains("Mask=255.255.255.0", File.ReadAllText(path));

            var read = new IniFileParser(path);
            Assert.True(read.LoadFile());
            Assert.Equal("255.255.255.0", read.ReadString("Net", "Mask"));
            Assert.Equal("255.", read.ReadString("Net", "Mask", "", 4));
            Assert.Equal(3, read.ReadInteger("Net", "Count", 0));
            Assert.True(read.ReadBoolean("Net", "On", false));
            Assert.Equal(7, read.ReadInteger("Net", "Missing", 7));
            var blob = new byte[8];
            Assert.Equal(3, read.ReadMultiKey("Blob", "b", ref blob, false));
            Assert.Equal(new byte[] { 1, 0xAB, 0xFF }, new[] { blob[0], blob[1], blob[2] });
            Assert.False(new IniFileParser(Path.Combine(dir, "none.ini")).LoadFile());
        }

        [Fact]
        public void CsvTableRoundTrips()
        {
            string path = Path.Combine(dir, "t.csv");
            var table = new Dictionary<int, IList<string>>
            {
                { 0, new List<string> { "mac", "ip" } },
                { 1, new List<string> { "001122334455", "127.0.0.5" } }
            };
            new Csv().Writer(table, path);
            var read = new Dictionary<int, IList<string>>();
            new Csv().Read(path, read);
            Assert.Equal(table, read);

            var points = new List<System.Windows.Point> { new System.Windows.Point(1, 2.5) };
            new Csv(new List<char> { ';' }).Writer(points, path);
            var readPoints = new List<System.Windows.Point>();
            new Csv(new List<char> { ';' }).Read(path, readPoints);
            Assert.Equal(points, readPoints);
        }

        [Serializable]
        public class Sample
        {
            public string Name { get; set; }
            public int[] Values { get; set; }
        }

        [Fact]
        public void SerializationRoundTripsXmlAndBinaryInMemoryAndFiles()
        {
            var sample = new Sample { Name = "a<b", Values = new[] { 1, 2 } };
            var xml = Serialization.DeserializeXML<Sample>(Serialization.SerializeXML(sample));
            Assert.Equal(sample.Values, xml.Values);
            Assert.Equal("a<b", xml.Name);
            Assert.Null(Serialization.DeserializeXML<Sample>("not xml"));

            Assert.Equal("a<b", Serialization.DeserializeBinary<Sample>(Serialization.SerializeBinary(sample)).Name);
            // Only types that T can hold are created.
            Assert.Null(Serialization.DeserializeBinary<object>(Serialization.SerializeBinary(new Version(1, 2))));

            string file = Path.Combine(dir, "s.xml");
            Serialization.SerializeXMLFile(sample, file);
            Assert.Equal(sample.Values, Serialization.DeserializeXMLFile<Sample>(file).Values);
            Serialization.SerializeBinaryFile(sample, file);
            Assert.Equal("a<b", Serialization.DeserializeBinaryFile<Sample>(file).Name);
            Assert.Null(Serialization.DeserializeBinaryFile<Sample>(Path.Combine(dir, "none")));
        }
    }
}
