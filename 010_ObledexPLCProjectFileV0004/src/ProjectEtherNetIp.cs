/*
 * Keeps a module's EtherNet/IP data: its ports with IP addresses, its device parameters, its
 * data-exchange tables per bus, and identity values (vendor, product type and code, and revision).
 * The constructor creates the three lists empty.
 */
using System.Collections.Generic;

namespace Obledex.PLC.ProjectFile.V0004
{
    public class ProjectEtherNetIp
    {
        public ProjectEtherNetIp()
        {
            ProjectPortEtherNetIpList = new List<ProjectPortEtherNetIp>();
            ProjectEipDeviceParameterList = new List<ProjectEipDeviceParameter>();
            ProjectEipDataExchangeTableList = new List<ProjectEipDataExchangeTable>();
        }
        public string UserDefineName { get; set; }
        /// <summary>
        /// When EdsVersion is null, ProjectNetworkEtherNetIP.GetMasterNodeProjectEtherNetIpList
        /// leaves this object out of its result.
        /// </summary>
        public string EdsVersion { get; set; }
        public List<ProjectPortEtherNetIp> ProjectPortEtherNetIpList { get; set; }

        public List<ProjectEipDeviceParameter> ProjectEipDeviceParameterList { get; set; }
        public List<ProjectEipDataExchangeTable> ProjectEipDataExchangeTableList { get; set; }
        #region old member from v0003
        public ushort VendCode { get; set; }

        public ushort ProdType { get; set; }

        public ushort ProdCode { get; set; }

        public byte MajRev { get; set; }

        public byte MinRev { get; set; }
        #endregion

    }
}
