/*
 * Builds four static register maps, one per DVP device type. Each map is keyed by RegisterType and
 * holds a RegisterInfo giving the coil or register class, data type, bit or word unit, quantity
 * bounds, read and write flags, and the address intervals that tie a first address field to a
 * second field. The static constructor creates all four at the type's first use, and each instance
 * hands its device type and map to the DeviceRegistersInfo base. In every map, the X and Y entries
 * use RegisterInfoOctalAddressRepresentation and the rest use plain RegisterInfo. The ES3 map uses
 * suffixed keys such as D_Register, while the others use bare keys such as D.
 */
using System.Collections.Generic;

using Obledex.PLC.Define.Enum;
using Obledex.PLC.ProjectFile.V0007;


#pragma warning disable CA1707

namespace Obledex.PLC.Define.Protocol.HWCONFIG.Ddf
{
    /// <summary>
    /// Not partial, and it has no members beyond its static instances and constructor, so any
    /// behaviour past construction comes from DeviceRegistersInfo. In the ES3 and SS2 maps, the
    /// coil and register entries of T and C share one first-field range, and in ES3 the HC pair
    /// does too. The two entries of such a pair are told apart by key, RegisterClass, DataUnit and
    /// quantity bound, not by where they sit in the first field.
    /// </summary>
    internal class DeviceRegistersInfoDvpSeries : DeviceRegistersInfo
    {
        /// <summary>
        /// Holds four entries: X, Y, M and D. D covers second-field values 0 to 0x2EDF, 12,000 in
        /// all, across two intervals. The interval 0x1000–0x1FFF carries values 0–0xFFF, and the
        /// interval 0x9000–0xAEDF carries values 0x1000–0x2EDF. The first field therefore runs
        /// 0x1000 ahead of the second in the lower interval and 0x8000 ahead in the upper one,
        /// jumping from 0x1FFF straight to 0x9000 between D values 0xFFF and 0x1000.
        /// </summary>
        public static DeviceRegistersInfoDvpSeries Info_DVP_EH3_SV2_SE { get; }
        /// <summary>
        /// Has the same four entries and ranges as Info_DVP_EH3_SV2_SE, except for D's second
        /// interval. That interval stops at first field 0xA70F and second field 0x270F, giving
        /// 0x2710 = 10,000 D values instead of 12,000.
        /// </summary>
        public static DeviceRegistersInfoDvpSeries Info_DVP_ES2_EX2_SA2_SX2 { get; }
        /// <summary>
        /// Holds fourteen entries with suffixed keys. Five of them, SM_Coil, SR_Register, HC_Coil,
        /// HC_Register and E_Register, pass false for both reading and writing. E_Register alone
        /// uses Quantity.NotForDataExchange in place of explicit bounds. The other word registers
        /// use 0 to 0x64, except HC_Register at 0 to 0x32, and every coil uses 0 to 0x100.
        /// </summary>
        public static DeviceRegistersInfoDvpSeries Info_DVP_ES3_Series { get; }
        /// <summary>
        /// Holds nine entries: X, Y, M and D with bare keys, plus S_Coil, T_Coil, T_Register,
        /// C_Coil and C_Register. X, Y and M match the EH3 literals. D's second interval ends at
        /// first field 0x9387 and second field 0x1387, giving 0x1388 = 5,000 D values.
        /// </summary>
        public static DeviceRegistersInfoDvpSeries Info_DVP_SS2_EC38K { get; }

        /// <summary>
        /// Hands the device type and register map to the DeviceRegistersInfo base unchanged. The
        /// maps built below are Dictionary objects passed through this IReadOnlyDictionary
        /// parameter.
        /// </summary>
        public DeviceRegistersInfoDvpSeries(DeviceType deviceType, IReadOnlyDictionary<RegisterType, RegisterInfo> registersInfo) : base(deviceType, registersInfo) { }

