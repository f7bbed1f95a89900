/*
 * Immutable pair of a port index and its decoded scan status, built by PacketFactory.ScanUnpack
 * from a 2-bit field per port.
 */
using Obledex.PLC.Define.Enum;

namespace Obledex.PLC.Common.Communication.Protocol.IOLINK
{
    public class IOLinkDeviceScanStatus
    {
        public IOLinkDeviceScanStatus(byte portIndex, ScanDeviceStatus deviceStatus)
        {
            PortIndex = portIndex;
            DeviceStatus = deviceStatus;
        }

        public byte PortIndex { get; }

        public ScanDeviceStatus DeviceStatus { get; }
    }
}
