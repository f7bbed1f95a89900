/*
 * Password format choices; AllowAll is the zero value, so it is the default.
 */
namespace Obledex.PLC.Common.CustomUI
{
    public enum PasswordFormat
    {
        AllowAll,
        WindowsPasswordWhiteList
    }
}
