/*
 * Holds a set of identifiers (node, rack, optional slot, module, optional function card physical
 * port, optional port) plus a protocol, as one value that can be compared, copied and cleared.
 * Equals checks all seven values, while PartialEquals skips PortId and Protocol. AllDefault and
 * Reset share one rule: ObledexHwConfig counts as the unset protocol.
 */
using Obledex.PLC.ProjectFile.V0006;
using System;

namespace Obledex.PLC.ProjectFile.V0004
{
    public class BuildingBlock : IEquatable<BuildingBlock>
    {
        #region member property
        /// <summary>
        /// This initial value is also the one AllDefault treats as unset and the one Reset
        /// restores.
        /// </summary>
        public ProtocolType Protocol { get; set; } = ProtocolType.ObledexHwConfig;
        #endregion

        #region member constructor

        /// <summary>
        /// BuildingBlock constructor
        /// </summary>
        public BuildingBlock()
        {
        }

        public BuildingBlock(BuildingBlock element)
        {
            // CopyFrom reads element without a null check, so a null element throws
            // NullReferenceException here.
            this.CopyFrom(element);
        }

        #endregion member constructor

        public Guid NodeId { get; set; }

        public Guid RackId { get; set; }

        public int? SlotIndex { get; set; }

        public Guid ModuleId { get; set; }
        public int? FunctionCardPhysicalPortId { get; set; }

        public int? PortId { get; set; }

        /// <summary>
        /// Nullable ints match only when both are null or both hold the same number, so SlotIndex
        /// null against SlotIndex 0 returns false.
        /// </summary>
        public bool Equals(BuildingBlock other)
        {
            if (other == null) return false;

            if (NodeId != other.NodeId ||
               RackId != other.RackId ||
               SlotIndex != other.SlotIndex ||
               ModuleId != other.ModuleId ||
               FunctionCardPhysicalPortId != other.FunctionCardPhysicalPortId ||
               PortId != other.PortId ||
               Protocol != other.Protocol)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Blocks that differ only in PortId (for example 1 against 2) or in Protocol still return
        /// true here.
        /// </summary>
        public bool PartialEquals(BuildingBlock other)
        {
            if (other == null) return false;

            if (NodeId != other.NodeId ||
               RackId != other.RackId ||
               SlotIndex != other.SlotIndex ||
               ModuleId != other.ModuleId ||
               FunctionCardPhysicalPortId != other.FunctionCardPhysicalPortId)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies all seven values, so afterwards Equals against element returns true.
        /// </summary>
        public void CopyFrom(BuildingBlock element)
        {
            this.NodeId = element.NodeId;
            this.RackId = element.RackId;
            this.SlotIndex = element.SlotIndex;
            this.ModuleId = element.ModuleId;
            this.FunctionCardPhysicalPortId = element.FunctionCardPhysicalPortId;
            this.PortId = element.PortId;
            this.Protocol = element.Protocol;
        }
        /// <summary>
        /// ObledexHwConfig counts as the unset protocol; it must stay in step with the property
        /// initializer and Reset.
        /// </summary>
        public bool AllDefault()
        {
            return NodeId == default &&
                   RackId == default &&
                   !SlotIndex.HasValue &&
                   ModuleId == default &&
                   !FunctionCardPhysicalPortId.HasValue &&
                   !PortId.HasValue &&
                   Protocol == ProtocolType.ObledexHwConfig;
        }

        /// <summary>
        /// Leaves the object in the state for which AllDefault returns true.
        /// </summary>
        public void Reset()
        {
            this.NodeId = default;
            this.RackId = default;
            this.SlotIndex = default;
            this.ModuleId = default;
            this.FunctionCardPhysicalPortId = default;
            this.PortId = default;
            this.Protocol = ProtocolType.ObledexHwConfig;
        }
    }
}
