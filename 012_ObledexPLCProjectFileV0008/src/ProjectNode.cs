/*
 * Describes a project node: its identity, name, remark, host device and the entity and virtual
 * racks that hold its modules. The constructor gives each node a new Guid and empty rack lists.
 */
using Obledex.PLC.ProjectFile.V0006;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// ObledexV2的專案檔
    /// </summary>
    public sealed class ProjectNode
    {
        /// <summary>
        /// 建構子
        /// </summary>
        public ProjectNode()
        {
            EntityRackInfoList = new List<ProjectEntityRack>();
            VirtualRackInfoList = new List<ProjectVirtualRack>();
            Guid = Guid.NewGuid();
        }

        public int? Id { get; set; }
        public System.Guid Guid { get; set; }
        public bool IsMaster { get; set; }
        public bool IsNeedRack { get; set; }
        public string Name { get; set; }
        public string Remark { get; set; }
        public RoughProductSeries HostDevice { get; set; }

        public List<ProjectEntityRack> EntityRackInfoList { get; set; }

        public List<ProjectVirtualRack> VirtualRackInfoList { get; set; }

        /// <summary>
        /// Finds the main module, the one whose hardware configuration has IsMainModule set. When
        /// any entity racks exist, only they are searched; virtual racks are then ignored even if
        /// no entity rack has a main module, and the result is null. The first rack in list order
        /// that holds a main module wins, and within it the first matching slot. For example, with
        /// entity racks R1 (no main module) and R2 (main modules in its second and fourth slots),
        /// the method returns the module in R2's second slot. With no racks of either kind it
        /// returns null.
        /// </summary>
        public ProjectModule GetModuleProject()
        {
            if (EntityRackInfoList.Any())
            {
                foreach (var item in EntityRackInfoList)
                {
                    if (item.SlotInfoList.Any())
                    {
                        if (item.SlotInfoList.FirstOrDefault(x => x.ModuleInfo != null && x.ModuleInfo.ProjectHardwareConfiguration.IsMainModule) != null)
                        {
                            return item.SlotInfoList.FirstOrDefault(x => x.ModuleInfo != null && x.ModuleInfo.ProjectHardwareConfiguration.IsMainModule).ModuleInfo;
                        }
                    }
                }
            }
            else if (VirtualRackInfoList.Any())
            {
                foreach (var item in VirtualRackInfoList)
                {
                    if (item.ModuleInfoList.Any())
                    {
                        if (item.ModuleInfoList.FirstOrDefault(x => x.ProjectHardwareConfiguration.IsMainModule) != null)
                        {
                            return item.ModuleInfoList.FirstOrDefault(x => x.ProjectHardwareConfiguration.IsMainModule);
                        }
                    }

                }
            }
            return null;
        }
    }
}
