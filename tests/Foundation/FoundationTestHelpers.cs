using System;
using Microsoft.Win32;

namespace Obledex.Tests.Foundation
{
    internal static class FoundationTestHelpers
    {
        /// <summary>Sets one value of an HKLM key (Mono's file store) for the length of a test.</summary>
        public static IDisposable MachineKey(string key, string name, string value)
        {
            using (var k = Registry.LocalMachine.CreateSubKey(key)) k.SetValue(name ?? string.Empty, value);
            return new Cleanup(() => Registry.LocalMachine.DeleteSubKeyTree(key, false));
        }

        private sealed class Cleanup : IDisposable
        {
            private readonly Action _action;
            public Cleanup(Action action) { _action = action; }
            public void Dispose() => _action();
        }
    }
}
