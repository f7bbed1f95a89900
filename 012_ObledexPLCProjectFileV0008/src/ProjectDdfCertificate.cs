/*
 * A certificate file kept as raw bytes with its name and extension, tagged by Param_N, and stored
 * in the certificate lists of a configuration or a function card box.
 */
using System.ComponentModel.DataAnnotations;
using Obledex.PLC.ProjectFile.Setting;
using Newtonsoft.Json;

namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// 實作 <see cref="ProjectHardwareConfguration"/> 內的 <see cref="ProjectHardwareConfguration.DdfCertificates"/>
    /// </summary>
    public class ProjectDdfCertificate
    {
        public ProjectDdfCertificate()
        {
        }

        public uint Param_N { get; set; }

        public string FileName { get; set; }

        public string Extension { get; set; }

        /// <summary>
        /// Holds the whole file content; it stays null until set, since the constructor assigns
        /// nothing.
        /// </summary>
        public byte[] FileDataByteArray { get; set; }
    }
}
