/*
 * Holds two flags reporting whether a low port is linked and in use.
 */
namespace Obledex.PLC.Common.Communication.Protocol.AH {
    public sealed class AhLowPortStatus {
        public bool IsLinkOn { get; set; }
        public bool IsUsing { get; set; }
    }
}
