/*
 * Gathers one module's EtherNet/IP settings: a name, EDS version, device identity codes and
 * revisions, and lists of ports, device parameters and data exchange tables, which the constructor
 * starts empty.
 */
using System.Collections.Generic;

namespace Obledex.PLC.ProjectFile.V0008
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
        /// GetMasterNodeProjectEtherNetIpList leaves out any instance whose EdsVersion is null, so
        /// only modules with this set appear in that list.
        /// </summary>
        public string EdsVersion { get; set; }

        public List<ProjectPortEtherNetIp> ProjectPortEtherNetIpList { get; set; }

        public ushort VendCode { get; set; }
        public ushort ProdType { get; set; }
        public ushort ProdCode { get; set; }
        public byte MajRev { get; set; }
        public byte MinRev { get; set; }

        public List<ProjectEipDeviceParameter> ProjectEipDeviceParameterList { get; set; }

        public List<ProjectEipDataExchangeTable> ProjectEipDataExchangeTableList { get; set; }
    }
}
