/*
 * Holds one project node's identity, flags and its entity or virtual racks, and GetModuleProject
 * finds the node's main module. Entity racks take priority: when EntityRackInfoList holds any
 * rack, the virtual racks are never searched, even if no entity rack has a main module. The
 * constructor gives each node empty rack lists and a new Guid.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.ProjectFile.V0003
{
    public sealed class ProjectNode
    {
        public ProjectNode()
        {
            // Both lists start empty and non-null, because GetModuleProject calls Any on them and
            // would throw if either were null.
            EntityRackInfoList = new List<ProjectEntityRack>();
            VirtualRackInfoList = new List<ProjectVirtualRack>();
            Guid = Guid.NewGuid();
        }

        public int? Id { get; set; }
        public Guid Guid { get; set; }

        // 表示這個專案是否為一主多從的專案,同时也表示其必定有多個Node.
        public bool IsMaster { get; set; }

        // 表示這個專案是否需要擁有Rack,其決定了與Rack相依的所有行爲是否可以進行.
        // 如果這個專案是用在Configuration 產品, 則此值為false.
        // 这个属性的值,在Node CRUD时是就可以确定的值.
        public bool IsNeedRack { get; set; }

        public string Name { get; set; }
        public string Remark { get; set; }

        public RoughProductSeries HostDevice { get; set; }

        public List<ProjectEntityRack> EntityRackInfoList { get; set; }

        public List<ProjectVirtualRack> VirtualRackInfoList { get; set; }

        public ProjectModule GetModuleProject()
        {
            // Example: one entity rack without a main module plus one virtual rack with a main
            // module gives null, because the else-if branch is skipped.
            if (EntityRackInfoList.Any())
            {
                foreach (var rack in EntityRackInfoList)
                {
                    if (!rack.SlotInfoList.Any())
                        continue;

                    // Slots whose ModuleInfo is null are skipped, and the first main module found
                    // wins, in rack order and then in slot order.
                    if (rack.SlotInfoList.FirstOrDefault(x => x.ModuleInfo != null && x.ModuleInfo.IsMainModule) != null)
                    {
                        return rack.SlotInfoList.FirstOrDefault(x => x.ModuleInfo != null && x.ModuleInfo.IsMainModule).ModuleInfo;
                    }
                }
            }
            else if (VirtualRackInfoList.Any())
            {
                foreach (var rack in VirtualRackInfoList)
                {
                    if (!rack.ModuleInfoList.Any())
                        continue;

                    if (rack.ModuleInfoList.FirstOrDefault(x => x.IsMainModule) != null)
                    {
                        return rack.ModuleInfoList.FirstOrDefault(x => x.IsMainModule);
                    }
                }
            }
            else
            {
                // Debug.Fail acts only in debug builds; in release builds the method falls through
                // and returns null.
                Debug.Fail($"Cannot find any rack when load project.");
            }

            return null;
        }
    }
}
