namespace Obledex.PLC.ProjectFile.V0003
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    ///     <para>ProjectIolinkDevice</para>
    ///     <para>Project Iolink Device</para>
    ///     专案内容：IO链接装置
    /// </summary>
    public class ProjectIoLinkDevice
    {
        /// <summary>
        ///     <para>Initializes a new instance of the <see cref="ProjectIoLinkDevice" /> class.</para>
        ///     <para>设备集合</para>
        /// </summary>
        public ProjectIoLinkDevice(byte portIndex)
        {
            // The port index is fixed at construction and has no setter, so a device cannot be
            // moved to another port; a new instance is needed instead.
            this.PortIndex = portIndex;
            // Only parameters that were changed are kept here, so an empty list means every
            // parameter keeps its value from the device description.
            this.ModifiedParameterList = new List<ProjectIoLinkIoddParameter>();
            // An empty Guid marks a device that has not been given an identity yet, unlike lines
            // and networks, which get a new Guid in their constructors.
            this.Guid = default(Guid);
        }

        /// <summary>
        ///     <para>HasSensor</para>
        /// </summary>
        public bool HasSensor { get; set; }

        /// <summary>
        ///     <para>Guid</para>
        /// </summary>
        public Guid Guid { get; set; }

        /// <summary>
        ///     <para>PortIndex</para>
        /// </summary>
        /// <value>
        ///     The port.
        /// </value>
        public byte PortIndex { get; }

        /// <summary>
        ///     <para>DeviceName</para>
        /// </summary>
        /// <value>
        ///     The name of the device.
        /// </value>
        public string DeviceName { get; set; }

        /// <summary>
        ///     <para>OperatingMode</para>
        /// </summary>
        public OperatingMode OperatingMode { get; set; }

        /// <summary>
        ///     <para>PortCycle</para>
        /// </summary>
        public PortCycle PortCycle { get; set; }

        /// <summary>
        ///     <para>InspectionLevel</para>
        /// </summary>
        public InspectionLevel InspectionLevel { get; set; }

        /// <summary>
        ///     <para>DataStorage</para>
        /// </summary>
        public DataStorage DataStorage { get; set; }

        /// <summary>
        ///     <para>DIDOType</para>
        /// </summary>
        public DIDOType DiDoType { get; set; }

        /// <summary>
        ///     <para>CycleTimeUs</para>
        /// </summary>
        public uint CycleTimeUs { get; set; }

        /// <summary>
        ///     <para>InputStartValue</para>
        /// </summary>
        public uint InputStartValue { get; set; }

        /// <summary>
        ///     <para>InputLength</para>
        /// </summary>
        public uint InputLength { get; set; }

        /// <summary>
        ///     <para>OutputStartValue</para>
        /// </summary>
        public uint OutputStartValue { get; set; }

        /// <summary>
        ///     <para>OutputLength</para>
        /// </summary>
        public uint OutputLength { get; set; }

        /// <summary>
        ///     <para>RevisionId</para>
        /// </summary>
        public byte RevisionId { get; set; }

        /// <summary>
        ///     <para>ProductID</para>
        /// </summary>
        public string ProductId { get; set; }

        /// <summary>
        ///     <para>DeviceId</para>
        /// </summary>
        public uint DeviceId { get; set; }

        /// <summary>
        ///     <para>VendorId</para>
        /// </summary>
        public uint VendorId { get; set; }

        /// <summary>
        ///     <para>Comment</para>
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        ///     <para>Parameter</para>
        ///     <para>Modified Parameter List</para>
        /// </summary>
        public List<ProjectIoLinkIoddParameter> ModifiedParameterList { get; set; }
    }
}
