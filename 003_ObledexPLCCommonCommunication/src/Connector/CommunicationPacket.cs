/*
 * Plain record for one sent or received frame, handed to the PacketChangeNotify_Detailed
 * callbacks. Time is kept in a field hidden from the debugger and stays DateTime.MinValue until
 * set.
 */
using System;

namespace Obledex.PLC.Common.Communication.Connector
{
    public class CommunicationPacket
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private DateTime m = default(DateTime);
        public string DriverName { get; set; }
        public DateTime Time { get => m; set => m = value; }
        public string SourceIP { get; set; }
        public string DestinationIP { get; set; }
        public byte[] Data { get; set; }
        public bool IsSend { get; set; }
    }
}
