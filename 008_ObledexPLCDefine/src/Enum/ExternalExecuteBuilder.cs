/*
 * Builder choice numbered from 1, so the default value 0 names neither builder.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum ExternalExecuteBuilder
    {
        EIP_BUILDER = 1,
        ECAT_BUILDER = 2
    }
}
