namespace Obledex.PLC.Common.Communication.Connector
{
    /// <summary>
    /// Function codes of the communication-manager frame (u16, big-endian, first on the wire).
    /// The comm-manager stand-in in stubs/ compiles this same file.
    /// </summary>
    public enum FCNCode : ushort
    {
        READ_WRITE = 0x0001,
        NOTIFY_OPEN = 0x0002,
        TIMEOUT = 0x0003,
    }
}
