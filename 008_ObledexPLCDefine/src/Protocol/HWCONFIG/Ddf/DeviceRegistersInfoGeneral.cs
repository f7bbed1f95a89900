/*
 * Builds two fixed register tables for hardware-configuration devices in a static constructor. One
 * is for DeviceType.HWCONFIG_GeneralModbus and is exposed as Info_AS_Series; the other is for the
 * device type with raw value 1000, is exposed as Info_IFD_Series and lists only D registers. Each
 * table maps a register type to a RegisterInfo holding its coil or register class, data type, bit
 * or word unit, exchange quantity bounds, master read and write rights, and one address interval.
 * The class adds no behaviour of its own: it only hands each finished dictionary and device type
 * to the DeviceRegistersInfo base constructor.
 */
using System.Collections.Generic;
using Obledex.PLC.ProjectFile.V0007;

namespace Obledex.PLC.Define.Protocol.HWCONFIG.Ddf
{
    internal class DeviceRegistersInfoGeneral:DeviceRegistersInfo
    {
        /// <summary>
        /// Table bound to DeviceType.HWCONFIG_GeneralModbus, with X, Y, M, SM, SR, D, S, T, C, HC
        /// and E entries. It is a getter-only static, so it is set once in the static constructor
        /// and never replaced afterwards.
        /// </summary>
        public static DeviceRegistersInfoGeneral Info_AS_Series { get; }

        /// <summary>
        /// Table built from the raw DeviceType value 1000. It holds only D_Register, so it has no
        /// entry for any other register type.
        /// </summary>
        public static DeviceRegistersInfoGeneral Info_IFD_Series { get; }

