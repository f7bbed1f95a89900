namespace Obledex.PLC.Define.Enum
{
    /// <summary>
    /// The trailing comments give the status colour shown in the UI.
    /// </summary>
    public enum IOLinkPortOnlineStatus
    {
        NoDefinition = 0, //Gray
        MasterError = 1, //Orange
        Warning = 2, //orange
        Error = 3, //Red
        Normal = 4 //Green
    }
}
