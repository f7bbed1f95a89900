/*
 * Treats only the module at bid 1, sid 0 as the main module.
 */
namespace Obledex.PLC.Define.Protocol.HWCONFIG
{
    public static class ModuleUtility
    {
        public static bool IsMainModule(int bid, int sid)
        {
            return (bid == 1 && sid == 0);
        }
    }
}
