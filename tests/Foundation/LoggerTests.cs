using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Obledex.PLC.Common.Logger;
using Obledex.PLC.Define.Enum;
using Xunit;

namespace Obledex.Tests.Foundation
{
    public class LoggerTests
    {
        [Fact]
        public void LogLineReadsBackInTheOutputPaneFieldLayout()
        {
            var dir = ProgramRunner.TempDir();
            Log.ChangeDirectory(dir);
            try
            {
                // Both Environment.NewLine and a literal CRLF are stored as the escaped text \r\n,
                // so an entry stays on one line.
                Log.Warn("first" + Environment.NewLine + "second\r\nthird");
                // A whitespace-only Info entry must not change the last Warn message.
                Log.Info("  ");
                Assert.Equal("first\\r\\nsecond\\r\\nthird", Log.GetLastMessage(Level.Warn));

                var line = File.ReadAllLines(Path.Combine(dir, DefaultLogger.FILE_NAME)).Single(l => l.Contains("first"));
                // Fields are split on "|***|"; fields 3 and 5 are not checked.
                var items = line.Split(new[] { "|***|" }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToArray();
                Assert.Equal(7, items.Length);
                Assert.True(ulong.TryParse(items[0], out _));
                Assert.True(DateTime.TryParse(items[1], out _));
                Assert.Equal(Process.GetCurrentProcess().Id, int.Parse(items[2]));
                Assert.Equal("WARN", items[4]);
                Assert.Equal("first\\r\\nsecond\\r\\nthird", items[6]);
            }
            finally
            {
                // Null puts the default directory back before the temp folder is deleted.
                Log.ChangeDirectory(null);
                Directory.Delete(dir, true);
            }
        }
    }
}
