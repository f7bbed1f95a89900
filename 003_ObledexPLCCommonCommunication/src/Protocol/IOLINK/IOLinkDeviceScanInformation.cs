/*
 * Carries one port's device identity, filled from a 72-byte frame by
 * PacketFactory.ScanDeviceInformationUnpack.
 */
namespace Obledex.PLC.Common.Communication.Protocol.IOLINK
{
    public class IOLinkDeviceScanInformation
    {
        public byte PortIndex { get; set; }

        public byte RevisionId { get; set; }

        public uint VendorId { get; set; }

        public uint DeviceId { get; set; }

        public string ProductId { get; set; }
    }
}
