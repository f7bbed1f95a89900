/*
 * Holds the identity a slave is checked against: a node ID, plus a vendor ID, product code and
 * revision number, each paired with a flag saying whether that value takes part in the check.
 */
namespace Obledex.PLC.Common.Communication.Protocol.DVP
{
    public class Dvp50McEcatSlaveCheck
    {
        /// <summary>
        /// Only NodeId can change after construction. The three identity values and their flags are
        /// fixed here because those properties have getters only.
        /// </summary>
        public Dvp50McEcatSlaveCheck(byte nodeId, uint vendorId, bool isCheckVendorId, uint productCode, bool isCheckProductCode, uint revisionNo, bool isCheckRevisionNo)
        {
            this.NodeId = nodeId;
            this.VendorId = vendorId;
            this.IsCheckVendorId = isCheckVendorId;
            this.ProductCode = productCode;
            this.IsCheckProductCode = isCheckProductCode;
            this.RevisionNo = revisionNo;
            this.IsCheckRevisionNo = isCheckRevisionNo;
        }

        /// <summary>
        /// 节点ID
        /// </summary>
        private byte nodeId = 0;

        /// <summary>
        /// 节点ID
        /// </summary>
        public byte NodeId
        {
            get { return this.nodeId; }
            // The setter does no checking, so any byte value is accepted as the node ID.
            set { this.nodeId = value; }
        }

        /// <summary>
        /// 设备VendorId
        /// </summary>
        public uint VendorId { get; }

        /// <summary>
        /// 是否检查VendorId
        /// </summary>
        public bool IsCheckVendorId { get; }

        /// <summary>
        /// 设备ProductCode
        /// </summary>
        public uint ProductCode { get; }

        /// <summary>
        /// 是否检查ProductCode
        /// </summary>
        public bool IsCheckProductCode { get; }

        /// <summary>
        /// 设备RevisionNo
        /// </summary>
        public uint RevisionNo { get; }

        /// <summary>
        /// 是否检查RevisionNo
        /// </summary>
        public bool IsCheckRevisionNo { get; }
    }
}
