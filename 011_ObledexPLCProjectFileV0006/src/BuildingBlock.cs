/*
 * Identifies where a hardware element sits by node, rack, slot, module, function-card physical
 * port, port and protocol. Equals compares all seven members, while PartialEquals leaves out the
 * port and protocol. CopyFrom either copies every member or, when given null, falls back to Reset.
 * Reset and the property initializer produce the same state, which is the state AllDefault tests
 * for.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Obledex.PLC.ProjectFile.V0006
{
    public class BuildingBlock:IEquatable<BuildingBlock>
    {

        /// <summary>
        /// 模块或网络所在的主机，节点或者行列等的id。
        /// </summary>
        public Guid NodeId { get; set; }
        /// <summary>
        /// 模块或者网络所在的机架，或者行列等的id。
        /// </summary>
        public Guid RackId { get; set; }

        /// <summary>
        /// 模块所在的槽号。
        /// </summary>
        public int? SlotIndex { get; set; }

        /// <summary>
        /// 模块定义的id。
        /// </summary>
        public Guid ModuleId { get; set; }

        /// <summary>
        /// 如果是功能卡，则是物理端口
        /// </summary>
        public int? FunctionCardPhysicalPortId { get; set; }
        /// <summary>
        /// 端口id。网络或者任意模块的端口。
        /// </summary>
        public int? PortId { get; set; }

        /// <summary>
        /// Copy constructor; passing null gives a block in the default state, because CopyFrom then
        /// calls Reset.
        /// </summary>
        public BuildingBlock(BuildingBlock element)
        {
            CopyFrom(element);
        }

        public BuildingBlock()
        {
        }

        public bool Equals(BuildingBlock other)
        {
            if(other==null)
                return false;
            // Nullable members count as equal when both are null, so two fresh blocks compare
            // equal.
            bool result = (NodeId==other.NodeId)&& (RackId == other.RackId)
                          && (SlotIndex == other.SlotIndex)  
                          && (ModuleId  == other.ModuleId)
                          && (FunctionCardPhysicalPortId == other.FunctionCardPhysicalPortId)&& (PortId == other.PortId)
                          && (Protocol == other.Protocol);
            if(result==false)
                return false;
            return true;
        }

        /// <summary>
        /// Matches the same module location while ignoring PortId and Protocol.
        /// </summary>
        public bool PartialEquals(BuildingBlock other)
        {
            if (other == null)
                return false;
            // For example, blocks that differ only in PortId (1 versus 2) fail Equals but pass
            // here.
            bool result = (NodeId == other.NodeId) && (RackId == other.RackId)
                          && (SlotIndex == other.SlotIndex)
                          && (ModuleId == other.ModuleId)
                          && (FunctionCardPhysicalPortId == other.FunctionCardPhysicalPortId);
            if (result == false)
                return false;
            return true;
        }


        public void CopyFrom(BuildingBlock element)
        {
            if (element == null)
            {
                // A null source clears every member instead of keeping the old values.
                Reset();
            }
            else
            {
                this.NodeId = element.NodeId;
                this.RackId = element.RackId;
                this.SlotIndex = element.SlotIndex;
                this.ModuleId = element.ModuleId;
                this.FunctionCardPhysicalPortId = element.FunctionCardPhysicalPortId;
                this.PortId = element.PortId;
                this.Protocol = element.Protocol;
            }
        }


        /// <summary>
        /// True only for the exact state Reset and the initializer produce. Protocol must be
        /// ObledexHwConfig.
        /// </summary>
        public bool AllDefault()
        {
            bool result = (NodeId == default(Guid)) && (RackId == default(Guid))
                          && (SlotIndex == null)
                          && (ModuleId == default(Guid)) && (FunctionCardPhysicalPortId==null)&& (PortId==null)
                           && (Protocol ==  ProtocolType.ObledexHwConfig);
           return result;
        }

        public void Reset()
        {
            NodeId = default(Guid);
            RackId = default(Guid);
            SlotIndex = default(int?);
            ModuleId = default(Guid);
            FunctionCardPhysicalPortId =default(int?);
            PortId = default(int?);
            // Protocol goes back to ObledexHwConfig, not the enum's zero value, so AllDefault is
            // true after Reset.
            Protocol = ProtocolType.ObledexHwConfig;
        }

        /// <summary>
        /// This initializer must stay in step with Reset and AllDefault, or a new block would not
        /// count as default.
        /// </summary>
        public ProtocolType Protocol { get; set; } = ProtocolType.ObledexHwConfig;
    }
}
