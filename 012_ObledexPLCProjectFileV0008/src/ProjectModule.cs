using System;
using Obledex.PLC.Common.Utility;

namespace Obledex.PLC.ProjectFile.V0008
{
    public sealed class ProjectModule
    {
        /// <summary>
        /// 建構子
        /// </summary>
        public ProjectModule()
        {
            // Both sub-objects are created up front so they are never null on a new module.
            ProjectHardwareConfiguration = new ProjectHardwareConfguration();
            ProjectEtherNetIp = new ProjectEtherNetIp();
            // -1 marks an Id that has not yet been assigned.
            Id = new ReferenceInt(-1);
            SyncId = new ReferenceInt(-1);
            // new Guid() gives the empty Guid, not a fresh one; callers must assign a real value.
            Guid = new System.Guid();
        }

        /// <summary>
        /// 模組Id 編號
        /// </summary>
        public ReferenceInt Id { get; set; }

        /// <summary>
        /// 同步模組Id 編號，預留給MPC300C。
        /// </summary>
        public ReferenceInt SyncId { get; set; }

        /// <summary>
        /// 模組Guid 編號
        /// </summary>
        public Guid Guid { get; set; }

        /// <summary>
        /// 硬體組態
        /// </summary>
        public ProjectHardwareConfguration ProjectHardwareConfiguration { get; set; }

        /// <summary>
        /// Ethernet/IP
        /// </summary>
        public ProjectEtherNetIp ProjectEtherNetIp { get; set; }
    }
}
