/*
 * Stores one parameter's value as a string, keyed by Param_N, together with optional user comment
 * lines and a mapping start address that is also kept as text.
 */
using Obledex.PLC.Common.Utility;
using Newtonsoft.Json;
using Obledex.PLC.ProjectFile.V0004;

namespace Obledex.PLC.ProjectFile.V0004
{
    public sealed class ProjectDdfParameterValue
    {
        public ProjectDdfParameterValue()
        {
        }

        public uint Param_N { get; set; }

        public string Value { get; set; }

        public string[] UserComments { get; set; }

        public string DMappingStartAddress { get; set; }
    }
}
