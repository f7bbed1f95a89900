using System;
using DevExpress.XtraSplashScreen;
using Obledex.PLC.Common.Utility;

namespace Obledex.PLC.Common.CustomUI
{
    /// <summary>
    /// The default provider of MySplashScreenManager: one wait or splash form at a time through SplashScreenManager.
    /// </summary>
    public class MySplashScreenShower : ISplashScreenShower
    {
        private Type _splashFormType;
        private string _description;
        private string _caption;

        public void ShowDefaultScreen(string description, string caption)
        {
            // A null form type marks the default wait form for a later reshow.
            Remember(null, description, caption);
            SplashScreenManager.ShowDefaultWaitForm(caption, description);
        }

        public void ShowForm(Type splashFormType, string description, string caption)
        {
            Remember(splashFormType, description, caption);
            SplashScreenManager.ShowForm(splashFormType);
            // Caption and description are applied after ShowForm.
            SplashScreenManager.Default.SetWaitFormCaption(caption);
            SplashScreenManager.Default.SetWaitFormDescription(description);
        }

        public void Close() => SplashScreenManager.CloseForm();

        public bool IsVisible() => SplashScreenManager.IsSplashFormVisible;

        /// <summary>
        /// Hides the splash while action runs and brings the same screen back afterwards, even when
        /// action throws. With no splash visible, action runs directly.
        /// </summary>
        public T ShowAndCloseWithAction<T>(Func<T> action)
        {
            if (!IsVisible())
                return action();
            // Copied first because action may show another screen and overwrite the fields; the
            // finally restores the screen that was visible before.
            var (splashFormType, description, caption) = (_splashFormType, _description, _caption);
            Close();
            try
            {
                return action();
            }
            finally
            {
                if (splashFormType == null)
                    ShowDefaultScreen(description, caption);
                else
                    ShowForm(splashFormType, description, caption);
            }
        }

        private void Remember(Type splashFormType, string description, string caption) =>
            (_splashFormType, _description, _caption) = (splashFormType, description, caption);
    }
}
