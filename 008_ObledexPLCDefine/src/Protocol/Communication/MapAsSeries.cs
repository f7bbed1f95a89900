/*
 * Reports whether a module id string exactly equals the primary keyword of
 * ModuleMachineCode.AS00SCM_A; any other value gives false.
 */
#region namespace reference
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Define.Enum;
#endregion namespace reference

namespace Obledex.PLC.Define.Protocol.Communication
{
	public static class MapAsSeries
	{
		public static bool IsModuleIdSupportFunctionCardBox(string moduleId)
		{
			string str_AS00SCM_A = ((ModuleMachineCode.AS00SCM_A).GetPrimaryKeyword());
			if (moduleId == str_AS00SCM_A)
				return true;

			return false;
		}
	}
}
