/*
 * Shows the application's message boxes through one static entry point, with a switch that answers
 * confirmation prompts without asking. Each ShowDialog overload returns OK for blank text. When
 * IsSkipDialogAsk is set, it answers OKCancel with OK and YesNo or YesNoCancel with Yes. Otherwise
 * it runs the dialog inside MySplashScreenManager.ShowAndCloseWithAction through
 * WpfDispatcher.Invoke. IsShowingMessageBox is true while a call is in progress, and
 * _isShownMessageBox records that the dialog path was reached.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Obledex.PLC.Common.Utility;
using Obledex.PLC.Language;
using DevExpress.XtraEditors;
using Message = Obledex.PLC.Language.Message;

namespace Obledex.PLC.Common.CustomUI
{
    public static class MyRestrictMessageBox
    {

        /// <summary>
        /// 無須詢問是否確認操作
        /// </summary>
        public static bool IsSkipDialogAsk { get; set; } = false;
        /// <summary>
        /// 確保在顯示 messageBox 前是的狀態必須為false, 因此調用順序如下, 1. IsShownMessageBox = false -> 2. Message.Show -> 3. IsShownMessageBox
        /// </summary>
        public static bool IsShownMessageBox
        {
            // Reading returns the flag and clears it, so a second read returns false until another
            // ShowDialog reaches its dialog path. Blank text and skipped prompts return early
            // without setting it.
            get
            {
                var isShownMessageBox = _isShownMessageBox;
                _isShownMessageBox = false;
                return isShownMessageBox;
            }
            set
            {
                _isShownMessageBox = value;
            }
        }

        /// <summary>
        /// 顯示 messageBox
        /// </summary>
        public static bool IsShowingMessageBox { get; private set; } = false;

        /// <summary>
        /// Used only by the ShowMessageBox overload without an owner; SetProvider swaps it for
        /// every later call.
        /// </summary>
        private static IMessageBoxShower _provider = MessageBoxShower.Instance;
        public static void SetProvider(IMessageBoxShower shower) => _provider = shower;

        public static DialogResult ShowDialog(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon = MessageBoxIcon.Information, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
        {
            try
            {
                IsShowingMessageBox = true;

                // Blank text shows nothing and returns OK whatever the buttons are, even for
                // YesNo.
                if (string.IsNullOrWhiteSpace(text))
                    return DialogResult.OK;

                //在無須詢問是否確認操作的狀態下，直接回傳確認
                if (IsSkipDialogAsk)
                {
                    // Button sets such as OK or AbortRetryIgnore fall to default and still show
                    // the dialog while skipping is on.
                    switch (buttons)
                    {
                        case MessageBoxButtons.OKCancel:
                            return DialogResult.OK;
                        case MessageBoxButtons.YesNo:
                            return DialogResult.Yes;
                        case MessageBoxButtons.YesNoCancel:
                            return DialogResult.Yes;
                        default:
                            break;
                    }
                }

                DialogResult showMessageBoxAction() => ShowMessageBox(text, caption, buttons, icon, defaultButton);

                // Set only once the dialog is about to be shown.
                _isShownMessageBox = true;
                return WpfDispatcher.Invoke(() => MySplashScreenManager.ShowAndCloseWithAction(showMessageBoxAction));
            }
            finally
            {
                IsShowingMessageBox = false;
            }
        }

        /// <summary>
        /// Same flow as the overload above, but the dialog goes to XtraMessageBox with the given
        /// owner instead of to the replaceable provider.
        /// </summary>
        public static DialogResult ShowDialog(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon = MessageBoxIcon.Information, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
        {
            try
            {
                IsShowingMessageBox = true;

                if (string.IsNullOrWhiteSpace(text))
                    return DialogResult.OK;

                //在無須詢問是否確認操作的狀態下，直接回傳確認
                if (IsSkipDialogAsk)
                {
                    switch (buttons)
                    {
                        case MessageBoxButtons.OKCancel:
                            return DialogResult.OK;
                        case MessageBoxButtons.YesNo:
                            return DialogResult.Yes;
                        case MessageBoxButtons.YesNoCancel:
                            return DialogResult.Yes;
                        default:
                            break;
                    }
                }

                DialogResult showMessageBoxAction() => ShowMessageBox(owner, text, caption, buttons, icon, defaultButton);

                _isShownMessageBox = true;
                return WpfDispatcher.Invoke(() => MySplashScreenManager.ShowAndCloseWithAction(showMessageBoxAction));
            }
            finally
            {
                IsShowingMessageBox = false;
            }
        }

        /// <summary>
        /// Builds a three-line warning: the range-exceeded message, the ValueRange text filled with
        /// min and max, and the InputValue text followed by the input. For min "0", max "100" and
        /// input "150", the second line carries 0 and 100 and the third ends in 150.
        /// </summary>
        public static DialogResult ShowDialogInputValueOutOfRangeError(string inputValue, string min, string max)
        {
            try
            {
                IsShowingMessageBox = true;
                _isShownMessageBox = true;
                
                var text = Message.ValueExceedsTheRange + Environment.NewLine
                            + string.Format(Message.ValueRange, min, max) + Environment.NewLine
                            + Message.InputValue + inputValue;
                // With the OK button only, IsSkipDialogAsk does not suppress this warning.
                return ShowDialog(text, PLC.Language.Common.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                IsShowingMessageBox = false;
            }
        }


        private static bool _isShownMessageBox = false;

        private static DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => _provider.Show(text, caption, buttons, icon, defaultButton);

        /// <summary>
        /// Calls XtraMessageBox directly, so SetProvider has no effect on dialogs that have an
        /// owner.
        /// </summary>
        private static DialogResult ShowMessageBox(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => XtraMessageBox.Show(owner: owner, text: text, caption: caption, buttons: buttons, icon: icon, defaultButton: defaultButton);


    }
}
