/*
 * Row contract pairing a setting kind with an untyped current value and default value.
 */
using Obledex.PLC.Define.Enum;

namespace Obledex.PLC.Define.Project
{
    public interface IGeneralRow
    {
        EnvironmentSettingGeneralInfo TypeName { get; set; }
        object Value { get; set; }
        object DefaultValue { get; set; }
    }
}
