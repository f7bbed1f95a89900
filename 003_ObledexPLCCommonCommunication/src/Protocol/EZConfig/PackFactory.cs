/*
 * Builds EZConfig request packets and parses their replies using two PacketParameter blocks. A
 * Set...FuncParam method first fills RequestBlock for one command, Pack serializes it, and UnPack
 * reads the device's reply into ResponseBlock and checks it against RequestBlock's appended index,
 * so the request must be set up before its reply is unpacked. Pack sends only the header for scan,
 * read and authenticate commands, and the header followed by the basic frame for a basic write.
 * UnPack reports failures through GetLastError instead of throwing.
 */
using System;
using Obledex.PLC.Common.Utility.Extension;
using System.Linq;
using System.IO;
using Obledex.PLC.Language;
namespace Obledex.PLC.Common.Communication.Protocol.EZConfig
{
    /// <summary>
    /// 封包封装/解析类
    /// </summary>
    public class EzPacketFactory
    {
        public EzPacketFactory() 
        {
            
        }
        /// <summary>
        /// 掃描函數
        /// </summary>
        public void SetScanFuncParam()
        {
            // Scan starts from a fresh header, so no MAC address or password from an earlier
            // command carries over.
            this.RequestBlock.Header = new Header();
            this.RequestBlock.Header.Appended_Index = 0;
            this.RequestBlock.Header.OperateCode = (int)PacketKind.SCAN_DOWN_CMD;
            this.RequestBlock.Header.Connection_Number = 0;
            this.RequestBlock.Header.Version = 1;
            this.RequestBlock.Header.Product_Id = 1029;
        }
        /// <summary>
        /// Sets the authenticate function param.
        /// </summary>
        /// <param name="header">The header.</param>
        public void SetAuthenticateFuncParam( Header header)
        {
            // The caller's Header object is stored and changed in place, so these fields also
            // change on the header the caller passed in. Connection_Number and Product_Id stay as
            // the caller set them.
            this.RequestBlock.Header = header;
            this.RequestBlock.Header.Appended_Index = 0;
            this.RequestBlock.Header.OperateCode = (int)PacketKind.AUTHENTICATE_CMD;
            this.RequestBlock.Header.Version = 1;
            this.RequestBlock.Header.Authenticate_Enable = 2;
        }

        #region BasicF
        /// <summary>
        /// Sets the write basic function param.
        /// </summary>
        /// <param name="header">The header.</param>
        /// <param name="appendedFrame_Basic">The appended frame_ basic.</param>
        public void SetWriteBasicFuncParam(Header header, AppendedFrame_Basic appendedFrame_Basic)
        {
            // The header and the basic frame are both the caller's objects, so Modified_Flag is
            // overwritten on the caller's frame.
            this.RequestBlock.Header = header;
            this.RequestBlock.AppendedFrame_Basic = appendedFrame_Basic;
            this.RequestBlock.Header.Appended_Index = (ushort)AppendedFrameIndex.BASIC;
            this.RequestBlock.Header.OperateCode = (int)PacketKind.WRITE_DOWN_CMD;
            this.RequestBlock.AppendedFrame_Basic.Modified_Flag = 0xFAC00000;
        }
        /// <summary>
        /// Sets the read basic function param.
        /// </summary>
        /// <param name="header">The header.</param>
        public void SetReadBasicFuncParam(Header header)
        {
            this.RequestBlock.Header = header;
            this.RequestBlock.Header.OperateCode = (int)PacketKind.READ_DOWN_CMD;
            this.RequestBlock.Header.Appended_Index = (int)AppendedFrameIndex.BASIC;
        }
        #endregion BasicF
        /// <summary>
        /// Gets the request block.
        /// </summary>
        /// <value>
        /// The request block.
        /// </value>
        public PacketParameter RequestBlock { get; } = new PacketParameter();

