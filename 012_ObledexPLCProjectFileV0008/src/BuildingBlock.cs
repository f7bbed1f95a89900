using System;
using Obledex.PLC.ProjectFile.V0006;

//DDF_1_1

namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// Describes where an element is.
    /// </summary>
    public class BuildingBlock : IEquatable<BuildingBlock>
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public BuildingBlock()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="element">The element to be copied.</param>
        public BuildingBlock(BuildingBlock element)
        {
            // A null source resets this instance to defaults instead of throwing.
            CopyFrom(element);
        }

        public Guid NodeId { get; set; }

        public Guid RackId { get; set; }

        public int? SlotIndex { get; set; }

        public Guid ModuleId { get; set; }

        public int? FunctionCardPhysicalPortId { get; set; }

        public int? PortId { get; set; }

        public ProtocolType Protocol { get; set; }

        /// <summary>
        /// Checks if all location properties and the protocol are equal.
        /// </summary>
        /// <param name="other">The other BuildingBlock to be checked.</param>
        /// <returns>True if properties of both elements are identical.</returns>
        public bool Equals(BuildingBlock other)
        {
            // Null never equals an instance, so Equals(null) is false even for an all-default
            // block.
            if (other is null)
                return false;

            // Nullable ints compare equal only when both are null or both hold the same value, so
            // null and 0 differ.
            if (NodeId != other.NodeId
                || RackId != other.RackId
                || SlotIndex != other.SlotIndex
                || ModuleId != other.ModuleId
                || FunctionCardPhysicalPortId != other.FunctionCardPhysicalPortId
                || PortId != other.PortId
                || Protocol != other.Protocol)
                return false;

            return true;
        }

        /// <summary>
        /// 如果不需要比較 PortId 和 Protocol
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool PartialEquals(BuildingBlock other)
        {
            // Same as Equals, but PortId and Protocol are ignored, so blocks that differ only in
            // those two still match.
            if (other is null)
                return false;

            if (NodeId != other.NodeId
                || RackId != other.RackId
                || SlotIndex != other.SlotIndex
                || ModuleId != other.ModuleId
                || FunctionCardPhysicalPortId != other.FunctionCardPhysicalPortId)
                return false;

            return true;
        }

        /// <summary>
        /// 已opt0016 20231121 update
        /// </summary>
        /// <param name="element"></param>
        public void CopyFrom(BuildingBlock element)
        {
            if (element is null)
            {
                Reset();
                return;
            }

            NodeId = element.NodeId;
            RackId = element.RackId;
            SlotIndex = element.SlotIndex;

            ModuleId = element.ModuleId;
            FunctionCardPhysicalPortId = element.FunctionCardPhysicalPortId;

            PortId = element.PortId;
            Protocol = element.Protocol;
        }

        /// <summary>
        /// True exactly for the state Reset leaves. For the nullable ints, default means null, so a
        /// SlotIndex of 0 is not default. Protocol must be ObledexHwConfig.
        /// </summary>
        public bool AllDefault()
        {
            if (NodeId == default
                && RackId == default
                && SlotIndex == default
                && ModuleId == default
                && FunctionCardPhysicalPortId == default
                && PortId == default
                && Protocol == ProtocolType.ObledexHwConfig)
                return true;

            return false;
        }

        public void Reset()
        {
            // When reset, the guid shall be default.
            NodeId = default;
            RackId = default;
            SlotIndex = default;
            ModuleId = default;
            FunctionCardPhysicalPortId = default;
            PortId = default;
            // Protocol resets to ObledexHwConfig, which AllDefault checks for. Change both
            // together.
            Protocol = ProtocolType.ObledexHwConfig;
        }
    }
}
