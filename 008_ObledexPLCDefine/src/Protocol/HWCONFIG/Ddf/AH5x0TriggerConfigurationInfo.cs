/*
 * Converts a 108-byte trigger configuration record to and from typed properties. Unpack reads the
 * fields in a fixed order, then splits the upper four bits of ContextConfig into Attachment_1,
 * Attachment_2, ErrorLogEnable and UserMessageEnable. Pack merges those four values back into
 * ContextConfig and writes the same fields in the same order. Every multi-byte integer passes
 * through the ReverseBytes extension on both read and write, so both directions apply the same
 * conversion. Both methods index straight into the two-element arrays that the constructor
 * allocates.
 */
using Obledex.PLC.Common.Utility.Extension;
using System.Linq;

namespace Obledex.PLC.Define.Protocol.HWCONFIG.Ddf
{
    public class AH5x0TriggerConfigurationInfo
    {
        /// <summary>
        /// Mode, AttachAddress and AttachLength get two elements here because Unpack fills them by
        /// index and Pack reads indexes 0 and 1. The Name and UserMessage sizes match their 16- and
        /// 64-byte fields.
        /// </summary>
        public AH5x0TriggerConfigurationInfo()
        {
            NameLength = 0;
            UserMessageLength = 0;
            FileNameLength = 0;
            ContextConfig = 0;

            SendAddress = 0;

            Mode = new byte[2];
            AttachmentFile = 0;
            TriggerAddress = 0;
            TriggerTimer = 0;
            TriggerValue = 0;

            Name = new byte[16];
            UserMessage = new byte[64];

            AttachAddress = new uint[2];
            AttachLength = new ushort[2];

            Attachment_1 = 0;
            Attachment_2 = 0;
            ErrorLogEnable = false;
            UserMessageEnable = false;
        }

        //名稱字元數
        public byte NameLength { get; set; }       
        //訊息內容的字元數
        public byte UserMessageLength { get; set; }
        //檔名字元數
        public byte FileNameLength { get; set; }
        //配置
        public byte ContextConfig { get; set; }

        //檔案來源
        public byte SendAddress { get; set; }

        //觸發條件特殊模式。bit0位元 [0~ 2]  Error (使用在丟擲警告及異常)
        //                。bit0位元 [1, 2] 2/3秒timer
        public byte[] Mode { get; set; }

        //使用附件檔 
        public byte AttachmentFile { get; set; }
        //觸發條件變數(紀錄成D暫存器)
        public uint TriggerAddress { get; set; }
        //觸發條件Timer
        public ushort TriggerTimer { get; set; }
        //觸發條件 設定值
        public ushort TriggerValue { get; set; }
        //觸發名稱
        public byte[] Name { get; set; }
        //訊息內容
        public byte[] UserMessage { get; set; }

        //附件檔案位置
        public uint[] AttachAddress { get; set; }
        //附件檔案長度
        public ushort[] AttachLength { get; set; }

        /*上面都是寄存器內容*/

        public byte Attachment_1 { get; set; }
        /// <summary>
        /// Attachment_2, together with Attachment_1 above and the two flags below, is not a
        /// separate field in the record. These values mirror bits 4 to 7 of ContextConfig: Unpack
        /// sets them and Pack folds them back in.
        /// </summary>
        public byte Attachment_2 { get; set; }
        public bool ErrorLogEnable { get; set; }
        public bool UserMessageEnable { get; set; }

