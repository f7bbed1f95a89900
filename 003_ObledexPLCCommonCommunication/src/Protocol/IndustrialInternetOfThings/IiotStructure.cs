/*
 * Holds the slave ID, BID and SID fixed at construction, a settable name, and two caller-supplied
 * delegates: one shows a password prompt, the other returns the password.
 */
using System;

namespace Obledex.PLC.Common.Communication.Protocol.IndustrialInternetOfThings
{
    public class IiotStructure
    {
        public IiotStructure(short slaveId, int bid, int sid)
        {
            SlaveId = slaveId;
            BID = bid;
            SID = sid;
        }
        public short SlaveId { get; }
        public int BID { get; }
        public int SID { get; }
        public string Name { get; set; }
        /// <summary>
        /// Calls the getter on every read; SetupLoginPasswordEventHandler must run first, since the
        /// getter is null until then.
        /// </summary>
        public string LoginPassword => LoginPasswordGetter();
        private Func<bool> AskLoginPasswordForm { get; set; }
        private Func<string> LoginPasswordGetter { get; set; }
        /// <summary>
        /// 設定詢問登入密碼視窗及取得密碼的處理函式
        /// </summary>
        public void SetupLoginPasswordEventHandler(Func<bool> askPasswordForm, Func<string> passwordGetter)
        {
            AskLoginPasswordForm = askPasswordForm;
            LoginPasswordGetter = passwordGetter;
        }
        /// <summary>
        /// 顯示詢問登入密碼視窗，未設定時回傳 false
        /// </summary>
        public bool ShowAskLoginPasswordForm() => AskLoginPasswordForm?.Invoke() ?? false;
    }
}
