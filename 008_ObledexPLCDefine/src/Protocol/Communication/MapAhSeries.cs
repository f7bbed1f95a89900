/*
 * Classifies AH-series hardware. Module id strings are matched against ModuleMachineCode primary
 * keywords, 16-bit codes against fixed code sets, and rack ids are mapped to redundancy and slot
 * counts. Every method is a stateless lookup, so they can be called in any order. Unlisted inputs
 * give false or 0 rather than an exception.
 */
#region namespace reference
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Define.Enum;
#endregion namespace reference

namespace Obledex.PLC.Define.Protocol.Communication
{
	public static class MapAhSeries
	{
		/// <summary>
		/// The keywords are rebuilt on every call, and the comparison uses exact, case-sensitive
		/// string equality.
		/// </summary>
		public static bool IsModuleIdSupportRedundantMode(string moduleId)
		{
			string str_AH10EN = ((ModuleMachineCode.AH10EN).GetPrimaryKeyword());
			string str_AH15EN = ((ModuleMachineCode.AH15EN).GetPrimaryKeyword());
			string str_AH10SCM = ((ModuleMachineCode.AH10SCM).GetPrimaryKeyword());
			string str_AH15SCM = ((ModuleMachineCode.AH15SCM).GetPrimaryKeyword());

			if (moduleId == str_AH10EN || moduleId == str_AH15EN
				|| moduleId == str_AH10SCM || moduleId == str_AH15SCM)
				return true;

			return false;
		}

		/// <summary>
		/// Main racks count ids 5 to 7 as redundant, other racks only 5 and 6; for example, rackId
		/// 7 gives true for a main rack and false otherwise.
		/// </summary>
		public static bool IsRedundantRack(bool isMainRack, int rackId)
		{
			if (isMainRack)
			{
				switch (rackId)
				{
					case 5:
					case 6:
					case 7:
						return true;
					default:
						break;
				}
				return false;
			}
			else
			{
				switch (rackId)
				{
					case 5:
					case 6:
						return true;
					default:
						break;
				}
				return false;
			}
		}

		public static bool IsAhEmc(ushort code)
		{
			switch (code)
			{
				case 0x60C3:
				case 0x60C4:
				case 0x60C5:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// The 5x0 set (0xE000 to 0xE007) and the 5x1 set don't overlap, and 0xE00E falls in
		/// neither; IsAh560 matches that code instead.
		/// </summary>
		public static bool IsAh5x0(ushort code)
		{
			switch (code)
			{
				case 0xE000:
				case 0xE001:
				case 0xE002:
				case 0xE003:
				case 0xE004:
				case 0xE005:
				case 0xE006:
				case 0xE007:
					return true;
				default:
					return false;
			}
		}

		public static bool IsAh5x1(ushort code)
		{
			switch (code)
			{
				case 0xE008:
				case 0xE009:
				case 0xE00A:
				case 0xE00B:
				case 0xE00C:
				case 0xE00D:
				case 0xE00F:
				case 0xE010:
				case 0xE011:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// The codes here are the odd members of the IsAh5x0 set and IsAh5x0RS2 takes the even
		/// ones, so the two split that set exactly.
		/// </summary>
		public static bool IsAh5x0EN(ushort code)
		{
			switch (code)
			{
				case 0xe001:
				case 0xe003:
				case 0xe005:
				case 0xe007:
					return true;
				default:
					return false;
			}
		}
		public static bool IsAh5x0RS2(ushort code)
		{
			switch (code)
			{
				case 0xe000:
				case 0xe002:
				case 0xe004:
				case 0xe006:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Together with IsAh5x1RS2 this splits the IsAh5x1 set exactly; 0xE011 is also the single
		/// code IAh521dnp matches.
		/// </summary>
		public static bool IsAh5x1EN(ushort code)
		{
			switch (code)
			{
				case 0xE00A:
				case 0xE00B:
				case 0xE00C:
				case 0xE00D:
				case 0xE011:
					return true;
				default:
					return false;
			}
		}
		public static bool IsAh5x1RS2(ushort code)
		{
			switch (code)
			{
				case 0xE008:
				case 0xE009:
				case 0xE00F:
				case 0xE010:
					return true;
				default:
					return false;
			}
		}

		public static bool IsAh560(ushort code)
		{
			switch (code)
			{
				case 0xE00E:
					return true;
				default:
					return false;
			}
		}

		public static bool IAh521dnp(ushort code)
		{
			switch (code)
			{
				case 0xE011:
					return true;
				default:
					return false;
			}
		}
		/// <summary>
		/// For non-EMC main racks, 0 gives 12, 1 or 5 gives 8, 2 or 6 gives 6, and 3 or 7 gives 4.
		/// For non-EMC other racks, 1 or 5 gives 8 and 2 or 6 gives 6. EMC ignores isMainRack: 3
		/// gives 0, 4 gives 3, 5 gives 5 and 6 gives 7.
		/// </summary>
		public static int GetSlotNumber(bool isAhEmc, bool isMainRack, int rackId)
		{
			if (!isAhEmc)
			{
				if (isMainRack == true)
				{
					switch (rackId)
					{
						case 0:
							return 12;
						case 1:
						case 5:
							return 8;
						case 2:
						case 6:
							return 6;
						case 3:
						case 7:
							return 4;
						default:
							break;
					}
				}
				else
				{
					switch (rackId)
					{
						case 1:
						case 5:
							return 8;
						case 2:
						case 6:
							return 6;
						default:
							break;
					}
				}
			}
			else
			{
				switch (rackId)
				{
					case 3:
						return 0;
					case 4:
						return 3;
					case 5:
						return 5;
					case 6:
						return 7;
					default:
						break;
				}
			}
			// Unlisted combinations fall through to 0, for example rackId 0 on a non-main rack;
			// EMC rack 3 also returns 0, so the result alone does not separate the two.
			return 0;
		}
	}
}
