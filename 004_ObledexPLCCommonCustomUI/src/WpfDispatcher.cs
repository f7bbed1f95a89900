using System;
using System.Runtime.CompilerServices;

namespace Obledex.PLC.Common.CustomUI
{
    /// <summary>
    /// Runs a call through the dispatcher of the running WPF application, or on the calling thread when there
    /// is none. Where WPF (PresentationFramework) is absent, as under Mono, its types are never touched.
    /// </summary>
    internal static class WpfDispatcher
    {
        private static readonly bool IsWpfPresent =
            Type.GetType("System.Windows.Application, PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35") != null;

        internal static T Invoke<T>(Func<T> func) => IsWpfPresent ? InvokeOnApplication(func) : func();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static T InvokeOnApplication<T>(Func<T> func)
        {
            var application = System.Windows.Application.Current;
            return application != null ? application.Dispatcher.Invoke(func) : func();
        }
    }
}
