/*
 * Five kinds numbered 0 to 4 in declaration order; TextEdit is the default.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum ControlType { TextEdit, CheckBox, Combobox, ButtonEdit, TextEditReadOnly }
}
