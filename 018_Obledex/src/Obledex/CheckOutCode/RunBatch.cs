/*
 * Runs a command string as a temporary hidden batch file and collects the lines it prints. Execute
 * writes the command to ~Temp.bat in the chosen folder and starts it with standard output and
 * error redirected. Each received line goes through LogData, which may add a timestamp, appends
 * the line to a shared static list and passes it to the registered notify callback. The list and
 * the timestamp flag are static, so each call replaces the previous call's state, and concurrent
 * calls would share them. The list is returned after the process exits, or null if any step
 * throws, and the batch file is deleted in both cases.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;

namespace Obledex.CheckOutCode
{
    /// <summary>
    /// 執行Bat命令
    /// </summary>
    public class RunBatch
    {
        /// <summary>
        /// The name is fixed, so runs in the same folder reuse and overwrite one file.
        /// </summary>
        private static readonly string _batchFileName = "~Temp.bat";
        private static List<string> _receiveMsg = new List<string>();
        /// <summary>
        /// Set on every Execute call and read by LogData for each line.
        /// </summary>
        private static bool _hasLogDataTime = true;
        private static Action<string> _notify = null;

        // Output and error lines arrive on two threads at once, and the list takes one at a time.
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static void LogData(string msg)
        {
            // Blank lines are dropped, as is the null Data raised when a redirected stream closes.
            if (string.IsNullOrWhiteSpace(msg))
            {
                return;
            }

            if (_hasLogDataTime)
            {
                var value = "[" + (DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")) + "]";
                _receiveMsg.Add(value + msg + Environment.NewLine);
            }
            else
            {
                _receiveMsg.Add(msg + Environment.NewLine);
            }
            // Passes the entry just added, with its timestamp and trailing newline.
            _notify?.Invoke(_receiveMsg[_receiveMsg.Count - 1]);
        }

        private static void DoSomething(object sender, DataReceivedEventArgs e)
        {
            LogData(e.Data);
        }

        private static void DoSomethingHorrible(object sender, DataReceivedEventArgs e)
        {
            LogData(e.Data);
        }

        private static void Exited(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 提供外部註冊改變通知
        /// </summary>
        /// <param name="notify">通知</param>
        public static void RegisterLogChangedNotify(Action<string> notify)
        {
            _notify = notify;
        }

        /// <summary>
        /// 執行Cmd 命令
        /// </summary>
        /// <param name="command">寫入批次檔的指令內容</param>
        /// <param name="outputLogPeth">lg 路路徑 若為空則 DefaultPath = Directory.GetCurrentDirectory(); </param>
        /// <param name="hasLogDataTime">是否在印出字串裡面加入時間</param>
        public static List<string> Execute(string command, string outputLogPeth, bool hasLogDataTime = true)
        {
            try
            {
                _hasLogDataTime = hasLogDataTime;

                if (string.IsNullOrWhiteSpace(outputLogPeth))
                {
                    outputLogPeth = Directory.GetCurrentDirectory();
                }

                // Paths are built by plain concatenation, so a trailing separator is required.
                if (outputLogPeth.Substring(outputLogPeth.Length - 1, 1) != Path.DirectorySeparatorChar.ToString())
                {
                    outputLogPeth += Path.DirectorySeparatorChar;
                }

                if (!Directory.Exists(outputLogPeth))
                {
                    Directory.CreateDirectory(outputLogPeth);
                }

                // A new list on each run, so a list returned by an earlier call is not appended
                // to.
                _receiveMsg = new List<string>();

                // 檢查批次檔是否存在
                if (File.Exists(outputLogPeth + _batchFileName))
                {
                    File.Delete(outputLogPeth + _batchFileName);
                }

                File.WriteAllText(outputLogPeth + _batchFileName, command);
                var file = new FileInfo(outputLogPeth + _batchFileName);
                // Hidden so the temporary script stays out of normal folder listings while it
                // exists.
                file.Attributes |= FileAttributes.Hidden;

                var processStartInfo = new ProcessStartInfo(outputLogPeth + _batchFileName)
                {
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    UseShellExecute = false,
                    CreateNoWindow = true
                };

                // Off Windows the batch text runs in sh, with globbing off as cmd has none.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    // The path is quoted so folders with spaces still form a single argument.
                    processStartInfo.Arguments = "-f \"" + processStartInfo.FileName + "\"";
                    processStartInfo.FileName = "sh";
                }

                var process = new Process { EnableRaisingEvents = true, StartInfo = processStartInfo };
                process.OutputDataReceived += DoSomething;
                process.ErrorDataReceived += DoSomethingHorrible;
                process.Exited += Exited;

                process.Start();
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();

                // With asynchronous reads, the parameterless wait also waits for both streams to
                // end, so the list is complete when it is returned.
                process.WaitForExit();
                return _receiveMsg;
            }
            catch (Exception)
            {
                // Any failure, including a failed start or directory creation, yields null instead
                // of a partial list.
                return null;
            }
            finally {
                // Runs after both the return and the catch.
                File.Delete(outputLogPeth + _batchFileName);
            }
        }
    }
}
