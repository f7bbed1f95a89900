using System;
using Obledex.PLC.ProjectFile.V0006;

//DDF_1_1

namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// Connect To的Port
    /// </summary>
    public class ProjectConnectTo
    {
        public ProjectConnectTo()
        {
            // Guid.Empty means no endpoint is connected yet.
            ConnectToGuid = Guid.Empty;
        }

        public Port Port { get; set; }

        /// <summary>
        /// 已有endpoint guid連接上
        /// </summary>
        public Guid ConnectToGuid { get; set; }
    }
}
