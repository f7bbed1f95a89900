namespace PingTest
{
    /// <summary>
    /// One pinged address: whether it answered, its host and MAC address, the order it arrived
    /// in, and the address as a number for sorting.
    /// </summary>
    public class ResultInfo
    {
        public bool Succeeed { get; set; }
        public string IPAddress { get; set; }
        public string HostName { get; set; }
        public string MACAddress { get; set; }
        public int sortNum { get; set; }
        public uint uintIPAddress { get; set; }
    }
}
