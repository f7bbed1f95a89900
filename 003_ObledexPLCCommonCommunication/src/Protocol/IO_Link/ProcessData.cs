/*
 * Serializes the process-data mapping items of an IO-Link port into download packets. Each item
 * becomes 5 bytes (IODD start and bit offset, PLC start and bit offset, bit length). Each packet
 * starts with a 6-byte header: port index, in/out type, total item count, offset of the packet's
 * first item, number of items in the packet and a zero byte. ProcessDataPacket fills a packet
 * until the next item would reach 252 bytes, while ProcessDataListPacket cuts the list into groups
 * of 49. Both pad every packet to an even length.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Obledex.PLC.Common.Utility;
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Define.Enum;

namespace Obledex.PLC.Common.Communication.Protocol.IO_Link
{
    /// <summary>
    /// Processdata
    /// </summary>
    public sealed class ProcessData
    {
        /// <summary>
        /// Six header bytes plus 49 items of 5 bytes make 251, padded to 252, so ProcessDataPacket
        /// never puts more than 49 items in a packet.
        /// </summary>
        private static readonly int DOWNLOAD_MAPPING_TABLE_LENGTH = 252;
        private static readonly int DOWNLOAD_PD_PACKET_HEADER_LENGTH = 6;
        private static readonly int DOWNLOAD_PD_PACKET_DATA_LENGTH = 5;
        private static readonly int PROCESS_DATA_MAX_COUNT = 49;

        public ProcessData(DeviceRangeInOut inputOrOutput)
        {
            InputOrOutput = inputOrOutput;
            ProcessDataItemList = new List<ProcessDataItem>();
        }

        /// <summary>
        /// Gets or sets PortIndex
        /// </summary>
        public byte PortIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Gets processData DI/DO
        /// </summary>
        public DeviceRangeInOut InputOrOutput
        {
            get;
        }

        /// <summary>
        /// Gets or sets a list of processDataParameter
        /// </summary>
        public List<ProcessDataItem> ProcessDataItemList
        {
            get;
            set;
        }

        /// <summary>
        /// ProcessDataPacket
        /// </summary>
        /// <returns>MyResult</returns>
        public MyResult<List<byte[]>> ProcessDataPacket()
        {
            // wRemainderFromPDData = 6(Process Data Header Length)
            var wRemainderFromPDData = DOWNLOAD_PD_PACKET_HEADER_LENGTH;
            // Only the enum's zero value gives type 0; every other value gives 1.
            byte iDType = this.InputOrOutput == 0 ? (byte)0 : (byte)1;
            byte bPDOffset = 0;
            // The byte casts keep only the low 8 bits, so item counts or offsets above 255 wrap in
            // the header.
            byte bPDInOutLength = (byte)this.ProcessDataItemList.Count;
            var processData = new byte[DOWNLOAD_PD_PACKET_HEADER_LENGTH];
            var retList = new List<byte[]>();
            for (var iItemCounter = 0; iItemCounter < this.ProcessDataItemList.Count; iItemCounter++)
            {
                var processDataItem = this.ProcessDataItemList[iItemCounter];
                // DOWNLOAD_MAPPING_TABLE_LENGTH = 252, wRemainderFromPDData = 6
                if (wRemainderFromPDData + DOWNLOAD_PD_PACKET_DATA_LENGTH >= DOWNLOAD_MAPPING_TABLE_LENGTH || iItemCounter == this.ProcessDataItemList.Count - 1)
                {
                    // The last item is appended before the buffer is finalized, so it lands in
                    // this packet when it fits.
                    if (iItemCounter == this.ProcessDataItemList.Count - 1 && wRemainderFromPDData + DOWNLOAD_PD_PACKET_DATA_LENGTH < DOWNLOAD_MAPPING_TABLE_LENGTH)
                    {
                        var itemByteData = PackProcessDataItem(processDataItem);

                        processData = processData.Concat(itemByteData).ToArray();
                    }

                    if (processData.Length % 2 != 0)
                    {
                        // PD bytes must be even. Use dummy byte to add in packet
                        var oneByteArray = new byte[1];
                        processData = processData.Concat(oneByteArray).ToArray();
                    }

                    // Padding does not change this count because of integer division; for example,
                    // one item gives 11 bytes, padded to 12, and (12 - 6) / 5 = 1.
                    byte noOfPDData = (byte)((processData.Length - DOWNLOAD_PD_PACKET_HEADER_LENGTH) / DOWNLOAD_PD_PACKET_DATA_LENGTH);

                    using (var memoryStream = new MemoryStream())
                    using (var writer = new BinaryWriter(memoryStream))
                    {
                        writer.Write(this.PortIndex);
                        writer.Write(iDType);
                        writer.Write(bPDInOutLength);
                        writer.Write(bPDOffset);
                        writer.Write(noOfPDData);
                        writer.Write((byte)0);

                        var headerByte = memoryStream.ToArray();
                        // The header is written last because it needs the packet's item count; it
                        // overwrites the 6 zero bytes reserved at the front of the buffer.
                        System.Array.Copy(headerByte, processData, headerByte.Length);

                        // check length
                        if (headerByte.Length > DOWNLOAD_MAPPING_TABLE_LENGTH)
                        {
                            return new MyResult<List<byte[]>>()
                            {
                                Result = false,
                                ErrorMessage = Language.DataArrayLengthWrong
                            };
                        }

                        retList.Add(processData);
                    }

                    // The offset moves past the items just sent so the next header points at its
                    // first item. For example, with 50 items the first packet has offset 0 and 49
                    // items, and the second has offset 49 and 1 item.
                    bPDOffset += noOfPDData;
                    wRemainderFromPDData = DOWNLOAD_PD_PACKET_HEADER_LENGTH;
                    processData = new byte[DOWNLOAD_PD_PACKET_HEADER_LENGTH];

                    // A last item that did not fit goes out in one more packet of its own.
                    if (iItemCounter == this.ProcessDataItemList.Count - 1 && bPDOffset == iItemCounter)
                    {
                        // Decrementing before continue makes the loop revisit the last item with
                        // an empty buffer, where it fits.
                        iItemCounter--;
                        continue;
                    }
                }

                {
                    // A non-last item that triggered a flush is appended here to the fresh buffer,
                    // so no item is skipped.
                    var itemByteData = PackProcessDataItem(processDataItem);

                    processData = processData.Concat(itemByteData).ToArray();
                    wRemainderFromPDData += DOWNLOAD_PD_PACKET_DATA_LENGTH;
                }
            }

            // An empty item list skips the loop and returns success with no packets.
            return new MyResult<List<byte[]>>()
            {
                Result = true,
                ReturnValue = retList,
            };
        }

        /// <summary>
        /// ProcessDataListPacket
        /// </summary>
        /// <returns>List</returns>
        public List<byte[]> ProcessDataListPacket()
        {
            var retList = new List<byte[]>();
            var pdListDataArray = this.GetProcessDataItemList();
            // Ceiling division: 100 items give (100 + 48) / 49 = 3 packets of 49, 49 and 2 items,
            // starting at offsets 0, 49 and 98; an empty list gives none.
            var sendCount = (pdListDataArray.Count + PROCESS_DATA_MAX_COUNT - 1) / PROCESS_DATA_MAX_COUNT;

            for (var i = 0; i < sendCount; i++)
            {
                var tmpList = pdListDataArray.Skip(i * PROCESS_DATA_MAX_COUNT).Take(PROCESS_DATA_MAX_COUNT).ToList();
                // From the seventh packet on (offset 294), the byte cast keeps only the low 8
                // bits.
                byte startValue = (byte)(i * PROCESS_DATA_MAX_COUNT);
                byte pdDataCount = (byte)tmpList.Count();

                var dataArray = this.GetProcessDataHeader(startValue, pdDataCount);

                for (var j = 0; j < tmpList.Count; j++)
                {
                    dataArray = dataArray.Concat(tmpList[j]).ToArray();
                }

                if (dataArray.Length % 2 != 0)
                {
                    var oneByteArray = new byte[1];
                    dataArray = dataArray.Concat(oneByteArray).ToArray();
                }

                retList.Add(dataArray);
            }

            return retList;
        }

        /// <summary>
        /// GetProcessDataHeader
        /// </summary>
        /// <param name="startValue">PDOffset</param>
        /// <param name="pdDataCount">pdDataCount</param>
        /// <returns>byte[]</returns>
        private byte[] GetProcessDataHeader(byte startValue, byte pdDataCount)
        {
            // Uses the same 6-byte layout as the header in ProcessDataPacket, with the total count
            // taken from the whole item list.
            byte iDType = this.InputOrOutput == 0 ? (byte)0 : (byte)1;

            using (var memoryStream = new MemoryStream())
            using (var writer = new BinaryWriter(memoryStream))
            {
                writer.Write(this.PortIndex);
                writer.Write(iDType);
                writer.Write((byte)this.ProcessDataItemList.Count());
                writer.Write(startValue);
                writer.Write(pdDataCount);
                writer.Write((byte)0);

                var headerByte = memoryStream.ToArray();

                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// GetProcessDataItemList
        /// </summary>
        /// <returns>list</returns>
        private List<byte[]> GetProcessDataItemList()
        {
            // Gives each item the same 5-byte encoding as PackProcessDataItem, in list order.
            var retList = new List<byte[]>();

            for (var iItemCounter = 0; iItemCounter < this.ProcessDataItemList.Count; iItemCounter++)
            {
                var processDataItem = this.ProcessDataItemList[iItemCounter];

                using (var memoryStream = new MemoryStream())
                using (var writer = new BinaryWriter(memoryStream))
                {
                    writer.Write((byte)processDataItem.IoddAddress.StartPosition);
                    writer.Write((byte)processDataItem.IoddAddress.BitOffset);
                    writer.Write((byte)processDataItem.PlcAddress.StartPosition);
                    writer.Write((byte)processDataItem.PlcAddress.BitOffset);
                    writer.Write((byte)processDataItem.BitLength);

                    retList.Add(memoryStream.ToArray());
                }
            }

            return retList;
        }

        /// <summary>
        /// Each field is cast to byte, so values above 255 keep only their low 8 bits.
        /// </summary>
        internal static byte[] PackProcessDataItem(ProcessDataItem processDataItem)
        {
            using (var memoryStream = new System.IO.MemoryStream())
            using (var writer = new System.IO.BinaryWriter(memoryStream))
            {
                writer.Write((byte)processDataItem.IoddAddress.StartPosition);
                writer.Write((byte)processDataItem.IoddAddress.BitOffset);
                writer.Write((byte)processDataItem.PlcAddress.StartPosition);
                writer.Write((byte)processDataItem.PlcAddress.BitOffset);
                writer.Write((byte)processDataItem.BitLength);

                return memoryStream.ToArray();
            }
        }
    }
}
