using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.Common.Communication.ConnectorSource.UartOption
{
    /// <summary>
    ///     Stop 的摘要描述
    /// </summary>
    public enum StopBits
    {
        /// <summary>
        /// No Stop Bits.
        /// </summary>
        [Display(Name = "0")]
        None,

        /// <summary>
        /// One Stop Bit.
        /// </summary>
        [Display(Name = "1")]
        One,

        /// <summary>
        /// Two Stop Bits.
        /// </summary>
        [Display(Name = "2")]
        Two,

        /// <summary>
        /// 1.5 Stop Bits.
        /// </summary>
        [Display(Name = "1.5")]
        OnePointFive
    }
}
