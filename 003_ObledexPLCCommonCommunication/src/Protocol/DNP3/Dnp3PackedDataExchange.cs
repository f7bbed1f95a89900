/*
 * Builds the binary image of a DNP3 packed data-exchange table. Pack writes the session count and
 * OpMode, then every session's 20-byte image, then empty sessions up to MaxConnections, and
 * finally Reserved644_645. The image size therefore depends only on MaxConnections while sessions
 * do not outnumber it: 4 + 20 × MaxConnections + 2 bytes. With 32 connections the sessions end at
 * offset 644, and the closing field fills bytes 644 and 645.
 */
using System.Collections.Generic;
using System.IO;
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.Common.Communication.Protocol.DNP3
{
    public class Dnp3PackedDataExchange
    ///DNP3 封包數據交換表格
    ///用於管理與DNP3設備通信的封包數據
    {
        public static readonly int                             HEADER_LENGTH      = 2;

        public     ushort                                      Reserved1          { get; } = 0;

        /// <summary>
        /// MaxConnections has no setter, so the value given here is fixed for the object's lifetime
        /// and decides how many session slots Pack emits.
        /// </summary>
        public Dnp3PackedDataExchange(ushort maxConnections, ushort areaCode, byte id, string name)
        ///DNP3封包數據交換表格構造函數
        ///參數:
        ///    maxConnections: 最大連接數
        ///    areaCode: 區域代碼
        ///    id: 識別碼
        ///    name: 名稱
        ///說明:
        ///    初始化DNP3封包數據交換表格
        ///    包含所有必要的配置參數
        ///    創建空的DNP3數據交換會話列表
        {
            Id                    = id;
            Name                  = name;
            MaxConnections        = maxConnections;
            Dnp3DataExchangeSessions = new List<Dnp3PackedDataExchangeSession>();
            IsDownload            = false;
            AreaCode              = areaCode;
            Reserved1             = 0;
        }

        public byte                  Id                     { get; set; }
        public string                Name                   { get; set; }
        public ProtocolType          ProtocolType           => PLC.ProjectFile.V0006.ProtocolType.PackedPro; //固定為PackedPro
        public ushort                MaxConnections         { get; }
        public ushort                SessionCount           => (ushort)Dnp3DataExchangeSessions.Count; //封包個數
        public ushort                OpMode                 { get; set; }
        public List<Dnp3PackedDataExchangeSession> Dnp3DataExchangeSessions { get; set; } //封包數據交換內容
        public bool                  IsDownload             { get; set; }
        public ushort                AreaCode               { get; set; }
        public ushort                CRC16Modbus            { get; set; }
        public ushort                Reserved644_645        { get; set; }

        #region Pack & Unpack

        public byte[] Pack()
        {
            byte[] packedData = null;

            using (var ms = new MemoryStream())
            {
                using (var bw = new BinaryWriter(ms))
                {

                    // Header words pass through ReverseBytes before BinaryWriter's little-endian
                    // write, the same treatment each session gives its own fields.
                    bw.Write(((ushort)SessionCount).ReverseBytes());
                    bw.Write(((ushort)OpMode).ReverseBytes());

                    // 打包每個會話數據
                    foreach (var session in Dnp3DataExchangeSessions)
                    {
                        // Sessions are written in list order, each as its own 20-byte image.
                        bw.Write(session.Pack());
                    }

                    // 創建一個空會話實例，用於填充剩餘空間
                    var emptySessionInstance = new Dnp3PackedDataExchangeSession();

                    // 計算剩餘可用連接數
                    int remainingCapacity = MaxConnections - SessionCount;
                    // With MaxConnections 32 and 5 sessions, 27 zero-filled sessions follow. If
                    // sessions outnumber MaxConnections, the count is negative, nothing is padded,
                    // and the image grows past its usual size.
                    for (int i = 0; i < remainingCapacity; i++)
                    {
                        bw.Write(emptySessionInstance.Pack());
                    }

                    // 添加最後的關鍵字段
                    bw.Write(Reserved644_645);

                    // Reserved644_645, written just above, does not pass through ReverseBytes, so
                    // it is stored in BinaryWriter's plain little-endian order, unlike the header
                    // words. CRC16Modbus and Reserved1 are not written.
                    packedData  =  ms.ToArray();
                }
            }

            return packedData;
        }
        #endregion
    }
}
