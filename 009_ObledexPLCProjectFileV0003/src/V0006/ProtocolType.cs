/*
 * Lists the protocols a project file can name. Each member carries a Display name and a
 * PrimaryKeyword with the same text, and values run from 0 to 9 in declaration order.
 */
using static Obledex.PLC.Common.Utility.Extension.EnumExtension;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    /// <summary>
    /// The first member shows as "Unknown" and is 0, the default of an unset field.
    /// </summary>
    public enum ProtocolType
    {
        /// <summary>
        /// The member name differs from its labels, so a lookup by name and a lookup by label give
        /// different strings for this value.
        /// </summary>
        [Display(Name = "Unknown")]
        [PrimaryKeyword("Unknown")]
        ObledexHwConfig,

        [Display(Name = "Modbus")]
        [PrimaryKeyword("Modbus")]
        Modbus,

        [Display(Name = "Modbus TCP")]
        [PrimaryKeyword("Modbus TCP")]
        ModbusTCP,

        [Display(Name = "EtherNet/IP")]
        [PrimaryKeyword("EtherNet/IP")]
        EtherNetIp,

        [Display(Name = "EtherCAT")]
        [PrimaryKeyword("EtherCAT")]
        EtherCAT,

        [Display(Name = "CANopen")]
        [PrimaryKeyword("CANopen")]
        CANopen,

        [Display(Name = "DeviceNet")]
        [PrimaryKeyword("DeviceNet")]
        DeviceNet,

        /// <summary>
        /// The name uses an underscore where the labels use a hyphen, so Enum.Parse on the label
        /// text fails for this member.
        /// </summary>
        [Display(Name = "IO-Link")]
        [PrimaryKeyword("IO-Link")]
        IO_Link,

        [Display(Name = "DNP3")]
        [PrimaryKeyword("DNP3")]
        DNP3,

        [Display(Name = "PackedPro")]
        [PrimaryKeyword("PackedPro")]
        PackedPro
    }
}
