/*
 * Represents one PLC node with its physical (entity) and virtual racks and finds the main module
 * among them. Each new node gets a fresh Guid. GetModuleProject searches the entity racks when
 * there are any and the virtual racks otherwise, and returns the first module flagged
 * IsMainModule.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.ProjectFile.V0004
{
    public sealed class ProjectNode
    {
        public ProjectNode()
        {
            EntityRackInfoList = new List<ProjectEntityRack>();
            VirtualRackInfoList = new List<ProjectVirtualRack>();
            Guid = Guid.NewGuid();
        }
        public int? Id { get; set; }
        public Guid Guid { get; set; }
        public bool IsMaster { get; set; }
        public bool IsNeedRack { get; set; }
        public string Name { get; set; }
        public string Remark { get; set; }
        public RoughProductSeries HostDevice { get; set; }
        public List<ProjectEntityRack> EntityRackInfoList { get; set; }
        public List<ProjectVirtualRack> VirtualRackInfoList { get; set; }

        /// <summary>
        /// Returns the first module whose hardware configuration has IsMainModule set, or null when
        /// no module is flagged. Entity racks take priority: if that list has any racks, the
        /// virtual racks are never checked, even when no entity slot holds a main module. Racks are
        /// searched in list order and the loop stops at the first match. For example, with rack A
        /// (no main module) and rack B (main modules in slots 2 and 4), the method returns B's
        /// slot-2 module.
        /// </summary>
        public ProjectModule GetModuleProject()
        {
            ProjectModule foundModule = null;

            if (EntityRackInfoList.Any())
            {
                foreach (var rack in EntityRackInfoList)
                {
                    if (!rack.SlotInfoList.Any())
                    {
                        continue;
                    }

                    // The predicate skips empty slots with a null ModuleInfo; the same lookup is
                    // repeated on the next line to read the matching slot's module.
                    if (rack.SlotInfoList.FirstOrDefault(x => x.ModuleInfo != null && x.ModuleInfo.ProjectHardwareConfiguration.IsMainModule) !=
                        null)
                    {
                        foundModule =
                            rack.SlotInfoList.FirstOrDefault(x => x.ModuleInfo != null && x.ModuleInfo.ProjectHardwareConfiguration.IsMainModule)
                                .ModuleInfo;
                        break;
                    }
                }
            }
            else if (VirtualRackInfoList.Any())
            {
                foreach (var r in VirtualRackInfoList)
                {
                    if (!r.ModuleInfoList.Any())
                    {
                        continue;
                    }

                    // Unlike the entity branch, this predicate does not check entries for null, so
                    // every module in ModuleInfoList must be non-null.
                    if (r.ModuleInfoList.FirstOrDefault(x => x.ProjectHardwareConfiguration.IsMainModule) != null)
                    {
                        foundModule = r.ModuleInfoList.FirstOrDefault(x => x.ProjectHardwareConfiguration.IsMainModule);
                        break;
                    }
                }
            }
            else
            {
                // When there are no racks at all, Debug.Fail reports it in debug builds and the
                // method returns null.
                Debug.Fail("Cannot find any rack when load project.");
                return null;
            }
            return foundModule;
        }

        
    }
}
