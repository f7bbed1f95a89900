/*
 * Holds one EtherNet/IP port's id and its IP address, stored as a uint; the only constructor takes
 * both.
 */
namespace Obledex.PLC.ProjectFile.V0008
{
    public class ProjectPortEtherNetIp
    {
        public ProjectPortEtherNetIp(int id, uint ipAddress)
        {
            Id = id;
            IpAddress = ipAddress;
        }
        public int Id { get; set; }

        public uint IpAddress { get; set; }

    }
}
