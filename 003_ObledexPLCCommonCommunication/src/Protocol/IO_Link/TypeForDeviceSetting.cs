using Obledex.PLC.Common.Utility;
using Obledex.PLC.Common.Utility.Extension;

using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Text;

namespace Obledex.PLC.Common.Communication.Protocol.IO_Link
{
    public sealed class Address
    {
        /// <summary>
        /// The start byte of Port in device side
        /// </summary>
        public ushort StartPosition { get; set; }
        /// <summary>
        /// The start bit of Port in device side
        /// <para>Applicable for PDI/O</para>
        /// </summary>
        public ushort BitOffset { get; set; }
    }

    /// <summary>
    /// Condition settings of Device
    /// </summary>
    public sealed class DeviceSetting
    {
        /// <summary>
        /// Packet's fields add up to 108 bytes. That is 16 one-byte fields, then cycle time 2,
        /// vendor ID 2, device ID 4, serial number 16, product ID 64, PD index 2, subindex 1 and
        /// condition value 1.
        /// </summary>
        private static readonly int DEVICE_SETTING_TOTAL_SIZE = 108;
        public DeviceSetting(byte portIndex)
        {
            this.PortIndex = portIndex;
            this.PDConfigInput = new PdConfig();
            this.PDConfigOutput = new PdConfig();
        }
        public byte PortIndex { get; set; }
        /// <summary>
        /// 0：SIO（Only I/O, no IO-Link）
        /// <para>1：IO-Link（Normal mode, for IO-Link device connection）</para>
        /// <para>2：Communication</para>
        /// </summary>
        public byte OperatingMode { get; set; }
        /// <summary>
        /// 0：Automatically set com speed to highest speed
        /// <para>1：Set com speed manually and start communicate with device</para>
        /// </summary>
        public byte PortCycle { get; set; }
        /// <summary>
        /// PDI set
        /// </summary>
        public PdConfig PDConfigInput { get; set; }
        /// <summary>
        /// PDO set
        /// </summary>
        public PdConfig PDConfigOutput { get; set; }
        /// <summary>
        /// Compatibility（亦可稱為Inspection Level）（Port.Reg）
        /// <para>0：NO CHECK（P1=0/P2=0）</para>
        /// <para>1：TYPE_COMP（P1=0/P2=1）</para>
        /// <para>2：IDENTICAL（P1=1/P2=0）</para>
        /// </summary>
        public byte InspectionLevel { get; set; }
        /// <summary>
        /// 主站自動儲存開關（Default = 0）（PDSTate Bit0）
        /// <para>0：OFF</para>
        /// <para>1：ON</para>
        /// </summary>
        public byte DataStorageActiveState { get; set; }
        /// <summary>
        /// Download to IO-Link device（Diagnostic Reg EnableDS）
        /// <para>0：OFF</para>
        /// <para>1：ON</para>
        /// </summary>
        public byte DataStorageDownloadEnable { get; set; }
        /// <summary>
        /// Upload to PLC（Diagnostic Reg UploadReq）
        /// <para>0：OFF</para>
        /// <para>1：ON</para>
        /// </summary>
        public byte DataStorageUploadEnable { get; set; }
        /// <summary>
        /// 版本號碼（Port.Reg）
        /// </summary>
        public byte RevisionId { get; set; }
        /// <summary>
        /// 讓Port切換為Digital input/output type（Port.Reg of PDI/PDO）
        /// <para>0：d0_Di,d1_Di</para>
        /// <para>1：d0_Do,d1_Do</para>
        /// <para>2：d0_Di,d1_Do</para>
        /// <para>3：d0_Do,d1_Di</para>
        /// </summary>
        public byte DiDoType { get; set; }
        /// <summary>
        /// Reserved
        /// <para>The value = 0</para>
        /// </summary>
        public byte Reserved { get => 0; }
        /// <summary>
        /// Data communication speed（Cycle Time（ms）Port.Reg*100）
        /// <para>0：Automatically set com speed to highest speed</para>
        /// <para>1~60000：Manually set com speed（Recommended value：0、3.2、4、8、10、16、20、32、40、64、80ms）</para>
        /// </summary>
        public ushort CycleTime { get; set; }
        /// <summary>
        /// Vendor ID（Port.Reg）
        /// </summary> 
        public ushort VendorId { get; set; }
        /// <summary>
        /// Device ID（Port.Reg）
        /// </summary>
        public uint DeviceId { get; set; }
        /// <summary>
        /// 序號（Port.Reg）
        /// <para>Serial number</para>
        /// </summary>
        public string SerialNumber { get => string.Empty; }
        /// <summary>
        /// 產品名稱
        /// <para>Product name</para>
        /// </summary>
        [StringLength(64, ErrorMessage = "Product name are limited to 64 characters.")]
        public string ProductId { get; set; }
        /// <summary>
        /// The comparison value index
        /// <para>Applicable for Vendor ID and Device ID</para>
        /// </summary>
        public ushort PD_Index { get; set; }
        /// <summary>
        /// The comparison value subindex
        /// <para>Applicable for Vendor ID and Device ID</para>
        /// </summary>
        public byte PD_SubIndex { get; set; }
        /// <summary>
        /// （MasterCommandFor Advance Function）
        /// <para>0：Standard Mode</para>
        /// <para>2：Set DS_Upload Indication to all ports</para>
        /// <para>3：Clear DS_Upload Indication to all ports</para>
        /// <para>4：Operate DS_Upload for the port selected</para>
        /// </summary>
        public byte ConditionValue { get; set; }

