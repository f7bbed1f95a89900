/*
 * Three item kinds with implicit values 0 to 2: input, output, text-only.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum NormalExchangeAreaItem
    {
        Input,
        Output,
        TextOnly
    }
}
