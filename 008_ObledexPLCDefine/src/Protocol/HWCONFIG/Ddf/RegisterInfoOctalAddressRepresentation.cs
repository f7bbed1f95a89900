/*
 * Describes a register area whose addresses are octal numbers prefixed with the register name
 * abbreviation. The constructor leaves RegisterNameAbbr untouched, so whatever value it holds
 * becomes the prefix in both descriptions. Addresses are parsed and formatted in base 8.
 */
#region namespace reference
using System;
using System.Collections.Generic;
using System.Linq;
using Obledex.PLC.Common.Utility;
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Define.Enum;
using Obledex.PLC.Language;
#endregion namespace reference

namespace Obledex.PLC.Define.Protocol.HWCONFIG.Ddf
{
	public sealed class RegisterInfoOctalAddressRepresentation : RegisterInfo
	{
		public RegisterInfoOctalAddressRepresentation(RegisterType type, RegisterClass registerClass, DataType dataType, DataUnit unit, Quantity quantity, bool canBeReadFromMaster, bool canBeWrittenByMaster, IReadOnlyList<AddressInterval> intervals)
			: base(type, registerClass, dataType, unit, quantity, canBeReadFromMaster, canBeWrittenByMaster, intervals)
		{
		}

		public override string GetAddressRangeDescription(bool showBitAddressIfSupported = true)
		{
			uint min = Intervals.Select(x => x.Min.Integer).Min();
			uint max = Intervals.Select(x => x.Max.Integer).Max();

			// With abbreviation "X" and a range of 8 to 15, the text is "(Octal) X10 - X17"; only
			// the outer min and max appear.
			return "(Octal) " + RegisterNameAbbr + Convert.ToString(min, 8) + " - " + RegisterNameAbbr + Convert.ToString(max, 8);
		}
		public override string GetDeviceAddressDescription(uint addressInteger, uint addressDecimalPoint, ushort functionCode)
		{
			// addressDecimalPoint and functionCode are ignored; address 9 with abbreviation "X"
			// gives "X11".
			return RegisterNameAbbr + Convert.ToString(addressInteger, 8);
		}
		/// <summary>
		/// The abbreviation is not stripped here, so input still carrying it, or containing a digit
		/// 8 or 9, makes Convert throw and return the (0, 0) failure.
		/// </summary>
		public override MyResult<(uint, uint)> ConvertAddressStringToInteger(string addressInteger, string addressDecimalPoint, bool isRead)
		{
			uint addressI = 0;
			try
			{
				addressI = Convert.ToUInt32(addressInteger, 8);
			}
			catch
			{
				return MyResult<(uint, uint)>.Failure(string.Empty, (0, 0));
			}

			bool bRet = uint.TryParse(addressDecimalPoint, out uint addressD);
			if (!bRet)
				return MyResult<(uint, uint)>.Failure(string.Empty, (1, 0));


			// Unlike the Modbus variants, there is no assertion on the decimal part, so a nonzero
			// value is returned as parsed.
			return MyResult<(uint, uint)>.OK((addressI, addressD));
		}
	}
}
