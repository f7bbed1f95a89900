/*
 * Static facade that forwards every splash-screen call to one replaceable ISplashScreenShower, by
 * default a MySplashScreenShower. SetProvider swaps it for all later calls. A null provider is
 * caught only by the debug assertion, and later calls would then throw.
 */
using System;
using System.Diagnostics;
using Obledex.PLC.Common.Utility;
using DevExpress.XtraSplashScreen;

namespace Obledex.PLC.Common.CustomUI
{
    public static class MySplashScreenManager
    {
        private static Utility.ISplashScreenShower _provider = new MySplashScreenShower();
        public static void SetProvider(Utility.ISplashScreenShower provider)
        {
            Debug.Assert(provider != null);
            _provider = provider;
        }
        public static void ShowForm(string description = "", string caption = "")
        {
           _provider.ShowDefaultScreen(description, caption);
        }
        public static void ShowForm(Type splashFormType, string description = "", string caption = "")
        {
            _provider.ShowForm(splashFormType, description, caption);
        }
        public static void CloseForm()
        {
            _provider.Close();
        }
        public static bool IsVisible()
        {
            return _provider.IsVisible();
        }
        /// <summary>
        /// Returns whatever the action returns, as run by the provider; MyRestrictMessageBox shows
        /// its dialogs through this.
        /// </summary>
        public static T ShowAndCloseWithAction<T>(Func<T> action)
        {
            return _provider.ShowAndCloseWithAction<T>(action);
        }
    }
}
