/*
 * Bundles a module's hardware configuration and its EtherNet/IP data with its identifiers. The
 * constructor creates both parts, so neither is null on a new module, and it starts Id and SyncId
 * as ReferenceInt values built from -1.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Obledex.PLC.Common.Utility;
using Newtonsoft.Json;
using Obledex.PLC.ProjectFile.V0004;

namespace Obledex.PLC.ProjectFile.V0004
{
    public sealed class ProjectModule
    {
        public ProjectModule()
        {
            ProjectHardwareConfiguration = new ProjectHardwareConfguration();
            ProjectEtherNetIp = new ProjectEtherNetIp();
            Id = new ReferenceInt(-1);
            SyncId = new ReferenceInt(-1);
            Guid = default(Guid);
        }

        public ReferenceInt Id { get; set; }

        public ReferenceInt SyncId { get; set; }
        /// <summary>
        /// Guid stays at its default until it is assigned; unlike ProjectNode, no new Guid is
        /// generated here.
        /// </summary>
        public Guid Guid { get; set; }
        public ProjectHardwareConfguration ProjectHardwareConfiguration { get; set; }

        public ProjectEtherNetIp ProjectEtherNetIp { get; set; }
    }
}
