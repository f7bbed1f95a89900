using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.Common.Communication.ConnectorSource.UartOption
{
    // Local copy of System.IO.Ports.StopBits, to avoid directly dependency on the System.IO.Ports.dll
    public enum StopBits
    {
        /// <summary>
        /// Note the order: OnePointFive is 3, as in System.IO.Ports.
        /// </summary>
        [Display(Name = "0")]
        None         = 0,
        [Display(Name = "1")]
        One          = 1,
        [Display(Name = "2")]
        Two          = 2,
        [Display(Name = "1.5")]
        OnePointFive = 3
    }
}
