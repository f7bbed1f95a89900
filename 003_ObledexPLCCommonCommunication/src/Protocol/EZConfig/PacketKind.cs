namespace Obledex.PLC.Common.Communication.Protocol.EZConfig
{
    /// <summary>
    /// Operate codes of the EZConfig header: a request ("down") and its reply ("up"); a device
    /// answers an authenticate request with the same code. The EZConfig device stand-in in stubs/
    /// compiles this same file.
    /// </summary>
    public enum PacketKind : ushort
    {
        SCAN_DOWN_CMD = 1,
        SCAN_UP_CMD = 2,
        WRITE_DOWN_CMD = 3,
        WRITE_UP_CMD = 4,
        READ_DOWN_CMD = 5,
        READ_UP_CMD = 6,
        AUTHENTICATE_CMD = 7,
    }

    /// <summary>
    /// Which appended frame follows the header.
    /// </summary>
    public enum AppendedFrameIndex : ushort
    {
        BASIC = 1,
    }
}
