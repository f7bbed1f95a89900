/*
 * Finds, starts, detects and closes external engineering tools listed in Soft. Install locations
 * come from the machine registry's App Paths keys or from Tools subfolders beside the running
 * executable. Run dispatches to a per-tool launcher that builds the path and calls RunSoft, or
 * RunSoft2 for DeviceNet Builder, optionally calling back when the tool exits. Running tools are
 * found by process name through SoftToProcessName, which knows only seven tools and throws for the
 * rest, so IsOpenAny catches that exception. The class holds no changing state.
 */
using Microsoft.Win32;

using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

using Vanara.PInvoke;

using static Vanara.PInvoke.Kernel32;

namespace Obledex.PLC.Common.Utility
{
    public static class ExternalExecute
    {
        /// <summary>
        /// Process names are without ".exe". IsOpenedProcess matches them as substrings, while
        /// Close, through Process.GetProcessesByName, needs an exact name.
        /// </summary>
        private static readonly string PROCESS_NAME_ECAT_BUILDER = "ECAT Builder";
        private static readonly string PROCESS_NAME_EIP_BUILDER = "EIP Builder";
        private static readonly string PROCESS_NAME_DEVICENET_BUILDER = "DeviceNet Builder";
        private static readonly string PROCESS_NAME_DCISOFT = "DCISoft";
        private static readonly string PROCESS_NAME_SCMSOFT = "SCMSoft";
        private static readonly string PROCESS_NAME_CANOPEN_BUILDER = "CANopen Builder";
        private static readonly string PROCESS_NAME_ENCONFIG = "EnConfigLauncher";
        /// <summary>
        /// In App Paths keys the default value holds the executable's full path and the Path value
        /// its folder. SCMSoft is looked for in DCISoft's folder, and CANopen Builder in a
        /// subfolder of ISPSoft's.
        /// </summary>
        private static readonly string REGISTRY_SYCONNET = @"Software\MicroSoft\Windows\CurrentVersion\App Paths\Syconu.exe";
        private static readonly string REGISTRY_DCISOFT = @"Software\MicroSoft\Windows\CurrentVersion\App Paths\DCISoft.exe";
        private static readonly string REGISTRY_ECAT_BUILDER = @"Software\MicroSoft\Windows\CurrentVersion\App Paths\ECATBuilder.exe";
        private static readonly string REGISTRY_DEVICENET_BUILDER = @"Software\MicroSoft\Windows\CurrentVersion\App Paths\DeviceNetBuilder.EXE";
        private static readonly string REGISTRY_EIP_BUILDER = @"Software\MicroSoft\Windows\CurrentVersion\App Paths\EIPBuilder.exe";
        private static readonly string REGISTRY_ISP = @"Software\MicroSoft\Windows\CurrentVersion\App Paths\NewISPSoft.exe";

        /// <summary>
        /// Run handles 11 of the members, IsInstalled 8 and SoftToProcessName 7. For LC_WIZARD,
        /// FIRMWARE_UPDATE_TOOL and ISPSOFT, Run throws NotImplementedException.
        /// </summary>
        public enum Soft
        {
            [Display(Name = "DCISoft")]
            DCISOFT,

            [Display(Name = "ECAT Builder")]
            ECAT_BUILDER,

            [Display(Name = "DeviceNet Builder")]
            DEVICENET_BUILDER,

            [Display(Name = "EIP Builder")]
            EIP_BUILDER,

            [Display(Name = "CANopen Builder")]
            CANOPEN_BUILDER,

            [Display(Name = "SCMSoft")]
            SCMSOFT,

            [Display(Name = "EN Configuration")]
            ENCONFIG,

            [Display(Name = "SYCON.net")]
            SYCONNET,

            [Display(ResourceType = typeof(Localizable), Name = "LcWizard")]
            LC_WIZARD,

            [Display(ResourceType = typeof(Localizable), Name = "FirmwareUpdateTool")]
            FIRMWARE_UPDATE_TOOL,

            [Display(Name = "ISPSoft")]
            ISPSOFT,

            [Display(Name = "Ping Test Tool")]
            PingTestTool,

            [Display(Name = "IP Manager Tool")]
            IpManagerTool,

