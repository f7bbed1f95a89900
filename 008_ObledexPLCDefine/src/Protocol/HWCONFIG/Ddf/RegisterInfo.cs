/*
 * Describes one register type of a device table: its class, data type, unit, exchange bounds,
 * master access rights and address intervals, plus text helpers built on them. The constructor
 * derives SupportsDecimalNumber and the RegisterNameAbbr prefix once. The description, data-unit
 * and parse methods are virtual, so subclasses such as the Modbus hex and six-digit kinds can
 * change how addresses are shown and read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obledex.PLC.Common.Utility;
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Language;
using ENUM = Obledex.PLC.Define.Enum;

namespace Obledex.PLC.Define.Protocol.HWCONFIG.Ddf
{
    public class RegisterInfo
    {
        /// <summary>
        /// The single unit both GetDataUnit methods return in this base class, whatever their
        /// argument.
        /// </summary>
        private readonly ENUM.DataUnit dataUnit;
        public RegisterInfo(ENUM.RegisterType type, ENUM.RegisterClass registerClass,
            ENUM.DataType dataType, ENUM.DataUnit unit,
            Quantity quantity, bool canBeReadFromMaster, bool canBeWrittenByMaster,
            IReadOnlyList<AddressInterval> intervals, bool useIecAliasName = false)
        {
            Type = type;
            ExchangeQuantity = quantity;
            RegisterClass = registerClass;
            DataType = dataType;
            dataUnit = unit;
            CanBeReadFromMaster = canBeReadFromMaster;
            CanBeWrittenByMaster = canBeWrittenByMaster;
            this.Intervals = intervals;
            // Taken from the upper bound of the last interval only, so interval order matters when
            // there are several. An empty list makes Last throw InvalidOperationException, so at
            // least one interval is required.
            SupportsDecimalNumber = intervals.Last().Max.Decimal > 0;

            UseIecAliasName = useIecAliasName;
            if (!UseIecAliasName)
            {
                // The prefix is the display name up to its first space. A name with no space, or
                // whose first space is at index 0, is used whole because the check needs an index
                // greater than 0.
                var tmp = Type.GetDisplayName().IndexOf(" ");
                if (tmp > 0)
                    RegisterNameAbbr = Type.GetDisplayName().Substring(0, tmp);
                else
                    RegisterNameAbbr = Type.GetDisplayName();
            }
            else
            {
                // None of the tables shown passes useIecAliasName, so they all take the
                // display-name branch above.
                RegisterNameAbbr = Type.GetIecAliasName();
            }
            
        }

        public ENUM.RegisterType Type { get; }
        public Quantity ExchangeQuantity { get; }
        public ENUM.RegisterClass RegisterClass { get; }
        public ENUM.DataType DataType { get; }
        public bool CanBeReadFromMaster { get; }
        public bool CanBeWrittenByMaster { get; }
        public bool SupportsDecimalNumber { get; }
        /// <summary>
        /// The protected setter lets a subclass replace the prefix set by the constructor; every
        /// description method starts addresses with it.
        /// </summary>
        public string RegisterNameAbbr { get; protected set; }

        public IReadOnlyList<AddressInterval> Intervals { get; }
       
        /// <summary>
        /// 从软元件表中获取显示名称
        /// </summary>
        public bool UseIecAliasName { get; }

        /// <summary>
        /// A subclass overrides these where the unit depends on the address or the function code.
        /// </summary>
        public virtual ENUM.DataUnit GetDataUnitByAddress(string address)
        {
            return dataUnit;
        }
        public virtual ENUM.DataUnit GetDataUnitByFunctionCode(ushort functionCode)
        {
            return dataUnit;
        }
        public virtual string GetAddressRangeDescription(bool showBitAddressIfSupported = true)
        {
            // Minimum and maximum Integer and Decimal values are each taken across all intervals
            // independently. With several intervals, a bound can therefore pair an Integer from
            // one interval with a Decimal from another.
            var addressInteger1 = Intervals.Min(x => x.Min.Integer);
            var addressDecimalPoint1 = Intervals.Min(x => x.Min.Decimal).ToString();

            var addressInteger2 = Intervals.Max(x => x.Max.Integer);
            var addressDecimalPoint2 = Intervals.Max(x => x.Max.Decimal).ToString();

            // Example: with prefix X, Integer 0 to 1023 and Decimal 0 to 15, the result is "X0.0 -
            // X1023.15", or "X0 - X1023" when showBitAddressIfSupported is false.
            if (SupportsDecimalNumber & showBitAddressIfSupported)
                return $"{RegisterNameAbbr}{addressInteger1}.{ addressDecimalPoint1 } - {RegisterNameAbbr}{addressInteger2}.{ addressDecimalPoint2}";
            // D100 - D22677
            return $"{RegisterNameAbbr}{addressInteger1} - {RegisterNameAbbr}{addressInteger2}";
        }

        public virtual string GetDeviceAddressDescription(uint addressInteger, uint addressDecimalPoint, ushort functionCode)
        {
            // Once the type supports decimals, the dotted form is used for every address, even
            // when addressDecimalPoint is 0, for example "M5.0".
            if (SupportsDecimalNumber)
            {
                // D100.1
                return $"{RegisterNameAbbr}{addressInteger}.{addressDecimalPoint}";
            }

            // D100
            return $"{RegisterNameAbbr}{addressInteger}";
        }

        /// <summary>
        /// Parses both parts as unsigned decimal integers, so null, empty, negative or too-large
        /// text fails. The failure tuple tells which part failed: (0, 0) for the integer part and
        /// (1, 0) for the decimal part.
        /// </summary>
        public virtual MyResult<(uint addressInteger, uint addressDecimalPoint)> ConvertAddressStringToInteger(
            string addressInteger,
            string addressDecimalPoint, bool isRead)
        {
            bool isOk = uint.TryParse(addressInteger, out uint valueAddress);
            if (!isOk)
            {
                return MyResult<(uint addressInteger, uint addressDecimalPoint)>.Failure(string.Empty, (0, 0));
            }

            // Only reached once the integer part has parsed, so a failure here always reports (1,
            // 0).
            isOk = uint.TryParse(addressDecimalPoint, out uint valueAddressDecimalPointy);
            if (!isOk)
            {
                return MyResult<(uint addressInteger, uint addressDecimalPoint)>.Failure(string.Empty, (1, 0));
            }

            return MyResult<(uint addressInteger, uint addressDecimalPoint)>.OK((valueAddress, valueAddressDecimalPointy));
        }
    }
}
