/*
 * Bundles a status snapshot made of system data, a forced-device count, the forced coils, and
 * register value groups.
 */
using System.Collections.Generic;

namespace Obledex.PLC.Common.Communication.Protocol.AS
{
    public sealed class AsSeriesModuleStatusInfo
    {
        /// <summary>
        /// Both lists start empty, but AsSystemData stays null until assigned.
        /// </summary>
        public AsSeriesModuleStatusInfo()
        {
            ForceCoilList     = new List<AsForceCoil>();
            RegisterInfoList  = new List<AsSeriesRegisterInfo>();
        }

        public AsSystemData                AsSystemData   { get; set; }

        public uint                        ForceDevAmount { get; set; }
        public List<AsForceCoil>           ForceCoilList  { get; set; }
        public List<AsSeriesRegisterInfo>  RegisterInfoList { get; set; }
    }
}