            [Display(Name = "Dhcp Server")]
            DhcpServer,
        }

        #region Public Methods

        /// <summary>
        /// check dot net 4.0 installed or not
        /// 參考資料: https://msdn.microsoft.com/en-us/library/hh925568(v=vs.110).aspx#how_to_determine_which_versions_are_installed
        /// 這社群非常實用: https://stackoverflow.com/questions/11905111/detecting-dot-net-framework-4-5-installed-how-are-they-different
        /// </summary>
        /// <returns></returns>
        public static bool IsDotNet4Installed()
        {
            // Reports true if either the Client or the Full v4 key has Install set to the
            // integer 1.
            bool isInstalled = false;
            // Fills the v4 part of both key paths; no other framework version is probed.
            int releaseKey = 4;

            if (!isInstalled)
            {
                // Checking the version using >= will enable forward compatibility,
                // however you should always compile your code on newer versions of
                // the framework to ensure your app works the same.

                // Default Path : "Software\Microsoft\NET Framework Setup\NDP\v4\Client"
                var keyPathClient = $@"Software\Microsoft\NET Framework Setup\NDP\v{releaseKey}\Client";

                // Client is checked first and Full only when Client gave no 1; a missing key or a
                // non-integer value counts as not installed.
                isInstalled |= CheckRegValueEqual1(keyPathClient, "Install");
            }

            if (!isInstalled)
            {
                // Checking the version using >= will enable forward compatibility,
                // however you should always compile your code on newer versions of
                // the framework to ensure your app works the same.
                // Default Path : "Software\Microsoft\NET Framework Setup\NDP\v4\Full"

                var keyPathFull = $@"Software\Microsoft\NET Framework Setup\NDP\v{releaseKey}\Full";
                isInstalled |= CheckRegValueEqual1(keyPathFull, "Install");
            }

            return isInstalled;
        }

        /// <summary>
        /// Locates each tool the same way its Run launcher does and also requires the file to
        /// exist; an empty registry value or an unlisted member returns false.
        /// </summary>
        public static bool IsInstalled(Soft soft)
        {
            string path = string.Empty;

            switch (soft)
            {
                case Soft.EIP_BUILDER:
                    path = GetRegisterValue(REGISTRY_EIP_BUILDER, "Path");
                    if (string.IsNullOrWhiteSpace(path)) return false;
                    return File.Exists(Path.Combine(path, "EIP Builder.exe"));

                case Soft.ECAT_BUILDER:
                    path = GetRegisterValue(REGISTRY_ECAT_BUILDER, "Path");
                    if (string.IsNullOrWhiteSpace(path)) return false;
                    return File.Exists(Path.Combine(path, "ECAT Builder.exe"));

                case Soft.ENCONFIG:
                    path = GetEnconfigLauncherPath();
                    if (string.IsNullOrWhiteSpace(path)) return false;
                    return File.Exists(path);

                case Soft.CANOPEN_BUILDER:
                    // Registry value names are case-insensitive, so "path" and "Path" read the
                    // same value.
                    path = GetRegisterValue(REGISTRY_ISP, "path");
                    if (string.IsNullOrWhiteSpace(path)) return false;
                    return File.Exists(Path.Combine(path, "CANopenBuilder", "CANopen Builder.exe"));

                case Soft.DEVICENET_BUILDER:
                    path = GetRegisterValue(REGISTRY_DEVICENET_BUILDER, "path");
                    if (string.IsNullOrWhiteSpace(path)) return false;
                    return File.Exists(Path.Combine(path, @"DeviceNet Builder.exe"));

                case Soft.SCMSOFT:
                    path = GetRegisterValue(REGISTRY_DCISOFT, "Path");
                    if (string.IsNullOrWhiteSpace(path)) return false;
                    return File.Exists(Path.Combine(path, "SCMSoft.exe"));

                case Soft.DCISOFT:
                    // A null value name reads the key's default value, which here is the
                    // executable's full path.
                    path = GetRegisterValue(REGISTRY_DCISOFT, null);
                    if (string.IsNullOrWhiteSpace(path)) return false;
                    return File.Exists(path);

                case Soft.SYCONNET:
                    path = GetRegisterValue(REGISTRY_SYCONNET, null);
                    if (string.IsNullOrWhiteSpace(path)) return false;
                    return File.Exists(path);
                default:
                    return false;
            }
        }