        /// <summary>
        /// Reads 111 bytes. First come a port byte and a 16-bit word, both discarded, then the same
        /// 108-byte layout Packet writes, starting at the port index.
        /// </summary>
        public static DeviceSetting Unpack(byte[] dataArray)
        {
            using (MemoryStream ms = new MemoryStream(dataArray))
            {
                using (BinaryReader reader = new BinaryReader(ms))
                {
                    var port = reader.ReadByte();
                    var regCtrl = reader.ReadUInt16().ReverseBytes();
                    var index = reader.ReadByte();
                    // The port index from the data becomes PortIndex, not the discarded first
                    // byte.
                    var deviceSetting = new DeviceSetting(index)
                    {
                        PortIndex = index,
                        OperatingMode = reader.ReadByte(),
                        PortCycle = reader.ReadByte(),
                        PDConfigInput =
                        {
                            Length = reader.ReadByte(),
                            Position = reader.ReadByte()
                        }
                    };
                    // This byte sits where Packet writes the input SourceOffset, which is always
                    // 0.
                    reader.ReadByte(); //index
                    deviceSetting.PDConfigOutput.Length = reader.ReadByte();
                    deviceSetting.PDConfigOutput.Position = reader.ReadByte();
                    // Lines up with the output SourceOffset written by Packet.
                    reader.ReadByte(); //index
                    deviceSetting.InspectionLevel = reader.ReadByte();
                    deviceSetting.DataStorageActiveState = reader.ReadByte();
                    deviceSetting.DataStorageDownloadEnable = reader.ReadByte();
                    deviceSetting.DataStorageUploadEnable = reader.ReadByte();
                    deviceSetting.RevisionId = reader.ReadByte();
                    deviceSetting.DiDoType = reader.ReadByte();
                    // Lines up with the Reserved byte written by Packet.
                    reader.ReadByte(); //index
                    // The wire value is in units of 100, so 32 becomes 3200. The ushort cast wraps
                    // wire values above 655, e.g. 656 gives 64.
                    deviceSetting.CycleTime = (ushort)(reader.ReadUInt16().ReverseBytes() * 100);
                    deviceSetting.VendorId = reader.ReadUInt16().ReverseBytes();
                    deviceSetting.DeviceId = reader.ReadUInt32().ReverseBytes();
                    // Read only to keep later fields aligned. SerialNumber always returns an empty
                    // string.
                    var serialNumber = reader.ReadBytes(16);
                    var productId = reader.ReadBytes(64);
                    // Removes the trailing zero padding of the fixed 64-byte field.
                    deviceSetting.ProductId = Encoding.UTF8.GetString(productId).TrimEnd('\0');
                    deviceSetting.PD_Index = reader.ReadUInt16().ReverseBytes();
                    deviceSetting.PD_SubIndex = reader.ReadByte();
                    deviceSetting.ConditionValue = reader.ReadByte();

                    return deviceSetting;
                }
            }
        }
        public MyResult<byte[]> Packet()
        {
            byte[] dataArray = null;
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(ms))
                {
                    writer.Write(this.PortIndex);
                    writer.Write(this.OperatingMode);
                    writer.Write(this.PortCycle);
                    // Only the low 8 bits of Length are sent.
                    writer.Write((byte)this.PDConfigInput.Length);
                    writer.Write(this.PDConfigInput.Position);
                    writer.Write(this.PDConfigInput.SourceOffset);
                    writer.Write((byte)this.PDConfigOutput.Length);
                    writer.Write(this.PDConfigOutput.Position);
                    writer.Write(this.PDConfigOutput.SourceOffset);
                    writer.Write(this.InspectionLevel);
                    writer.Write(this.DataStorageActiveState);
                    writer.Write(this.DataStorageDownloadEnable);
                    writer.Write(this.DataStorageUploadEnable);
                    writer.Write(this.RevisionId);
                    writer.Write(this.DiDoType);
                    writer.Write(this.Reserved);
                    // Divides by 100 and truncates, so 3250 goes out as 32, and Unpack turns that
                    // back into 3200.
                    writer.Write(((ushort)(this.CycleTime * 0.01)).ReverseBytes());
                    writer.Write(this.VendorId.ReverseBytes());
                    writer.Write(this.DeviceId.ReverseBytes());
                    // The empty serial number is written as a fixed 16-byte field.
                    writer.Write(this.SerialNumber.ConvertToUtf8Bytes(16, true));
                    // The field is 64 bytes, while StringLength counts characters. UTF-8 needs up
                    // to 4 bytes per character, so a 64-character name can exceed 64 bytes.
                    writer.Write(this.ProductId.ConvertToUtf8Bytes(64));
                    writer.Write(this.PD_Index.ReverseBytes());
                    writer.Write(this.PD_SubIndex);
                    writer.Write(this.ConditionValue);
                    dataArray = ms.ToArray();

                    // Fails with no data when the fixed-width fields do not add up to 108 bytes.
                    if (dataArray.Length != DEVICE_SETTING_TOTAL_SIZE) return new MyResult<byte[]>() { Result = false, ErrorMessage = Language.DataArrayLengthWrong };
                }
            }

