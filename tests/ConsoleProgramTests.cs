using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// Windows Forms under Mono does not take forms on several threads at once: the tests run one by one.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obledex.Tests
{
    /// <summary>Runs a built console program under Mono as a user would, with its stand-ins on PATH.</summary>
    internal static class ProgramRunner
    {
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "..", "..", "..", ".."));

        public static (int code, string output) Run(string exe, string args, string workDir, params (string name, string value)[] env)
        {
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppContext.BaseDirectory, exe) + "\" " + args)
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = workDir
            };
            info.EnvironmentVariables["PATH"] = Path.Combine(Root, "stubs", "msiexec") + ":" + Path.Combine(Root, "stubs", "devcon") + ":" + Environment.GetEnvironmentVariable("PATH");
            foreach (var (name, value) in env) info.EnvironmentVariables[name] = value;
            using (var p = Process.Start(info))
            {
                var output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                return (p.ExitCode, output);
            }
        }

        public static string TempDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), "obledex-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
