using System;
using System.Collections.Generic;
using Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.Common.Communication.Protocol.AS
{
    /// <summary>
    /// One data-exchange link configuration and its items.
    /// </summary>
    public sealed class AsDataExchange
    {
        public AsDataExchange()
        {
            DataExchangeItemList = new List<AsDataExchangeItem>();
            // A new link is not marked for download until a caller sets IsDownload.
            IsDownload = false;
        }

        public List<AsDataExchangeItem> DataExchangeItemList { get; set; }

        public byte Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Refers to the ProtocolType from the project file types, not the one in
        /// System.Net.Sockets.
        /// </summary>
        public ProtocolType ProtocolType { get; set; }

        /// <summary>
        /// 连线数量从1-31
        /// </summary>
        public UInt16 Connections { get; set; }

        /// <summary>
        /// true = Enable or active
        /// false = Disable or not active
        /// </summary>
        public byte OpMode { get; set; }

        /// <summary>
        /// true = Enable or active
        /// false = Disable or not active
        /// </summary>
        public byte AutoScanEnable { get; set; }

        /// <summary>
        /// Kept so the field order matches the stored layout.
        /// </summary>
        public byte Reserved { get; set; }

        /// <summary>
        /// MODBUS/TCP 检查码
        /// </summary>
        public ushort Checksum { get; set; }

        /// <summary>
        /// Modbus触发器起始地址
        /// </summary>
        public uint BeginAddress { get; set; }

        /// <summary>
        /// 是否下载到装置
        /// </summary>
        public bool IsDownload { get; set; }
    }
}
