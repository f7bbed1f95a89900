using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using Xunit;

namespace Obledex.Tests
{
    public class WelroVioTests
    {
        private const string ProductCode = "{11111111-2222-3333-4444-555555555555}";
        private readonly string dir = ProgramRunner.TempDir();

        /// <summary>Writes one key of Mono's file registry store (LocalMachine) under this test's folder.</summary>
        private void Seed(string key, params (string name, string value)[] values)
        {
            // Mono's store keeps key folders in lower case, which is why the paths checked below
            // are lower case.
            var path = Path.Combine(new[] { dir, "reg", "LocalMachine" }.Concat(key.ToLowerInvariant().Split('\\')).ToArray());
            Directory.CreateDirectory(path);
            File.WriteAllText(Path.Combine(path, "values.xml"), "<values>" + string.Concat(values.Select(v =>
                $"<value name=\"{v.name}\" type=\"string\">{SecurityElement.Escape(v.value)}</value>")) + "</values>");
        }

        private (int code, string output) WelroVio(string args) =>
            ProgramRunner.Run("WelroVio.exe", args, dir, ("MONO_REGISTRY_PATH", Path.Combine(dir, "reg")));

        private void SeedProduct(string spid)
        {
            Seed(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\" + ProductCode,
                ("DisplayName", "Foo 1.2"), ("Publisher", "Contoso Ltd."), ("DisplayVersion", "1.2"));
            // The SPID here is compared with the -p number on the command line.
            Seed(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\Foo.exe", ("SPID", spid), ("Path", Path.Combine(dir, "FooDir")));
        }

        private IEnumerable<string> MsiexecCalls() =>
            File.Exists(Path.Combine(dir, "msiexec.log")) ? File.ReadAllLines(Path.Combine(dir, "msiexec.log")) : new string[0];

        [Fact]
        public void UninstallRunsMsiexecSilentlyForAnOtherProductNumber()
        {
            SeedProduct("7");
            // A second product whose name starts with Foo and has the same publisher must not be
            // removed. Every msiexec call has to name ProductCode.
            Seed(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{99999999-2222-3333-4444-555555555555}",
                ("DisplayName", "FooBar 1.0"), ("Publisher", "Contoso Ltd."));
            var (code, _) = WelroVio("uninstall -s Foo -p 8");
            Assert.Equal(0, code);
            Assert.NotEmpty(MsiexecCalls());
            // /qn makes msiexec run without a user interface.
            Assert.All(MsiexecCalls(), call => Assert.Equal("/x " + ProductCode + " /qn", call));
        }

        [Fact]
        public void UninstallWithTypeOneShowsTheInstallerAndSameNumberDoesNothing()
        {
            SeedProduct("7");
            // -p equal to the stored SPID means nothing is uninstalled.
            Assert.Equal(0, WelroVio("uninstall -s Foo -p 7").code);
            Assert.Empty(MsiexecCalls());
            Assert.Equal(0, WelroVio("uninstall -s Foo -p 8 -t 1").code);
            // With -t 1 the call line is only "/x" and the code, without /qn.
            Assert.Contains("/x " + ProductCode, MsiexecCalls());
        }

        [Fact]
        public void ForceUninstallRemovesKeysAndFolder()
        {
            SeedProduct("7");
            Seed(@"SOFTWARE\Classes\Installer\Products\1111111122223333", ("ProductName", "Foo 1.2"), ("Transforms", ":" + ProductCode + ".mst"));
            // A product name of one word has no version after it.
            Seed(@"SOFTWARE\Classes\Installer\Products\1111111122224444", ("ProductName", "Foo"), ("Transforms", ":" + ProductCode + ".mst"));
            Directory.CreateDirectory(Path.Combine(dir, "FooDir", "bin"));
            Assert.Equal(0, WelroVio("forceuninstall -s Foo").code);
            var store = Path.Combine(dir, "reg", "LocalMachine", "software");
            Assert.False(Directory.Exists(Path.Combine(store, "classes", "installer", "products", "1111111122223333")));
            Assert.False(Directory.Exists(Path.Combine(store, "classes", "installer", "products", "1111111122224444")));
            Assert.False(Directory.Exists(Path.Combine(store, "microsoft", "windows", "currentversion", "uninstall", ProductCode.ToLowerInvariant())));
            Assert.False(Directory.Exists(Path.Combine(store, "microsoft", "windows", "currentversion", "app paths", "foo.exe")));
            Assert.False(Directory.Exists(Path.Combine(dir, "FooDir")));
            // Force uninstall deletes keys and folders directly, never through msiexec.
            Assert.Empty(MsiexecCalls());
        }

        [Fact]
        public void DeleteDirRemovesTheTree()
        {
            var target = Path.Combine(dir, "a", "b");
            Directory.CreateDirectory(target);
            File.WriteAllText(Path.Combine(target, "f.txt"), "x");
            Assert.Equal(0, WelroVio("deletedir -p " + Path.Combine(dir, "a")).code);
            Assert.False(Directory.Exists(Path.Combine(dir, "a")));
        }

        [Theory]
        [InlineData("bogus")]
        [InlineData("uninstall -s Foo")]
        public void BadCommandLineExitsNonZero(string args)
        {
            // uninstall without -p counts as a bad command line.
            Assert.NotEqual(0, WelroVio(args).code);
        }
    }
}
