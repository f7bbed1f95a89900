/*
 * Maps PLC device types to their register layouts and converts between the address forms the
 * program uses. A static table keyed by DeviceType holds each series' register information. Almost
 * every lookup here indexes that table, so a device type missing from it makes those methods
 * throw. Address helpers split a flat Modbus or communication address into an integer part and a
 * decimal part inside an interval, and turn such a pair back into a flat address. Some helpers
 * also split a read that runs past an interval's end into two pieces. The remaining methods are
 * two-way tables: device type to code string, byte array or list of supported remote types, and
 * field type between its two enums.
 */
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Define.Enum;
using Obledex.PLC.ProjectFile.V0007;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
namespace Obledex.PLC.Define.Protocol.HWCONFIG.Ddf
{
    /// <summary>
    /// Holds no instance state; the only shared state is DevicesRegisterInfo, which the static
    /// constructor fills once before any member of the class runs.
    /// </summary>
    public static class DdfMappingTable
    {
        static DdfMappingTable()
        {
            // Unknown, PR_Series and MSX_Series have no entry. For those types HasSeries returns
            // false, and the methods that index this table throw KeyNotFoundException.
            DevicesRegisterInfo = new Dictionary<DeviceType, DeviceRegistersInfo>()
            {
                [DeviceType.Standard_Modbus] = DeviceRegistersInfoModbus.Info_Standard_Modbus,
                [DeviceType.AS_Series] = DeviceRegistersInfoGeneral.Info_AS_Series,
                [DeviceType.AH_General_Series] = DeviceRegistersInfoAhSeries.Info_AH_General_Series,
                [DeviceType.AH_CPU500] = DeviceRegistersInfoAhSeries.Info_AH500_Series_CPU500,
                [DeviceType.AH_CPU510] = DeviceRegistersInfoAhSeries.Info_AH500_Series_CPU510,
                [DeviceType.AH_CPU520] = DeviceRegistersInfoAhSeries.Info_AH500_Series_CPU520,
                [DeviceType.AH_CPU530] = DeviceRegistersInfoAhSeries.Info_AH500_Series_CPU530,
                [DeviceType.AH_CPU501] = DeviceRegistersInfoAhSeries.Info_AH500_Series_CPU501,
                [DeviceType.AH_CPU511] = DeviceRegistersInfoAhSeries.Info_AH500_Series_CPU511,
                [DeviceType.AH_CPU521] = DeviceRegistersInfoAhSeries.Info_AH500_Series_CPU521,
                [DeviceType.AH_CPU531] = DeviceRegistersInfoAhSeries.Info_AH500_Series_CPU531,
                [DeviceType.AH_CPU560] = DeviceRegistersInfoAhSeries.Info_AH500_Series_CPU560,
                [DeviceType.AH_Motion_Series] = DeviceRegistersInfoAhSeries.Info_AH_Motion,
                [DeviceType.DVP_EH3_SV2_SE_Series] = DeviceRegistersInfoDvpSeries.Info_DVP_EH3_SV2_SE,
                [DeviceType.DVP_ES2_EX2_SA2_SX2_Series] = DeviceRegistersInfoDvpSeries.Info_DVP_ES2_EX2_SA2_SX2,
                [DeviceType.DVP_ES3_Series] =  DeviceRegistersInfoDvpSeries.Info_DVP_ES3_Series,
                [DeviceType.DVP_SS2_EC38K] = DeviceRegistersInfoDvpSeries.Info_DVP_SS2_EC38K,
                [DeviceType.DVP_MC_Series] = DeviceRegistersInfoDvpMcSeries.Info_DVP_MC_Series,
                [DeviceType.D_Cloud_Driver_Robot] = DeviceRegistersInfoModbus.Info_ObledexRobot,
            };
        }

        /// <summary>
        /// Only the reference is get-only. As an IDictionary its entries can still be added or
        /// replaced through this property, and any such change alters every lookup below.
        /// </summary>
        public static IDictionary<DeviceType, DeviceRegistersInfo> DevicesRegisterInfo
        {
            get;
        }

        #region GetRegisterTypeMethod