        /// <summary>
        /// The runtime runs this once, before the type's first use, and it builds all four maps
        /// then, even if only one property is ever read. The maps do not depend on one another, so
        /// the order of the regions has no effect on their contents. Every AddressInfo here passes
        /// 0 as its third argument, unlike the bit entries of the DVP_MC map. The X and Y entries
        /// omit isContinueWithNextOneRegisterType, while all other entries pass false.
        /// </summary>
        static DeviceRegistersInfoDvpSeries()
        {
            #region DeviceType: DVP_EH3_SV2_SE

            // X reads first field 0x400–0x4FF and Y reads 0x500–0x5FF, each tied to second-field
            // values 0–0xFF, which is 256 points. Of the two, only Y allows writing. M is split
            // into two intervals so its second field runs without a gap from 0 to 0xFFF: values
            // 0–0x5FF sit at 0x800–0xDFF, and values 0x600–0xFFF sit at 0xB000–0xB9FF. Tracing the
            // boundary, M 0x5FF pairs with 0xDFF, and the next value, 0x600, pairs with 0xB000. D
            // passes its read and write flags positionally, as true and true.
            Info_DVP_EH3_SV2_SE = new DeviceRegistersInfoDvpSeries(
                DeviceType.DVP_EH3_SV2_SE,
                new Dictionary<RegisterType, RegisterInfo>
                {
                    [RegisterType.X] = new RegisterInfoOctalAddressRepresentation(
                        RegisterType.X,
                        RegisterClass.Coil,
                        DataType.X,
                        DataUnit.Bit,
                        new Quantity(0x0000_0000, 0x0000_0100),
                        readSupported: true,
                        writeSupported: false,
                        new List<AddressInterval>
                        {
                            new AddressInterval(
                                new AddressInfo(0x0000_0400, 0x0000_0000, 0),
                                new AddressInfo(0x0000_04FF, 0x0000_00FF, 0)
                            ),
                        }
                    ),

                    [RegisterType.Y] = new RegisterInfoOctalAddressRepresentation(
                        RegisterType.Y,
                        RegisterClass.Coil,
                        DataType.Y,
                        DataUnit.Bit,
                        new Quantity(0x0000_0000, 0x0000_0100),
                        readSupported: true,
                        writeSupported: true,
                        new List<AddressInterval>
                        {
                            new AddressInterval(
                                new AddressInfo(0x0000_0500, 0x0000_0000, 0),
                                new AddressInfo(0x0000_05FF, 0x0000_00FF, 0)
                            ),
                        }
                    ),

                    [RegisterType.M] = new RegisterInfo(
                        RegisterType.M,
                        RegisterClass.Coil,
                        DataType.M,
                        DataUnit.Bit,
                        new Quantity(0x0000_0000, 0x0000_0100),
                        readSupported: true,
                        writeSupported: true,
                        new List<AddressInterval>
                        {
                            new AddressInterval(
                                new AddressInfo(0x0000_0800, 0x0000_0000, 0),
                                new AddressInfo(0x0000_0DFF, 0x0000_05FF, 0)
                            ),

                            new AddressInterval(
                                new AddressInfo(0x0000_B000, 0x0000_0600, 0),
                                new AddressInfo(0x0000_B9FF, 0x0000_0FFF, 0)
                            ),
                        },
                        isContinueWithNextOneRegisterType: false
                    ),

                    [RegisterType.D] = new RegisterInfo(
                        RegisterType.D,
                        RegisterClass.Register,
                        DataType.D,
                        DataUnit.Word,
                        new Quantity(0x0000_0000, 0x0000_0064),
                        true,
                        true,
                        new List<AddressInterval>
                        {
                            new AddressInterval(
                                new AddressInfo(0x0000_1000, 0x0000_0000, 0),
                                new AddressInfo(0x0000_1FFF, 0x0000_0FFF, 0)
                            ),

                            new AddressInterval(
                                new AddressInfo(0x0000_9000, 0x0000_1000, 0),
                                new AddressInfo(0x0000_AEDF, 0x0000_2EDF, 0)
                            ),
                        },
                        isContinueWithNextOneRegisterType: false
                    ),
                }
            );

            #endregion DeviceType: DVP_EH3_SV2_SE

            #region DeviceType: DVP_ES2_EX2_SA2_SX2

            // Uses the same literal values as the EH3 map for X, Y and M, and for D's first
            // interval. Only D's second interval differs: it pairs first field 0x9000 with value
            // 0x1000, and 0xA70F with 0x270F. M again runs over values 0–0xFFF, split between
            // 0x800–0xDFF and 0xB000–0xB9FF. D again passes true and true positionally for reading
            // and writing.
            Info_DVP_ES2_EX2_SA2_SX2 = new DeviceRegistersInfoDvpSeries(
                DeviceType.DVP_ES2_EX2_SA2_SX2,
                new Dictionary<RegisterType, RegisterInfo>
                {
                    [RegisterType.X] = new RegisterInfoOctalAddressRepresentation(
                        RegisterType.X,
                        RegisterClass.Coil,
                        DataType.X,
                        DataUnit.Bit,
                        new Quantity(0x0000_0000, 0x0000_0100),
                        readSupported: true,
                        writeSupported: false,
                        new List<AddressInterval>
                        {
                            new AddressInterval(
                                new AddressInfo(0x0000_0400, 0x0000_0000, 0),
                                new AddressInfo(0x0000_04FF, 0x0000_00FF, 0)
                            ),
                        }
                    ),

                    [RegisterType.Y] = new RegisterInfoOctalAddressRepresentation(
                        RegisterType.Y,
                        RegisterClass.Coil,
                        DataType.Y,
                        DataUnit.Bit,
                        new Quantity(0x0000_0000, 0x0000_0100),
                        readSupported: true,
                        writeSupported: true,
                        new List<AddressInterval>
                        {
                            new AddressInterval(
                                new AddressInfo(0x0000_0500, 0x0000_0000, 0),
                                new AddressInfo(0x0000_05FF, 0x0000_00FF, 0)
                            ),
                        }
                    ),

                    [RegisterType.M] = new RegisterInfo(
                        RegisterType.M,
                        RegisterClass.Coil,
                        DataType.M,
                        DataUnit.Bit,
                        new Quantity(0x0000_0000, 0x0000_0100),
                        readSupported: true,
                        writeSupported: true,
                        new List<AddressInterval>
                        {
                            new AddressInterval(
                                new AddressInfo(0x0000_0800, 0x0000_0000, 0),
                                new AddressInfo(0x0000_0DFF, 0x0000_05FF, 0)
                            ),

                            new AddressInterval(
                                new AddressInfo(0x0000_B000, 0x0000_0600, 0),
                                new AddressInfo(0x0000_B9FF, 0x0000_0FFF, 0)
                            ),
                        },
                        isContinueWithNextOneRegisterType: false
                    ),

                    [RegisterType.D] = new RegisterInfo(
                        RegisterType.D,
                        RegisterClass.Register,
                        DataType.D,
                        DataUnit.Word,
                        new Quantity(0x0000_0000, 0x0000_0064),
                        true,
                        true,
                        new List<AddressInterval>
                        {
                            new AddressInterval(
                                new AddressInfo(0x0000_1000, 0x0000_0000, 0),
                                new AddressInfo(0x0000_1FFF, 0x0000_0FFF, 0)
                            ),

                            new AddressInterval(
                                new AddressInfo(0x0000_9000, 0x0000_1000, 0),
                                new AddressInfo(0x0000_A70F, 0x0000_270F, 0)
                            ),
                        },
                        isContinueWithNextOneRegisterType: false
                    ),
                }
            );

            #endregion DeviceType: DVP_ES2_EX2_SA2_SX2

            #region DeviceType: DVP_ES3_Series

            // Unlike the other maps, D_Register pairs the first and second fields one to one from
            // 0 to 0x752F, 30,000 values. M_Coil does the same from 0 to 0x1FFF, 8,192 values, a
            // range that D_Register's range also covers. X sits at 0x6000–0x60FF and Y at
            // 0xA000–0xA0FF, the same starts as X_Coil and Y_Coil in the DVP_MC map. T_Coil and
            // T_Register share 0xE000–0xE1FF, C_Coil and C_Register share 0xF000–0xF1FF, and
            // HC_Coil and HC_Register share 0xFC00–0xFCFF. E_Register covers ten points,
            // 0xFE00–0xFE09.
            Info_DVP_ES3_Series = new DeviceRegistersInfoDvpSeries(
                DeviceType.DVP_ES3_Series,
                new Dictionary<RegisterType, RegisterInfo>
                {
                    [RegisterType.X] = new RegisterInfoOctalAddressRepresentation(
                        RegisterType.X,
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
                                new AddressInfo(0x000060FF, 0x0000_00FF, 0)
                            ),
                         }
                    ),
                    [RegisterType.Y] = new RegisterInfoOctalAddressRepresentation(
                        RegisterType.Y,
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
                                new AddressInfo(0x0000A0FF, 0x0000_00FF, 0)
                            ),
                        }
                    ),
                    [RegisterType.M_Coil] = new RegisterInfo(
                        RegisterType.M_Coil,
                        RegisterClass.Coil,
                        DataType.M,
                        DataUnit.Bit,
                        new Quantity(0x0000_0000, 0x0000_0100),
                        readSupported: true,
                        writeSupported: true,
                        new List<AddressInterval>
                        {
                           new AddressInterval(
                                new AddressInfo(0x00000000, 0x0000_0000, 0),
                                new AddressInfo(0x00001FFF, 0x0000_1FFF, 0)
                            ),
                         },
                        isContinueWithNextOneRegisterType: false
                    ),
                    [RegisterType.SM_Coil] = new RegisterInfo(
                        RegisterType.SM_Coil,
                        RegisterClass.Coil,
                        DataType.SM,
                        DataUnit.Bit,
                        new Quantity(0x0000_0000, 0x0000_0100),
                        readSupported: false,
                        writeSupported: false,
                        new List<AddressInterval>
                        {
                           new AddressInterval(
                                new AddressInfo(0x00004000, 0x0000_0000, 0),
                                new AddressInfo(0x00004FFF, 0x0000_0FFF, 0)
                            ),
                         },
                        isContinueWithNextOneRegisterType: false
                    ),
                    [RegisterType.SR_Register] = new RegisterInfo(
                        RegisterType.SR_Register,
                        RegisterClass.Register,
                        DataType.SR,
                        DataUnit.Word,
                        new Quantity(0x0000_0000, 0x0000_0064),
                        readSupported: false,
                        writeSupported: false,
                        new List<AddressInterval>
                        {
                         new AddressInterval(
                                new AddressInfo(0x0000C000, 0x0000_0000, 0),
                                new AddressInfo(0x0000C7FF, 0x0000_07FF, 0)
                            ),
                        },
                        isContinueWithNextOneRegisterType: false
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
                                new AddressInfo(0x00000000, 0x0000_0000, 0),
                                new AddressInfo(0x0000752F, 0x0000_752F, 0)
                            ),
                        },
                        isContinueWithNextOneRegisterType: false
                    ),
                    [RegisterType.S_Coil] = new RegisterInfo(
                        RegisterType.S_Coil,
                        RegisterClass.Coil,
                        DataType.S,
                        DataUnit.Bit,
                        new Quantity(0x0000_0000, 0x0000_0100),
                        readSupported: true,
                        writeSupported: true,
                        new List<AddressInterval>
                        {
                         new AddressInterval(
                                new AddressInfo(0x00005000, 0x0000_0000, 0),
                                new AddressInfo(0x000057FF, 0x0000_07FF, 0)
                            ),
                        },
                        isContinueWithNextOneRegisterType: false
                    ),
                    [RegisterType.T_Coil] = new RegisterInfo(
                        RegisterType.T_Coil,
                        RegisterClass.Coil,
                        DataType.T,
                        DataUnit.Bit,
                        new Quantity(0x0000_0000, 0x0000_0100),
                        readSupported: true,
                        writeSupported: true,
                        new List<AddressInterval>
                        {
                            new AddressInterval(
                                new AddressInfo(0x0000E000, 0x0000_0000, 0),
                                new AddressInfo(0x0000E1FF, 0x0000_01FF, 0)
                            ),
                        },
                        isContinueWithNextOneRegisterType: false
                    ),
                    [RegisterType.T_Register] = new RegisterInfo(
                        RegisterType.T_Register,
                        RegisterClass.Register,
                        DataType.T,
                        DataUnit.Word,
                        new Quantity(0x0000_0000, 0x0000_0064),
                        readSupported: true,
                        writeSupported: true,
                        new List<AddressInterval>
                        {
                         new AddressInterval(
                                new AddressInfo(0x0000E000, 0x0000_0000, 0),
                                new AddressInfo(0x0000E1FF, 0x0000_01FF, 0)
                            ),
                         },
                        isContinueWithNextOneRegisterType: false
                    ),
                    [RegisterType.C_Coil] = new RegisterInfo(
                        RegisterType.C_Coil,
                        RegisterClass.Coil,
                        DataType.C,
                        DataUnit.Bit,
                        new Quantity(0x0000_0000, 0x0000_0100),
                        readSupported: true,
                        writeSupported: true,
                        new List<AddressInterval>
                        {
                            new AddressInterval(
                                new AddressInfo(0x0000F000, 0x0000_0000, 0),
                                new AddressInfo(0x0000F1FF, 0x0000_01FF, 0)
                            ),
                        },
                        isContinueWithNextOneRegisterType: false
                    ),
                    [RegisterType.C_Register] = new RegisterInfo(
                        RegisterType.C_Register,
                        RegisterClass.Register,
                        DataType.C,
                        DataUnit.Word,
                        new Quantity(0x0000_0000, 0x0000_0064),
                        readSupported: true,
                        writeSupported: true,
                        new List<AddressInterval>
                        {
                            new AddressInterval(
                                new AddressInfo(0x0000F000, 0x0000_0000, 0),
                                new AddressInfo(0x0000F1FF, 0x0000_01FF, 0)
                            ),
                        },
                        isContinueWithNextOneRegisterType: false
                    ),
                    [RegisterType.HC_Coil] = new RegisterInfo(
                        RegisterType.HC_Coil,
                        RegisterClass.Coil,
                        DataType.HC,
                        DataUnit.Bit,
                        new Quantity(0x0000_0000, 0x0000_0100),
                        readSupported: false,
                        writeSupported: false,
                        new List<AddressInterval>
                        {
                           new AddressInterval(
                                new AddressInfo(0x0000FC00, 0x0000_0000, 0),
                                new AddressInfo(0x0000FCFF, 0x0000_00FF, 0)
                            ),
                         },
                        isContinueWithNextOneRegisterType: false
                    ),
                    [RegisterType.HC_Register] = new RegisterInfo(
                        RegisterType.HC_Register,
                        RegisterClass.Register,
                        DataType.HC,
                        DataUnit.Word,
                        new Quantity(0x0000_0000, 0x0000_0032),
                        readSupported: false,
                        writeSupported: false,
                        new List<AddressInterval>
                        {
                            new AddressInterval(
                                new AddressInfo(0x0000FC00, 0x0000_0000, 0),
                                new AddressInfo(0x0000FCFF, 0x0000_00FF, 0)
                            ),
                        },
                        isContinueWithNextOneRegisterType: false
                    ),
                    [RegisterType.E_Register] = new RegisterInfo(
                        RegisterType.E_Register,
                        RegisterClass.Register,
                        DataType.E,
                        DataUnit.Word,
                        Quantity.NotForDataExchange,
                        readSupported: false,
                        writeSupported: false,
                        new List<AddressInterval>
                        {
                            new AddressInterval(
                                new AddressInfo(0x0000FE00, 0x0000_0000, 0),
                                new AddressInfo(0x0000FE09, 0x0000_0009, 0)
                            ),
                        },
                        isContinueWithNextOneRegisterType: false
                    ),
                }
            );

            #endregion DeviceType: DVP_ES3_Series

            #region DeviceType: DVP_SS2_EC38K

            // X at 0x400–0x4FF, Y at 0x500–0x5FF, and the split M (0x800–0xDFF, then 0xB000–0xB9FF
            // for values 0–0xFFF) repeat the EH3 literals. D again splits at value 0x1000, moving
            // from first field 0x1FFF to 0x9000 and ending at 0x9387. The remaining entries use
            // single blocks: S_Coil at 0–0x3FF (1,024 points), and T_Coil and T_Register both at
            // 0x600–0x6FF. C_Coil and C_Register both sit at 0xE00–0xEFF, 256 points each, with
            // the register forms bounded at 0x64 and the coil forms at 0x100.
            Info_DVP_SS2_EC38K = new DeviceRegistersInfoDvpSeries(
                DeviceType.DVP_SS2_EC38K,
                new Dictionary<RegisterType, RegisterInfo>
                {
                    [RegisterType.X] = new RegisterInfoOctalAddressRepresentation(
                        RegisterType.X,
                        RegisterClass.Coil,
                        DataType.X,
                        DataUnit.Bit,
                        new Quantity(0x0000_0000, 0x0000_0100),
                        readSupported: true,
                        writeSupported: false,
                        new List<AddressInterval>
                        {
                            new AddressInterval(
                                new AddressInfo(0x00000400, 0x0000_0000, 0),
                                new AddressInfo(0x000004FF, 0x0000_00FF, 0)
                            ),
                         }
                    ),
                    [RegisterType.Y] = new RegisterInfoOctalAddressRepresentation(
                        RegisterType.Y,
                        RegisterClass.Coil,
                        DataType.Y,
                        DataUnit.Bit,
                        new Quantity(0x0000_0000, 0x0000_0100),
                        readSupported: true,
                        writeSupported: true,
                        new List<AddressInterval>
                        {
                            new AddressInterval(
                                new AddressInfo(0x00000500, 0x0000_0000, 0),
                                new AddressInfo(0x000005FF, 0x0000_00FF, 0)
                            ),
                        }
                    ),
                    [RegisterType.M] = new RegisterInfo(
                        RegisterType.M,
                        RegisterClass.Coil,
                        DataType.M,
                        DataUnit.Bit,
                        new Quantity(0x0000_0000, 0x0000_0100),
                        readSupported: true,
                        writeSupported: true,
                        new List<AddressInterval>
                        {
                           new AddressInterval(
                                new AddressInfo(0x00000800, 0x0000_0000, 0),
                                new AddressInfo(0x00000DFF, 0x0000_05FF, 0)
                            ),

                           new AddressInterval(
                                new AddressInfo(0x0000B000, 0x0000_0600, 0),
                                new AddressInfo(0x0000B9FF, 0x0000_0FFF, 0)
                            ),
                         },
                        isContinueWithNextOneRegisterType: false
                    ),

                    [RegisterType.D] = new RegisterInfo(
                        RegisterType.D,
                        RegisterClass.Register,
                        DataType.D,
                        DataUnit.Word,
                        new Quantity(0x0000_0000, 0x0000_0064),
                        readSupported: true,
                        writeSupported: true,
                        new List<AddressInterval>
                        {
                            new AddressInterval(
                                new AddressInfo(0x00001000, 0x0000_0000, 0),
                                new AddressInfo(0x00001FFF, 0x0000_0FFF, 0)
                            ),

                            new AddressInterval(
                                new AddressInfo(0x00009000, 0x0000_1000, 0),
                                new AddressInfo(0x00009387, 0x0000_1387, 0)
                            ),
                        },
                        isContinueWithNextOneRegisterType: false
                    ),

                    [RegisterType.S_Coil] = new RegisterInfo(
                        RegisterType.S_Coil,
                        RegisterClass.Coil,
                        DataType.S,
                        DataUnit.Bit,
                        new Quantity(0x0000_0000, 0x0000_0100),
                        readSupported: true,
                        writeSupported: true,
                        new List<AddressInterval>
                        {
                          new AddressInterval(
                                new AddressInfo(0x00000000, 0x0000_0000, 0),
                                new AddressInfo(0x000003FF, 0x0000_03FF, 0)
                            ),
                        },
                        isContinueWithNextOneRegisterType: false
                    ),

                    [RegisterType.T_Coil] = new RegisterInfo(
                        RegisterType.T_Coil,
                        RegisterClass.Coil,
                        DataType.T,
                        DataUnit.Bit,
                        new Quantity(0x0000_0000, 0x0000_0100),
                        readSupported: true,
                        writeSupported: true,
                        new List<AddressInterval>
                        {
                          new AddressInterval(
                                new AddressInfo(0x00000600, 0x0000_0000, 0),
                                new AddressInfo(0x000006FF, 0x0000_00FF, 0)
                            ),
                        },
                        isContinueWithNextOneRegisterType: false
                    ),

                    [RegisterType.T_Register] = new RegisterInfo(
                        RegisterType.T_Register,
                        RegisterClass.Register,
                        DataType.T,
                        DataUnit.Word,
                        new Quantity(0x0000_0000, 0x0000_0064),
                        readSupported: true,
                        writeSupported: true,
                        new List<AddressInterval>
                        {
                            new AddressInterval(
                                new AddressInfo(0x00000600, 0x0000_0000, 0),
                                new AddressInfo(0x000006FF, 0x0000_00FF, 0)
                            ),
                        },
                        isContinueWithNextOneRegisterType: false
                    ),

                    [RegisterType.C_Coil] = new RegisterInfo(
                        RegisterType.C_Coil,
                        RegisterClass.Coil,
                        DataType.C,
                        DataUnit.Bit,
                        new Quantity(0x0000_0000, 0x0000_0100),
                        readSupported: true,
                        writeSupported: true,
                        new List<AddressInterval>
                        {
                          new AddressInterval(
                                new AddressInfo(0x00000E00, 0x0000_0000, 0),
                                new AddressInfo(0x00000EFF, 0x0000_00FF, 0)
                            ),
                        },
                        isContinueWithNextOneRegisterType: false
                    ),

                    [RegisterType.C_Register] = new RegisterInfo(
                        RegisterType.C_Register,
                        RegisterClass.Register,
                        DataType.C,
                        DataUnit.Word,
                        new Quantity(0x0000_0000, 0x0000_0064),
                        readSupported: true,
                        writeSupported: true,
                        new List<AddressInterval>
                        {
                            new AddressInterval(
                                new AddressInfo(0x00000E00, 0x0000_0000, 0),
                                new AddressInfo(0x00000EFF, 0x0000_00FF, 0)
                            ),
                        },
                        isContinueWithNextOneRegisterType: false
                    ),
                }
            );

            #endregion DeviceType: DVP_SS2_EC38K
        }
    }
}
