/*
 * Defines one Modbus register table for the motion-controller and robot hardware-configuration
 * device types, and converts between Modbus function codes and register types in both directions.
 * GetRegisterType picks a register type from a function code, unless the address-type flag forces
 * the six-digit form. GetFunctionCodeSendToSlave goes the other way: it chooses the function code
 * to send to a slave from the remote register type and the row's read or write role, and for
 * six-digit addresses from the leading digit. Both static tables are built from the same
 * dictionary in the static constructor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.ProjectFile.V0007;
using EnumDataUnit = Obledex.PLC.Define.Enum.DataUnit;


namespace Obledex.PLC.Define.Protocol.HWCONFIG.Ddf
{
    internal class DeviceRegistersInfoModbus:DeviceRegistersInfo
    {
        /// <summary>
        /// Bound to DeviceType.HWCONFIG_ObledexMotionController.
        /// </summary>
        public static DeviceRegistersInfoModbus Info_Standard_Modbus { get; }

        public static DeviceRegistersInfoModbus Info_ObledexRobot { get; }

        static DeviceRegistersInfoModbus()
        {
            // Every hex entry covers addresses 0x0000–0xFFFF. Coil_Hex and Input_Coil_Hex allow up
            // to 6400 bits (0x1900). Register_Hex, Input_Register_Hex and Six_Digit allow up to
            // 400 words (0x190), and the Single_ types allow at most 1. The Input_ types are
            // read-only and the Single_ types write-only, which matches the types
            // GetFunctionCodeSendToSlave accepts for read rows and for write rows.
            var registersInfo = new Dictionary<Enum.RegisterType, RegisterInfo>
            {
                [Enum.RegisterType.Coil_Hex] = new RegisterInfoModbusHex(Enum.RegisterType.Coil_Hex, Enum.RegisterClass.Coil, Enum.DataType.NONE, EnumDataUnit.Bit,
                    quantity: new Quantity(min: 0x0000, max: 0x1900),
                    canBeReadFromMaster: true, canBeWrittenByMaster: true,
                    intervals: new List<AddressInterval>() { new AddressInterval(new AddressInfo(address: 0x0000, addressDecimalPoint: 0, addressSplitter: 0x00),
                    new AddressInfo(address: 0xFFFF, addressDecimalPoint: 0xFFFF, addressSplitter: 0x00)) }),
                [Enum.RegisterType.Input_Coil_Hex] = new RegisterInfoModbusHex(Enum.RegisterType.Input_Coil_Hex, Enum.RegisterClass.Coil, Enum.DataType.NONE, EnumDataUnit.Bit,
                    quantity: new Quantity(min: 0x0000, max: 0x1900),                    
                    canBeReadFromMaster: true, canBeWrittenByMaster: false,
                    intervals: new List<AddressInterval>() { new AddressInterval(new AddressInfo(address: 0x0000, addressDecimalPoint: 0, addressSplitter: 0x00),
                    new AddressInfo(address: 0xFFFF, addressDecimalPoint: 0xFFFF, addressSplitter: 0x00)) }),
                [Enum.RegisterType.Register_Hex] = new RegisterInfoModbusHex(Enum.RegisterType.Register_Hex, Enum.RegisterClass.Register, Enum.DataType.NONE, EnumDataUnit.Word,
                    quantity: new Quantity(min: 0x0000, max: 0x190),
                    canBeReadFromMaster: true, canBeWrittenByMaster: true,
                    intervals: new List<AddressInterval>() { new AddressInterval(new AddressInfo(address: 0x0000, addressDecimalPoint: 0, addressSplitter: 0x00),
                    new AddressInfo(address: 0xFFFF, addressDecimalPoint: 0xFFFF, addressSplitter: 0x00)) }),
                [Enum.RegisterType.Input_Register_Hex] = new RegisterInfoModbusHex(Enum.RegisterType.Input_Register_Hex, Enum.RegisterClass.Register, Enum.DataType.NONE, EnumDataUnit.Word,
                    quantity: new Quantity(min: 0x0000, max: 0x190),
                    canBeReadFromMaster: true,canBeWrittenByMaster: false,
                    intervals: new List<AddressInterval>() { new AddressInterval(new AddressInfo(address: 0x0000, addressDecimalPoint: 0, addressSplitter: 0x00),
                    new AddressInfo(address: 0xFFFF, addressDecimalPoint: 0xFFFF, addressSplitter: 0x00)) }),
                [Enum.RegisterType.Single_Coil_Hex] = new RegisterInfoModbusHex(Enum.RegisterType.Single_Coil_Hex, Enum.RegisterClass.Coil, Enum.DataType.NONE, EnumDataUnit.Bit,
                    quantity: new Quantity(min: 0x0000, max: 1),
                    canBeReadFromMaster: false, canBeWrittenByMaster: true,
                    intervals: new List<AddressInterval>() { new AddressInterval(new AddressInfo(address: 0x0000, addressDecimalPoint: 0, addressSplitter: 0x00),
                    new AddressInfo(address: 0xFFFF, addressDecimalPoint: 0xFFFF, addressSplitter: 0x00)) }),
                [Enum.RegisterType.Single_Register_Hex] = new RegisterInfoModbusHex(Enum.RegisterType.Single_Register_Hex, Enum.RegisterClass.Register, Enum.DataType.NONE, EnumDataUnit.Word,
                    quantity: new Quantity(min: 0x0000, max: 1),
                    canBeReadFromMaster:false, canBeWrittenByMaster: true,
                    intervals: new List<AddressInterval>() { new AddressInterval(new AddressInfo(address: 0x0000, addressDecimalPoint: 0, addressSplitter: 0x00),
                    new AddressInfo(address: 0xFFFF, addressDecimalPoint: 0xFFFF, addressSplitter: 0x00)) }),
                [Enum.RegisterType.Six_Digit] = new RegisterInfoModbus6Digit(Enum.RegisterType.Six_Digit, Enum.RegisterClass.Register, Enum.DataType.NONE, EnumDataUnit.BitOrWord,
                    quantity: new Quantity(min: 0x0000, max: 0x190),
                    canBeReadFromMaster: true, canBeWrittenByMaster: true,
                    intervals: new List<AddressInterval>() { new AddressInterval(new AddressInfo(address: 0x0000, addressDecimalPoint: 1, addressSplitter: 0x00),
                    new AddressInfo(address: 0xFFFF, addressDecimalPoint: 0x10000, addressSplitter: 0x00)) })
            };
            // The robot table on the next lines is built from this same dictionary object, so both
            // device types see exactly the same entries.
            Info_Standard_Modbus = new DeviceRegistersInfoModbus(DeviceType.HWCONFIG_ObledexMotionController, registersInfo);

            // 机器人主站的是Standard Modbus的扩展
            Info_ObledexRobot = new DeviceRegistersInfoModbus(DeviceType.HWCONFIG_ObledexRobot, registersInfo);
        }

        /// <summary>
        /// Adds nothing over the base; the register lookups below read RegistersInfo from it.
        /// </summary>
        public DeviceRegistersInfoModbus(DeviceType deviceType, IReadOnlyDictionary<Enum.RegisterType, RegisterInfo> registersInfo) : base(deviceType, registersInfo)
        {
        }

        /// <summary>
        /// Resolves the address-type flag first, and only then the function code. Example: a read
        /// with addrType 0 and code 0x04 gives Input_Register_Hex. A write with addrType 2 and code
        /// 0x10 gives Register_Hex, because 2 forces the six-digit form only for reads.
        /// </summary>
        public override Enum.RegisterType GetRegisterType(ushort functionCode, uint address, ushort addrType, bool isRead)
        {

            Enum.RegisterType retVal = Enum.RegisterType.Coil_Hex;

            // addrType 3 forces Six_Digit in both directions, 2 only on reads and 1 only on
            // writes. Every other combination falls through to the function-code switch.
            if (isRead && (addrType == 2 || addrType == 3))
            {
                retVal = Enum.RegisterType.Six_Digit;
            }
            else if (!isRead && (addrType == 1 || addrType == 3))
            {
                retVal = Enum.RegisterType.Six_Digit;
            }
            else
            {

                // These are the standard Modbus codes. A read code and its matching write code map
                // to the same type: 0x01 and 0x0F give coils, and 0x03 and 0x10 give holding
                // registers.
                switch (functionCode)
                {
                    case 0x01:
                        retVal = Enum.RegisterType.Coil_Hex;
                        break;
                    case 0x0F:
                        retVal = Enum.RegisterType.Coil_Hex;
                        break;
                    case 0x02:
                        retVal = Enum.RegisterType.Input_Coil_Hex;
                        break;
                    case 0x03:
                        retVal = Enum.RegisterType.Register_Hex;
                        break;
                    case 0x10:
                        retVal = Enum.RegisterType.Register_Hex;
                        break;
                    case 0x04:
                        retVal = Enum.RegisterType.Input_Register_Hex;
                        break;
                    // 0x17 is the combined read/write of multiple registers, so either direction
                    // gives Register_Hex.
                    case 0x17:
                        retVal = isRead ? Enum.RegisterType.Register_Hex : Enum.RegisterType.Register_Hex;
                        break;
                    // 0x05 and 0x06 are the single-item writes and map to the Single_ types, which
                    // the table marks as write-only.
                    case 0x05:
                        retVal = Enum.RegisterType.Single_Coil_Hex;
                        break;
                    case 0x06:
                        retVal = Enum.RegisterType.Single_Register_Hex;
                        break;
                    // Any other code, such as 0x16, throws an ArgumentException with no message
                    // instead of returning a default.
                    default:
                        throw new ArgumentException();
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns the Modbus code for the request to the slave. Synchronous read/write is checked
        /// first, then read rows; every other row type is handled as a write. A register type with
        /// no mapping for the requested direction throws ArgumentException.
        /// </summary>
        public override ushort GetFunctionCodeSendToSlave(Obledex.PLC.ProjectFile.V0007.DeviceType masterDeviceType, bool isSyncReadWrite,
            Enum.RegisterType remoteRegisterType,
            DataExchangeInfoRowTypeOptions rowType, uint modbusAddress, uint remoteAddressInteger,
            uint quantity)
        {
            // Any register type returns 0x17 (23) here. The Debug.Assert only runs in debug
            // builds, and the indexer lookup expects remoteRegisterType to be a key of
            // RegistersInfo.
            if (isSyncReadWrite)
            {
                var remoteRegisterInfo = RegistersInfo[remoteRegisterType];
                Debug.Assert(remoteRegisterInfo.RegisterClass == Enum.RegisterClass.Register, "Modbus protocol only supports synchronous read/write for registers");
                return 0x17;
            }

            // Read rows use the read codes: 1 for coils, 2 for input coils, 3 for holding
            // registers and 4 for input registers.
            if (rowType == DataExchangeInfoRowTypeOptions.As_Read_Command)
            {
                if (remoteRegisterType == Enum.RegisterType.Coil_Hex)
                    return 1;
                if (remoteRegisterType == Enum.RegisterType.Input_Coil_Hex)
                    return 2;
                if (remoteRegisterType == Enum.RegisterType.Register_Hex)
                    return 3;
                if (remoteRegisterType == Enum.RegisterType.Input_Register_Hex)
                    return 4;
                if (remoteRegisterType == Enum.RegisterType.Six_Digit)
                {
                    // The address is padded to six digits and its first digit selects the table.
                    // Examples: 1 becomes "000001", whose '0' gives 1; 100010 gives 2; 300005
                    // gives 4; 400001 gives 3. An address with more than six digits keeps its own
                    // first digit.
                    char leftMostChar = remoteAddressInteger.ToString().PadLeft(6, '0').First();
                    if (leftMostChar.Equals('0'))
                        return 1;
                    if (leftMostChar.Equals('1'))
                        return 2;
                    if (leftMostChar.Equals('3'))
                        return 4;
                    if (leftMostChar.Equals('4'))
                        return 3;
                    // A leading '2' or any digit from '5' to '9' has no table and throws.
                    throw new ArgumentException("Unknown primary table");
                }
                // Single_Coil_Hex and Single_Register_Hex land here on reads, in line with their
                // write-only entries.
                throw new ArgumentException(nameof(remoteRegisterType));
            }
                
            // Write rows use the multiple-write codes 15 and 16 for coils and registers, and the
            // single-write codes 5 and 6 for the Single_ types.
            if (remoteRegisterType == Enum.RegisterType.Coil_Hex)
                return 15;
            if (remoteRegisterType == Enum.RegisterType.Register_Hex)
                return 16;
            if (remoteRegisterType == Enum.RegisterType.Single_Coil_Hex)
                return 5;
            if (remoteRegisterType == Enum.RegisterType.Single_Register_Hex)
                return 6;
            if (remoteRegisterType == Enum.RegisterType.Six_Digit)
            {
                // Only the coil ('0') and holding-register ('4') tables are writable. Addresses
                // starting with '1' or '3' throw, since those tables are read-only.
                char leftMostChar = remoteAddressInteger.ToString().PadLeft(6, '0').First();
                if (leftMostChar.Equals('0'))
                    return 15;
                if (leftMostChar.Equals('4'))
                    return 16;
                throw new ArgumentException("Unknown primary table");
            }
            
            // Input_Coil_Hex and Input_Register_Hex reach this throw on write rows.
            throw new ArgumentException(nameof(remoteRegisterType));
        } 
    }
}