        /// <summary>
        /// Gets the response block.
        /// </summary>
        /// <value>
        /// The response block.
        /// </value>
        public PacketParameter ResponseBlock { get; } = new PacketParameter();
        /// <summary>
        /// Packs the request block.
        /// </summary>
        /// <returns> Bytes packed </returns>
        public byte[] Pack()
        {
            System.Diagnostics.Debug.Assert(this.RequestBlock.Header != null);

            var headerBytes = this.RequestBlock.Header.Pack();
            

            // The request's operate code chooses the layout; an unknown code, or a write with any
            // index other than BASIC, throws NotSupportedException.
            switch (this.RequestBlock.Header.OperateCode)
            {
                case (int)PacketKind.SCAN_DOWN_CMD:
                case (int)PacketKind.READ_DOWN_CMD:
                case (int)PacketKind.AUTHENTICATE_CMD:
                    return headerBytes;
                case (int)PacketKind.WRITE_DOWN_CMD:
                    {
                        switch (this.RequestBlock.Header.Appended_Index)
                        {
                            case (int)AppendedFrameIndex.BASIC:
                                // 先尝试传输 Basic frame
                                System.Diagnostics.Debug.Assert(this.RequestBlock.AppendedFrame_Basic != null);
                                var appendedFrameBasicBytes = this.RequestBlock.AppendedFrame_Basic.Pack();

                                // The write packet is the header bytes followed directly by the
                                // packed basic frame, with no length field between them.
                                return headerBytes.Concat(appendedFrameBasicBytes).ToArray();


                            default:
                                throw new NotSupportedException();
                        }
                    }

                default:
                    throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Cleared at the start of every UnPack; Pack never sets it.
        /// </summary>
        private string lastErrorMsg = string.Empty;

        /// <summary>
        /// Uns the pack.
        /// </summary>
        /// <param name="dataArray">The data array.</param>
        /// <returns>
        /// true if successful; otherwise false
        /// </returns>
        public bool UnPack(byte[] dataArray)
        {
            try
            {
                this.lastErrorMsg = string.Empty;
                // A reply must hold at least a full header of Header.FRAME_SIZE bytes, and any
                // bytes after it are read as the appended frame.
                if (dataArray == null || dataArray.Length < (int)Header.FRAME_SIZE)
                {
                    this.lastErrorMsg = Language.DataNotEnoughUnpack;
                    return false;
                }

                using (var memoryStream = new MemoryStream(dataArray))
                using (var reader = new BinaryReader(memoryStream))
                {
                    var headerData = reader.ReadBytes((int)Header.FRAME_SIZE);

                    if (this.ResponseBlock.Header.UnPack(headerData) == false)
                    {
                        this.lastErrorMsg = Language.DataNotEnoughUnpack;
                        return false;
                    }

                    // 確認錯誤和載入的封包是否正確
                    if (this.ResponseBlock.Header.Appended_Index != this.RequestBlock.Header.Appended_Index)
                    {
                        return false;
                    }
                    // The codes listed here are accepted replies; any other operate code is
                    // treated as the device's exception code.
                    switch (this.ResponseBlock.Header.OperateCode)
                    {
                        case (int)PacketKind.SCAN_UP_CMD:
                        case (int)PacketKind.WRITE_UP_CMD:
                        case (int)PacketKind.READ_UP_CMD:
                        case 7:
                        case 0x8005:
                        case 0xC005:
                            {
                                // Everything after the header goes to the basic frame, and its
                                // return value is ignored. A reply of exactly the header size
                                // passes zero bytes, the frame rejects them and stays unchanged,
                                // yet UnPack still returns true.
                                var appendedFrameData = reader.ReadBytes(dataArray.Length - (int)Header.FRAME_SIZE);
                                this.ResponseBlock.AppendedFrame_Basic.UnPack(appendedFrameData);
                                break;
                            }
                        default:
                            {
                                // The operate code is shown in 16# hex form inside the message.
                                string erStringmsg = ExceptionCode.GetExceptionCodeMsg(ResponseBlock.Header.OperateCode);
                                lastErrorMsg = string.Format(Language.DeviceCannotProcessRequest, erStringmsg);
                                return false;
                            }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception while reading becomes false, and its message is kept for
                // GetLastError.
                this.lastErrorMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Gets the last error.
        /// </summary>
        /// <returns> Last Error </returns>
        public string GetLastError()
        {
            return this.lastErrorMsg;
        }
    }

    /// <summary>
    /// PacketParameter
    /// </summary>
    public class PacketParameter
    {
        /// <summary>
        /// Gets or sets the header.
        /// </summary>
        /// <value>
        /// The header.
        /// </value>
        public Header Header { get; set; }

        /// <summary>
        /// Gets or sets the appended frame_ basic.
        /// </summary>
        /// <value>
        /// The appended frame_ basic.
        /// </value>
        public AppendedFrame_Basic AppendedFrame_Basic { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PacketParameter" /> class.
        /// </summary>
        public PacketParameter()
        {
            // Both parts start non-null, so ResponseBlock can be unpacked into without any setup.
            this.Header = new Header();
            this.AppendedFrame_Basic = new AppendedFrame_Basic();
        }
    }
}
