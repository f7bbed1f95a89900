using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Obledex.PLC.Common.Utility;

namespace Obledex.PLC.ProjectFile.V0006
{
    /// <summary>
    /// 項目文件
    /// </summary>
    public sealed class ProjectBus
    {
        /// <summary>
        /// 构造子
        /// </summary>
        /// <param name="protocol">The communication protocol.</param>
        /// <param name="id">The ProjectBus's guid.</param>
        /// <param name="userDefineName">The Bus's user define name.</param>
        /// <param name="color">the Bus's color.</param>
        public ProjectBus(ProtocolType protocol, Guid id, string userDefineName, Color color)
        {
            // The protocol is stored as given, with no check against the protocol of the network
            // that holds this bus.
            this.Protocol = protocol;
            this.Id = id;
            this.UserDefineName = userDefineName;
            // Color uses System.Drawing.Color, so the bus color is saved together with the project
            // data.
            this.Color = color;
        }

        /// <summary>
        /// The id of the bus.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// The color of the bus.
        /// </summary>
        public Color Color { get; set; }

        /// <summary>
        /// 與設備通信的協議
        /// </summary>
        public ProtocolType Protocol { get; set; }

        /// <summary>
        /// The name.
        /// </summary>
        public string UserDefineName { get; set; }
    }

    /// <summary>
    /// 某Node與某Bus的連線
    /// </summary>
    public sealed class ProjectConnection
    {
        /// <summary>
        /// 构造子
        /// </summary>
        /// <param name="id">The id of this ProjectConnection</param>
        /// <param name="busId">The BusId of ProjectBus instance it connects to.</param>
        /// <param name="buildingBlock">The bulding block</param>
        public ProjectConnection(Guid id, Guid busId, BuildingBlock buildingBlock)
        {
            // Id, BusId and BuildingBlock have getters only. A connection cannot be changed once
            // built, so to change one, replace the whole connection.
            this.Id = id;
            // BusId should match a ProjectBus.Id in the same network's Buses. The constructor does
            // not verify this.
            this.BusId = busId;
            this.BuildingBlock = buildingBlock;
        }

        /// <summary>
        /// The id.
        /// </summary>
        public Guid Id { get; }

        /// <summary>
        /// The BusId which the node is connected to.
        /// </summary>
        public Guid BusId { get; }

        /// <summary>
        /// 積木
        /// </summary>
        public BuildingBlock BuildingBlock { get; }
    }

    /// <summary>
    /// 最小的模組單位
    /// </summary>
    public sealed class ProjectModule
    {
        /// <summary>
        /// 构造子
        /// </summary>
        public ProjectModule()
        {
            // Both sub-objects start non-null, so GetModuleProject and the EIP slave query can
            // read ProjectHardwareConfiguration and ProjectEtherNetIp without a null check on new
            // modules.
            this.ProjectHardwareConfiguration = new ProjectHardwareConfguration();
            this.ProjectEtherNetIp = new ProjectEtherNetIp();
            // -1 marks an Id that has not been assigned yet. The value is wrapped in ReferenceInt
            // rather than held as a plain int.
            this.Id = new ReferenceInt(-1);
            this.SyncId = new Obledex.PLC.Common.Utility.ReferenceInt(-1);
            // new Guid() gives the all-zero Guid, not a unique one. Callers must assign a real
            // Guid if modules need to be told apart.
            this.Guid = new Guid();
        }

        /// <summary>
        /// 可以唯一標示此模組的Id
        /// </summary>
        public ReferenceInt Id { get; set; }

        /// <summary>
        /// The sync id.
        /// </summary>
        public ReferenceInt SyncId { get; set; }

        /// <summary>
        /// 模組的 Guid
        /// </summary>
        public Guid Guid { get; set; }

        /// <summary>
        /// 描述Hardware的各個屬性
        /// </summary>
        public ProjectHardwareConfguration ProjectHardwareConfiguration { get; set; }

        /// <summary>
        /// Ethernet IP的設備
        /// ProjectHardwareConfiguration屬於Station上所有Protocol共用.
        /// 但是Ethnernet IP特有屬性拆分出來.
        /// </summary>
        public ProjectEtherNetIp ProjectEtherNetIp { get; set; }
    }

    /// <summary>
    /// ProjectNetwork 抽象基底
    /// </summary>
    public abstract class ProjectNetworkBase
    {
        /// <summary>
        /// 构造子
        /// </summary>
        public ProjectNetworkBase()
            : this(new Guid())
        {
            // do nothing
        }

        /// <summary>
        /// 构造子
        /// </summary>
        /// <param name="networkId">The network's id.</param>
        public ProjectNetworkBase(Guid networkId)
        {
            // Collections start empty, so derived networks and deserialized ones can append
            // without null checks.
            this.Nodes = new List<IFieldBusNode>();
            this.Buses = new List<ProjectBus>();
            this.Connections = new List<ProjectConnection>();
            // The parameterless base constructor passes new Guid(), so a network built that way
            // has the all-zero Id until one is assigned.
            this.Id = networkId;
        }

        /// <summary>
        /// network's identification
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// node list（从站对象）
        /// </summary>
        public List<IFieldBusNode> Nodes { get; set; }

        /// <summary>
        /// Bus(在这里应该是cord)
        /// </summary>
        public List<ProjectBus> Buses { get; set; }

        /// <summary>
        /// Node与Bus之间的连接线
        /// </summary>
        public List<ProjectConnection> Connections { get; set; }

        /// <summary>
        /// 此Network的通訊協議
        /// </summary>
        public abstract ProtocolType Protocol { get; set; }
    }

