namespace Obledex.PLC.ProjectFile.V0006
{
    /// <summary>
    /// Ethernet IP的設備中的某Port
    /// </summary>
    public class ProjectPortEtherNetIp
    {
        /// <summary>
        /// the port id of a EIP device
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// the IP address of this port
        /// </summary>
        public uint IpAddress { get; set; }

        /// <summary>
        /// 构造子
        /// </summary>
        /// <param name="id">PortId</param>
        /// <param name="ipAddress">IpAddress</param>
        public ProjectPortEtherNetIp(int id, uint ipAddress)
        {
            // There is no parameterless constructor. Creating one needs both a port id and an IP
            // address.
            this.Id = id;
            // The address is stored as a packed uint, and byte order is not fixed here. Readers
            // and writers must agree on how it is packed.
            this.IpAddress = ipAddress;
        }
    }
}
