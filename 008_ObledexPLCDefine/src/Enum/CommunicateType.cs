/*
 * Communication kinds 0 to 6; NotDefine is 0, the default value.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum CommunicateType
    {
        NotDefine = 0,
        General = 1,
        DataExchange = 2,
        ParamBackup = 3,
        IoLink = 4,
        Upload = 5,
        Scan = 6
    }
}
