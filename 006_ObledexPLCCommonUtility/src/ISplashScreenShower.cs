using System;

namespace Obledex.PLC.Common.Utility
{
    /// <summary>
    /// Shows and closes the wait screen for MySplashScreenManager.
    /// </summary>
    public interface ISplashScreenShower
    {
        void ShowDefaultScreen(string description, string caption);

        void ShowForm(Type splashFormType, string description, string caption);

        void Close();

        bool IsVisible();

        T ShowAndCloseWithAction<T>(Func<T> action);
    }
}
