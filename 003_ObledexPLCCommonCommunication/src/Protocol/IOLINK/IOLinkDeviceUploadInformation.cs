/*
 * Holds one port's full device configuration. PacketFactory.ScanUnpack or UploadUnpack fill it,
 * and DownloadPack and ChecksumPack serialize it back to bytes. The constructor creates both
 * PDConfig objects, so the unpackers can assign their fields directly without null checks. Equals
 * compares field by field: it hands the two process-data configs to PDConfig.Equals and compares
 * the strings by value.
 */
using System;

namespace Obledex.PLC.Common.Communication.Protocol.IOLINK
{
    public sealed class IOLinkDeviceUploadInformation
    {
        public IOLinkDeviceUploadInformation()
        {
            PDConfigIn = new PDConfig();
            PDConfigOut = new PDConfig();
        }

        /// <summary>
        /// Copied from ScanUnpack's argument; when true, only port, revision, vendor, device and
        /// product identity were read from the shorter 72-byte frame.
        /// </summary>
        public bool IsDefaultSetting { get; set; }
        /// <summary>
        /// The unpackers set this to false only when VendorId and DeviceId are both zero; the
        /// packers then write zero-filled serial and product slots.
        /// </summary>
        public bool HasSensor { get; set; }
        public byte PortIndex { get; set; }
        public byte OperatingMode { get; set; }
        public byte PortCycle { get; set; }
        /// <summary>
        /// In microseconds. The wire holds this value divided by 100, so a raw 25 unpacks as 2500,
        /// and packing 2550 writes 25.
        /// </summary>
        public uint CycleTimeUs { get; set; }
        public PDConfig PDConfigIn { get; set; }
        public PDConfig PDConfigOut { get; set; }
        public ushort VendorId { get; set; }
        public uint DeviceId { get; set; }
        public string SerialNumber { get; set; }
        public byte InspectionLevel { get; set; }
        public bool DataStorageActiveState { get; set; }
        public bool DataStorageDownloadEnable { get; set; }
        public bool DataStorageUploadEnable { get; set; }
        public byte RevisionId { get; set; }
        public string ProductId { get; set; }

        public override bool Equals(object obj)
        {
            // IsDefaultSetting and HasSensor are not compared, so two instances that differ only
            // in those flags count as equal.
            if (!(obj is IOLinkDeviceUploadInformation compare))
            {
                return false;
            }

            if (PortIndex == compare.PortIndex &&
                OperatingMode == compare.OperatingMode &&
                PortCycle == compare.PortCycle &&
                CycleTimeUs == compare.CycleTimeUs &&
                PDConfigIn.Equals(compare.PDConfigIn) &&
                PDConfigOut.Equals(compare.PDConfigOut) &&
                VendorId == compare.VendorId &&
                DeviceId == compare.DeviceId &&
                SerialNumber.Equals(compare.SerialNumber) &&
                InspectionLevel == compare.InspectionLevel &&
                DataStorageActiveState == compare.DataStorageActiveState &&
                DataStorageDownloadEnable == compare.DataStorageDownloadEnable &&
                DataStorageUploadEnable == compare.DataStorageUploadEnable &&
                RevisionId == compare.RevisionId &&
                ProductId.Equals(compare.ProductId))
            {
                return true;
            }

            return false;
        }

        public override int GetHashCode()
        {
            throw new Exception("Sorry I don't know what GetHashCode should do for this class");
        }
    }
}
