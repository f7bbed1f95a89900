namespace Obledex.PLC.Common.Communication.ConnectorSource.UartOption
{
    // Local copy of System.IO.Ports.StopBits, to avoid directly dependency on the System.IO.Ports.dll
    public enum StopBits
    {
        /// <summary>
        /// Note the order: OnePointFive is 3, as in System.IO.Ports.
        /// </summary>
        None         = 0,
        One          = 1,
        Two          = 2,
        OnePointFive = 3
    }
}
