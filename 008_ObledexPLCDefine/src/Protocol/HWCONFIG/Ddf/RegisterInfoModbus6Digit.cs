/*
 * Describes a Modbus register area whose addresses are six digits: a leading type digit followed
 * by a five-digit number. Both the leading digit and the Modbus function code map to bit or word
 * data. Function codes also pick the leading digit when an address is formatted.
 * ConvertAddressStringToInteger goes the other way: it checks the leading digit and parses the
 * remaining digits into the address integer.
 */
#region namespace reference
using System;
using System.Collections.Generic;
using System.Linq;
using Obledex.PLC.Define.Enum;
using Obledex.PLC.Common.Utility;
#endregion namespace reference

namespace Obledex.PLC.Define.Protocol.HWCONFIG.Ddf
{
	public sealed class RegisterInfoModbus6Digit : RegisterInfo
	{
		public RegisterInfoModbus6Digit(RegisterType type, RegisterClass registerClass, DataType dataType, DataUnit unit, Quantity quantity, bool canBeReadFromMaster, bool canBeWrittenByMaster, IReadOnlyList<AddressInterval> intervals)
			: base(type, registerClass, dataType, unit, quantity, canBeReadFromMaster, canBeWrittenByMaster, intervals)
		{
			RegisterNameAbbr = string.Empty;
		}

		/// <summary>
		/// A leading 0 or 1 gives Bit and a 3 or 4 gives Word. A null or empty address, or any
		/// other leading character, gives Unknown; for example, "400010" gives Word and "200010"
		/// gives Unknown.
		/// </summary>
		public override DataUnit GetDataUnitByAddress(string remoteAddress)
		{
			if (string.IsNullOrEmpty(remoteAddress))
				return DataUnit.Unknown;

			char headChar = remoteAddress.First();
			if(headChar.Equals('0') || headChar.Equals('1'))
			{
				return DataUnit.Bit;
			}
			else if (headChar.Equals('3') || headChar.Equals('4'))
			{
				return DataUnit.Word;
			}

			return DataUnit.Unknown;
		}

		/// <summary>
		/// The cast accepts any ushort, and any code outside the two lists, including values the
		/// enum does not name, throws ArgumentException instead of returning Unknown.
		/// </summary>
		public override DataUnit GetDataUnitByFunctionCode(ushort functionCode)
		{
			ModbusFunctionCode code = (ModbusFunctionCode)functionCode;
			if (code == ModbusFunctionCode.ReadCoils || code == ModbusFunctionCode.ReadDiscreteInputs || code == ModbusFunctionCode.ForceMultipleCoil)
				return DataUnit.Bit;
			else if (code == ModbusFunctionCode.ReadHoldingRegisters || code == ModbusFunctionCode.ReadInputRegister || code == ModbusFunctionCode.PresetMultipleRegister
				|| code == ModbusFunctionCode.ReadAndWriteMultipleRegisters)
				return DataUnit.Word;

			throw new ArgumentException();
		}

		/// <summary>
		/// Uses the smallest Min and the largest Max over all intervals, so gaps between intervals
		/// are not shown; Min() throws on an empty interval list. D5 pads to five digits, so 1 and
		/// 120 give "#00001 - #00120".
		/// </summary>
		public override string GetAddressRangeDescription(bool showBitAddressIfSupported = true)
		{
			uint min = Intervals.Select(x => x.Min.Integer).Min();
			uint max = Intervals.Select(x => x.Max.Integer).Max();

			return "#" + string.Format("{0:D5}", min) + " - #" + string.Format("{0:D5}", max);
		}

		/// <summary>
		/// Prefixes the type digit for the function code, so address 7 with ReadInputRegister gives
		/// "300007". Unlisted codes, ReadAndWriteMultipleRegisters among them, give "#00007". D5 is
		/// only a minimum width, so numbers over 99999 make longer text, and addressDecimalPoint is
		/// ignored.
		/// </summary>
		public override string GetDeviceAddressDescription(uint addressInteger, uint addressDecimalPoint, ushort functionCode)
		{
			if (functionCode.Equals((ushort)ModbusFunctionCode.ReadCoils) || functionCode.Equals((ushort)ModbusFunctionCode.ForceMultipleCoil))
				return string.Format("0{0:D5}", addressInteger);
			else if (functionCode.Equals((ushort)ModbusFunctionCode.ReadDiscreteInputs))
				return string.Format("1{0:D5}", addressInteger);
			else if (functionCode.Equals((ushort)ModbusFunctionCode.ReadInputRegister))
				return string.Format("3{0:D5}", addressInteger);
			else if(functionCode.Equals((ushort)ModbusFunctionCode.ReadHoldingRegisters) || functionCode.Equals((ushort)ModbusFunctionCode.PresetMultipleRegister))
				return string.Format("4{0:D5}", addressInteger);

			return "#" + string.Format("{0:D5}", addressInteger);
		}

		public override MyResult<(uint, uint)> ConvertAddressStringToInteger(string addressInteger, string addressDecimalPoint, bool isRead)
		{
			// The length must be exactly 6, so a five-digit "40001" fails with the (0, 0) payload.
			if (addressInteger.Length != 6)
				return MyResult<(uint, uint)>.Failure(string.Empty, (0, 0));

			char headChar = addressInteger.First();
			// Reads accept all four type digits, while writes accept only 0 and 4.
			if (isRead)
			{
				//it cannot has minus sign
				if (!(headChar.Equals('0')) &&
					!headChar.Equals('1') &&
					!headChar.Equals('3') &&
					!headChar.Equals('4')
					)
					return MyResult<(uint, uint)>.Failure(string.Empty, (0, 0));
			}
			else
			{
				//it cannot has minus sign
				if (!(headChar.Equals('0')) &&
					!headChar.Equals('4'))
					return MyResult<(uint, uint)>.Failure(string.Empty, (0, 0));
			}

			uint addressD = 0;
			// The type digit is dropped before parsing, so "400012" yields address 12. Both parses
			// must succeed; a failure returns the (1, 0) payload, unlike the (0, 0) format
			// failures above.
			bool bRet = uint.TryParse(addressInteger.Substring(1), out uint addressI);
			bRet &= uint.TryParse(addressDecimalPoint, out addressD);
			if (!bRet)
				return MyResult<(uint, uint)>.Failure(string.Empty, (1, 0));

			// Debug.Assert runs only in debug builds; in other builds a nonzero decimal part is
			// returned unchanged.
			System.Diagnostics.Debug.Assert(addressD == 0);
			return MyResult<(uint, uint)>.OK((addressI, addressD));

		}
	}
}
