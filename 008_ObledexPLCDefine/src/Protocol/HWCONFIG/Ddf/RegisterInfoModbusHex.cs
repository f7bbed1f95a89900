/*
 * Describes a Modbus register area whose addresses are shown and entered as uppercase hexadecimal
 * numbers with no type prefix. The range text, the single-address text and the string parsing all
 * use base 16, and the constructor clears the name abbreviation.
 */
#region namespace reference
using System;
using System.Collections.Generic;
using System.Linq;
using Obledex.PLC.Define.Enum;
using Obledex.PLC.Common.Utility;
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Language;
#endregion namespace reference

namespace Obledex.PLC.Define.Protocol.HWCONFIG.Ddf
{
	public sealed class RegisterInfoModbusHex : RegisterInfo
	{
		public RegisterInfoModbusHex(RegisterType type, RegisterClass registerClass, DataType dataType, DataUnit unit, Quantity quantity, bool canBeReadFromMaster, bool canBeWrittenByMaster, IReadOnlyList<AddressInterval> intervals)
			: base(type, registerClass, dataType, unit, quantity, canBeReadFromMaster, canBeWrittenByMaster, intervals)
		{
			RegisterNameAbbr = string.Empty;
		}

		public override string GetAddressRangeDescription(bool showBitAddressIfSupported = true)
		{
			uint min = Intervals.Select(x => x.Min.Integer).Min();
			uint max = Intervals.Select(x => x.Max.Integer).Max();

			// Only the outer min and max are shown; for example, intervals spanning 16 to 255 give
			// "(Hex) 10 - FF".
			return "(Hex) " + Convert.ToString(min, 16).ToUpperInvariant() + " - " + Convert.ToString(max, 16).ToUpperInvariant();
		}

		public override string GetDeviceAddressDescription(uint addressInteger, uint addressDecimalPoint, ushort functionCode)
		{
			return Convert.ToString(addressInteger, 16).ToUpperInvariant();
		}

		/// <summary>
		/// Convert.ToUInt32 with base 16 accepts either letter case. Invalid digits or a value past
		/// FFFFFFFF throw and become the (0, 0) failure, while an unparsable decimal part returns
		/// (1, 0).
		/// </summary>
		public override MyResult<(uint, uint)> ConvertAddressStringToInteger(string addressInteger, string addressDecimalPoint, bool isRead)
		{
			uint addressI = 0;
			try
			{
				addressI = Convert.ToUInt32(addressInteger, 16);
			}
			catch
			{
				return MyResult<(uint, uint)>.Failure(string.Empty, (0, 0));
			}

			bool bRet = uint.TryParse(addressDecimalPoint, out uint addressD);
			if (!bRet)
				return MyResult<(uint, uint)>.Failure(string.Empty, (1, 0));

			System.Diagnostics.Debug.Assert(addressD == 0);
			return MyResult<(uint, uint)>.OK((addressI, addressD));

		}
	}
}
