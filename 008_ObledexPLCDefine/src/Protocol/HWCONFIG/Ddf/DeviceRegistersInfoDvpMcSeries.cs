/*
 * Builds one static register map for the DVP_MC_Series device type. The map pairs each
 * RegisterType key with a RegisterInfo that records the coil or register class, data type, bit or
 * word unit, quantity bounds, and read and write flags. Each RegisterInfo also holds address
 * intervals that tie a first address field to a second field and a third bit field. The static
 * constructor fills the single get-only property once, before the type's first use, and hands the
 * device type and map to the DeviceRegistersInfo base.
 */
using System.Collections.Generic;

using Obledex.PLC.Define.Enum;
using Obledex.PLC.ProjectFile.V0007;


#pragma warning disable CA1707

namespace Obledex.PLC.Define.Protocol.HWCONFIG.Ddf
{
    /// <summary>
    /// Has no members beyond its static instance and constructor, so any behaviour past
    /// construction comes from DeviceRegistersInfo.
    /// </summary>
    internal class DeviceRegistersInfoDvpMcSeries : DeviceRegistersInfo
    {
        /// <summary>
        /// Being get-only and static, this can be assigned only by the static constructor below. It
        /// holds six entries: X and Y each as a bit coil and as a word register, plus D_Coil and
        /// D_Register. Every entry passes true for isContinueWithNextOneRegisterType.
        /// </summary>
        public static DeviceRegistersInfoDvpMcSeries Info_DVP_MC_Series { get; }

        /// <summary>
        /// Passes the device type and register map straight to the base constructor without copying
        /// or checking them here.
        /// </summary>
        public DeviceRegistersInfoDvpMcSeries(DeviceType deviceType, IReadOnlyDictionary<RegisterType, RegisterInfo> registersInfo) :
            base(deviceType, registersInfo) { }

        /// <summary>
        /// Runs once, before the type's first use. For bit entries, the three AddressInfo fields
        /// scale together. X_Coil's first field spans 0x6000–0x63FF, which is 1,024 values, equal
        /// to 128 second-field steps (0–0x7F) times eight third-field steps (0–7). D_Coil's
        /// 0x1000_0000–0x100F_FFFF spans 1,048,576 values, which is 0x20000 second-field steps
        /// times eight. Word entries keep the third field at 0.
        /// </summary>
        static DeviceRegistersInfoDvpMcSeries()
        {
            #region DeviceType: DVP_MC_Series

            // D_Register uses two intervals, so its second field runs without a gap from 0 to
            // 0xFFFF while the first field jumps: value 0x7FFF pairs with 0x7FFF, and the next
            // value, 0x8000, pairs with 0x2000_8000. Y_Register's first-field range,
            // 0xA000–0xA03F, lies inside Y_Coil's 0xA000–0xA3FF. These two entries therefore
            // differ in key, RegisterClass, DataUnit and quantity rather than in where their range
            // starts. Quantity bounds are 0 to 0x100 (256) for coils, 0x40 (64) for the X and Y
            // registers, and 0x64 (100) for D_Register.
            Info_DVP_MC_Series = new DeviceRegistersInfoDvpMcSeries(
                DeviceType.DVP_MC_Series,
                new Dictionary<RegisterType, RegisterInfo>
                {
                    [RegisterType.X_Coil] = new RegisterInfo(
                        RegisterType.X_Coil,
                        RegisterClass.Coil,
                        DataType.X,
                        DataUnit.Bit,
                        new Quantity(0x0000_0000, 0x0000_0100),
                        readSupported: true,
                        writeSupported: false,
                        new List<AddressInterval>
                        {
                            new AddressInterval(
                                new AddressInfo(0x00006000, 0x0000_0000, 0),
                                new AddressInfo(0x000063FF, 0x0000_007F, 7)
                            ),
                        },
                        isContinueWithNextOneRegisterType: true
                    ),

                    [RegisterType.Y_Coil] = new RegisterInfo(
                        RegisterType.Y_Coil,
                        RegisterClass.Coil,
                        DataType.Y,
                        DataUnit.Bit,
                        new Quantity(0x0000_0000, 0x0000_0100),
                        readSupported: true,
                        writeSupported: true,
                        new List<AddressInterval>
                        {
                            new AddressInterval(
                                new AddressInfo(0x0000A000, 0x0000_0000, 0),
                                new AddressInfo(0x0000A3FF, 0x0000_007F, 7)
                            ),
                        },
                        isContinueWithNextOneRegisterType: true
                    ),

                    [RegisterType.X_Register] = new RegisterInfo(
                        RegisterType.X_Register,
                        RegisterClass.Register,
                        DataType.X,
                        DataUnit.Word,
                        new Quantity(0x0000_0000, 0x0000_0040),
                        readSupported: true,
                        writeSupported: false,
                        new List<AddressInterval>
                        {
                            new AddressInterval(
                                new AddressInfo(0x00008000, 0x0000_0000, 0),
                                new AddressInfo(0x0000803F, 0x0000_003F, 0)
                            ),
                        },
                        isContinueWithNextOneRegisterType: true
                    ),

                    [RegisterType.Y_Register] = new RegisterInfo(
                        RegisterType.Y_Register,
                        RegisterClass.Register,
                        DataType.Y,
                        DataUnit.Word,
                        new Quantity(0x0000_0000, 0x0000_0040),
                        readSupported: true,
                        writeSupported: true,
                        new List<AddressInterval>
                        {
                            new AddressInterval(
                                new AddressInfo(0x0000A000, 0x0000_0000, 0),
                                new AddressInfo(0x0000A03F, 0x0000_003F, 0)
                            ),
                        },
                        isContinueWithNextOneRegisterType: true
                    ),

                    [RegisterType.D_Coil] = new RegisterInfo(
                        RegisterType.D_Coil,
                        RegisterClass.Coil,
                        DataType.D,
                        DataUnit.Bit,
                        new Quantity(0x0000_0000, 0x0000_0100),
                        readSupported: true,
                        writeSupported: true,
                        new List<AddressInterval>
                        {
                            new AddressInterval(
                                new AddressInfo(0x1000_0000, 0x0000_0000, 0),
                                new AddressInfo(0x100FFFFF, 0x0001_FFFF, 7)
                            ),
                        },
                        isContinueWithNextOneRegisterType: true
                    ),

                    [RegisterType.D_Register] = new RegisterInfo(
                        RegisterType.D_Register,
                        RegisterClass.Register,
                        DataType.D,
                        DataUnit.Word,
                        new Quantity(0x0000_0000, 0x0000_0064),
                        readSupported: true,
                        writeSupported: true,
                        new List<AddressInterval>
                        {
                            new AddressInterval(
                                new AddressInfo(0x0000_0000, 0x0000_0000, 0),
                                new AddressInfo(0x00007FFF, 0x00007FFF, 0)
                            ),

                            new AddressInterval(
                                new AddressInfo(0x20008000, 0x00008000, 0),
                                new AddressInfo(0x2000FFFF, 0x0000_FFFF, 0)
                            ),
                        },
                        isContinueWithNextOneRegisterType: true
                    ),
                }
            );

            #endregion DeviceType: DVP_MC_Series
        }
    }
}
