/*
 * One certificate entry, kept in the trust list or the optional list of a server certification,
 * holding subject name fields, a file name and a known flag.
 */
using System.ComponentModel.DataAnnotations;
using Obledex.PLC.ProjectFile.Setting;
using Newtonsoft.Json;

namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// 實作 <see cref="ProjectServerCertification"/> 內的 <see cref="ProjectServerCertification.ProjectTrustList" />
    /// </summary>
    public class ProjectCertificationItem
    {
        // Re 1.6
        public string CommonName { get; set; }
        public string Organization { get; set; }
        /// <summary>
        /// Only the certificate's file name is kept here, as a string; the entry holds no file
        /// bytes of its own.
        /// </summary>
        public string CertificateFileName { get; set; }
        public string ST { get; set; }
        public string L { get; set; }
        public string OU { get; set; }
        // 為Trust list用
        public bool IsKnown { get; set; }
    }
}
