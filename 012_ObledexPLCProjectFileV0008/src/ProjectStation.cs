using System;
using System.Collections.Generic;

namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// FieldBus 以站台為單位
    /// 每個專案架構檔都有一個ProjectStationInfo
    /// </summary>
    public sealed class ProjectStation
    {
        /// <summary>
        /// 建構子
        /// </summary>
        public ProjectStation()
        {
            // Both network lists start empty and StationUiId starts null until a UI id is
            // assigned.
            this.Networks = new List<ProjectNetworkEtherNetIP>();
            this.EcatNetworks = new List<ProjectEcatNetwork>();
            this.Guid = Guid.NewGuid();
            this.StationUiId = null;
        }

        /// <summary>
        /// 專案內的 {STN}的Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 專案內的 {STN} 的uiId
        /// </summary>
        public ulong? StationUiId { get; set; }

        /// <summary>
        /// FieldBus在專案中的唯一ID
        /// 也用於決定產生的XML名稱
        /// </summary>
        public Guid Guid { get; set; }

        /// <summary>
        /// 主控端程式碼
        /// </summary>
        public ProjectNode MasterNode { get; set; }

        /// <summary>
        /// 網路介面
        /// </summary>
        public List<ProjectNetworkEtherNetIP> Networks { get; set; }

        /// <summary>
        /// Ethercat網路介面
        /// </summary>
        public List<ProjectEcatNetwork> EcatNetworks { get; set; }
    }
}
