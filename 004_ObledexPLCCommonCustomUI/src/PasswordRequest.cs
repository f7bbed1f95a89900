/*
 * Password request kinds; Ask is the zero value, so it is the default.
 */
namespace Obledex.PLC.Common.CustomUI
{
    public enum PasswordRequest
    {
        Ask,
        Change
    }
}
