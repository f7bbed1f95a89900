/*
 * Holds a HasModuleConfigurationEnable flag and a per-module bool array that starts null.
 */
namespace Obledex.PLC.Common.Communication.Protocol.AS
{
    public sealed class AsSeriesModuleEnable
    {
        public bool  HasModuleConfigurationEnable { get; set; }
        public bool[] ModuleConfigurationEnable   { get; set; }
    }
}
