using Obledex.PLC.Common.Utility.IO;

namespace Obledex.IO
{
    /// <summary>
    /// An INI file read and written in the manner of the Windows profile API: each Write goes to
    /// the file at once, and each read sees what the file holds.
    /// </summary>
    public class Ini
    {
        private readonly IniFileParser parser;

        public Ini(string path)
        {
            this.parser = new IniFileParser(path);
            this.parser.LoadFile();
        }

        public void Write(string section, string key, string value)
        {
            this.parser.WriteString(section, key, value ?? "");
            this.parser.SaveToFile();
        }

        public string ReadString(string section, string key, string defaultValue, int size)
        {
            return this.parser.ReadString(section, key, defaultValue, size);
        }
    }
}
