/*
 * UART parity choices. Each Display name is the member's lowercase initial, for use as a
 * one-letter code.
 */
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.Common.Communication.ConnectorSource.UartOption
{
    /// <summary>
    ///     Parity 的摘要描述
    /// </summary>
    public enum Parity
    {
        [Display(Name = "n")]
        None,

        [Display(Name = "o")]
        Odd,

        [Display(Name = "e")]
        Even,

        [Display(Name = "m")]
        Mark,

        [Display(Name = "s")]    
        Space,
    }
}
