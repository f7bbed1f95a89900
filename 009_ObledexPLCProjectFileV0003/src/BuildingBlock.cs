/*
 * Locates one hardware element by node, rack, slot, module, function card port and port, together
 * with a protocol. Equals compares all seven values. PartialEquals drops PortId and Protocol, so
 * blocks on different ports of the same card still match. CopyFrom backs the copy constructor, and
 * Reset restores the exact state that AllDefault recognizes.
 */
using System;
using Obledex.PLC.ProjectFile.V0006;
namespace Obledex.PLC.ProjectFile.V0003
{
    public class BuildingBlock:IEquatable<BuildingBlock>
    {
        /// <summary>
        /// Reset and AllDefault also treat ObledexHwConfig as the default, so changing this
        /// initializer means changing both of them.
        /// </summary>
        public ProtocolType Protocol { get; set; } = ProtocolType.ObledexHwConfig;

        public BuildingBlock()
        { }
        public BuildingBlock(BuildingBlock element)
        {
            // A null element throws NullReferenceException, because CopyFrom reads its members
            // without a null check.
            CopyFrom(element);
        }
        public Guid NodeId { get; set; }
        public Guid RackId { get; set; }
        public int? SlotIndex { get; set; }
        //  HW上每個 Module 都有 Machine Designator Code,所以可以比較他來判斷相同性,
        //  但是 Simulation 中每個 Module 都只有 固定數之 Machine Designator Code,所以只能靠比 Guid 來判斷相同性.
        public Guid ModuleId { get; set; }
        public int? FunctionCardPhysicalPortId { get; set; }
        public int? PortId { get; set; }
        public bool Equals(BuildingBlock other)
        {
            if (other == null) return false;
            // Nullable fields use lifted comparison: two nulls are equal, but null and 0 differ,
            // so SlotIndex null against 0 makes the blocks unequal.
            return !(NodeId != other.NodeId||
                     RackId != other.RackId ||
                     SlotIndex != other.SlotIndex ||
                     ModuleId != other.ModuleId ||
                     FunctionCardPhysicalPortId != other.FunctionCardPhysicalPortId ||
                     PortId != other.PortId ||
                     Protocol != other.Protocol);
        }

        /// <summary>
        /// Example: two blocks that are alike except for PortId 1 against 2 give false from Equals
        /// but true here.
        /// </summary>
        public bool PartialEquals(BuildingBlock other)
        {
            if (other == null) return false;
            return !(NodeId != other.NodeId ||
                     RackId != other.RackId ||
                     SlotIndex != other.SlotIndex ||
                     ModuleId != other.ModuleId||
                     FunctionCardPhysicalPortId != other.FunctionCardPhysicalPortId );
        }

        public void CopyFrom(BuildingBlock element)
        {
            NodeId = element.NodeId;
            RackId = element.RackId;
            SlotIndex = element.SlotIndex;
            ModuleId = element.ModuleId;
            FunctionCardPhysicalPortId = element.FunctionCardPhysicalPortId;
            PortId = element.PortId;
            Protocol = element.Protocol;
        }

        /// <summary>
        /// True exactly for the state Reset leaves. Protocol counts as default only when it is
        /// ObledexHwConfig, matching the property initializer.
        /// </summary>
        public bool AllDefault()
        {
            return (NodeId.Equals(default(Guid)) &&
                    RackId.Equals(default(Guid)) &&
                    SlotIndex is null &&
                    ModuleId.Equals(default(Guid)) &&
                    FunctionCardPhysicalPortId is null &&
                    PortId is null &&
                    Protocol == ProtocolType.ObledexHwConfig
                    );
        }
        public void Reset()
        {
            NodeId = default;
            RackId = default;
            SlotIndex = default;
            ModuleId = default;
            FunctionCardPhysicalPortId = default;
            PortId = default;
            // Protocol gets ObledexHwConfig rather than default, so AllDefault returns true right
            // after Reset.
            Protocol = ProtocolType.ObledexHwConfig;
        }

    }

}
