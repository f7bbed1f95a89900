/*
 * Declares the AH-series register-map holder: eleven get-only static instances of the class
 * itself, plus a constructor that forwards a device type and a RegisterType-to-RegisterInfo map to
 * the DeviceRegistersInfo base.
 */
using System.Collections.Generic;

using Obledex.PLC.Define.Enum;
using Obledex.PLC.ProjectFile.V0007;


#pragma warning disable CA1707

namespace Obledex.PLC.Define.Protocol.HWCONFIG.Ddf
{
    internal partial class DeviceRegistersInfoAhSeries : DeviceRegistersInfo
    {
        /// <summary>
        /// Get-only static auto-properties like these can be assigned only from a static
        /// constructor of this partial class, and from nowhere else.
        /// </summary>
        public static DeviceRegistersInfoAhSeries Info_AH_General_Series { get; }
        public static DeviceRegistersInfoAhSeries Info_AH500_Series_CPU500 { get; }
        public static DeviceRegistersInfoAhSeries Info_AH500_Series_CPU510 { get; }
        public static DeviceRegistersInfoAhSeries Info_AH500_Series_CPU520 { get; }
        public static DeviceRegistersInfoAhSeries Info_AH500_Series_CPU530 { get; }
        public static DeviceRegistersInfoAhSeries Info_AH500_Series_CPU501 { get; }
        public static DeviceRegistersInfoAhSeries Info_AH500_Series_CPU511 { get; }
        public static DeviceRegistersInfoAhSeries Info_AH500_Series_CPU521 { get; }
        public static DeviceRegistersInfoAhSeries Info_AH500_Series_CPU531 { get; }
        public static DeviceRegistersInfoAhSeries Info_AH500_Series_CPU560 { get; }
        public static DeviceRegistersInfoAhSeries Info_AH_Motion { get; }

        /// <summary>
        /// Forwards both arguments unchanged to the base constructor and adds no checks of its own.
        /// </summary>
        public DeviceRegistersInfoAhSeries(DeviceType deviceType, IReadOnlyDictionary<RegisterType, RegisterInfo> registersInfo) : base(deviceType, registersInfo) { }
    }
}
