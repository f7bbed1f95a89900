/*
 * Each member's numeric value equals the rate it names, and its Display name is that number as
 * text. Casting 9600 gives Baudrate9600, while a rate outside the thirteen listed casts to an
 * unnamed value.
 */
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.Define.Enum
{
    public enum BaudrateType
    {
        [Display(Name = "4800")]
        Baudrate4800 = 4800,
        [Display(Name = "7200")]
        Baudrate7200 = 7200,
        [Display(Name = "9600")]
        Baudrate9600 = 9600,
        [Display(Name = "14400")]
        Baudrate14400 = 14400,
        [Display(Name = "19200")]
        Baudrate19200 = 19200,
        [Display(Name = "38400")]
        Baudrate38400 = 38400,
        [Display(Name = "57600")]
        Baudrate57600 = 57600,
        [Display(Name = "76800")]
        Baudrate76800 = 76800,
        [Display(Name = "115200")]
        Baudrate115200 = 115200,
        [Display(Name = "128000")]
        Baudrate128000 = 128000,
        [Display(Name = "230400")]
        Baudrate230400 = 230400,
        [Display(Name = "460800")]
        Baudrate460800 = 460800,
        [Display(Name = "921600")]
        Baudrate921600 = 921600
    }
}