        /// <summary>
        /// 給區域位址來取得 <see cref="RegisterType"/>。只可以使用在 ObledexPLC 的 DeviceType
        /// </summary>
        /// <param name="deviceType">不能是 <see cref="DeviceType.Standard_Modbus"/></param>
        public static RegisterType GetRegisterType(DeviceType deviceType, RegisterClass register, DataType dataType)
        {
            // A coil is looked up as a bit-unit register type and a register as a word-unit one,
            // through the DataUnit overload further down. Any other RegisterClass throws
            // NotImplementedException.
            switch (register)
            {
                case RegisterClass.Coil:
                    return GetRegisterType(deviceType, DataUnit.Bit, dataType);

                case RegisterClass.Register:
                    return GetRegisterType(deviceType, DataUnit.Word, dataType);

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// 判斷是否有指定的 <see cref="RegisterType"/>。不可以使用在 <see cref="DeviceType.Standard_Modbus"/>
        /// </summary>
        public static bool HasRegisterTypeUnderSeries(DeviceType deviceType, RegisterType registerType)
        {
            // Indexing throws KeyNotFoundException when deviceType has no entry, so callers that
            // may see an unmapped type can check HasSeries first. Any over Keys gives the same
            // answer as a key-membership test.
            var result = DevicesRegisterInfo[deviceType].RegistersInfo.Keys.Any(x => x == registerType);

            return result;
        }

        public static bool HasSeries(DeviceType deviceType)
        {
            // Only reports whether the static table has an entry. It says nothing about which
            // register types that entry holds.
            var result = DevicesRegisterInfo.ContainsKey(deviceType);

            return result;
        }

        /// <summary>
        /// 轉成編輯軟體的 DeviceType Code
        /// </summary>
        public static string GetDeviceTypeCodeByRemoteDeviceType(DeviceType remoteDeviceType)
        {
            // Returns the decimal code string for each handled type. A type without a case, such
            // as PR_Series or MSX_Series, throws ArgumentException. Unknown is written as "0",
            // which GetRemoteDeviceTypeByDeviceTypeCode reads back as Standard_Modbus, so Unknown
            // does not survive a round trip through the two methods.
            switch (remoteDeviceType)
            {
                case DeviceType.AH_CPU500:
                    return "281474976768007";

                case DeviceType.AH_CPU510:
                    return "281474976768005";

                case DeviceType.AH_CPU520:
                    return "281474976768003";

                case DeviceType.AH_CPU530:
                    return "281474976768001";

                case DeviceType.AH_CPU501:
                    return "281474976768010";

                case DeviceType.AH_CPU511:
                    return "281474976768011";

                case DeviceType.AH_CPU521:
                    return "281474976768012";

                case DeviceType.AH_CPU531:
                    return "281474976768013";

                case DeviceType.AH_CPU560:
                    return "281474976768014";

                case DeviceType.AH_General_Series:
                    return "281474976771822";

                case DeviceType.AH_Motion_Series:
                    return "281474976735427";

                case DeviceType.AS_Series:
                    return "281475010265089";

                case DeviceType.DVP_EH3_SV2_SE_Series:
                    return "281474993491989";

                case DeviceType.DVP_ES2_EX2_SA2_SX2_Series:
                    return "281474993491978";

                case DeviceType.Standard_Modbus:
                    return "71776121351897087";

                case DeviceType.DVP_MC_Series:
                    return "72057594054705200";

                case DeviceType.DVP_ES3_Series:
                    return "281475010277377";

                case DeviceType.DVP_SS2_EC38K:
                    // This code and the next are wrapped in Unicode directional formatting
                    // characters, so they are not plain digit strings; the reverse lookup strips
                    // these characters before matching the bare digit cases.
                    return ((char)0x202D).ToString() + "281474993491982" + ((char)0x202C).ToString();

                case DeviceType.Unknown:
                    return "0";

                case DeviceType.D_Cloud_Driver_Robot:
                    return ((char)0x202D).ToString() + ((char)0x202D).ToString() + ((char)0x202D).ToString() + ((char)0x202D).ToString() + "71833651514841141" + ((char)0x202C).ToString() + ((char)0x202C).ToString() + ((char)0x202C).ToString() + ((char)0x202C).ToString();

                default:
                    throw new ArgumentException("Unknown DeviceType");
            }
        }

        public static DeviceType GetRemoteDeviceTypeByDeviceTypeCode(string deviceTypeCode)
        {
            // A null code leaves the switch value null, which matches no case and returns Unknown.
            // Trim removes the formatting characters only at the ends, so any that sit between the
            // digits make the text fall through to Unknown. The short codes 1536, 2560, 512 and
            // 256 are accepted next to the long ones, but the forward method never produces them.
            switch (deviceTypeCode?.Trim((char)0x202D, (char)0x202C))
            {
                case "1536":
                case "281474976768007":
                    return DeviceType.AH_CPU500;

                case "281474976768005":
                    return DeviceType.AH_CPU510;

                case "281474976768003":
                    return DeviceType.AH_CPU520;

                case "281474976768001":
                    return DeviceType.AH_CPU530;

                case "281474976768010":
                    return DeviceType.AH_CPU501;

                case "281474976768011":
                    return DeviceType.AH_CPU511;

                case "281474976768012":
                    return DeviceType.AH_CPU521;

                case "281474976768013":
                    return DeviceType.AH_CPU531;

                case "281474976768014":
                    return DeviceType.AH_CPU560;

                case "281474976771822":
                    return DeviceType.AH_General_Series;

                case "281474976735427":
                    return DeviceType.AH_Motion_Series;

                case "2560":
                case "281475010265089":
                    return DeviceType.AS_Series;

                case "512":
                case "281474993491989":
                    return DeviceType.DVP_EH3_SV2_SE_Series;

                case "256":
                case "281474993491978":
                    return DeviceType.DVP_ES2_EX2_SA2_SX2_Series;

                // Both "0", which is how Unknown is written, and the long Standard_Modbus code
                // land on Standard_Modbus.
                case "0":
                case "71776121351897087":
                    return DeviceType.Standard_Modbus;

                case "72057594054705200":
                    return DeviceType.DVP_MC_Series;

                case "281475010277377":
                    return DeviceType.DVP_ES3_Series;

                case "281474993491982":
                    return DeviceType.DVP_SS2_EC38K;

                case "71833651514841141":
                    return DeviceType.D_Cloud_Driver_Robot;

                // Any other text yields Unknown rather than an exception.
                default:
                    return DeviceType.Unknown;
            }
        }

        public static DeviceType GetRemoteDeviceTypeEnumByByteArray(byte[] remoteDeviceTypeArray)
        {
            // BitConverter reads the first eight bytes as a signed 64-bit integer in the machine's
            // byte order. It throws if the array is null or shorter than eight bytes, and it
            // ignores any extra bytes. Despite its name, hex holds that integer, and ToString
            // gives its decimal digits, which are matched against the code table. A value that
            // comes out negative or unlisted yields Unknown.
            var hex = BitConverter.ToInt64(remoteDeviceTypeArray, 0);

            return GetRemoteDeviceTypeByDeviceTypeCode(hex.ToString());
        }

        public static byte[] GetRemoteDeviceTypeByteArrayByEnum(DeviceType remoteDeviceTypeArray)
        {
            // Each handled type gets a new eight-byte array, so a caller may change the result
            // without affecting later calls.
            switch (remoteDeviceTypeArray)
            {
                case DeviceType.Standard_Modbus:
                    return new byte[] { 0xFF, 0xFF, 0x88, 0x88, 0x00, 0x00, 0xFF, 0x00 };

                case DeviceType.DVP_ES2_EX2_SA2_SX2_Series:
                    return new byte[] { 0x0A, 0x10, 0x00, 0x01, 0x00, 0x00, 0x01, 0x00 };

                case DeviceType.DVP_EH3_SV2_SE_Series:
                    return new byte[] { 0x15, 0x10, 0x00, 0x01, 0x00, 0x00, 0x01, 0x00 };

                case DeviceType.DVP_SS2_EC38K:
                    return new byte[] { 0x0E, 0x10, 0x00, 0x01, 0x00, 0x00, 0x01, 0x00 };

                case DeviceType.AH_General_Series:
                    return new byte[] { 0xEE, 0xEE, 0x00, 0x00, 0x00, 0x00, 0x01, 0x00 };

                case DeviceType.AS_Series:
                    return new byte[] { 0x01, 0x00, 0x00, 0x02, 0x00, 0x00, 0x01, 0x00 };

                case DeviceType.DVP_MC_Series:
                    return new byte[] { 0x30, 0x00, 0x00, 0x01, 0x00, 0x00, 0x00, 0x01 };

                case DeviceType.DVP_ES3_Series:
                    return new byte[] { 0x01, 0x30, 0x00, 0x02, 0x00, 0x00, 0x01, 0x00 };

                case DeviceType.AH_CPU500:
                    return new byte[] { 0x07, 0xE0, 0x00, 0x00, 0x00, 0x00, 0x01, 0x00 };

                case DeviceType.AH_CPU510:
                    return new byte[] { 0x05, 0xE0, 0x00, 0x00, 0x00, 0x00, 0x01, 0x00 };

                case DeviceType.AH_CPU520:
                    return new byte[] { 0x03, 0xE0, 0x00, 0x00, 0x00, 0x00, 0x01, 0x00 };

                case DeviceType.AH_CPU530:
                    return new byte[] { 0x01, 0xE0, 0x00, 0x00, 0x00, 0x00, 0x01, 0x00 };

                case DeviceType.AH_CPU501:
                    return new byte[] { 0x0A, 0xE0, 0x00, 0x00, 0x00, 0x00, 0x01, 0x00 };

                case DeviceType.AH_CPU511:
                    return new byte[] { 0x0B, 0xE0, 0x00, 0x00, 0x00, 0x00, 0x01, 0x00 };

                case DeviceType.AH_CPU521:
                    return new byte[] { 0x0C, 0xE0, 0x00, 0x00, 0x00, 0x00, 0x01, 0x00 };

                case DeviceType.AH_CPU531:
                    return new byte[] { 0x0D, 0xE0, 0x00, 0x00, 0x00, 0x00, 0x01, 0x00 };

                case DeviceType.AH_CPU560:
                    return new byte[] { 0x0E, 0xE0, 0x00, 0x00, 0x00, 0x00, 0x01, 0x00 };

                case DeviceType.AH_Motion_Series:
                    return new byte[] { 0xC3, 0x60, 0x00, 0x00, 0x00, 0x00, 0x01, 0x00 };

                case DeviceType.D_Cloud_Driver_Robot:
                    return new byte[] { 0x35, 0x18, 0x76, 0x51, 0x53, 0x34, 0xFF, 0x00 };
            }

            // Types without a case, including Unknown, reach Debug.Fail, which stops only in debug
            // builds, and then get an empty array. Passing that empty array to
            // GetRemoteDeviceTypeEnumByByteArray would throw.
            Debug.Fail("Unknown DeviceType");
            return new byte[] { };
        }

        /// <summary>
        /// 所有暫存器都必須小於 65535，所以位址、起始位址和結束位址都可以使用 ushort
        /// </summary>
        /// <param name="deviceType">不能是 <see cref="DeviceType.Standard_Modbus"/></param>
        /// <param name="register">Coil 或是 Register</param>
        /// <param name="address">Modbus 的起始位址或是結束位址。0-based。不可超過 16 bit</param>
        /// <returns>找尋最接近 address 的起始位址和結束位址。如果找不到，回 null</returns>
        public static RegisterTypeAddress GetRegister(DeviceType deviceType, RegisterClass register, uint address)
        {
            // Stays null, and is returned as null, when no register type of the requested class
            // has an interval covering address.
            RegisterTypeAddress result = null;

            AddressInterval interval = null;
            // GetMapAddressRange throws ArgumentException when the device has no register type of
            // this class. ToList fixes the candidate list once. Register types are tried in the
            // table's enumeration order and the first covering interval wins, so overlapping
            // Modbus ranges resolve to whichever type comes first.
            var registerInfos = GetMapAddressRange(deviceType, register).ToList();
            foreach (var registerInfo in registerInfos)
            {
                // Matches Min.ModbusAddress <= address <= Max.ModbusAddress; the second condition
                // is the negated form of address >= Min.ModbusAddress.
                interval = registerInfo.Value.Intervals.FirstOrDefault(x => x.Max.ModbusAddress >= address
                                                                           && !(x.Min.ModbusAddress > address));

                if (interval != null)
                {
                    // GetSeparateAddress picks the same first covering interval with the same
                    // predicate, so its bool result here is always true and is not checked.
                    GetSeparateAddress(deviceType, registerInfo.Key, address, out var integer, out var decimalPoint);

                    // Convert.ToByte throws OverflowException if the decimal part exceeds 255, so
                    // this path only works for intervals whose Max.Decimal is at most 255.
                    var currentAddress = new AddressInfo(address, integer, Convert.ToByte(decimalPoint));

                    result = new RegisterTypeAddress(deviceType, registerInfo.Value, currentAddress, interval);

                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// 取得 Modbus 位址的整數和小數
        /// </summary>
        /// <returns>return true if the address exists in the <paramref name="registerType"/></returns>
        public static bool GetSeparateAddress(DeviceType deviceType, RegisterType registerType, uint modbusAddress, out uint addressInteger, out uint addressDecimalPoint)
        {
            // 確保 Separate 功能可以在此使用
            bool tempResult = HasRegisterTypeUnderSeries(deviceType, registerType);
            // An unknown register type for the device is treated as a caller error and throws
            // ArgumentException with no message. An address outside every interval only returns
            // false.
            if (!tempResult) throw new ArgumentException();

            // C# requires out parameters to be assigned before any return, so both start at 0 and
            // stay 0 when false is returned.
            addressInteger = 0;
            addressDecimalPoint = 0;

            var registerInfo = DevicesRegisterInfo[deviceType].RegistersInfo[registerType];

            // Takes the first interval whose Modbus range covers the address. If intervals
            // overlap, the earlier one in Intervals wins.
            var interval = registerInfo.Intervals.FirstOrDefault(x => x.Max.ModbusAddress >= modbusAddress
                                                                      && !(x.Min.ModbusAddress > modbusAddress));

            // This is the only false path, because the device and register type were already
            // confirmed above.
            if (interval == null)
                return false;

            // range is the number of decimal positions per integer step. The interval start is
            // flattened as Min.Integer*range + Min.Decimal, the offset from Min.ModbusAddress is
            // added, and the total is split by division and remainder. Example: Min at Modbus 1000
            // with Integer 10 and Decimal 0, Max.Decimal 15, address 1037. Here range is 16, start
            // is 160 and the flat value is 197, giving integer 12 and decimal 5. With Max.Decimal
            // 0, range is 1, so the decimal is always 0.
            int range = interval.Max.Decimal + 1;
            Int64 minCommunicationAddress = range * interval.Min.Integer + interval.Min.Decimal;
            Int64 currentCommunicationAddress = (int)((modbusAddress - interval.Min.ModbusAddress) + minCommunicationAddress);

            addressInteger = (uint)(currentCommunicationAddress / range);
            addressDecimalPoint = (uint)(currentCommunicationAddress % range);

            return true;
        }

        public static bool GetSeparateAddressForAh5x0(DeviceType deviceType, RegisterType registerType, uint address, out uint addressInteger, out uint addressDecimalPoint)
        {
            // 確保 Separate 功能可以在此使用
            bool tempResult = HasRegisterTypeUnderSeries(deviceType, registerType);
            if (!tempResult) throw new ArgumentException();

            addressInteger = 0;
            addressDecimalPoint = 0;

            var registerInfo = DevicesRegisterInfo[deviceType].RegistersInfo[registerType];

            // Here address is already a flat communication address, not a Modbus address. Each
            // bound is flattened as Integer*(Max.Decimal+1)+Decimal in 64-bit arithmetic, and the
            // address must lie between the two results. Example: bounds 0.0 and 99.15 with
            // Max.Decimal 15 flatten to 0 and 1599.
            var interval = registerInfo.Intervals.FirstOrDefault(x => (UInt64)x.Max.Integer * (UInt64)(x.Max.Decimal + 1) + (UInt64)x.Max.Decimal >= (UInt64)address
                                                                      && !((UInt64)x.Min.Integer * (UInt64)(x.Max.Decimal + 1) + (UInt64)x.Min.Decimal > (UInt64)address));

            if (interval == null)
                return false;

            // The split ignores the interval's Modbus start and Min values and is plain division
            // by the width. Example: address 37 with Max.Decimal 15 gives integer 2 and decimal 5.
            addressInteger = (UInt32)address / ((UInt32)interval.Max.Decimal + 1);
            addressDecimalPoint = (UInt32)address % ((UInt32)interval.Max.Decimal + 1);

            return true;
        }

        /// <param name="deviceType">不能是 <see cref="DeviceType.Standard_Modbus"/></param>
        /// <param name="registerType">可使用的 RegisterType</param>
        /// <param name="modbusAddress">Modbus 位址</param>
        /// <returns>return true if the address exists in the <paramref name="registerType"/></returns>
        public static bool GetTotalAddress(DeviceType deviceType, RegisterType registerType, uint addressInteger, uint addressDecimalPoint,
                                           out uint modbusAddress)
        {
            // 確保 Separate 功能可以在此使用
            bool tempResult = HasRegisterTypeUnderSeries(deviceType, registerType);
            if (!tempResult) throw new ArgumentException();

            modbusAddress = 0;

            var registerInfo = DevicesRegisterInfo[deviceType].RegistersInfo[registerType];
            bool supportDecimal = registerInfo.SupportsDecimalNumber;

            // The integer and decimal parts are each compared with the matching bound parts, not
            // as one flat number. For example, with Min 10.3 and Max 20.15, the input 15.2 matches
            // no interval because 2 is below Min.Decimal 3.
            var interval = registerInfo.Intervals.FirstOrDefault(x => x.Max.Integer >= addressInteger
                                                                      && x.Min.Integer <= addressInteger
                                                                      && x.Max.Decimal >= addressDecimalPoint
                                                                      && !(x.Min.Decimal > addressDecimalPoint));

            if (interval == null)
                return false;

            // 超出範圍檢查
            if (addressInteger > interval.Max.Integer ||
                addressInteger < interval.Min.Integer)
                return false;

            // Delegates to GetAddressByIntegerAndDecimal, the inverse of GetSeparateAddress. With
            // the interval from that example, 12.5 maps back to Modbus 1037.
            modbusAddress = GetAddressByIntegerAndDecimal(addressInteger, addressDecimalPoint, interval, supportDecimal);

            return true;
        }

        public static bool GetAddressForAh5x0(DeviceType deviceType, RegisterType registerType, uint addressInteger, uint addressDecimalPoint,
                                              out uint communicationAddress)
        {
            // 確保 Separate 功能可以在此使用
            bool tempResult = HasRegisterTypeUnderSeries(deviceType, registerType);
            if (!tempResult) throw new ArgumentException();

            communicationAddress = 0;

            var registerInfo = DevicesRegisterInfo[deviceType].RegistersInfo[registerType];
            bool supportDecimal = registerInfo.SupportsDecimalNumber;

            var interval = registerInfo.Intervals.FirstOrDefault(x => x.Max.Integer >= addressInteger
                                                                      && x.Min.Integer <= addressInteger
                                                                      && x.Max.Decimal >= addressDecimalPoint
                                                                      && !(x.Min.Decimal > addressDecimalPoint));

            if (interval == null)
                return false;

            // Plain flattening by the interval width with no Modbus offset, the inverse of
            // GetSeparateAddressForAh5x0. Example: 2.5 with Max.Decimal 15 gives 2*16 + 5 = 37.
            communicationAddress = (UInt32)addressInteger * ((UInt32)interval.Max.Decimal + 1) + (UInt32)addressDecimalPoint;

            return true;
        }

        public static bool GetModbusAddressAndQuantityForAh5x0(DeviceType deviceType, RegisterType registerType, uint addressInteger, uint addressDecimalPoint, ushort addressQuantity,
                                                               out uint modbusAddress1, out ushort quantity1, out uint modbusAddress2, out ushort quantity2)
        {
            // 確保 Separate 功能可以在此使用
            bool tempResult = HasRegisterTypeUnderSeries(deviceType, registerType);
            if (!tempResult) throw new ArgumentException();

            modbusAddress1 = 0;
            quantity1 = 0;
            modbusAddress2 = 0;
            quantity2 = 0;

            var registerInfo = DevicesRegisterInfo[deviceType].RegistersInfo[registerType];
            bool supportDecimal = registerInfo.SupportsDecimalNumber;

            var interval = registerInfo.Intervals.FirstOrDefault(x => x.Max.Integer >= addressInteger
                                                                      && x.Min.Integer <= addressInteger
                                                                      && x.Max.Decimal >= addressDecimalPoint
                                                                      && !(x.Min.Decimal > addressDecimalPoint));

            // Unlike the bool-returning helpers, a pair outside every interval throws
            // ArgumentOutOfRangeException here instead of returning false.
            if (interval == null) throw new ArgumentOutOfRangeException("資料交換表通訊地址超出範圍");

            // Offsets from the interval's first Modbus address by whole integer steps of width
            // Max.Decimal+1, then adds the decimal part; Min.Decimal is not subtracted here.
            // Example: Min at Modbus 1000 with Integer 10, Max.Decimal 15, input 12.5 gives 1000 +
            // 2*16 + 5 = 1037.
            modbusAddress1 = interval.Min.ModbusAddress + (addressInteger - interval.Min.Integer) * ((uint)interval.Max.Decimal + 1) + (uint)addressDecimalPoint;

            // With quantity 0, both quantities and modbusAddress2 stay 0 and only modbusAddress1
            // is filled.
            if (addressQuantity != 0)
            {
                // 超出範圍
                if (modbusAddress1 + addressQuantity - 1 > interval.Max.ModbusAddress)
                {
                    // The first piece ends at Max.ModbusAddress and the remainder goes to the next
                    // interval. Example: start 1037, Max.ModbusAddress 1039 and quantity 10 give
                    // quantity1 3 and quantity2 7.
                    quantity1 = (ushort)(interval.Max.ModbusAddress - modbusAddress1 + 1);
                    quantity2 = (ushort)(addressQuantity - quantity1);

                    // The request is split at most once. The second piece starts at the first
                    // Modbus address of the interval that contains the integer right after this
                    // interval's Max.Integer.
                    UInt32 nextStartInteger = interval.Max.Integer + 1;

                    interval = registerInfo.Intervals.FirstOrDefault(x => x.Max.Integer >= nextStartInteger
                                                                          && !(x.Min.Integer > nextStartInteger));
                    // If no interval contains that next integer, the method throws instead of
                    // returning a partial result.
                    if (interval == null) throw new ArgumentOutOfRangeException("資料交換表通訊地址超出範圍");

                    modbusAddress2 = interval.Min.ModbusAddress;
                }
                else
                {
                    quantity1 = addressQuantity;
                }
            }

            return true;
        }

        /// <summary>
        /// Flattens the interval start as range*Min.Integer + Min.Decimal. It then adds
        /// addressInteger*range + addressDecimalPoint to Min.ModbusAddress and subtracts that
        /// start. Example: Min at 1000 with Integer 10 and Decimal 0, range 16, input 12.5 gives
        /// 1000 + 197 - 160 = 1037. No bounds are checked here, so callers find the matching
        /// interval first.
        /// </summary>
        public static uint GetAddressByIntegerAndDecimal(uint addressInteger, uint addressDecimalPoint, AddressInterval interval, bool supportDecimal)
        {
            int range = (interval.Max.Decimal + 1);
            Int64 minCommunicationAddress = range * interval.Min.Integer + interval.Min.Decimal;
            Int64 converAddress = (interval.Min.ModbusAddress + addressInteger * range + addressDecimalPoint) - minCommunicationAddress;

            return (uint)(converAddress);
        }

        /// <summary>
        /// 有區域 (X, Y, S, 左右距離)、Interval (不連續位址)、小數 (4.15)<br />
        /// 此 function 可以用於檢查地址+長度是否在 Interval 中
        /// </summary>
        /// <param name="addressInteger">區域/左右距離輸入地址</param>
        /// <param name="addressDecimalPoint">小數點的輸入地址。可為 0</param>
        /// <param name="addressQuantity">要讀取的數量。可為 0</param>
        public static bool IsValidByIntegerAndDecimalAndQuantity(DeviceType deviceType, RegisterType registerType, uint addressInteger, uint addressDecimalPoint, ushort addressQuantity)
        {
            // 確保 Separate 功能可以在此使用
            bool tempResult = HasRegisterTypeUnderSeries(deviceType, registerType);
            if (!tempResult) throw new ArgumentException();

            var registerInfo = DevicesRegisterInfo[deviceType].RegistersInfo[registerType];
            bool supportDecimal = registerInfo.SupportsDecimalNumber;

            var interval = registerInfo.Intervals.FirstOrDefault(x => x.Max.Integer >= addressInteger
                                                                      && x.Min.Integer <= addressInteger
                                                                      && x.Max.Decimal >= addressDecimalPoint
                                                                      && !(x.Min.Decimal > addressDecimalPoint));

            if (interval == null)
                return false;

            // Uses the same start formula as GetModbusAddressAndQuantityForAh5x0:
            // Min.ModbusAddress plus whole integer steps of width Max.Decimal+1, plus the decimal
            // part.
            uint modbusStartingAddress = (uint)(interval.Min.ModbusAddress + (addressInteger - interval.Min.Integer) * (interval.Max.Decimal + 1) + addressDecimalPoint);
            // A quantity of 0 only checks that the start exists. Otherwise the end is start +
            // quantity - 1; for example, start 1037 with quantity 10 ends at 1046.
            uint modbusEndingAddress;

            // 檢查起始地址是否存在
            if (addressQuantity == 0)
                modbusEndingAddress = modbusStartingAddress;
            else
                modbusEndingAddress = modbusStartingAddress + addressQuantity - 1;

            // 檢查結束地址是否超出範圍
            if (modbusEndingAddress > interval.Max.ModbusAddress)
            {
                // When the end runs past this interval, the result is true whenever some interval
                // contains the integer right after this interval's Max.Integer.
                UInt32 nextStartInteger = interval.Max.Integer + 1;

                interval = registerInfo.Intervals.FirstOrDefault(x => x.Max.Integer >= nextStartInteger
                                                                      && !(x.Min.Integer > nextStartInteger));
                if (interval == null) return false;
            }

            return true;
        }

        /// <param name="deviceType">不能是 <see cref="DeviceType.Standard_Modbus"/></param>
        /// <param name="register">Coil 或是 Register</param>
        public static IEnumerable<KeyValuePair<RegisterType, RegisterInfo>>
        GetMapAddressRange(DeviceType deviceType, RegisterClass register)
        {
            // The Where is lazy, so it runs again on each enumeration of the result, and Count()
            // enumerates it once here. Throws ArgumentException when the device has no register
            // type of this class.
            var result = DevicesRegisterInfo[deviceType].RegistersInfo
                                                        .Where(x => x.Value.RegisterClass == register);

            if (result == null || result.Count() < 1)
            {
                // 沒有定義
                throw new ArgumentException();
            }

            return result;
        }

        public static byte GetAddressTypeByRemoteDeviceType(RegisterType readRegisterType, RegisterType writeRegisterType)
        {
            // Encodes the pair as two bits. Bit 0 is set when the write type is Six_Digit and bit
            // 1 when the read type is. Example: read Six_Digit with any other write type gives
            // 0x02, and both Six_Digit gives 0x03.
            bool isRRSixBitOff = !(readRegisterType == RegisterType.Six_Digit);
            bool isWRSixBitOff = !(writeRegisterType == RegisterType.Six_Digit);
            bool isRRSixBitOn = readRegisterType == RegisterType.Six_Digit;
            bool isWRSixBitOn = (writeRegisterType == RegisterType.Six_Digit);

            if (isRRSixBitOff && isWRSixBitOff)
                return (byte)0x00;
            else if (isRRSixBitOff && isWRSixBitOn)
                return (byte)0x01;
            else if (isRRSixBitOn && isWRSixBitOff)
                return (byte)0x02;
            else if (isRRSixBitOn && isWRSixBitOn)
                return (byte)0x03;
            else
                return (byte)0x00;
        }

        /// <returns>不能使用在 modbus 的 6-digit</returns>
        public static RegisterType GetRegisterType(DeviceType deviceType, DataUnit dataUnit, DataType dataType)
        {
            // Debug.Assert and Debug.Fail act only in debug builds. In a release build, a
            // Standard_Modbus call goes on to the lookup, and an unmapped type quietly returns
            // Unknown.
            Debug.Assert(deviceType != DeviceType.Standard_Modbus,
                         "Modbus 的 6 digit 的 DataUnit 會隨著 function code 或 address 變化，不能直接呼叫這個 function");

            var hasSeries = HasSeries(deviceType);
            if (!hasSeries)
            {
                Debug.Fail("Not defined DeviceType:" + deviceType.GetDisplayName());
                return RegisterType.Unknown;
            }

            var registerMap = DevicesRegisterInfo[deviceType].RegistersInfo;

            // A register type qualifies when the data unit it reports for function code 1 equals
            // dataUnit and its DataType equals dataType. The query is lazy, so Count() and First()
            // each enumerate it.
            var registerInfos = registerMap.Where(x => x.Value.GetDataUnitByFunctionCode(1) == dataUnit
                                                       && x.Value.DataType == dataType)
                                           .Select(x => x.Key);

            if (registerInfos == null || registerInfos.Count() < 1)
            {
                Debug.Fail("Unsupported DataType " + dataType.GetDisplayName());
                return RegisterType.Unknown;
            }

            // When several register types match, the first in RegistersInfo's enumeration order is
            // returned, so that order decides the result.
            return registerInfos.First();
        }

        #endregion GetRegisterTypeMethod

        #region Modbus FunctionCode

        public static bool IsSyncReadWriteFunctionCode(uint functionCode)
        {
            // Besides 23, the standard Modbus function code that reads and writes registers in one
            // request, the codes 0x420D to 0x420F also count as synchronous read/write here.
            return (functionCode == 23 ||
                    functionCode == 0x420D ||
                    functionCode == 0x420E ||
                    functionCode == 0x420F);
        }

        #endregion Modbus FunctionCode

        #region DDF 設備類

        public static DeviceType GetDeviceType(DeviceType deviceType, ushort machineCode)
        {
            // Only AH_General_Series is narrowed by machine code, and every other device type is
            // returned unchanged. Several codes share one CPU type; for example, 0xE000 and 0xE001
            // both give AH_CPU530. An AH code with no case, 0x68C1 among them, leaves
            // AH_General_Series.
            if (deviceType == DeviceType.AH_General_Series)
            {
                switch (machineCode)
                {
                    case 0x60C3:
                    case 0x60C4:
                    case 0x60C5:
                        deviceType = DeviceType.AH_Motion_Series;
                        break;

                    case 0xE000:
                    case 0xE001:
                        deviceType = DeviceType.AH_CPU530;
                        break;

                    case 0xE002:
                    case 0xE003:
                        deviceType = DeviceType.AH_CPU520;
                        break;

                    case 0xE004:
                    case 0xE005:
                        deviceType = DeviceType.AH_CPU510;
                        break;

                    case 0xE006:
                    case 0xE007:
                        deviceType = DeviceType.AH_CPU500;
                        break;

                    case 0xE008:
                    case 0xE00A:
                        deviceType = DeviceType.AH_CPU501;
                        break;

                    case 0xE009:
                    case 0xE00B:
                        deviceType = DeviceType.AH_CPU511;
                        break;

                    case 0xE00C:
                    case 0xE00F:
                    case 0xE011:
                        deviceType = DeviceType.AH_CPU521;
                        break;

                    case 0xE00D:
                    case 0xE010:
                        deviceType = DeviceType.AH_CPU531;
                        break;

                    case 0xE00E:
                        deviceType = DeviceType.AH_CPU560;
                        break;

                    default: //AH_General_Series
                        break;
                }
            }

            return deviceType;
        }

        public static IList<DeviceType> GetSupportedDeviceType(DeviceType localDeviceType)
        {
            IList<DeviceType> supportedDeviceType;
            // Each call builds a new list, so callers can modify it. AS_Series and DVP_ES3_Series
            // list AH_General_Series and D_Cloud_Driver_Robot but no single AH CPU. The AH lists
            // name each CPU model and leave out the robot. Any other local type, including each
            // DVP series other than ES3, throws NotImplementedException.
            switch (localDeviceType)
            {
                case DeviceType.DVP_ES3_Series:
                case DeviceType.AS_Series:
                    supportedDeviceType = new List<DeviceType>()
                    {
                        DeviceType.Standard_Modbus,
                        DeviceType.DVP_ES2_EX2_SA2_SX2_Series,
                        DeviceType.DVP_ES3_Series,
                        DeviceType.DVP_EH3_SV2_SE_Series,
                        DeviceType.DVP_MC_Series,
                        DeviceType.DVP_SS2_EC38K,
                        DeviceType.AH_General_Series,
                        DeviceType.AS_Series,
                        DeviceType.D_Cloud_Driver_Robot,
                    };
                    break;

                case DeviceType.AH_CPU500:
                case DeviceType.AH_CPU510:
                case DeviceType.AH_CPU520:
                case DeviceType.AH_CPU530:
                    supportedDeviceType = new List<DeviceType>()
                    {
                        DeviceType.Standard_Modbus,
                        DeviceType.DVP_ES2_EX2_SA2_SX2_Series,
                        DeviceType.DVP_EH3_SV2_SE_Series,
                        DeviceType.AH_CPU500,
                        DeviceType.AH_CPU510,
                        DeviceType.AH_CPU520,
                        DeviceType.AH_CPU530,
                        DeviceType.AS_Series,
                        DeviceType.DVP_ES3_Series,
                        DeviceType.DVP_SS2_EC38K
                    };
                    break;

                case DeviceType.AH_CPU501:
                case DeviceType.AH_CPU511:
                case DeviceType.AH_CPU521:
                case DeviceType.AH_CPU531:
                case DeviceType.AH_CPU560:
                    supportedDeviceType = new List<DeviceType>()
                    {
                        DeviceType.Standard_Modbus,
                        DeviceType.DVP_ES2_EX2_SA2_SX2_Series,
                        DeviceType.DVP_EH3_SV2_SE_Series,
                        DeviceType.AH_CPU500,
                        DeviceType.AH_CPU510,
                        DeviceType.AH_CPU520,
                        DeviceType.AH_CPU530,
                        DeviceType.AH_CPU501,
                        DeviceType.AH_CPU511,
                        DeviceType.AH_CPU521,
                        DeviceType.AH_CPU531,
                        DeviceType.AH_CPU560,
                        DeviceType.AS_Series,
                        DeviceType.DVP_ES3_Series,
                        DeviceType.DVP_MC_Series,
                        DeviceType.DVP_SS2_EC38K,
                    };
                    break;

                case DeviceType.AH_Motion_Series:
                    supportedDeviceType = new List<DeviceType>()
                    {
                        DeviceType.Standard_Modbus,
                        DeviceType.DVP_ES2_EX2_SA2_SX2_Series,
                        DeviceType.DVP_EH3_SV2_SE_Series,
                        DeviceType.AH_CPU500,
                        DeviceType.AH_CPU510,
                        DeviceType.AH_CPU520,
                        DeviceType.AH_CPU530,
                        DeviceType.AH_CPU501,
                        DeviceType.AH_CPU511,
                        DeviceType.AH_CPU521,
                        DeviceType.AH_CPU531,
                        DeviceType.AH_CPU560,
                        DeviceType.AH_Motion_Series,
                        DeviceType.AS_Series,
                        DeviceType.DVP_ES3_Series,
                        DeviceType.DVP_MC_Series,
                        DeviceType.DVP_SS2_EC38K,
                    };
                    break;

                default:
                    throw new NotImplementedException("Unhandled _currentLocalDeviceType");
            }

            return supportedDeviceType;
        }

        #endregion DDF 設備類

        #region Local Comment Field Type

        public static FieldType GetFieldType(MdsFieldType mdsFieldType)
        {
            // The pairs do not follow the numeric suffix; for example, Field_1 gives Field_3 and
            // Field_8 gives Field_16. GetMdsFieldType holds the exact reverse of every pair, so a
            // mapped value survives a round trip. Any MdsFieldType without a case gives
            // Field_Unknown.
            switch (mdsFieldType)
            {
                case MdsFieldType.Field_Unknown:
                    return FieldType.Field_Unknown;

                case MdsFieldType.Field_1:
                    return FieldType.Field_3;

                case MdsFieldType.Field_2:
                    return FieldType.Field_5;

                case MdsFieldType.Field_3:
                    return FieldType.Field_21;

                case MdsFieldType.Field_6:
                    return FieldType.Field_30;

                case MdsFieldType.Field_7:
                    return FieldType.Field_17;

                case MdsFieldType.Field_8:
                    return FieldType.Field_16;

                case MdsFieldType.Field_9:
                    return FieldType.Field_18;

                case MdsFieldType.Field_10:
                    return FieldType.Field_23;

                case MdsFieldType.Field_14:
                    return FieldType.Field_100;

                case MdsFieldType.Field_15:
                    return FieldType.Field_101;

                case MdsFieldType.Field_16:
                    return FieldType.Field_102;

                case MdsFieldType.Field_17:
                    return FieldType.Field_103;

                case MdsFieldType.Field_18:
                    return FieldType.Field_104;

                case MdsFieldType.Field_19:
                    return FieldType.Field_105;

                case MdsFieldType.Field_20:
                    return FieldType.Field_106;

                case MdsFieldType.Field_21:
                    return FieldType.Field_107;

                case MdsFieldType.Field_22:
                    return FieldType.Field_108;

                case MdsFieldType.Field_23:
                    return FieldType.Field_109;

                default:
                    return FieldType.Field_Unknown;
            }
        }

        public static MdsFieldType GetMdsFieldType(FieldType fieldType)
        {
            // Every FieldType not listed falls out of the switch to Field_Unknown, the same result
            // as the explicit Field_Unknown case.
            switch (fieldType)
            {
                case FieldType.Field_Unknown:
                    return MdsFieldType.Field_Unknown;

                case FieldType.Field_3:
                    return MdsFieldType.Field_1;

                case FieldType.Field_5:
                    return MdsFieldType.Field_2;

                case FieldType.Field_21:
                    return MdsFieldType.Field_3;

                case FieldType.Field_30:
                    return MdsFieldType.Field_6;

                case FieldType.Field_17:
                    return MdsFieldType.Field_7;

                case FieldType.Field_16:
                    return MdsFieldType.Field_8;

                case FieldType.Field_18:
                    return MdsFieldType.Field_9;

                case FieldType.Field_23:
                    return MdsFieldType.Field_10;

                case FieldType.Field_100:
                    return MdsFieldType.Field_14;

                case FieldType.Field_101:
                    return MdsFieldType.Field_15;

                case FieldType.Field_102:
                    return MdsFieldType.Field_16;

                case FieldType.Field_103:
                    return MdsFieldType.Field_17;

                case FieldType.Field_104:
                    return MdsFieldType.Field_18;

                case FieldType.Field_105:
                    return MdsFieldType.Field_19;

                case FieldType.Field_106:
                    return MdsFieldType.Field_20;

                case FieldType.Field_107:
                    return MdsFieldType.Field_21;

                case FieldType.Field_108:
                    return MdsFieldType.Field_22;

                case FieldType.Field_109:
                    return MdsFieldType.Field_23;
            }

            return MdsFieldType.Field_Unknown;
        }

        #endregion Local Comment Field Type

        public static DeviceType GetDeviceTypeByCpuCode(string cpuCode)
        {
            // Matching is exact and case-sensitive on the text, so "e000" or a code with spaces
            // returns Unknown. The AH codes here are the same values GetDeviceType takes as ushort
            // machine codes, so an AH_General_Series result can be narrowed there; "68C1" stays
            // general in both methods.
            switch (cpuCode)
            {
                // DVP
                case "3102":
                case "3105":
                case "3106":
                case "3111":
                case "3000":
                case "3001":
                case "3002":
                case "3003":
                case "3004":
                case "3005":
                case "3010":
                case "3011":
                case "3012":
                case "3013":
                case "3014":
                case "3015":
                case "3020":
                case "3021":
                case "3022":
                case "3023":
                case "3024":
                case "3025":
                case "3026":
                case "3027":
                case "3028":
                    return DeviceType.AS_Series;

                // AH Motion CPU
                case "60C3":
                case "60C4":
                case "60C5":
                    return DeviceType.AH_Motion_Series;

                // AH CPU
                case "68C1":
                case "E000":
                case "E001":
                case "E002":
                case "E003":
                case "E004":
                case "E005":
                case "E006":
                case "E007":
                case "E008":
                case "E009":
                case "E00A":
                case "E00B":
                case "E00C":
                case "E00D":
                case "E00E":
                case "E00F":
                case "E010":
                case "E011":
                    return DeviceType.AH_General_Series;

                // PR CPU
                case "0202":
                    // PR_Series has no entry in DevicesRegisterInfo and no case in
                    // GetDeviceTypeCodeByRemoteDeviceType, so both of those paths fail for it.
                    return DeviceType.PR_Series;

                // MSX CPU
                case "0010":
                    // This branch stops in debug builds but still returns MSX_Series. That type
                    // has no register table entry, so the register lookups above throw for it.
                    Debug.Fail("DeviceType 尚未定 MSX 的 enum");
                    return DeviceType.MSX_Series;

                default:
                    // In release builds Debug.Fail does nothing, and the caller just gets Unknown.
                    Debug.Fail("尚未定義的 CPU code");
                    return DeviceType.Unknown;
            }
        }
    }
}
