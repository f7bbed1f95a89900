//DDF_1_1

namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// 實作 <see cref="ProjectHardwareConfguration"/>內的 <see cref="ProjectHardwareConfguration.DdfParameterValues"/>
    /// </summary>
    public sealed class ProjectDdfParameterValue
    {
        public ProjectDdfParameterValue()
        {
        }

        public uint Param_N { get; set; }

        /// <summary>
        /// The value is kept as a string whatever type the parameter has.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// UserComments is an array that stays null until set, since the constructor assigns
        /// nothing.
        /// </summary>
        public string[] UserComments { get; set; }

        //modbus不會用到
        public string DMappingStartAddress { get; set; }
    }
}
