/*
 * Parses the body of a Modbus Read Device Identification reply: six one-byte header fields
 * followed by object records, each made of ID, length and value.
 */
using System.Collections.Generic;
using System.IO;
using Obledex.PLC.Common.Utility.Extension;

namespace Obledex.PLC.Common.Communication.Protocol.Modbus
{
    public sealed class ReadBasicIdentification
    {
        public ReadBasicIdentification()
        {
            ObjectDataList = new List<(byte objectId, byte objectLength, byte[] objectValue)>();
        }
        public byte MeiType { get; set; }
        public byte DeviceIdCode { get; set; }
        public byte ConformityLevel { get; set; }
        public byte MoreFollows { get; set; }
        public byte NextObjectId { get; set; }
        public byte ObjectCount { get; set; }
        public List<(byte objectId, byte objectLength, byte[] objectValue)> ObjectDataList { get; }

        /// <summary>
        /// 解開Read Basic Identification的回應資料，填充至本物件相關屬性中
        /// </summary>
        /// <param name="data">要分解的byte[]陣列</param>
        /// <returns>true(data unpack成功)，false(data unpack失敗)</returns>
        public bool Unpack(byte[] data)
        {
            try
            {
                // Cleared first so that records from an earlier call do not mix with this one.
                this.ObjectDataList.Clear();
                (byte objectId, byte objectLength, byte[] objectValue) oneRecord;

                using (MemoryStream ms = new MemoryStream(data))
                {
                    using (BinaryReader reader = new BinaryReader(ms))
                    {
                        this.MeiType = reader.ReadByte();
                        this.DeviceIdCode = reader.ReadByte();
                        this.ConformityLevel = reader.ReadByte();
                        this.MoreFollows = reader.ReadByte();
                        this.NextObjectId = reader.ReadByte();
                        this.ObjectCount = reader.ReadByte();

                        // Records are read until the stream ends; ObjectCount is stored but does
                        // not limit the loop.
                        while (!reader.EOF())
                        {
                            oneRecord.objectId = reader.ReadByte();
                            oneRecord.objectLength = reader.ReadByte();
                            // ReadBytes returns fewer bytes without throwing when the value is cut
                            // short, so a truncated last record is still added.
                            oneRecord.objectValue = reader.ReadBytes(oneRecord.objectLength);

                            this.ObjectDataList.Add(oneRecord);
                        }
                    }
                }

                return true;
            }
            catch
            {
                // Any exception, such as a null data array or a header cut short, gives false;
                // properties and records set before the failure remain.
                return false;
            }
        }
    }
}
