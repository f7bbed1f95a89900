namespace Obledex.PLC.Common.Utility
{
    /// <summary>
    /// Order of the bytes of a multi-byte value: BigEndian puts the most significant byte first
    /// (an IP address in dotted order), LittleEndian puts it last.
    /// </summary>
    public enum ByteOrder
    {
        LittleEndian,
        BigEndian,
    }
}