        public bool Unpack(byte[] dataArray)
        {
            // The 108 bytes are the sum of the layout: eight single bytes, 4+2+2 for the trigger
            // fields, 16 for Name, 64 for UserMessage, 2×4 for AttachAddress and 2×2 for
            // AttachLength. Any other length returns false before any property changes.
            if (dataArray.Length != 108)
            {
                return false;
            }
            using (var ms = new System.IO.MemoryStream(dataArray))
            {
                using (var br = new System.IO.BinaryReader(ms))
                {
                    NameLength = br.ReadByte();
                    UserMessageLength = br.ReadByte();
                    FileNameLength = br.ReadByte();

                    ContextConfig = br.ReadByte();
                    SendAddress = br.ReadByte();
                    Mode[0] = br.ReadByte();
                    Mode[1] = br.ReadByte();
                    AttachmentFile = br.ReadByte();

                    TriggerAddress = br.ReadUInt32().ReverseBytes();
                    TriggerTimer = br.ReadUInt16().ReverseBytes();
                    TriggerValue = br.ReadUInt16().ReverseBytes();

                    // ReadBytes replaces the Name and UserMessage arrays instead of filling the
                    // arrays made by the constructor.
                    Name = br.ReadBytes(16);
                    UserMessage = br.ReadBytes(64);

                    AttachAddress[0] = br.ReadUInt32().ReverseBytes();
                    AttachAddress[1] = br.ReadUInt32().ReverseBytes();

                    AttachLength[0] = br.ReadUInt16().ReverseBytes();
                    AttachLength[1] = br.ReadUInt16().ReverseBytes();
                }
            }

            // Bit 4 gives Attachment_2, bit 5 Attachment_1, bit 6 ErrorLogEnable and bit 7
            // UserMessageEnable. For ContextConfig 0xC3 that gives 0, 0, true, true, and the low
            // four bits stay only in ContextConfig.
            Attachment_2 = (byte)((ContextConfig >> 4) & 1);
            Attachment_1 = (byte)((ContextConfig >> 5) & 1);
            ErrorLogEnable = (((byte)((ContextConfig >> 6) & 1)) == 1 ? true : false);
            UserMessageEnable = (((byte)((ContextConfig >> 7) & 1)) == 1 ? true : false);

            return true;
        }

        public byte[] Pack()
        {
            // Clearing bits 4 to 7 first keeps only the low nibble, so a flag turned off since
            // Unpack is dropped rather than kept from the old value. This step also changes the
            // stored ContextConfig. Example: 0xC3, with Attachment_1 = 1 and only ErrorLogEnable
            // set, becomes 0x03 | 0x20 | 0x40 = 0x63.
            ContextConfig &= 0x0F;
            ContextConfig |= (byte)(Attachment_2 << 4);
            ContextConfig |= (byte)(Attachment_1 << 5);

            if (ErrorLogEnable)
            {
                ContextConfig |= 0x40;
            }
            if (UserMessageEnable)
            {
                ContextConfig |= 0x80;
            }

            byte[] container = null;
            using (var ms = new System.IO.MemoryStream())
            {
                using (var bw = new System.IO.BinaryWriter(ms))
                {
                    bw.Write(NameLength);
                    bw.Write(UserMessageLength);
                    bw.Write(FileNameLength);
                    bw.Write(ContextConfig);
                    bw.Write(SendAddress);

                    bw.Write(Mode[0]);
                    bw.Write(Mode[1]);

                    bw.Write(AttachmentFile);

                    bw.Write(TriggerAddress.ReverseBytes());
                    bw.Write(TriggerTimer.ReverseBytes());
                    bw.Write(TriggerValue.ReverseBytes());

                    // Below, Name is zero-padded up to 16 bytes and UserMessage up to 64 bytes, so
                    // shorter arrays still fill the field widths that Unpack reads.
                    bw.Write(Name, 0, Name.Length);
                    if (16 - Name.Length > 0)
                    {
                        byte[] data = new byte[16 - Name.Length];
                        bw.Write(data, 0, data.Length);
                    }
                    bw.Write(UserMessage, 0, UserMessage.Length);
                    if (64 - UserMessage.Length > 0)
                    {
                        byte[] data = new byte[64 - UserMessage.Length];
                        bw.Write(data, 0, data.Length);
                    }

                    bw.Write(AttachAddress[0].ReverseBytes());
                    bw.Write(AttachAddress[1].ReverseBytes());

                    bw.Write(AttachLength[0].ReverseBytes());
                    bw.Write(AttachLength[1].ReverseBytes());

                    container = ms.ToArray();
                }
            }

            return container;
        }
    }
}
