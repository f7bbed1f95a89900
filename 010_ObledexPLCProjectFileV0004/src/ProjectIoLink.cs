/*
 * Models the IO-Link devices attached to a master's ports and the IODD parameters changed on each
 * device. A device is created for one port index, which cannot change afterwards. It holds its
 * operating mode, cycle, inspection and storage settings, process-data start values and lengths,
 * identity numbers and a list of modified parameters.
 */
using System.Collections.Generic;
using Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.ProjectFile.V0004
{
    public class ProjectIoLinkDevice
    {
        public ProjectIoLinkDevice(byte portIndex)
        {
            // PortIndex can only be set here. Guid starts at its default value, Comment as an
            // empty string and the parameter list as empty, so none of them is null on a new
            // device.
            PortIndex = portIndex;
            ModifiedParameterList = new List<ProjectIoLinkIoddParameter>();
            Guid = default(System.Guid);
            Comment = string.Empty;
        } 

        public bool HasSensor { get; set; } 

        public System.Guid Guid { get; set; }

        public byte PortIndex { get; }

        public string DeviceName { get; set; }

        public OperatingMode OperatingMode { get; set; }

        public PortCycle PortCycle { get; set; }

        public InspectionLevel InspectionLevel { get; set; }

        public DataStorage DataStorage { get; set; }

        public DIDOType DiDoType { get; set; }

        /// <summary>
        /// CycleTimeUs is kept as a whole number of microseconds, separate from the PortCycle
        /// setting.
        /// </summary>
        public uint CycleTimeUs { get; set; }

        /// <summary>
        /// The input and output areas are each given as a start value and a length; nothing here
        /// checks that they fit or that they do not overlap.
        /// </summary>
        public uint InputStartValue { get; set; }

        public uint InputLength { get; set; }

        public uint OutputStartValue { get; set; }

        public uint OutputLength { get; set; }
        // ver1.1 [add]
        public byte RevisionId { get; set; }

        // ver1.1 [add]
        public string ProductId { get; set; }

        // ver1.1 [add]
        public uint DeviceId { get; set; }

        public uint VendorId { get; set; }

        public string Comment { get; set; }

        public List<ProjectIoLinkIoddParameter> ModifiedParameterList { get; set; }
    }

    /// <summary>
    /// Identifies one parameter by Index and SubIndex and keeps its value as a string;
    /// IsProcessDataCondition marks the parameter as a process-data condition.
    /// </summary>
    public class ProjectIoLinkIoddParameter
    {
        public ushort Index { get; set; }

        public byte SubIndex { get; set; }

        public string Value { get; set; }

        // ver1.1 [add]
        public bool IsProcessDataCondition { get; set; }

        public ProjectIoLinkIoddParameter()
        {
        }
    }
}