        public static bool IsOpened(Soft soft)
        {
            var processName = SoftToProcessName(soft);
            var b = IsOpenedProcess(processName);

            return b;
        }

        /// <summary>
        /// Kills every process whose name equals the tool's process name; a tool with no process
        /// name throws NotImplementedException.
        /// </summary>
        public static void Close(Soft soft)
        {
            var name = SoftToProcessName(soft);

            foreach (Process kp in Process.GetProcessesByName(name))
            {
                kp.Kill();
            }
        }

        /// <summary>
        /// action runs after the started tool exits. When a launcher finds no path or file, nothing
        /// starts and action is never called, except that a failed DeviceNet Builder start calls it
        /// at once.
        /// </summary>
        public static void Run(Soft soft, string argument = "", Action action = null)
        {
            switch (soft)
            {
                case Soft.CANOPEN_BUILDER: RunCanopenBuilder(argument, action); break;
                case Soft.DCISOFT: RunDciSoft(argument, action); break;
                case Soft.DEVICENET_BUILDER: RunDevicenetBuilder(argument, action); break;
                case Soft.ECAT_BUILDER: RunEcatBuilder(argument, action); break;
                case Soft.EIP_BUILDER: RunEipBuilder(argument, action); break;
                case Soft.SCMSOFT: RunScmsoft(argument, action); break;
                case Soft.ENCONFIG: RunEnconfig(argument, action); break;
                case Soft.SYCONNET: RunSyconnet(argument, action); break;
                case Soft.PingTestTool: RunPingTestTool(argument, action); break;
                case Soft.IpManagerTool: RunIpManager(argument, action); break;
                case Soft.DhcpServer: RunDhcpServer(argument, action); break;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Walks every Soft member, so the process list is read once for each tool that has a
        /// process name.
        /// </summary>
        public static bool IsOpenAny()
        {
            foreach (Soft i in Enum.GetValues(typeof(Soft)))
            {
                try
                {
                    if (IsOpened(i))
                        return true;
                }
                catch (NotImplementedException)
                {
                    // no process name is known for this tool
                }
            }

            return false;
        }

        #endregion Public Methods

        #region Private Methods

        private static string GetEnconfigLauncherPath()
        {
            // MainModule is the running executable, so the launcher is looked for beside the
            // program, not in the current working directory.
            var path = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            var filePath = Path.Combine(path, @"Tools\EnConfigLauncher\EnConfigLauncher.exe");
            return filePath;
        }

        //here we show how to open EN configuration
        private static void RunEnconfig(string argument = "", Action action = null)
        {
            var path = GetEnconfigLauncherPath();
            RunSoft(path, argument, action);
        }

        private static bool IsOpenedProcess(string processName)
        {
            foreach (Process kp in Process.GetProcesses())
            {
                // A substring match, so any process whose name contains the tool name counts as
                // open. Under Mono the name is read only when asked, and a process that has exited
                // since the listing throws: it is not open.
                try
                {
                    if (kp.ProcessName.Contains(processName))
                        return true;
                }
                catch (InvalidOperationException)
                {
                }
            }

            return false;
        }

        private static void KillProcess(string processName)
        {
            foreach (Process kp in Process.GetProcessesByName(processName))
            {
                kp.Kill();
            }

            Thread.Sleep(200);
        }

        private static void RunSoft(string path, string argument = "", Action action = null, bool runas = false)
        {
            // An empty path starts nothing, and the callback never runs.
            if (string.IsNullOrWhiteSpace(path))
                return;

            Process sf = new Process();

            var info = new ProcessStartInfo
            {
                WorkingDirectory = Path.GetDirectoryName(path),
                FileName = path,
                Arguments = argument,
                UseShellExecute = false,
            };

            // The "runas" verb is only honored through the shell, so elevation switches
            // UseShellExecute on and Windows shows its elevation prompt.
            if (runas)
            {
                info.UseShellExecute = true;
                info.Verb = "runas";
            }

            // Exited is raised only when EnableRaisingEvents is true, and the handler then runs on
            // a thread-pool thread, not the caller's.
            if (action != null)
            {
                sf.EnableRaisingEvents = true;
                sf.Exited += (s, e) => action();
            }

            sf.StartInfo = info;
            // Start throws when the file cannot be started, e.g. when it does not exist; nothing
            // here catches it.
            sf.Start();
        }

        private static void RunSoft2(string path, string argument = "", Action action = null)
        {
            // Starts the child through Win32 CreateProcess rather than Process, so creation flags
            // can be passed.
            var pi = new SafePROCESS_INFORMATION();
            var si = new STARTUPINFO();
            var pSec = new SECURITY_ATTRIBUTES();
            var tSec = new SECURITY_ATTRIBUTES();
            // Win32 expects nLength to hold the structure's size in bytes.
            pSec.nLength = System.Runtime.InteropServices.Marshal.SizeOf(pSec);
            tSec.nLength = System.Runtime.InteropServices.Marshal.SizeOf(tSec);
            // CreateProcess may write into the command-line buffer, hence a StringBuilder. The
            // quoted path is repeated as the first token so the child sees its own name there.
            var cmdBuilder = new System.Text.StringBuilder($"\"{path}\" {argument}");

            // The child leaves the caller's job object, does not inherit its error mode and gets
            // its own console. Its main thread stays suspended until ResumeThread below.
            CREATE_PROCESS cpFlags = CREATE_PROCESS.CREATE_BREAKAWAY_FROM_JOB | CREATE_PROCESS.CREATE_DEFAULT_ERROR_MODE |
                        CREATE_PROCESS.CREATE_NEW_CONSOLE | CREATE_PROCESS.CREATE_SUSPENDED;

            bool bProcessCreated = CreateProcess(path, cmdBuilder, pSec, tSec, false,
                   cpFlags, null, null, ref si, out pi);

            if (bProcessCreated)//千萬要注意 WaitForSingleObject 要在 ResumeThread後面，否則會死當，流程如下
            {
                var hProcess = pi.hProcess;
                var hThread = pi.hThread;

                var dwProcessId = pi.dwProcessId;

                ResumeThread(hThread);

                //以下Thread會等到子程式運行結束才結束
                if (action != null)
                {
                    // The wait runs on the thread pool, so RunSoft2 returns at once and action
                    // runs on that thread after the child ends.
                    Task.Run(() =>
                    {
                        WaitForSingleObject(hProcess, INFINITE);
                        action();
                    });
                }
            }
            else
            {
                Debug.Fail("bProcessCreated == false");
                // On failure the callback still runs, immediately and on the caller's thread, so
                // anyone waiting for it is released.
                action?.Invoke();
            }
        }

        /// <summary>
        /// Only seven tools map to a process name; every other member throws
        /// NotImplementedException, which IsOpened passes on to its caller.
        /// </summary>
        private static string SoftToProcessName(Soft soft)
        {
            switch (soft)
            {
                case Soft.CANOPEN_BUILDER: return PROCESS_NAME_CANOPEN_BUILDER;
                case Soft.DCISOFT: return PROCESS_NAME_DCISOFT;
                case Soft.DEVICENET_BUILDER: return PROCESS_NAME_DEVICENET_BUILDER;
                case Soft.ECAT_BUILDER: return PROCESS_NAME_ECAT_BUILDER;
                case Soft.EIP_BUILDER: return PROCESS_NAME_EIP_BUILDER;
                case Soft.SCMSOFT: return PROCESS_NAME_SCMSOFT;
                case Soft.ENCONFIG: return PROCESS_NAME_ENCONFIG;
                default: throw new NotImplementedException();
            }
        }

        private static void RunDciSoft(string argument = "", Action action = null)
        {
            var path = GetRegisterValue(REGISTRY_DCISOFT, null);
            if (!string.IsNullOrWhiteSpace(path))
                RunSoft(path, argument, action);
        }

        private static void RunSyconnet(string argument = "", Action action = null)
        {
            var path = GetRegisterValue(REGISTRY_SYCONNET, null);
            if (!string.IsNullOrWhiteSpace(path))
                RunSoft(path, argument, action, true);
        }

        private static void RunEipBuilder(string argument = "", Action action = null)
        {
            ////HOW TO: EIP Builder.exe acccept argument as "RemoteComIp=10.10.25.200&LocalComIp=10.10.25.100&ProductIndex=1"
            var path = GetRegisterValue(REGISTRY_EIP_BUILDER, "Path");
            // The argument is wrapped in double quotes so text with spaces or '&' reaches the tool
            // as a single argument.
            if (!string.IsNullOrWhiteSpace(path))
                RunSoft(Path.Combine(path, "EIP Builder.exe"), $"\"{argument}\"", action);
        }

        private static void RunEcatBuilder(string argument = "", Action action = null)
        {
            var path = GetRegisterValue(REGISTRY_ECAT_BUILDER, "Path");
            if (!string.IsNullOrWhiteSpace(path))
                RunSoft(Path.Combine(path, "ECAT Builder.exe"), $"\"{argument}\"", action);
        }

        private static void RunScmsoft(string argument = "", Action action = null)
        {
            var path = GetRegisterValue(REGISTRY_DCISOFT, "Path");

            RunSoft(Path.Combine(path, "SCMSoft.exe"), $"\"{argument}\"", action);
        }

        private static void RunDevicenetBuilder(string argument = "", Action action = null)
        {
            var path = GetRegisterValue(REGISTRY_DEVICENET_BUILDER, "path");
            // DeviceNet Builder is the only tool started through RunSoft2 and CreateProcess.
            RunSoft2(Path.Combine(path, @"DeviceNet Builder.exe"), $"\"{argument}\"", action);
        }

        private static void RunCanopenBuilder(string argument = "", Action action = null)
        {
            var path = GetRegisterValue(REGISTRY_ISP, "path");
            var cobName = Path.Combine(path, "CANopenBuilder");
            RunSoft(Path.Combine(cobName, "CANopen Builder.exe"), $"\"{argument}\"", action);
        }

        private static void RunPingTestTool(string argument = "", Action action = null)
        {
            var path = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            var filePath = Path.Combine(path, @"Tools\PingTestTool\PingTest.exe");

            // Bundled tools start only if their file exists beside the program; otherwise nothing
            // starts and action is not called.
            if (File.Exists(filePath))
                RunSoft(filePath, argument, action);
        }

        private static void RunDhcpServer(string argument = "", Action action = null)
        {
            var path = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            // DhcpServer starts IPManager.exe from the DHCPServer folder, while IpManagerTool
            // starts IpSettingTool.exe.
            var filePath = Path.Combine(path, @"Tools\DHCPServer\IPManager.exe");

            if (File.Exists(filePath))
                RunSoft(filePath, argument, action);
        }

        private static void RunIpManager(string argument = "", Action action = null)
        {
            var path = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            var filePath = Path.Combine(path, @"Tools\IpSettingTool\IpSettingTool.exe");

            if (File.Exists(filePath))
                RunSoft(filePath, argument, action);
        }

        private static bool CheckRegValueEqual1(string regKeyName, string regValueName)
        {
            // Registry.LocalMachine opens the view that matches the process bitness, so a 32-bit
            // process reads the WOW6432Node keys on 64-bit Windows.
            using (var key = Registry.LocalMachine.OpenSubKey(regKeyName))
            {
                object o = null;
                if (key != null)
                {
                    o = key.GetValue(regValueName);
                }
                // Only a REG_DWORD value, read back as int 1, counts; a string "1" or a missing
                // value gives false.
                return (o != null && o is int && (int)o == 1);
            }
        }

        /// <summary>
        /// regKeyName Registery的Path
        /// </summary>
        /// <param name="regKeyName"></param>
        /// <returns></returns>
        private static string GetRegisterValue(string regKeyName, string regValueName)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(regKeyName))
            {
                object o = null;
                if (key != null)
                {
                    o = key.GetValue(regValueName);

                    // Any stored type is turned into text with ToString; a missing key or value
                    // gives an empty string, never null.
                    if (o != null)
                        return o.ToString();
                }
                return string.Empty;
            }
        }

        #endregion Private Methods
    }
}
