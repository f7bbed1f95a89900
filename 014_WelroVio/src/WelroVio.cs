/*
 * Removes an installed Windows Installer product from the command line, using one of three verbs.
 * The uninstall verb runs msiexec against matching entries of the machine Uninstall registry key.
 * The forceuninstall verb deletes the product's Installer, Uninstall and App Paths registry keys,
 * its install folder and its shortcuts without running msiexec. The deletedir verb recursively
 * deletes one directory. The verb handlers copy their options into the static g_ fields before
 * scanning, because the registry scanners filter by g_software_name, and many registry and file
 * failures are printed to the console and skipped rather than stopping the run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Collections;

using CommandLine;

using Microsoft.Win32;

namespace WelroVio
{
    [Verb("uninstall", HelpText = "uninstall software")]
    class UninstallOptions
    {
        [Option('s', "softwarename", Required = true,
            HelpText = "Software Name")]
        public string SoftwareName { get; set; }

        /// <summary>
        /// The uninstall is skipped when this equals the integer SPID stored under the product's
        /// App Paths key, or when it is 0 and no SPID is found.
        /// </summary>
        [Option('p', "productnumber", Required = true,
            HelpText = "Product Number")]
        public int ProductNumber { get; set; }

        /// <summary>
        /// The default, 0, runs msiexec with /qn for an unattended removal; any other value runs
        /// the same /x command without /qn.
        /// </summary>
        [Option('t', "uninstalltype", Required = false, Default = 0,
            HelpText = "Uninstall Type")]
        public int UninstallType { get; set; }
        
    }

    /// <summary>
    /// Options for forceuninstall; it has no product number, so no SPID check is made before
    /// deleting.
    /// </summary>
    [Verb("forceuninstall", HelpText = "force to uninstall software")]
    class ForceUninstallOptions
    {
        [Option('s', "softwarename", Required = true,
            HelpText = "Software Name")]
        public string SoftwareName { get; set; }

        [Option('t', "uninstalltype", Required = false, Default = 0,
            HelpText = "Uninstall Type")]
        public int UninstallType { get; set; }
    }

    [Verb("deletedir", HelpText = "Delete Directory")]
    class DeleteDirectoryOptions
    {
        [Option('p', "path", Required = true,
            HelpText = "Directory path")]
        public string DirectoryPath { get; set; }
    }


    class Program
    {
        /// <summary>
        /// Each verb handler overwrites this before GetRegistry or GetInstallerProduct reads it.
        /// </summary>
        private static string g_software_name = "BribeLor";
        private static string g_product_number = "0";
        /// <summary>
        /// Kept as a string; RunUninstallOptions compares it with "0" to choose between the silent
        /// and the plain msiexec command.
        /// </summary>
        private static string g_uninstall_type = "0";

        /// <summary>
        /// GetRegistry keeps only Uninstall entries whose Publisher value contains this text as a
        /// substring.
        /// </summary>
        private const string DeltaName = "Contoso Ltd.";
        /// <summary>
        /// Root scanned by GetRegistry; the name of each matching subkey becomes the msiexec /x
        /// argument.
        /// </summary>
        private const string registry_key = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        /// <summary>
        /// Root scanned by GetInstallerProduct; forceuninstall deletes the matching subkeys under
        /// it.
        /// </summary>
        private const string registry_install_product_key = @"SOFTWARE\Classes\Installer\Products";

        /// <summary>
        /// Start menu folder that forceuninstall searches recursively for shortcuts named after the
        /// software.
        /// </summary>
        private const string shortcut_path = @"C:\ProgramData\Microsoft\Windows\Start Menu\Programs\Contoso Automation";

        static int Main(string[] args)
        {
            // The handler's result, or 1 on a parse error, is the process exit code.
            return CommandLine.Parser.Default.ParseArguments<UninstallOptions, ForceUninstallOptions, DeleteDirectoryOptions>(args)
              .MapResult(
                (UninstallOptions opts) => RunUninstallOptions(opts),
                (ForceUninstallOptions opts) => RunForceUninstallOptions(opts),
                (DeleteDirectoryOptions opts) => RunDeleteDirectoryOptions(opts),
                errs => 1);
        }

        /// <summary>
        /// Runs msiexec once for each matching Uninstall entry from both registry views, waiting
        /// for each one to finish, and returns 0 whether or not any entry matched or failed.
        /// </summary>
        static int RunUninstallOptions(UninstallOptions opts)
        {
            // GetRegistryValue returns an empty string when the key or value is missing, so a
            // product without an SPID is treated as product number 0.
            var spid = GetRegistryValue($"SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\{opts.SoftwareName}.exe", "SPID", RegistryHive.LocalMachine);
            int product_number=0;
            // A non-numeric SPID makes Convert.ToInt32 throw, and nothing here catches it, so the
            // run ends.
            if (spid != String.Empty)
            {
                product_number = Convert.ToInt32(spid);    
            }
            
            // For example, SPID "7" with -p 7 returns 0 at once without touching the registry or
            // msiexec, while SPID "7" with -p 8 continues to the uninstall.
            if (product_number == opts.ProductNumber)
            {
                return 0;
            }

            // These must be set before GetRegistry runs, since it filters by g_software_name.
            g_software_name = opts.SoftwareName;
            g_product_number = opts.ProductNumber.ToString();
            g_uninstall_type = opts.UninstallType.ToString();
            List<RegProductInfo> regProdcutList = new List<RegProductInfo>();
            // Both the 32-bit and the 64-bit views of the Uninstall key are collected, so products
            // registered in either view are found.
            regProdcutList.AddRange(GetRegistry(RegistryView.Registry32));
            regProdcutList.AddRange(GetRegistry(RegistryView.Registry64));

            foreach (var regProduct in regProdcutList)
            {
                // GetRegistry only checked that DisplayName contains the software name; this
                // requires an exact match on the first word, so "Foo Tools" matches -s Foo but
                // "FooBar Tools" does not.
                var name = GetProductName(regProduct.DisplayName);

                if (name != opts.SoftwareName)
                {
                    continue;
                }

                try
                {
                    // With the default type 0 the command is "/x <subkey name> /qn", otherwise "/x
                    // <subkey name>"; both strings are built in the RegProductInfo constructor.
                    string uninstallCmd = g_uninstall_type.CompareTo("0") == 0 ? regProduct.SilentUninstallString : regProduct.UninstallString;
                    // Start the child process.
                    ProcessStartInfo p = new ProcessStartInfo();
                    p.WindowStyle = ProcessWindowStyle.Hidden;
                    p.RedirectStandardOutput = true;
                    p.RedirectStandardError = true;
                    p.UseShellExecute = false;
                    p.CreateNoWindow = true;

                    Console.WriteLine("Execute Uninstall msiexec => " + uninstallCmd );

                    Process pro = new Process();
                    pro.StartInfo = p;

                    // WaitForExit makes the removals run one after another, and msiexec's exit
                    // code is not inspected.
                    Process proc = Process.Start("msiexec", uninstallCmd);
                    proc.WaitForExit();

                    Console.WriteLine("Completed execute Uninstall msiexec ");
                    Console.WriteLine(regProduct.ToString());
                }
                catch (Exception e)
                {
                    // A failure to start msiexec is printed, and the loop moves on to the next
                    // entry.
                    Console.WriteLine(e);
                    continue;
                }
            }

            return 0;
        }

        /// <summary>
        /// Deletes the registry entries, install folder and shortcuts directly instead of running
        /// msiexec, printing and skipping each failed deletion, and returns 0 at the end.
        /// </summary>
        static int RunForceUninstallOptions(ForceUninstallOptions opts)
        {
            g_software_name = opts.SoftwareName;
            var uninstallType = opts.UninstallType;
            g_uninstall_type = uninstallType.ToString();
            List<RegInstallerProductInfo> regInstallerProdList = new List<RegInstallerProductInfo>();
            // Only the 64-bit view of Installer\Products is scanned here, unlike the two views the
            // uninstall verb uses.
            regInstallerProdList.AddRange(GetInstallerProduct(RegistryView.Registry64));

            // The folder is read before the loop because the loop deletes the App Paths key that
            // holds this value; a missing value gives an empty string, for which the
            // Directory.Exists check below is false.
            var folder_subPath = GetRegistryValue($"SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\{opts.SoftwareName}.exe", "Path", RegistryHive.LocalMachine);

            foreach (var regProduct in regInstallerProdList)
            {
                // HKLM: SOFTWARE\Classes\Installer\Products
                var registerPath = $"SOFTWARE\\Classes\\Installer\\Products\\{regProduct.Key}";
                try
                {
                    // DeleteSubKeyTree throws when the subkey does not exist; that case is only
                    // printed, so a missing key does not stop the other deletions.
                    Registry.LocalMachine.DeleteSubKeyTree(registerPath);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }

                // HKLM: SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall
                var uninstallPath = $@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{regProduct.ProductCode}";
                try
                {
                    Registry.LocalMachine.DeleteSubKeyTree(uninstallPath);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }

                // MatchName made the first word of ProductName equal to the -s value, so this is
                // normally the same App Paths key the folder path was read from.
                var appPath = $"SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\{regProduct.DisplayName}.exe";
                try
                {
                    Registry.LocalMachine.DeleteSubKeyTree(appPath);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }

                // delete folder
                if (Directory.Exists(folder_subPath))
                {
                    // The folder is deleted recursively for the first matching product; later
                    // iterations find it gone and skip it.
                    try
                    {
                        Directory.Delete(folder_subPath, true);

                    }
                    catch (UnauthorizedAccessException e)
                    {
                        Console.WriteLine($"Delete folder: { folder_subPath}");
                        Console.WriteLine(e.Message);
                    }
                    catch (System.IO.IOException e)
                    {
                        Console.WriteLine(e.Message);
                    }
                }

            }

            // delete all shortcut
            var startMenu = shortcut_path;
            // Shortcuts are removed even when no installer product matched.
            var commonDesktopDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonDesktopDirectory);

            // Matches any .lnk file whose name starts with the software name, for example
            // "Foo.lnk" and "Foo Help.lnk" for -s Foo.
            var searchPattern = $"{opts.SoftwareName}*.lnk";
            var searchPattern1 = $"{opts.SoftwareName}*.lnk";

            foreach (var filename in GetFilesIncludingSubfolders(startMenu, searchPattern))
            {
                try
                {
                    File.Delete(filename);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                }
            }

            foreach (var filename in GetFilesIncludingSubfolders(commonDesktopDirectory, searchPattern1))
            {
                try
                {
                    File.Delete(filename);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                }
            }

            return 0;
        }

        /// <summary>
        /// Deletes the directory and everything in it; on failure the exception is printed and
        /// rethrown, so the process ends with an unhandled exception instead of a returned exit
        /// code.
        /// </summary>
        static int RunDeleteDirectoryOptions(DeleteDirectoryOptions opts)
        {
            try
            {
                Directory.Delete(opts.DirectoryPath, true);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                throw;
            }
            return 0;
        }


        static void HandleParseError(IEnumerable<CommandLine.Error> errs)
        {
            Console.WriteLine("HandleParseError");
        }

        /// <summary>
        /// Reads a value from HKLM, trying the 64-bit view first and the 32-bit view only when the
        /// 64-bit read gave an empty string.
        /// </summary>
        static string GetRegistryValue(string registry_key, string subKeyName, RegistryHive hive = RegistryHive.LocalMachine)
        {
            String value = string.Empty;

            value = GetRegistryValue1(registry_key, subKeyName, RegistryView.Registry64, RegistryHive.LocalMachine);
            if (value != string.Empty)
            {
                return value;
            }
            value = GetRegistryValue1(registry_key, subKeyName, RegistryView.Registry32, RegistryHive.LocalMachine);

            return value;
        }

        /// <summary>
        /// Returns the named value under registry_key as a string, or an empty string when the key
        /// or value is missing or empty.
        /// </summary>
        static string GetRegistryValue1(string registry_key, string subKeyName, RegistryView registryView = RegistryView.Registry64, RegistryHive hive = RegistryHive.LocalMachine)
        {
            String value = string.Empty;
            try
            {
                // OpenSubKey returns null for a missing key; the NullReferenceException that
                // GetValueNames then raises is caught below, its message printed, and the empty
                // string returned.
                using (RegistryKey localKey = RegistryKey.OpenBaseKey(hive, registryView)
                    .OpenSubKey(registry_key))
                {
                    // Names are compared with ==, so this match is case-sensitive.
                    foreach (string k in localKey.GetValueNames())
                    {
                        if (subKeyName == k)
                        {
                            // Convert.ToString turns the stored object, whatever its registry
                            // type, into text; an empty result keeps the scan going.
                            value = Convert.ToString(localKey.GetValue(k));
                            if (value != string.Empty)
                            {
                                return value;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return value;
        }

        /// <summary>
        /// Lists the Uninstall subkeys in one registry view whose Publisher contains DeltaName and
        /// whose DisplayName contains g_software_name.
        /// </summary>
        static IEnumerable<RegProductInfo> GetRegistry(RegistryView registryView)
        {
            List<RegProductInfo> regProdcutList = new List<RegProductInfo>();

            // If the Uninstall key cannot be opened, localKey is null and the resulting exception
            // is not caught here, which ends the uninstall verb.
            using (RegistryKey localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, registryView).OpenSubKey(registry_key))
            {
                foreach (string name in localKey.GetSubKeyNames())
                {
                    using (RegistryKey subkey = localKey.OpenSubKey(name))
                    {
                        // GetValue returns null for a missing value and Convert.ToString turns
                        // that into an empty string, so the Contains checks below never see null.
                        var displayName = Convert.ToString(subkey.GetValue("DisplayName"));
                        var uninstallString = Convert.ToString(subkey.GetValue("UninstallString"));
                        var displayVersion = Convert.ToString(subkey.GetValue("DisplayVersion"));
                        var publisher = Convert.ToString(subkey.GetValue("Publisher"));
                        var installData = Convert.ToString(subkey.GetValue("InstallDate"));

                        if (publisher.Contains(DeltaName) && displayName.Contains(g_software_name))
                        {
                            regProdcutList.Add(
                                new RegProductInfo(
                                    name,
                                    displayName,
                                    displayVersion,
                                    uninstallString,
                                    publisher,
                                    installData
                                    ));
                        }
                    }
                }
            }

            return regProdcutList;
        }

        static IEnumerable<RegInstallerProductInfo> GetInstallerProduct(RegistryView registryView)
        {
            List<RegInstallerProductInfo> regInstallerProdcutList = new List<RegInstallerProductInfo>();

            // Lists the Installer\Products subkeys whose ProductName has g_software_name as its
            // first word; as in GetRegistry, a missing root key throws out of this method.
            using (RegistryKey localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, registryView).OpenSubKey(registry_install_product_key))
            {
                foreach (string name in localKey.GetSubKeyNames())
                {
                    using (RegistryKey subkey = localKey.OpenSubKey(name))
                    {
                        var ProductName = Convert.ToString(subkey.GetValue("ProductName"));
                        if (RegInstallerProductInfo.MatchName(g_software_name, ProductName))
                        {
                            var PackageCode = Convert.ToString(subkey.GetValue("PackageCode"));
                            var Transforms = Convert.ToString(subkey.GetValue("Transforms"));
                            var ProductIcon = Convert.ToString(subkey.GetValue("ProductIcon"));

                             regInstallerProdcutList.Add(
                                 new RegInstallerProductInfo(
                                     name,
                                     ProductName,
                                     PackageCode,
                                     Transforms,
                                     ProductIcon
                                     ));
                        }
                    }
                }
            }

            return regInstallerProdcutList;
        }

        /// <summary>
        /// Builds the same RegProductInfo as the GetRegistry loop, without the publisher and name
        /// filters.
        /// </summary>
        static RegProductInfo GetProductInfo(string subkeyName, RegistryKey subkey)
        {
            var displayName = Convert.ToString(subkey.GetValue("DisplayName"));
            var uninstallString = Convert.ToString(subkey.GetValue("UninstallString"));
            var displayVersion = Convert.ToString(subkey.GetValue("DisplayVersion"));
            var publisher = Convert.ToString(subkey.GetValue("Publisher"));
            var installData = Convert.ToString(subkey.GetValue("InstallDate"));

            return new RegProductInfo(subkeyName, displayName, displayVersion, uninstallString, publisher, installData);
        }

        /// <summary>
        /// Returns the text before the first space, or the whole string when it has no space: "Foo
        /// Suite 2.1" gives "Foo".
        /// </summary>
        static string GetProductName(string displayName) {

            var splitText = displayName.Split(' ');
            if (splitText.Length > 0 )
            {
                return splitText[0];

            }
            return string.Empty;
        }

        /// <summary>
        /// Searches a file including all subfolders.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="searchPattern">The search pattern.</param>
        /// <returns>List of files</returns>
        private static ICollection<string> GetFilesIncludingSubfolders(string path, string searchPattern)
        {
            // Breadth-first walk: folders wait in the queue, and each dequeued folder's matching
            // files are appended when it is visited.
            var foundFiles = new List<string>();
            var folderToCheck = new Queue<string>();
            try
            {
                // Add root.
                folderToCheck.Enqueue(path);

                // Search until everything is checked.
                while (folderToCheck.Count > 0)
                {
                    // Get next folder.
                    var actualFolder = folderToCheck.Dequeue();

                    // Add actual folders.
                    foreach (var subSirs in Directory.GetDirectories(actualFolder))
                    {
                        // Subfolders are queued rather than searched recursively, so deep trees do
                        // not grow the call stack.
                        folderToCheck.Enqueue(subSirs);
                    }

                    // Add files.
                    foundFiles.AddRange(Directory.GetFiles(actualFolder, searchPattern));
                }
            }
            catch (Exception e)
            {
                // Any failure, such as a missing root or an inaccessible subfolder, ends the whole
                // walk, and only the files found up to that point are returned.
                Console.WriteLine(e.ToString());
            }

            return foundFiles;
        }
    }
}
