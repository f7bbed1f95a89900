/*
 * Four popup-menu parent values, 0 to 3, one per tree or view.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum PopupMenuParent
    {
        ProjectTree = 0,
        ProductTree = 1,
        NetworkView = 2,
        DeviceView = 3
    }
}
