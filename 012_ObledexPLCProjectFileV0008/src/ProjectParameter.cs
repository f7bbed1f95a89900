/*
 * Holds one parameter addressed by index and subindex, with a string value, an enabled flag, a
 * slot index and an ArrayValue map from uint keys to strings, which starts empty.
 */
using System.Collections.Generic;

namespace Obledex.PLC.ProjectFile.V0008
{
    public class ProjectParameter
    {
        public ProjectParameter()
        {
            ArrayValue = new Dictionary<uint, string>();
        }

        public uint Index { get; set; }

        public uint SubIndex { get; set; }

        public string Value { get; set; }

        public int IsEnabled { get; set; }

        public int SlotIndex { get; set; }

        public Dictionary<uint, string> ArrayValue { get; set; }
    }
}
