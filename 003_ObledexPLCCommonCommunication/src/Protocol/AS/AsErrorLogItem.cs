/*
 * One error-log entry holding error code, module id, BID and SID, and a time that is null until
 * assigned.
 */
using System;

namespace Obledex.PLC.Common.Communication.Protocol.AS
{
    public sealed class AsErrorLogItem
    {
        public ushort   ErrorCode         { get; set; }
        public ushort   ModuleID          { get; set; }
        public byte     BID               { get; set; }
        public byte     SID               { get; set; }
        public DateTime? DateTime          { get; set; }
    }
}
