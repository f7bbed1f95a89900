/*
 * Converts between IO-Link port records and the byte frames exchanged with the device, in both
 * directions. The unpackers read fields in a fixed order with BinaryReader and pass multi-byte
 * values through ReverseBytes, which flips them against BinaryReader's little-endian order. When a
 * length or header check fails, they return null or a failed MyResult. The packers write the same
 * layout back with BinaryWriter. ReadPack and WritePack build ISDU request frames that end in an
 * XOR checksum from GetChecksum. ScanPack, the list-returning ScanUnpack and GetPortValue encode a
 * port-enable mask and decode 2-bit per-port statuses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Obledex.PLC.Define.Enum;
using Obledex.PLC.Common.Utility;
using Obledex.PLC.Common.Utility.Extension;

namespace Obledex.PLC.Common.Communication.Protocol.IOLINK
{
    public sealed class PacketFactory
    {
        #region ISDU Request

        /// <summary>
        /// First byte of every ISDU request frame built by ReadPack and WritePack.
        /// </summary>
        private readonly int ISDU_REQUEST_FUNCTIONID = 0x0A;

        /// <summary>
        /// The length byte counts the whole request, checksum included. A read request is
        /// 1+1+1+1+2+1+1 = 8 bytes, and WritePack adds the parameter data length to the write
        /// value.
        /// </summary>
        private readonly int ISDU_REQUEST_READ_NUMBEROFBYTE = 0x08;
        private readonly int ISDU_REQUEST_WRITE_NUMBEROFBYTE = 0x08;

        /// <summary>
        /// Request-type byte for reads. The write counterpart below has no initializer, so
        /// WritePack sends 0.
        /// </summary>
        private readonly int ISDU_REQUEST_READ_REQOUEST = 0x01;
        private readonly int ISDU_REQUEST_WRITE_REQOUEST;

        #endregion

        #region ISDU Result

        /// <summary>
        /// Expected first byte of an ISDU result; both result unpackers reject any other value
        /// before reading further.
        /// </summary>
        private readonly byte ISDU_RESULT_FUNCTIONID = 0x0B;
        private readonly byte ISDU_RESULT_NUMBEROFBYTE = 0x05;

        /// <summary>
        /// The answer code in the result frame's fourth byte decides how the rest is read. NOREQ
        /// has no initializer, so it matches an answer of 0.
        /// </summary>
        private readonly int ISDU_RESULT_ISDU_ANSWER_WRITEPOS = 0x01;
        private readonly int ISDU_RESULT_ISDU_ANSWER_WRITENEG = 0x02;
        private readonly int ISDU_RESULT_ISDU_ANSWER_READPOS = 0x03;
        private readonly int ISDU_RESULT_ISDU_ANSWER_READNEG = 0x04;
        private readonly int ISDU_RESULT_ISDU_ANSWER_NOREQ;

        #endregion

        /// <summary>
        /// Reads one of two layouts. With isDefaultSetting, the array must be exactly 72 bytes and
        /// holds identity only. Otherwise the first byte is a word count, followed by the full
        /// configuration body. It returns null when the length does not match. In both cases
        /// HasSensor is derived at the end.
        /// </summary>
        public IOLinkDeviceUploadInformation ScanUnpack(bool isDefaultSetting, byte[] dataArray)
        {
            var uploadInformation = new IOLinkDeviceUploadInformation();
            uploadInformation.IsDefaultSetting = isDefaultSetting;

            if (isDefaultSetting)
            {
                // 72 = port 1 + revision 1 + vendor 2 + device 4 + product name 64.
                var dataLength = 72;

                if (dataArray.Length != dataLength)
                {
                    return null;
                }

                using (var stream = new MemoryStream(dataArray))
                {
                    using (var br = new BinaryReader(stream))
                    {
                        uploadInformation.PortIndex = br.ReadByte();
                        uploadInformation.RevisionId = br.ReadByte();
                        uploadInformation.VendorId = br.ReadUInt16().ReverseBytes();
                        uploadInformation.DeviceId = br.ReadUInt32().ReverseBytes();
                        // The product name is NUL-padded to 64 bytes and trailing '\0' characters
                        // are removed; for example, "ABC" followed by 61 zero bytes becomes "ABC".
                        uploadInformation.ProductId = Encoding.UTF8.GetString(br.ReadBytes(64)).TrimEnd(new char[] {'\0'});
                    }
                }
            }
            else
            {
                // Number of bytes after the leading count byte.
                var countOfByte = dataArray.Length - 1;

                using (var stream = new MemoryStream(dataArray))
                {
                    using (var br = new BinaryReader(stream))
                    {
                        // The count is in 16-bit words, so a count of 52 requires 104 further
                        // bytes. The reads below consume exactly 104 bytes (3 + 6 PD + 1 + 3 + 1 +
                        // 2 + 2 + 2 + 4 + 16 + 64), so they assume a count of 52.
                        var dataLength = br.ReadByte() * 2;

                        if (countOfByte != dataLength)
                        {
                            return null;
                        }

                        uploadInformation.PortIndex = br.ReadByte();
                        uploadInformation.OperatingMode = br.ReadByte();
                        uploadInformation.PortCycle = br.ReadByte();

                        // PD Input
                        uploadInformation.PDConfigIn.BitLength = br.ReadByte();
                        uploadInformation.PDConfigIn.Position = br.ReadByte();
                        uploadInformation.PDConfigIn.SourceOffset = br.ReadByte();

                        // PD Output
                        uploadInformation.PDConfigOut.BitLength = br.ReadByte();
                        uploadInformation.PDConfigOut.Position = br.ReadByte();
                        uploadInformation.PDConfigOut.SourceOffset = br.ReadByte();

                        uploadInformation.InspectionLevel = br.ReadByte();
                        // ReadBoolean treats any nonzero byte as true; the packers write 1 or 0
                        // here.
                        uploadInformation.DataStorageActiveState = br.ReadBoolean();
                        uploadInformation.DataStorageDownloadEnable = br.ReadBoolean();
                        uploadInformation.DataStorageUploadEnable = br.ReadBoolean();
                        uploadInformation.RevisionId = br.ReadByte();
                        // Two reserved bytes are skipped; the packers write zero in this slot.
                        var reserved02 = br.ReadUInt16();
                        // The wire value is in units of 100 µs, so a raw 25 after the byte flip
                        // gives 2500.
                        uploadInformation.CycleTimeUs = br.ReadUInt16().ReverseBytes() * 100u;
                        uploadInformation.VendorId = br.ReadUInt16().ReverseBytes();
                        uploadInformation.DeviceId = br.ReadUInt32().ReverseBytes();
                        // The 16 serial-number bytes are decoded in reverse order and, unlike
                        // ProductId, any NUL padding is kept in the string.
                        uploadInformation.SerialNumber = System.Text.Encoding.UTF8.GetString(br.ReadBytes(16).Reverse().ToArray());
                        uploadInformation.ProductId = Encoding.UTF8.GetString(br.ReadBytes(64)).TrimEnd(new char[] {'\0'});
                    }
                }
            }

            // A device counts as present unless both IDs are zero; for example, vendor 0 with
            // device 5 still sets HasSensor to true.
            uploadInformation.HasSensor = !(uploadInformation.VendorId.Equals((ushort) 0x00) && uploadInformation.DeviceId.Equals(0x00u));

            return uploadInformation;
        }

        /// <summary>
        /// Decodes an upload frame: a port byte, then a 2-byte word count that must be 52 (52 × 2 =
        /// 104), then the 104-byte body. The body starts with a reserved byte; the rest follows the
        /// field order of ScanUnpack's full layout. It returns null when the count differs.
        /// IsDefaultSetting is left false here.
        /// </summary>
        public IOLinkDeviceUploadInformation UploadUnpack(byte[] dataArray)
        {
            var uploadInformation = new IOLinkDeviceUploadInformation();

            using (var stream = new MemoryStream(dataArray))
            {
                using (var br = new BinaryReader(stream))
                {
                    uploadInformation.PortIndex = br.ReadByte();

                    // Only this declared count is checked against 104; the actual length of
                    // dataArray is not compared.
                    var dataLength = br.ReadUInt16().ReverseBytes();
                    var countOfByte = 104;

                    if (dataLength * 2 != countOfByte)
                    {
                        return null;
                    }

                    // The body's leading reserved byte, which takes the place of ScanUnpack's port
                    // byte in this layout.
                    var reserved01 = br.ReadByte();
                    uploadInformation.OperatingMode = br.ReadByte();
                    uploadInformation.PortCycle = br.ReadByte();

                    // PD Input
                    uploadInformation.PDConfigIn.BitLength = br.ReadByte();
                    uploadInformation.PDConfigIn.Position = br.ReadByte();
                    uploadInformation.PDConfigIn.SourceOffset = br.ReadByte();

                    // PD Output
                    uploadInformation.PDConfigOut.BitLength = br.ReadByte();
                    uploadInformation.PDConfigOut.Position = br.ReadByte();
                    uploadInformation.PDConfigOut.SourceOffset = br.ReadByte();
                    uploadInformation.InspectionLevel = br.ReadByte();
                    uploadInformation.DataStorageActiveState = br.ReadBoolean();
                    uploadInformation.DataStorageDownloadEnable = br.ReadBoolean();
                    uploadInformation.DataStorageUploadEnable = br.ReadBoolean();
                    uploadInformation.RevisionId = br.ReadByte();
                    var reserved02 = br.ReadUInt16();
                    uploadInformation.CycleTimeUs = br.ReadUInt16().ReverseBytes() * 100u;
                    uploadInformation.VendorId = br.ReadUInt16().ReverseBytes();
                    uploadInformation.DeviceId = br.ReadUInt32().ReverseBytes();
                    uploadInformation.SerialNumber = System.Text.Encoding.UTF8.GetString(br.ReadBytes(16).Reverse().ToArray());
                    uploadInformation.ProductId = Encoding.UTF8.GetString(br.ReadBytes(64)).TrimEnd(new char[] {'\0'});
                    uploadInformation.HasSensor = !(uploadInformation.VendorId.Equals((ushort) 0x00) && uploadInformation.DeviceId.Equals(0x00u));

                    return uploadInformation;
                }
            }
        }

        /// <summary>
        /// Serializes the record into the 104-byte field order that ScanUnpack reads after its
        /// count byte. The only difference between the two branches is whether serial number and
        /// product name are encoded or zero-filled.
        /// </summary>
        public byte[] DownloadPack(IOLinkDeviceUploadInformation data)
        {
            byte[] dataArray = null;

            using (var stream = new MemoryStream())
            {
                using (var bw = new BinaryWriter(stream))
                {
                    // The PD BitLength values are narrowed to one byte when written, so only their
                    // low 8 bits are sent; for example, 256 writes 0.
                    if (data.HasSensor)
                    {
                        bw.Write(data.PortIndex);
                        bw.Write(data.OperatingMode);
                        bw.Write(data.PortCycle);

                        // PD Input
                        bw.Write((byte) data.PDConfigIn.BitLength);
                        bw.Write(data.PDConfigIn.Position);
                        bw.Write(data.PDConfigIn.SourceOffset);

                        // PD Output
                        bw.Write((byte) data.PDConfigOut.BitLength);
                        bw.Write(data.PDConfigOut.Position);
                        bw.Write(data.PDConfigOut.SourceOffset);

                        bw.Write(data.InspectionLevel);
                        // The flags are written as explicit 1 or 0 bytes, which ReadBoolean reads
                        // back as true or false.
                        bw.Write(data.DataStorageActiveState ? (byte) 1 : (byte) 0);
                        bw.Write(data.DataStorageDownloadEnable ? (byte) 1 : (byte) 0);
                        bw.Write(data.DataStorageUploadEnable ? (byte) 1 : (byte) 0);
                        bw.Write(data.RevisionId);
                        // Two reserved bytes written as zero, matching the slot that the unpackers
                        // skip.
                        bw.Write((ushort) 0);
                        // Converts back to 100 µs units with integer division: 2550 µs gives 25,
                        // so the remainder below 100 µs is dropped. The ushort cast keeps only the
                        // low 16 bits.
                        var tmpCycleTime = data.CycleTimeUs / 100;
                        bw.Write(((ushort) tmpCycleTime).ReverseBytes());
                        bw.Write((data.VendorId).ReverseBytes());
                        bw.Write((data.DeviceId).ReverseBytes());
                        // The widths 16 and 64 match the slots the unpackers read; the flag passed
                        // for the serial number differs from the one used for the product name.
                        bw.Write(data.SerialNumber.ConvertToUtf8Bytes(16, true));
                        bw.Write(data.ProductId.ConvertToUtf8Bytes(64, false));

                        dataArray = stream.ToArray();
                    }
                    else
                    {
                        // Same field order as the sensor branch, so both outputs share the same
                        // offsets up to the device ID.
                        bw.Write(data.PortIndex);
                        bw.Write(data.OperatingMode);
                        bw.Write(data.PortCycle);

                        // PD Input
                        bw.Write((byte) data.PDConfigIn.BitLength);
                        bw.Write(data.PDConfigIn.Position);
                        bw.Write(data.PDConfigIn.SourceOffset);

                        // PD Output
                        bw.Write((byte) data.PDConfigOut.BitLength);
                        bw.Write(data.PDConfigOut.Position);
                        bw.Write(data.PDConfigOut.SourceOffset);

                        bw.Write(data.InspectionLevel);
                        bw.Write(data.DataStorageActiveState ? (byte) 1 : (byte) 0);
                        bw.Write(data.DataStorageDownloadEnable ? (byte) 1 : (byte) 0);
                        bw.Write(data.DataStorageUploadEnable ? (byte) 1 : (byte) 0);
                        bw.Write(data.RevisionId);
                        bw.Write((ushort) 0);
                        var tmpCycleTime = data.CycleTimeUs / 100;
                        bw.Write(((ushort) tmpCycleTime).ReverseBytes());
                        bw.Write((data.VendorId).ReverseBytes());
                        bw.Write((data.DeviceId).ReverseBytes());
                        // With no sensor, the serial and product slots are zero-filled to their
                        // full 16 and 64 bytes.
                        bw.Write(new byte[16]);
                        bw.Write(new byte[64]);

                        dataArray = stream.ToArray();
                    }
                }
            }

            return dataArray;
        }

        /// <summary>
        /// Produces byte-for-byte the same output as DownloadPack for the same input, so any layout
        /// change must be made in both methods.
        /// </summary>
        public byte[] ChecksumPack(IOLinkDeviceUploadInformation data)
        {
            byte[] dataArray = null;

            using (var stream = new MemoryStream())
            {
                using (var bw = new BinaryWriter(stream))
                {
                    if (data.HasSensor)
                    {
                        bw.Write(data.PortIndex);
                        bw.Write(data.OperatingMode);
                        bw.Write(data.PortCycle);

                        // PD Input
                        bw.Write((byte) data.PDConfigIn.BitLength);
                        bw.Write(data.PDConfigIn.Position);
                        bw.Write(data.PDConfigIn.SourceOffset);

                        // PD Output
                        bw.Write((byte) data.PDConfigOut.BitLength);
                        bw.Write(data.PDConfigOut.Position);
                        bw.Write(data.PDConfigOut.SourceOffset);

                        bw.Write(data.InspectionLevel);
                        bw.Write(data.DataStorageActiveState ? (byte) 1 : (byte) 0);
                        bw.Write(data.DataStorageDownloadEnable ? (byte) 1 : (byte) 0);
                        bw.Write(data.DataStorageUploadEnable ? (byte) 1 : (byte) 0);
                        bw.Write(data.RevisionId);
                        bw.Write((ushort) 0);
                        var tmpCycleTime = data.CycleTimeUs / 100;
                        bw.Write(((ushort) tmpCycleTime).ReverseBytes());
                        bw.Write((data.VendorId).ReverseBytes());
                        bw.Write((data.DeviceId).ReverseBytes());
                        bw.Write(data.SerialNumber.ConvertToUtf8Bytes(16, true));
                        bw.Write(data.ProductId.ConvertToUtf8Bytes(64, false));

                        dataArray = stream.ToArray();
                    }
                    else
                    {
                        bw.Write(data.PortIndex);
                        bw.Write(data.OperatingMode);
                        bw.Write(data.PortCycle);

                        // PD Input
                        bw.Write((byte) data.PDConfigIn.BitLength);
                        bw.Write(data.PDConfigIn.Position);
                        bw.Write(data.PDConfigIn.SourceOffset);

                        // PD Output
                        bw.Write((byte) data.PDConfigOut.BitLength);
                        bw.Write(data.PDConfigOut.Position);
                        bw.Write(data.PDConfigOut.SourceOffset);

                        bw.Write(data.InspectionLevel);
                        bw.Write(data.DataStorageActiveState ? (byte) 1 : (byte) 0);
                        bw.Write(data.DataStorageDownloadEnable ? (byte) 1 : (byte) 0);
                        bw.Write(data.DataStorageUploadEnable ? (byte) 1 : (byte) 0);
                        bw.Write(data.RevisionId);
                        bw.Write((ushort) 0);
                        var tmpCycleTime = data.CycleTimeUs / 100;
                        bw.Write(((ushort) tmpCycleTime).ReverseBytes());
                        bw.Write((data.VendorId).ReverseBytes());
                        bw.Write((data.DeviceId).ReverseBytes());
                        bw.Write(new byte[16]);
                        bw.Write(new byte[64]);

                        dataArray = stream.ToArray();
                    }
                }
            }

            return dataArray;
        }

        /// <summary>
        /// Builds an 8-byte ISDU read request: function ID, length, port, request type, 2-byte
        /// index, subindex, then the XOR of the first seven bytes. Example: port 2, index 0x0010,
        /// subindex 0 gives 0A 08 02 01 00 10 00, and the XOR of those bytes is 0x11.
        /// </summary>
        public byte[] ReadPack(uint portId, ushort index, ushort subindex)
        {
            byte[] dataArray = null;
            byte[] checksumArray = null;

            using (var stream = new MemoryStream())
            {
                using (var bw = new BinaryWriter(stream))
                {
                    // The int constants are cast to byte because BinaryWriter.Write(int) would
                    // emit four bytes.
                    bw.Write((byte) this.ISDU_REQUEST_FUNCTIONID);
                    bw.Write((byte) this.ISDU_REQUEST_READ_NUMBEROFBYTE);
                    // portId and subindex are cast to byte, so only their low 8 bits are sent.
                    bw.Write((byte) portId);
                    bw.Write((byte) this.ISDU_REQUEST_READ_REQOUEST);
                    bw.Write((index).ReverseBytes());
                    bw.Write((byte) subindex);

                    // The snapshot is taken before the checksum is appended, so the checksum
                    // covers every byte except itself.
                    checksumArray = stream.ToArray();

                    bw.Write(GetChecksum(checksumArray));

                    dataArray = stream.ToArray();
                }
            }

            return dataArray;
        }

        /// <summary>
        /// Copies dataArray into a zero-padded buffer of parameterDataLength bytes, then frames it
        /// like ReadPack, using the write request type and a larger length byte. Example: 2 data
        /// bytes with parameterDataLength 4 give a 12-byte frame (7 header + 4 data + 1 checksum),
        /// and the last two data bytes are zero.
        /// </summary>
        public byte[] WritePack(uint portId, ushort index, ushort subindex, int parameterDataLength, byte[] dataArray)
        {
            var parameterData = new byte[parameterDataLength];
            // dataArray must not be longer than parameterDataLength; Array.Copy throws
            // ArgumentException if it is, and ArgumentNullException if dataArray is null.
            Array.Copy(dataArray, 0, parameterData, 0, dataArray.Length);

            byte[] buffer = null;
            byte[] checksumArray = null;
            // Total frame length, 8 + parameterDataLength; it fits the single length byte only
            // while parameterDataLength is at most 247.
            var length = ISDU_REQUEST_WRITE_NUMBEROFBYTE + parameterData.Count();

            using (var stream = new MemoryStream())
            {
                using (var bw = new BinaryWriter(stream))
                {
                    bw.Write((byte) this.ISDU_REQUEST_FUNCTIONID);
                    bw.Write((byte) length);
                    bw.Write((byte) portId);
                    bw.Write((byte) this.ISDU_REQUEST_WRITE_REQOUEST);
                    bw.Write((index).ReverseBytes());
                    bw.Write((byte) subindex);
                    bw.Write(parameterData);

                    checksumArray = stream.ToArray();

                    bw.Write(GetChecksum(checksumArray));

                    buffer = stream.ToArray();
                }
            }

            return buffer;
        }

        /// <summary>
        /// Parses an ISDU read result: function ID, length, port and answer bytes, and then a tail
        /// that depends on the answer. A positive read returns the next dataLength bytes as
        /// ReturnValue. A negative read returns a failed result whose ReturnValue holds the error
        /// code and the additional error code. Answer 0 and any other answer fail with a message
        /// only.
        /// </summary>
        public MyResult<byte[]> IsduReadUnpackResult(byte[] data, int dataLength)
        {
            var isduConfig = new IsduConfig();

            using (var stream = new MemoryStream(data))
            {
                using (var br = new BinaryReader(stream))
                {
                    isduConfig.FunctionId = br.ReadByte();
                    // A mismatch stops parsing at once, and the received ID is put in the message.
                    if (isduConfig.FunctionId != this.ISDU_RESULT_FUNCTIONID)
                    {
                        return new MyResult<byte[]>() {Result = false, ErrorMessage = $"Function ID is {isduConfig.FunctionId}"};
                    }

                    isduConfig.NumberOfByte = br.ReadByte();
                    isduConfig.PortId = br.ReadByte();
                    isduConfig.Answer = br.ReadByte();

                    // Answer 0 means no request was pending; only the checksum byte follows.
                    if (isduConfig.Answer == this.ISDU_RESULT_ISDU_ANSWER_NOREQ)
                    {
                        isduConfig.Checksum = br.ReadByte();
                        return new MyResult<byte[]>() {Result = false, ErrorMessage = "No ISDU requested."};
                    }
                    else if (isduConfig.Answer == this.ISDU_RESULT_ISDU_ANSWER_READPOS)
                    {
                        // dataLength comes from the caller. If the frame is shorter, ReadBytes
                        // returns fewer bytes and the checksum read then throws
                        // EndOfStreamException.
                        isduConfig.Data = br.ReadBytes(dataLength);
                        isduConfig.Checksum = br.ReadByte();

                        return new MyResult<byte[]>() {Result = true, ReturnValue = isduConfig.Data};
                    }
                    else if (isduConfig.Answer == this.ISDU_RESULT_ISDU_ANSWER_READNEG)
                    {
                        isduConfig.ErrorCode = br.ReadByte();
                        isduConfig.AdditionalErrorCode = br.ReadByte();
                        isduConfig.Checksum = br.ReadByte();

                        // Example: answer 4 followed by 80 11 gives Result false with ReturnValue
                        // {0x80, 0x11}.
                        var errorCode = new byte[2] {isduConfig.ErrorCode, isduConfig.AdditionalErrorCode};
                        return new MyResult<byte[]>() {Result = false, ReturnValue = errorCode, ErrorMessage = "Error on read request."};
                    }
                    else
                    {
                        return new MyResult<byte[]>() {Result = false, ErrorMessage = $"Error ISDU answer : {isduConfig.Answer.ToString()}"};
                    }
                }
            }
        }

        /// <summary>
        /// Walks the same frame layout as IsduReadUnpackResult, but keys on the write answers 1 and
        /// 2. A positive write returns success with no ReturnValue, and a negative write returns
        /// the two error bytes.
        /// </summary>
        public MyResult<byte[]> IsduWriteUnpackResult(byte[] data, int dataLength)
        {
            var isduConfig = new IsduConfig();

            using (var stream = new MemoryStream(data))
            {
                using (var br = new BinaryReader(stream))
                {
                    isduConfig.FunctionId = br.ReadByte();
                    if (isduConfig.FunctionId != this.ISDU_RESULT_FUNCTIONID)
                    {
                        return new MyResult<byte[]>() {Result = false, ErrorMessage = $"Function ID is {isduConfig.FunctionId}"};
                    }

                    isduConfig.NumberOfByte = br.ReadByte();
                    isduConfig.PortId = br.ReadByte();
                    isduConfig.Answer = br.ReadByte();

                    if (isduConfig.Answer == this.ISDU_RESULT_ISDU_ANSWER_NOREQ)
                    {
                        isduConfig.Checksum = br.ReadByte();
                        return new MyResult<byte[]>() {Result = false, ErrorMessage = "No ISDU requested."};
                    }
                    else if (isduConfig.Answer == this.ISDU_RESULT_ISDU_ANSWER_WRITEPOS)
                    {
                        // These bytes are consumed so that the checksum read lands after them, but
                        // they are not returned.
                        isduConfig.Data = br.ReadBytes(dataLength);
                        isduConfig.Checksum = br.ReadByte();

                        return new MyResult<byte[]>() {Result = true};
                    }
                    else if (isduConfig.Answer == this.ISDU_RESULT_ISDU_ANSWER_WRITENEG)
                    {
                        isduConfig.ErrorCode = br.ReadByte();
                        isduConfig.AdditionalErrorCode = br.ReadByte();
                        isduConfig.Checksum = br.ReadByte();

                        var errorCode = new byte[2] { isduConfig.ErrorCode, isduConfig.AdditionalErrorCode};
                        return new MyResult<byte[]>() { Result = false, ReturnValue = errorCode, ErrorMessage = "Error on write request." };
                    }
                    else
                    {
                        return new MyResult<byte[]>() {Result = false, ErrorMessage = $"Error ISDU answer : {isduConfig.Answer.ToString()}"};
                    }
                }
            }
        }

        /// <summary>
        /// Builds a 2-byte mask with the low portCount bits set; for example, portCount 3 gives
        /// binary 111, which is 7. More than 8 ports returns null.
        /// </summary>
        public byte[] ScanPack(uint portCount)
        {
            if (portCount > 8)
            {
                return null;
            }

            var enableStatus = string.Empty;

            for (int i = 0; i < portCount; i++)
            {
                enableStatus += "1";
            }

            // Parses the string of ones as base 2; eight ones give 255, which fits easily in a
            // ushort.
            var targetValue = Convert.ToUInt16(enableStatus, 2);

            byte[] dataArray = null;

            using (var stream = new MemoryStream())
            {
                using (var bw = new BinaryWriter(stream))
                {
                    // The mask goes through ReverseBytes before writing, the same as the other
                    // 16-bit fields in this class.
                    bw.Write((targetValue).ReverseBytes());

                    dataArray = stream.ToArray();
                }
            }

            return dataArray;
        }

        /// <summary>
        /// Decodes one status per port, for ports 0 to portCount-1, by taking the 2-bit field for
        /// each port from GetPortValue and mapping it to ScanDeviceStatus.
        /// </summary>
        public List<IOLinkDeviceScanStatus> ScanUnpack(byte[] byteArray, uint portCount)
        {
            var list = new List<IOLinkDeviceScanStatus>();

            for (int i = 0; i < portCount; i++)
            {
                var deviceStatus = GetPortValue(byteArray, i);
                // The loop index becomes the port number, so the list order is the port order.
                list.Add(new IOLinkDeviceScanStatus((byte) i, deviceStatus.ChangeToEnum<ScanDeviceStatus>()));
            }

            return list;
        }

        /// <summary>
        /// Rebuilds an integer in which the first array byte is the most significant, then extracts
        /// portIndex's 2 bits. Example: {0x00, 0x24} gives 0x24; port 1 is (0x24 &gt;&gt; 2) &amp;
        /// 3 = 1, and port 2 is (0x24 &gt;&gt; 4) &amp; 3 = 2.
        /// </summary>
        public ulong GetPortValue(byte[] data, int portIndex)
        {
            ulong value = 0;

            // Reverse().ToArray() makes a new array, so the caller's array is left unchanged.
            data = data.Reverse().ToArray();

            for (int i = 0; i < data.Length; i++)
            {
                // After reversal, byte i fills bits 8i to 8i+7; for example, i = 1 lands in bits 8
                // to 15.
                value += (ulong) (data[i] << (i * 8));
            }

            // Port n occupies bits 2n and 2n+1, so the result is always 0 to 3.
            return (value >> (portIndex * 2)) & ((ulong) 0x03);
        }

        /// <summary>
        /// Reads the same 72-byte identity layout as ScanUnpack's default-setting branch, but
        /// reports a wrong length through a failed MyResult instead of returning null.
        /// </summary>
        public MyResult<IOLinkDeviceScanInformation> ScanDeviceInformationUnpack(byte[] dataArray)
        {
            var deviceScanInformation = new IOLinkDeviceScanInformation();

            using (var stream = new MemoryStream(dataArray))
            {
                using (var br = new BinaryReader(stream))
                {
                    // The port byte is read before the length check so that the error message can
                    // name the port, numbered from 1 (port index 0 is reported as Port 1). An
                    // empty array throws EndOfStreamException here.
                    deviceScanInformation.PortIndex = br.ReadByte();

                    // 0x48 is 72 bytes: 1 + 1 + 2 + 4 + 64.
                    if (dataArray.Length != 0x48)
                    {
                        return new MyResult<IOLinkDeviceScanInformation>()
                        {
                            Result = false,
                            ErrorMessage = $"Port {deviceScanInformation.PortIndex + 1}, Data Array Length is wrong."
                        };
                    }

                    deviceScanInformation.RevisionId = br.ReadByte();
                    // VendorId is a uint in this type, but only two bytes are read, so its value
                    // stays between 0 and 65535.
                    deviceScanInformation.VendorId = br.ReadUInt16().ReverseBytes();
                    deviceScanInformation.DeviceId = br.ReadUInt32().ReverseBytes();
                    deviceScanInformation.ProductId = Encoding.UTF8.GetString(br.ReadBytes(64)).TrimEnd(new char[] {'\0'});

                    return new MyResult<IOLinkDeviceScanInformation>()
                    {
                        Result = true,
                        ReturnValue = deviceScanInformation
                    };
                }
            }
        }

        /// <summary>
        /// XOR of every byte in the array, so an empty array gives 0. Example: 0A ^ 08 ^ 02 = 00.
        /// </summary>
        private byte GetChecksum(byte[] dataArray)
        {
            byte checksum = 0x00;

            for (int i = 0; i < dataArray.Count(); i++)
            {
                checksum ^= dataArray[i];
            }

            return checksum;
        }
    }
}
