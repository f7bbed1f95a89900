/*
 * Bundles a slave id and two integer ids, fixed by the constructor, with login callbacks a caller
 * may set later.
 */
using System;

namespace Obledex.PLC.Common.Communication.Protocol.AS_FFTP01
{
    public class AsFFTP01Structure
    {
        public AsFFTP01Structure(short slaveId, int bid, int sid)
        {
            SlaveId = slaveId;
            BID = bid;
            SID = sid;
        }

        public short SlaveId { get; }

        public int BID { get; }

        public int SID { get; }

        // 呼叫帳密視窗的方法
        public Func<bool> AskLoginPasswordForm { get; set; }
        
        // 取得密碼的方法
        public Func<string> GetLoginPassword { get; set; }
    }
}