            return new MyResult<byte[]>() { Result = true, ReturnValue = dataArray };
        }
    }
    public sealed class ScanInformation
    {
        public ScanInformation(byte portIndex)
        {
            PortIndex = portIndex;
        }
        public byte PortIndex { get; }
        /// <summary>
        /// 版本號碼（Port.Reg）
        /// </summary>
        public byte RevisionId { get; set; }
        /// <summary>
        /// Vendor ID（Port.Reg）
        /// </summary> 
        public uint VendorId { get; set; }
        /// <summary>
        /// Device ID（Port.Reg）
        /// </summary>
        public uint DeviceId { get; set; }
        /// <summary>
        /// 產品名稱
        /// <para>Product name</para>
        /// </summary>
        public string ProductId { get; set; }

        /// <summary>
        /// Reads 72 bytes: index, revision ID, 2-byte vendor ID, 4-byte device ID and 64-byte
        /// product ID.
        /// </summary>
        public static ScanInformation Unpack(byte[] dataArray)
        {
            using (MemoryStream ms = new MemoryStream(dataArray))
            {
                using (BinaryReader reader = new BinaryReader(ms))
                {
                    var index = reader.ReadByte();
                    var scanInformation = new ScanInformation(index)
                    {
                        RevisionId = reader.ReadByte(),
                        VendorId = reader.ReadUInt16().ReverseBytes(),
                        DeviceId = reader.ReadUInt32().ReverseBytes()
                    };
                    var productId = reader.ReadBytes(64);
                    scanInformation.ProductId = Encoding.UTF8.GetString(productId).TrimEnd('\0');

                    return scanInformation;
                }
            }
        }
    }
    public class ScanStatus
    {
        public ScanStatus(byte portIndex)
        {
            PortIndex = portIndex;
        }
        public byte PortIndex { get; }
        public Define.Enum.ScanDeviceStatus DeviceStatus { get; set; }
    }
    /// <summary>
    /// PD Configuration
    /// </summary>
    public sealed class PdConfig
    {
        public uint Length { get; set; }
        /// <summary>
        /// Start address
        /// </summary>
        public byte Position { get; set; }
        /// <summary>
        /// 資料來源（The value = 0）
        /// </summary>
        public byte SourceOffset { get => 0; }
    }
    /// <summary>
    /// Check Online conditions
    /// </summary>
    public sealed class CheckOnlineConditionInfo
    {
        /// <summary>
        /// Port blocks start 3 apart, matching WordLength, so port 2 starts at 1626.
        /// </summary>
        private static readonly int PORT_INDEX_0_BEGIN_ADDRESS = 1620;
        private static readonly int PORT_INDEX_1_BEGIN_ADDRESS = 1623;
        private static readonly int PORT_INDEX_2_BEGIN_ADDRESS = 1626;
        private static readonly int PORT_INDEX_3_BEGIN_ADDRESS = 1629;
        /// <summary>
        /// Packet writes 6 bytes, i.e. the 3 words of WordLength.
        /// </summary>
        public int DataArea { get; } = 6;   //The count of byte, Write 6byte at once
        public int WordLength { get; } = 3; //The count of word, Write 3word at once
        public CheckOnlineConditionInfo(byte portIndex)
        {
            switch (portIndex)
            {
                case 0:
                    this.BeginAddress = PORT_INDEX_0_BEGIN_ADDRESS;
                    break;

                case 1:
                    this.BeginAddress = PORT_INDEX_1_BEGIN_ADDRESS;
                    break;

                case 2:
                    this.BeginAddress = PORT_INDEX_2_BEGIN_ADDRESS;
                    break;

                case 3:
                    this.BeginAddress = PORT_INDEX_3_BEGIN_ADDRESS;
                    break;

                default:
                    // Only ports 0 to 3 have an address. Any other index throws.
                    throw new System.NotImplementedException();
            }
        }
        public int BeginAddress { get; }
        /// <summary>
        /// （For Check Device on line Condition）
        /// </summary>
        public uint Index { get; set; }
        /// <summary>
        /// （For Check Device on line Condition）
        /// </summary>
        public uint Subindex { get; set; }
        /// <summary>
        /// （For Check Device on line Condition）
        /// </summary>
        public uint ConditionValue { get; set; }
        /// <summary>
        /// （For Check Device on line Condition）
        /// </summary>
        public uint Checksum { get; set; }
        public byte[] Packet()
        {
            byte[] dataArray = null;
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(ms))
                {
                    // Each field is cut to its wire width: index and checksum to 16 bits, subindex
                    // and condition value to 8 bits.
                    writer.Write(((ushort)this.Index).ReverseBytes());
                    writer.Write((byte)this.Subindex);
                    writer.Write((byte)this.ConditionValue);
                    // The checksum goes out as the caller set it. Packet does not compute it.
                    writer.Write(((ushort)this.Checksum).ReverseBytes());
                    dataArray = ms.ToArray();
                }
            }

            return dataArray;
        }
    }
}
