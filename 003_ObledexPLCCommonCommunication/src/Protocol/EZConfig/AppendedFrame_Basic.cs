using System.Diagnostics;
using System.IO;
using Obledex.PLC.Common.Utility.Extension;

namespace Obledex.PLC.Common.Communication.Protocol.EZConfig
{
    /// <summary>
    /// AppendedFrame_Basic
    /// </summary>
    public class AppendedFrame_Basic
    {
        /// <summary>
        /// The frame size.
        /// </summary>
        public static readonly uint FRAME_SIZE = 62;

        /// <summary>
        /// These array sizes give Pack a 64-byte frame: the 62 fixed bytes plus 2 reserved bytes.
        /// </summary>
        public AppendedFrame_Basic()
        {
            this.Device_Id = new byte[32];
            this.Password = new byte[4];
            this.Password2 = new byte[4];
            this.Reserved = new byte[2];
        }

        /// <summary>
        /// Gets or sets the modified flag.
        /// </summary>
        /// <value>
        /// The modified flag.
        /// </value>
        public uint Modified_Flag { get; set; }

        /// <summary>
        /// Gets the device id.
        /// </summary>
        /// <value>
        /// The device id.
        /// </value>
        public byte[] Device_Id { get; private set; }

        /// <summary>
        /// Gets or sets the dev ip addr.
        /// </summary>
        /// <value>
        /// The dev ip addr.
        /// </value>
        public uint Dev_Ip_Addr { get; set; }

        /// <summary>
        /// Gets or sets the dev mask addr.
        /// </summary>
        /// <value>
        /// The dev mask addr.
        /// </value>
        public uint Dev_Mask_Addr { get; set; }

        /// <summary>
        /// Gets or sets the dev gateway addr.
        /// </summary>
        /// <value>
        /// The dev gateway addr.
        /// </value>
        public uint Dev_Gateway_Addr { get; set; }

        /// <summary>
        /// Gets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        public byte[] Password { get; private set; }

        /// <summary>
        /// Gets the password2.
        /// </summary>
        /// <value>
        /// The password2.
        /// </value>
        public byte[] Password2 { get; private set; }

        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        /// <value>
        /// The language.
        /// </value>
        public ushort Language { get; set; }

        /// <summary>
        /// Gets or sets the dhcp_ enable.
        /// </summary>
        /// <value>
        /// The dhcp_ enable.
        /// </value>
        public ushort Dhcp_Enable { get; set; }

        /// <summary>
        /// Gets or sets the modbus_ enable.
        /// </summary>
        /// <value>
        /// The modbus_ enable.
        /// </value>
        public ushort Modbus_Enable { get; set; }

        /// <summary>
        /// Gets the reserved.
        /// </summary>
        /// <value>
        /// The reserved.
        /// </value>
        public byte[] Reserved { get; private set; }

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
                // Every multi-byte field goes through ReverseBytes here and again in UnPack, so
                // the two field orders must stay identical.
                writer.Write(this.Modified_Flag.ReverseBytes());
                // Byte arrays are written as they are. If their length changes, every later field
                // shifts and the 62-byte layout breaks.
                writer.Write(this.Device_Id);
                writer.Write(this.Dev_Ip_Addr.ReverseBytes());
                writer.Write(this.Dev_Mask_Addr.ReverseBytes());
                writer.Write(this.Dev_Gateway_Addr.ReverseBytes());
                writer.Write(this.Password);
                writer.Write(this.Password2);
                writer.Write(this.Language.ReverseBytes());
                writer.Write(this.Dhcp_Enable.ReverseBytes());
                writer.Write(this.Modbus_Enable.ReverseBytes());
                writer.Write(this.Reserved);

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
            // Shorter input is rejected. Longer input is accepted, and the bytes past 62 become
            // Reserved.
            if (data.Length < FRAME_SIZE)
            {
                Debug.Fail("data.Length < FRAME_SIZE");

                return false;
            }

            using (var memoryStream = new MemoryStream(data))
            using (var reader = new BinaryReader(memoryStream))
            {
                // Read order must match Pack exactly: 4 + 32 + 4 + 4 + 4 + 4 + 4 + 2 + 2 + 2 = 62
                // bytes.
                this.Modified_Flag = reader.ReadUInt32().ReverseBytes();
                this.Device_Id = reader.ReadBytes(32);
                this.Dev_Ip_Addr = reader.ReadUInt32().ReverseBytes();
                this.Dev_Mask_Addr = reader.ReadUInt32().ReverseBytes();
                this.Dev_Gateway_Addr = reader.ReadUInt32().ReverseBytes();
                this.Password = reader.ReadBytes(4);
                this.Password2 = reader.ReadBytes(4);
                this.Language = reader.ReadUInt16().ReverseBytes();
                this.Dhcp_Enable = reader.ReadUInt16().ReverseBytes();
                this.Modbus_Enable = reader.ReadUInt16().ReverseBytes();
                // If nothing follows the 62 fixed bytes, Reserved keeps its previous contents.
                if (!reader.EOF())
                {
                    // The tail length is data.Length - 62. For example, a 64-byte frame gives 2
                    // reserved bytes.
                    this.Reserved = reader.ReadBytes((int)(data.Length - FRAME_SIZE));
                }
            }

            return true;
        }
    }
}
