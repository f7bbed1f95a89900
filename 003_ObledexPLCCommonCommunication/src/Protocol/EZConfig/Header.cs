using System;
using System.IO;
using Obledex.PLC.Common.Utility.Extension;

namespace Obledex.PLC.Common.Communication.Protocol.EZConfig
{
    /// <summary>
    /// EzHeader命令
    /// </summary>
    public class Header
    {
        /// <summary>
        /// The frame size.
        /// </summary>
        public static readonly uint FRAME_SIZE = 36;

        /// <summary>
        /// These array sizes make Pack emit exactly 36 bytes: 2 + 2 + 4 + 2 + 6 + 2 + 2 + 4 + 4 + 2
        /// + 2 + 2 + 2.
        /// </summary>
        public Header()
        {
            this.Mac_Address = new byte[6];
            this.Password = new byte[4];
            this.Reserved = new byte[4];
            this.Reserved2 = new byte[2];
        }

        /// <summary>
        /// Gets or sets the product id.
        /// </summary>
        /// <value>
        /// The product id.
        /// </value>
        public ushort Product_Id { get; set; }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        public ushort Version { get; set; }

        /// <summary>
        /// Gets or sets the connection number.
        /// </summary>
        /// <value>
        /// The connection number.
        /// </value>
        public uint Connection_Number { get; set; }

        /// <summary>
        /// Gets or sets the operate code.
        /// </summary>
        /// <value>
        /// The operate code.
        /// </value>
        public ushort OperateCode { get; set; }

        /// <summary>
        /// Gets the mac address.
        /// </summary>
        /// <value>
        /// The mac address.
        /// </value>
        public byte[] Mac_Address { get; private set; }

        /// <summary>
        /// Gets or sets the current index.
        /// </summary>
        /// <value>
        /// The current index.
        /// </value>
        public ushort Appended_Index { get; set; }

        /// <summary>
        /// Gets or sets the authenticate enable.
        /// </summary>
        /// <value>
        /// The authenticate enable.
        /// </value>
        public ushort Authenticate_Enable { get; set; }

        /// <summary>
        /// Gets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        public byte[] Password { get; private set; }

        /// <summary>
        /// Gets the reserved.
        /// </summary>
        /// <value>
        /// The reserved.
        /// </value>
        public byte[] Reserved { get; private set; }

        /// <summary>
        /// Gets or sets the slave address.
        /// </summary>
        /// <value>
        /// The slave address.
        /// </value>
        public ushort Slave_Address { get; set; }

        /// <summary>
        /// Gets the reserved2.
        /// </summary>
        /// <value>
        /// The reserved2.
        /// </value>
        public byte[] Reserved2 { get; private set; }

        /// <summary>
        /// Gets or sets the firmware version.
        /// </summary>
        /// <value>
        /// The firmware version.
        /// </value>
        public ushort Firmware_Version { get; set; }

        /// <summary>
        /// Gets or sets the odm code.
        /// </summary>
        /// <value>
        /// The odm code.
        /// </value>
        public ushort ODM_Code { get; set; }

        /// <summary>
        /// Packs this instance.
        /// </summary>
        /// <returns> Bytes packed </returns>
        public byte[] Pack()
        {
            byte[] buffer = null;

            using (var memoryStream = new MemoryStream())
            using (var writer = new BinaryWriter(memoryStream))
            {
                // Field order and widths here must match UnPack byte for byte.
                writer.Write(this.Product_Id.ReverseBytes());
                writer.Write(this.Version.ReverseBytes());
                writer.Write(this.Connection_Number.ReverseBytes());
                writer.Write(this.OperateCode.ReverseBytes());
                // Raw arrays go out as they are, so the MAC (6), password (4) and reserved (4, 2)
                // arrays must keep these lengths or the later offsets move.
                writer.Write(this.Mac_Address);
                writer.Write(this.Appended_Index.ReverseBytes());
                writer.Write(this.Authenticate_Enable.ReverseBytes());
                writer.Write(this.Password);
                writer.Write(this.Reserved);
                writer.Write(this.Slave_Address.ReverseBytes());
                writer.Write(this.Reserved2);
                writer.Write(this.Firmware_Version.ReverseBytes());
                writer.Write(this.ODM_Code.ReverseBytes());
                buffer = memoryStream.ToArray();
            }

            return buffer;
        }

        /// <summary>
        /// Uns the pack.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns> true if successful; otherwise false </returns>
        public bool UnPack(byte[] data)
        {
            // Only exactly 36 bytes are accepted. Callers must cut the header out of a longer
            // packet first.
            if (data.Length != FRAME_SIZE)
            {
                return false;
            }

            using (var memoryStream = new MemoryStream(data))
            using (var reader = new BinaryReader(memoryStream))
            {
                // Each multi-byte field is passed back through ReverseBytes, mirroring Pack.
                this.Product_Id = reader.ReadUInt16().ReverseBytes();
                this.Version = reader.ReadUInt16().ReverseBytes();
                this.Connection_Number = reader.ReadUInt32().ReverseBytes();
                this.OperateCode = reader.ReadUInt16().ReverseBytes();
                this.Mac_Address = reader.ReadBytes(6);
                this.Appended_Index = reader.ReadUInt16().ReverseBytes();
                this.Authenticate_Enable = reader.ReadUInt16().ReverseBytes();
                this.Password = reader.ReadBytes(4);
                this.Reserved = reader.ReadBytes(4);
                this.Slave_Address = reader.ReadUInt16().ReverseBytes();
                this.Reserved2 = reader.ReadBytes(2);
                this.Firmware_Version = reader.ReadUInt16().ReverseBytes();
                this.ODM_Code = reader.ReadUInt16().ReverseBytes();
            }

            return true;
        }
    }
}
