/*
 * Classifies EDS identifier strings by character position. Most checks cut the first 12 characters
 * and compare them to EdsModule primary keywords. The vendor and device-type checks read fixed
 * 4-character fields at offsets 0 and 4, and IsAh10EnV2Dot1 also reads an 8-character field at
 * offset 12. The methods share no state. Substring throws for a null id or one shorter than the
 * span it reads, so most checks need at least 12 characters.
 */
#region namespace reference
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Define.Enum;
#endregion namespace reference

namespace Obledex.PLC.Define.Protocol.Communication
{
	public static class MapEds
	{
		/// <summary>
		/// Reassigning edsId keeps only the 12-character product part, so trailing characters such
		/// as the version field do not affect the match.
		/// </summary>
		public static bool IsAh5x1Series(string edsId)
		{
			edsId = edsId.Substring(0, 12);

			string str_AHCPU501_EN = ((EdsModule.AHCPU501_EN).GetPrimaryKeyword());
			string str_AHCPU511_EN = ((EdsModule.AHCPU511_EN).GetPrimaryKeyword());
			string str_AHCPU521_EN = ((EdsModule.AHCPU521_EN).GetPrimaryKeyword());
			string str_AHCPU531_EN = ((EdsModule.AHCPU531_EN).GetPrimaryKeyword());

			// The 560 keyword counts as part of the 5x1 series for this check.
			string str_AHCPU560_EN_2 = ((EdsModule.AHCPU560_EN2).GetPrimaryKeyword());

			if (edsId == str_AHCPU501_EN || edsId == str_AHCPU511_EN || edsId == str_AHCPU521_EN || edsId == str_AHCPU531_EN || edsId == str_AHCPU560_EN_2)
				return true;

			return false;
		}

		/// <summary>
		/// Besides the individual models, the generic AS300_Series keyword is accepted, so both a
		/// series id and a model id match.
		/// </summary>
		public static bool IsAs300Series(string edsId)
		{
			edsId = edsId.Substring(0, 12);

			string str_AS300N = ((EdsModule.AS300N).GetPrimaryKeyword());
			string str_AS320P = ((EdsModule.AS320P).GetPrimaryKeyword());
			string str_AS320T = ((EdsModule.AS320T).GetPrimaryKeyword());
			string str_AS324MT = ((EdsModule.AS324MT).GetPrimaryKeyword());
			string str_AS332P = ((EdsModule.AS332P).GetPrimaryKeyword());
			string str_AS332T = ((EdsModule.AS332T).GetPrimaryKeyword());
			string str_AS300_Series = ((EdsModule.AS300_Series).GetPrimaryKeyword());
			if (edsId == str_AS300N || edsId == str_AS320P || edsId == str_AS320T || edsId == str_AS324MT ||
				edsId == str_AS332P || edsId == str_AS332T || edsId == str_AS300_Series)
				return true;

			return false;
		}
		/// <summary>
		/// Unlike the 300 and 200 checks, no generic series keyword is listed, so only the twelve
		/// listed models match.
		/// </summary>
		public static bool IsAs100Series(string edsId)
		{
			edsId = edsId.Substring(0, 12);

			string str_AS128PX = ((EdsModule.AS128PX).GetPrimaryKeyword());
			string str_AS128RX = ((EdsModule.AS128RX).GetPrimaryKeyword());
			string str_AS132T = ((EdsModule.AS132T).GetPrimaryKeyword());
			string str_AS132P = ((EdsModule.AS132P).GetPrimaryKeyword());
			string str_AS132R = ((EdsModule.AS132R).GetPrimaryKeyword());
			string str_AS148T = ((EdsModule.AS148T).GetPrimaryKeyword());
			string str_AS148P = ((EdsModule.AS148P).GetPrimaryKeyword());
			string str_AS148R = ((EdsModule.AS148R).GetPrimaryKeyword());
			string str_AS164T = ((EdsModule.AS164T).GetPrimaryKeyword());
			string str_AS164P = ((EdsModule.AS164P).GetPrimaryKeyword());
			string str_AS164R = ((EdsModule.AS164R).GetPrimaryKeyword());
			string str_AS128TX = ((EdsModule.AS128TX).GetPrimaryKeyword());
			
			if (edsId == str_AS128PX || edsId == str_AS128RX || edsId == str_AS132T || edsId == str_AS132P ||
				edsId == str_AS132R || edsId == str_AS148T || edsId == str_AS148P || edsId == str_AS148R ||
				edsId == str_AS164T || edsId == str_AS164P || edsId == str_AS164R || edsId == str_AS128TX )
				return true;

			return false;
		}