    /// <summary>
    /// node
    /// 節點表現如Station, AsMultiRTU, CanOpenMaster
    /// </summary>
    public sealed class ProjectNode
    {
        /// <summary>
        /// 构造子
        /// </summary>
        public ProjectNode()
        {
            // Both rack lists start empty. GetModuleProject then falls through to the failure
            // branch.
            this.EntityRackInfoList = new List<ProjectEntityRack>();
            this.VirtualRackInfoList = new List<ProjectVirtualRack>();
            // Each new node gets a fresh random Guid. Loading a project must overwrite it to keep
            // the saved identity.
            this.Guid = System.Guid.NewGuid();
        }

        /// <summary>
        /// 节点id
        /// </summary>
        public int? Id { get; set; }

        /// <summary>
        ///  The guid.
        /// </summary>
        public System.Guid Guid { get; set; }

        /// <summary>
        /// 是否是主控
        /// </summary>
        public bool IsMaster { get; set; }

        /// <summary>
        /// 是否需要機架
        /// </summary>
        public bool IsNeedRack { get; set; }


        /// <summary>
        /// 节点名称
        /// </summary>
        public string Name { get; set; }


        /// <summary>
        /// 节点备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 节点类型
        /// </summary>
        public RoughProductSeries HostDevice { get; set; }

        /// <summary>
        /// 真機架信息
        /// </summary>
        public List<ProjectEntityRack> EntityRackInfoList { get; set; }

        /// <summary>
        /// 虚拟机架信息
        /// </summary>
        public List<ProjectVirtualRack> VirtualRackInfoList { get; set; }

        /// <summary>
        /// 取得真模組的方式
        /// </summary>
        /// <returns>实体模块</returns>
        public ProjectModule GetModuleProject()
        {
            // Entity racks take priority. If any exist, virtual racks are never searched, even
            // when no main module is found among the entity racks.
            if (this.EntityRackInfoList.Any())
            {
                foreach (var rack in this.EntityRackInfoList)
                {
                    // The Rack is empty.
                    if (!rack.SlotInfoList.Any())
                    {
                        // Racks with no slots are skipped, so the search continues in the next
                        // rack.
                        continue;
                    }

                    // 在這個Rack中找到模組
                    if (rack.SlotInfoList.FirstOrDefault(x => x.ModuleInfo != null && x.ModuleInfo.ProjectHardwareConfiguration.IsMainModule == true) != null)
                    {
                        // The first slot whose module is marked IsMainModule wins. The search runs
                        // a second time just to return the module, and the result is the same.
                        return rack.SlotInfoList.FirstOrDefault(x => x.ModuleInfo != null && x.ModuleInfo.ProjectHardwareConfiguration.IsMainModule == true).ModuleInfo;
                    }
                }
            }
            else if (this.VirtualRackInfoList.Any())
            {
                // Virtual racks are searched only when there are no entity racks at all.
                foreach (var vrack in this.VirtualRackInfoList)
                {
                    // The vRack is empty.
                    if (!vrack.ModuleInfoList.Any())
                    {
                        // Empty virtual racks are skipped.
                        continue;
                    }

                    // 在虛擬機架中找到模組
                    if (vrack.ModuleInfoList.FirstOrDefault(x => x.ProjectHardwareConfiguration.IsMainModule == true) != null)
                    {
                        // The first module flagged IsMainModule in list order is returned. A
                        // module whose ProjectHardwareConfiguration is null would throw here.
                        return vrack.ModuleInfoList.FirstOrDefault(x => x.ProjectHardwareConfiguration.IsMainModule == true);
                    }
                }
            }
            else
            {
                // Debug.Fail only acts in debug builds. In release builds execution falls through
                // and null is returned.
                System.Diagnostics.Debug.Fail("Cannot find any rack when load project.");
            }

            // Null means no main module was found in any rack. Callers must handle that case.
            return null;
        }
    }

    /// <summary>
    /// the slot of station's rack.
    /// </summary>
    public sealed class ProjectSlot
    {
        /// <summary>
        /// 构造子
        /// </summary>
        public ProjectSlot()
        {
            // A new slot is empty. Consumers filter slots on ModuleInfo != null.
            this.ModuleInfo = null;
            // -1 marks an unassigned index. Null is a separate state because the type is int?.
            this.SlotIndex = -1;
        }

        /// <summary>
        /// slot index of station
        /// </summary>
        public int? SlotIndex { get; set; }

        /// <summary>
        /// 該slot插入的模組
        /// </summary>
        public ProjectModule ModuleInfo { get; set; }
    }

    /// <summary>
    /// Station
    /// </summary>
    public sealed class ProjectStation
    {
        /// <summary>
        /// 初始构造子
        /// </summary>
        public ProjectStation()
        {
            // Each list starts empty, so a station may have no EIP or EtherCAT networks.
            // MasterNode is not initialized and stays null until it is set.
            this.Networks = new List<ProjectNetworkEtherNetIP>();
            this.EcatNetworks = new List<ProjectEcatNetwork>();
            // Each new station gets a random Guid. A loaded station must overwrite it to keep its
            // saved identity.
            this.Guid = Guid.NewGuid();
            // Null means no UI id has been assigned yet, which is different from an id of 0.
            this.StationUiId = null;
        }

        /// <summary>
        /// Station中用於識別用的ID.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Station的General Page的Station UI Id
        /// </summary>
        public ulong? StationUiId { get; set; }

        /// <summary>
        /// Station's identification.
        /// </summary>
        public System.Guid Guid { get; set; }

        /// <summary>
        /// node
        /// </summary>
        public ProjectNode MasterNode { get; set; }

        /// <summary>
        /// Ethernet IP network.
        /// </summary>
        public List<ProjectNetworkEtherNetIP> Networks { get; set; }

        /// <summary>
        /// Ethercat network.
        /// </summary>
        public List<ProjectEcatNetwork> EcatNetworks { get; set; }
    }
}