        /// <summary>
        /// Runs once, before the first access to either static property, so both tables exist
        /// whenever callers read them. Some pairs of entries share address space and differ only by
        /// class and unit. T_Coil and T_Register both span 0xE000–0xE1FF, C_Coil and C_Register
        /// span 0xF000–0xF1FF, and HC_Coil and HC_Register span 0xFC00–0xFCFF. Y_Coil and
        /// Y_Register both start at 0xA000.
        /// </summary>
        static DeviceRegistersInfoGeneral()
        {
            // The same device type value is handed to the base constructor together with the
            // dictionary below when Info_AS_Series is created.
            var deviceType = DeviceType.HWCONFIG_GeneralModbus;
            // Each key is passed again as the RegisterInfo type, so key and Type agree; keep them
            // equal when editing. Every entry has exactly one interval. Quantity bounds in
            // decimal: X_Coil and Y_Coil allow up to 1024 bits (0x400), and X_Register and
            // Y_Register 64 words (0x40). M, SM and S coils allow 1600 (0x640), T and C coils 512
            // (0x200), and HC_Coil 256 (0x100). D, SR, T and C registers allow 100 words (0x64),
            // and HC_Register 50 (0x32).
            var registersInfo = new Dictionary<Enum.RegisterType, RegisterInfo>
            {
                [Enum.RegisterType.X_Coil] = new RegisterInfo(Enum.RegisterType.X_Coil, Enum.RegisterClass.Coil, Enum.DataType.X, Enum.DataUnit.Bit,
                    quantity: new Quantity(min: 0x0000, max: 0x0400),
                    canBeReadFromMaster: true, canBeWrittenByMaster: false,
                    intervals: new List<AddressInterval>() { new AddressInterval(new AddressInfo(address: 0x6000, addressDecimalPoint: 0x00, addressSplitter: 0x00), new AddressInfo(address: 0x63FF, addressDecimalPoint: 0x3F, addressSplitter: 0x0F)) }
                    ),
                [Enum.RegisterType.X_Register] = new RegisterInfo(Enum.RegisterType.X_Register, Enum.RegisterClass.Register, Enum.DataType.X, Enum.DataUnit.Word,
                    quantity: new Quantity(min: 0x0000, max: 0x0040),
                    canBeReadFromMaster: true, canBeWrittenByMaster: false,
                    intervals: new List<AddressInterval>() { new AddressInterval(new AddressInfo(address: 0x8000, 0x00, 0x00), new AddressInfo(address: 0x803F, 0x3F, 0x00)) }
                    ),
                [Enum.RegisterType.Y_Coil] = new RegisterInfo(Enum.RegisterType.Y_Coil, Enum.RegisterClass.Coil, Enum.DataType.Y, Enum.DataUnit.Bit,
                    quantity: new Quantity(min: 0x0000, max: 0x0400),
                    canBeReadFromMaster: true, canBeWrittenByMaster: true,
                    intervals: new List<AddressInterval>() { new AddressInterval(new AddressInfo(address: 0xA000, addressDecimalPoint: 0x00, addressSplitter: 0x00), new AddressInfo(address: 0xA3FF, addressDecimalPoint: 0x3F, addressSplitter: 0x0F)) }),
                [Enum.RegisterType.Y_Register] = new RegisterInfo(Enum.RegisterType.Y_Register, Enum.RegisterClass.Register, Enum.DataType.Y, Enum.DataUnit.Word,
                    quantity: new Quantity(min: 0x0000, max: 0x0040),
                    canBeReadFromMaster: true, canBeWrittenByMaster: true,
                    intervals: new List<AddressInterval>() { new AddressInterval(new AddressInfo(address: 0xA000, 0x00, 0x00), new AddressInfo(address: 0xA03F, 0x3F, 0x00)) }
                    ),
                [Enum.RegisterType.M_Coil] = new RegisterInfo(Enum.RegisterType.M_Coil, Enum.RegisterClass.Coil, Enum.DataType.M, Enum.DataUnit.Bit,
                    quantity: new Quantity(min: 0x0000, max: 0x640),
                    canBeReadFromMaster: true, canBeWrittenByMaster: true,
                    intervals: new List<AddressInterval>() { new AddressInterval(new AddressInfo(address: 0x0000, addressDecimalPoint: 0x00, addressSplitter: 0x00),
                    new AddressInfo(address: 0x1FFF, addressDecimalPoint: 0x1FFF, addressSplitter: 0x00)) }),
                [Enum.RegisterType.SM_Coil] = new RegisterInfo(Enum.RegisterType.SM_Coil, Enum.RegisterClass.Coil, Enum.DataType.SM, Enum.DataUnit.Bit,
                    quantity: new Quantity(min: 0x0000, max: 0x640),
                    canBeReadFromMaster: false, canBeWrittenByMaster: false,
                    intervals: new List<AddressInterval>() { new AddressInterval(new AddressInfo(address: 0x4000, addressDecimalPoint: 0x00, addressSplitter: 0x00), new AddressInfo(address: 0x4FFF, addressDecimalPoint: 0xFFF, addressSplitter: 0x00)) }),
                [Enum.RegisterType.SR_Register] = new RegisterInfo(Enum.RegisterType.SR_Register, Enum.RegisterClass.Register, Enum.DataType.SR, Enum.DataUnit.Word,
                    quantity: new Quantity(min: 0x0000, max: 0x0064),
                    canBeReadFromMaster: false, canBeWrittenByMaster: false,
                    intervals: new List<AddressInterval>() { new AddressInterval(new AddressInfo(address: 0xC000, addressDecimalPoint: 0x00, addressSplitter: 0x00), new AddressInfo(address: 0xC7FF, addressDecimalPoint: 0x7FF, addressSplitter: 0x00)) }),
                [Enum.RegisterType.D_Register] = new RegisterInfo(
                    Enum.RegisterType.D_Register,
                    registerClass: Enum.RegisterClass.Register,
                    dataType: Enum.DataType.D,
                    quantity: new Quantity(min: 0x0000, max: 0x0064),
                    unit: Enum.DataUnit.Word,
                    canBeReadFromMaster: true,
                    canBeWrittenByMaster: true,
                    intervals: new List<AddressInterval>() { new AddressInterval(new AddressInfo(address: 0x0000, addressDecimalPoint: 0x00, addressSplitter: 0x00), new AddressInfo(address: 0x752F, addressDecimalPoint: 0x752F, addressSplitter: 0x00)) }),
                [Enum.RegisterType.S_Coil] = new RegisterInfo(Enum.RegisterType.S_Coil, Enum.RegisterClass.Coil, Enum.DataType.S, Enum.DataUnit.Bit,
                    quantity: new Quantity(min: 0x0000, max: 0x640),
                    canBeReadFromMaster: true, canBeWrittenByMaster: true,
                    intervals: new List<AddressInterval>() { new AddressInterval(new AddressInfo(address: 0x5000, addressDecimalPoint: 0x00, addressSplitter: 0x00), new AddressInfo(address: 0x57FF, addressDecimalPoint: 0x7FF, addressSplitter: 0x00)) }),
                [Enum.RegisterType.T_Coil] = new RegisterInfo(Enum.RegisterType.T_Coil, Enum.RegisterClass.Coil, Enum.DataType.T, Enum.DataUnit.Bit,
                    quantity: new Quantity(min: 0x0000, max: 0x200),
                    canBeReadFromMaster: true, canBeWrittenByMaster: true,
                    intervals: new List<AddressInterval>() {new AddressInterval(new AddressInfo(address: 0xE000, addressDecimalPoint: 0x00, addressSplitter: 0x00),
                    new AddressInfo(address: 0xE1FF, addressDecimalPoint: 0x1FF, addressSplitter: 0x00)) }),
                [Enum.RegisterType.T_Register] = new RegisterInfo(Enum.RegisterType.T_Register, Enum.RegisterClass.Register, Enum.DataType.T, Enum.DataUnit.Word,
                    quantity: new Quantity(min: 0x0000, max: 0x0064),
                    canBeReadFromMaster: true, canBeWrittenByMaster: true,
                    intervals: new List<AddressInterval>() {new AddressInterval(new AddressInfo(address: 0xE000, addressDecimalPoint: 0x00, addressSplitter: 0x00),
                    new AddressInfo(address: 0xE1FF, addressDecimalPoint: 0x1FF, addressSplitter: 0x00)) }),
                [Enum.RegisterType.C_Coil] = new RegisterInfo(Enum.RegisterType.C_Coil, Enum.RegisterClass.Coil, Enum.DataType.C, Enum.DataUnit.Bit,
                    quantity: new Quantity(min: 0x0000, max: 0x0200),
                    canBeReadFromMaster: true, canBeWrittenByMaster: true,
                    intervals: new List<AddressInterval>() {new AddressInterval(new AddressInfo(address: 0xF000, addressDecimalPoint: 0x00, addressSplitter: 0x00),
                    new AddressInfo(address: 0xF1FF, addressDecimalPoint: 0x1FF, addressSplitter: 0x00)) }),
                [Enum.RegisterType.C_Register] = new RegisterInfo(Enum.RegisterType.C_Register, Enum.RegisterClass.Register, Enum.DataType.C, Enum.DataUnit.Word,
                    quantity: new Quantity(min: 0x0000, max: 0x0064),
                    canBeReadFromMaster: true, canBeWrittenByMaster: true,
                    intervals: new List<AddressInterval>() {new AddressInterval(new AddressInfo(address: 0xF000, addressDecimalPoint: 0x00, addressSplitter: 0x00),
                    new AddressInfo(address: 0xF1FF, addressDecimalPoint: 0x1FF, addressSplitter: 0x00)) }),
                [Enum.RegisterType.HC_Coil] = new RegisterInfo(Enum.RegisterType.HC_Coil, Enum.RegisterClass.Coil, Enum.DataType.HC, Enum.DataUnit.Bit,
                    quantity: new Quantity(min: 0x0000, max: 0x100),
                    canBeReadFromMaster:false, canBeWrittenByMaster: false,
                    intervals: new List<AddressInterval>() { new AddressInterval(new AddressInfo(address: 0xFC00, addressDecimalPoint: 0x00, addressSplitter: 0x00), new AddressInfo(address: 0xFCFF, addressDecimalPoint: 0xFF, addressSplitter: 0x00)) }),
                [Enum.RegisterType.HC_Register] = new RegisterInfo(Enum.RegisterType.HC_Register, Enum.RegisterClass.Register, Enum.DataType.HC, Enum.DataUnit.Word,
                    quantity: new Quantity(min: 0x0000, max: 0x32),
                    canBeReadFromMaster: false, canBeWrittenByMaster: false,
                    intervals: new List<AddressInterval>() { new AddressInterval(new AddressInfo(address: 0xFC00, addressDecimalPoint: 0x00, addressSplitter: 0x00), new AddressInfo(address: 0xFCFF, addressDecimalPoint: 0xFF, addressSplitter: 0x00)) }),
                [Enum.RegisterType.E_Register] = new RegisterInfo(Enum.RegisterType.E_Register, Enum.RegisterClass.Register, Enum.DataType.E, Enum.DataUnit.Word,
                    quantity: Quantity.NotForDataExchange, canBeReadFromMaster: false, canBeWrittenByMaster: false,
                    intervals: new List<AddressInterval>() { new AddressInterval(new AddressInfo(address: 0xFE00, addressDecimalPoint: 0x00, addressSplitter: 0x00), new AddressInfo(address: 0xFE09, addressDecimalPoint: 0x09, addressSplitter: 0x00)) })
            };
            // Access rules fixed in the table above: X coils and registers may only be read by the
            // master. SM_Coil, SR_Register, HC_Coil, HC_Register and E_Register may be neither
            // read nor written. All other entries allow both. E_Register alone uses
            // Quantity.NotForDataExchange, a zero-to-zero bound.
            Info_AS_Series = new DeviceRegistersInfoGeneral(deviceType, registersInfo);

            // Raw cast of the integer 1000. C# accepts any underlying value in an enum cast, so
            // this works whether or not DeviceType names a member with that value.
            var plc1000DeviceType = (DeviceType)1000;
            // A separate dictionary with a single D_Register entry that allows read and write, up
            // to 100 words. Its interval runs from 0x1000 to 0x13E8 (4096 to 5096), unlike the
            // 0x0000–0x752F range of the D_Register entry in the general table.
            var plc1000RegisterInfo = new Dictionary<Enum.RegisterType, RegisterInfo>
            {
                [Enum.RegisterType.D_Register] = new RegisterInfo(
                    Enum.RegisterType.D_Register,
                    registerClass: Enum.RegisterClass.Register,
                    dataType: Enum.DataType.D,
                    quantity: new Quantity(min: 0x0000, max: 0x0064),
                    unit: Enum.DataUnit.Word,
                    canBeReadFromMaster: true,
                    canBeWrittenByMaster: true,
                    intervals: new List<AddressInterval>() { new AddressInterval(new AddressInfo(address: 0x1000, addressDecimalPoint: 0x00, addressSplitter: 0x00), new AddressInfo(address: 0x13E8, addressDecimalPoint: 0x3E8, addressSplitter: 0x00)) })
            };
            // Uses its own RegisterInfo instance, so it shares no entry object with
            // Info_AS_Series.
            Info_IFD_Series = new DeviceRegistersInfoGeneral(plc1000DeviceType, plc1000RegisterInfo);
        }
        /// <summary>
        /// Forwards both arguments unchanged to the base. The constructor is public, but the class
        /// is internal, so further tables can only be built inside the same assembly.
        /// </summary>
        public DeviceRegistersInfoGeneral(DeviceType deviceType, IReadOnlyDictionary<Enum.RegisterType, RegisterInfo> registersInfo) : base(deviceType, registersInfo)
        {

        }
    }
}