		/// <summary>
		/// As in the 300 check, the generic AS200_Series keyword matches alongside the six model
		/// keywords.
		/// </summary>
		public static bool IsAs200Series(string edsId)
		{
			edsId = edsId.Substring(0, 12);

			string str_AS200_Series = ((EdsModule.AS200_Series).GetPrimaryKeyword());
			string str_AS218PX = ((EdsModule.AS218PX).GetPrimaryKeyword());
			string str_AS218RX = ((EdsModule.AS218RX).GetPrimaryKeyword());
			string str_AS218TX = ((EdsModule.AS218TX).GetPrimaryKeyword());
			string str_AS228P = ((EdsModule.AS228P).GetPrimaryKeyword());
			string str_AS228R = ((EdsModule.AS228R).GetPrimaryKeyword());
			string str_AS228T = ((EdsModule.AS228T).GetPrimaryKeyword());

			if (edsId == str_AS200_Series || edsId == str_AS218PX || edsId == str_AS218RX || edsId == str_AS218TX ||
				edsId == str_AS228P || edsId == str_AS228R || edsId == str_AS228T)
				return true;

			return false;
		}
		public static bool IsAs500Series(string edsId)
		{
			edsId = edsId.Substring(0, 12);
			string str_AS516E_B = ((EdsModule.AS516E_B).GetPrimaryKeyword());
			string str_AS524C_B = ((EdsModule.AS524C_B).GetPrimaryKeyword());
			if (edsId == str_AS516E_B || edsId == str_AS524C_B)
				return true;

			return false;
		}
		public static bool IsDvpMcSeries(string edsId)
		{
			edsId = edsId.Substring(0, 12);
			string str_DVP15MC11T = ((EdsModule.DVP15MC11T).GetPrimaryKeyword());
			string str_DVP15MC11T_06 = ((EdsModule.DVP15MC11T_06).GetPrimaryKeyword());
			string str_DVP50MC11T = ((EdsModule.DVP50MC11T).GetPrimaryKeyword());
			string str_DVP50MC11T_06 = ((EdsModule.DVP50MC11T_06).GetPrimaryKeyword());
			if (edsId == str_DVP15MC11T || edsId == str_DVP15MC11T_06 || edsId == str_DVP50MC11T || edsId == str_DVP50MC11T_06)
				return true;

			return false;
		}

		/// <summary>
		/// Only the product part is compared, so any version of this module passes; IsAh10EnV2Dot1
		/// narrows the match to one version.
		/// </summary>
		public static bool IsAh10En(string edsId)
		{
			edsId = edsId.Substring(0, 12);
			string str_AH10EN_5A = ((EdsModule.AH10EN_5A).GetPrimaryKeyword());
			if (edsId == str_AH10EN_5A)
				return true;

			return false;
		}

		/// <summary>
		/// The product is checked first, so the version Substring runs, and needs 20 characters,
		/// only on a match; for example, a 12-character id of another product returns false without
		/// throwing.
		/// </summary>
		public static bool IsAh10EnV2Dot1(string edsId)
		{
			string productCode = edsId.Substring(0, 12);
			string str_AH10EN_5A = ((EdsModule.AH10EN_5A).GetPrimaryKeyword());
			if (productCode == str_AH10EN_5A)
			{
				// Characters 12 to 19 are the version field; only an exact match with the literal
				// counts, and any other version gives false.
				string versionCode = edsId.Substring(12, 8);
				if (versionCode == "00020001")
					return true;

				return false;
			}

			return false;
		}


		public static bool IsAsRtu(string edsId)
		{
			edsId = edsId.Substring(0, 12);

			string str_AS00SCM_RTU = ((EdsModule.AS00SCM_RTU).GetPrimaryKeyword());
			if (edsId == str_AS00SCM_RTU)
				return true;

			return false;
		}

		public static bool IsAhRtu(string edsId)
		{
			edsId = edsId.Substring(0, 12);

			string str_AH_RTU_ETH_N_5A = ((EdsModule.AHRTU_ETHN_5A).GetPrimaryKeyword());
			if (edsId == str_AH_RTU_ETH_N_5A)
				return true;

			return false;
		}

		public static bool IsAh10Emc(string edsId)
		{
			edsId = edsId.Substring(0, 12);
			string str_AH10EMC_5A = ((EdsModule.AH10EMC_5A).GetPrimaryKeyword());
			if (edsId == str_AH10EMC_5A)
				return true;

			return false;
		}

		public static bool IsDvpEs3(string edsId)
		{
			edsId = edsId.Substring(0, 12);
			string str_DVP_ES3 = ((EdsModule.DVP_ES3).GetPrimaryKeyword());
			if (edsId == str_DVP_ES3)
				return true;

			return false;
		}

		public static bool IsCdaJ(string edsId)
		{			
			edsId = edsId.Substring(0, 12);
			string str_CDA_J = ((EdsModule.CDA_J).GetPrimaryKeyword());
			if (edsId == str_CDA_J)
				return true;

			return false;
		}

		/// <summary>
		/// Reads only the first 4 characters, so an id needs just 4 characters here; the literal is
		/// compared exactly and case-sensitively.
		/// </summary>
		public static bool IsObledex(string edsId)
		{
			string obledexStr = edsId.Substring(0, 4);
			if (obledexStr == "031F")
				return true;

			return false;
		}

		/// <summary>
		/// Reads characters 4 to 7, so the id needs at least 8 characters; IsCommunicationsAdapter
		/// reads the same field, so one id can satisfy at most one of the two.
		/// </summary>
		public static bool IsPLC(string edsId)
		{
			string plcStr = edsId.Substring(4, 4);
			if (plcStr == "000E")
				return true;

			return false;
		}

		public static bool IsCommunicationsAdapter(string edsId)
		{
			string commStr = edsId.Substring(4, 4);
			if (commStr == "000C")
				return true;

			return false;
		}

		public static bool IsAsCpuWithAsFen02(string edsId)
		{
			edsId = edsId.Substring(0, 12);

			string str_ASCPU_AS_FEN02 = ((EdsModule.ASCPU_AS_FEN02).GetPrimaryKeyword());
			if (edsId == str_ASCPU_AS_FEN02)
				return true;

			return false;
		}
	}
}
