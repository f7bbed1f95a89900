/*
 * Address kinds for registers and coils, each carrying a plain-text display name and a primary
 * keyword through the EnumExtension attributes. The four MODBUS members at 0 to 3 and the two at
 * 100 and 101 use keywords of the form MODBUS_Fixed_FC_0xNN rather than their display text; every
 * other member's keyword equals its display name. Six members also carry an IEC alias.
 */
using Obledex.PLC.Common.Utility.Extension;

namespace Obledex.PLC.Define.Enum
{
    /// <summary>
    /// Values are explicit and not contiguous: 9 and 29 to 98 are unused. Code that loops over or
    /// range-checks these values must use the defined members rather than a numeric span.
    /// </summary>
    public enum RegisterType
    {
        /// <summary>
        /// 功能碼 1
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "MODBUS Coil Hex")]
        [EnumExtension.PrimaryKeyword("MODBUS_Fixed_FC_0x01")]
        Coil_Hex = 0,
        /// <summary>
        /// 功能碼 2
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "MODBUS Input Coil Hex")]
        [EnumExtension.PrimaryKeyword("MODBUS_Fixed_FC_0x02")]
        Input_Coil_Hex = 1,
        /// <summary>
        /// 功能碼 3
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "MODBUS Register Hex")]
        [EnumExtension.PrimaryKeyword("MODBUS_Fixed_FC_0x03")]
        Register_Hex = 2,
        /// <summary>
        /// 功能碼 4
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "MODBUS Input Register Hex")]
        [EnumExtension.PrimaryKeyword("MODBUS_Fixed_FC_0x04")]
        Input_Register_Hex = 3,
        /// <summary>
        /// Six_Digit and the single-letter kinds X, Y, M and D, up to value 8, have neither a
        /// function-code keyword nor an IEC alias.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "MODBUS 6 Digit")]
        [EnumExtension.PrimaryKeyword("MODBUS 6 Digit")]
        Six_Digit = 4,
        [System.ComponentModel.DataAnnotations.Display(Name = "X")]
        [EnumExtension.PrimaryKeyword("X")]
        X = 5,
        [System.ComponentModel.DataAnnotations.Display(Name = "Y")]
        [EnumExtension.PrimaryKeyword("Y")]
        Y = 6,
        [System.ComponentModel.DataAnnotations.Display(Name = "M")]
        [EnumExtension.PrimaryKeyword("M")]
        M = 7,
        [System.ComponentModel.DataAnnotations.Display(Name = "D")]
        [EnumExtension.PrimaryKeyword("D")]
        D = 8,
        /// <summary>
        /// X_Coil and X_Register map to the IEC 61131-3 direct-address prefixes %IX and %IW, input
        /// bit and input word; the Y pair below uses %QX and %QW for output bit and output word.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "X Coil")]
        [EnumExtension.PrimaryKeyword("X Coil")]
        [EnumExtension.IECAliasName("%IX")]
        X_Coil = 10,
        [System.ComponentModel.DataAnnotations.Display(Name = "X Register")]
        [EnumExtension.PrimaryKeyword("X Register")]
        [EnumExtension.IECAliasName("%IW")]
        X_Register = 11,
        [System.ComponentModel.DataAnnotations.Display(Name = "Y Coil")]
        [EnumExtension.PrimaryKeyword("Y Coil")]
        [EnumExtension.IECAliasName("%QX")]
        Y_Coil = 12,
        [System.ComponentModel.DataAnnotations.Display(Name = "Y Register")]
        [EnumExtension.PrimaryKeyword("Y Register")]
        [EnumExtension.IECAliasName("%QW")]
        Y_Register = 13,
        /// <summary>
        /// M_Coil, SM_Coil and SR_Register have no IEC alias, unlike the X, Y and D pairs around
        /// them.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "M Coil")]
        [EnumExtension.PrimaryKeyword("M Coil")]
        M_Coil = 14,
        [System.ComponentModel.DataAnnotations.Display(Name = "SM Coil")]
        [EnumExtension.PrimaryKeyword("SM Coil")]
        SM_Coil = 15,
        [System.ComponentModel.DataAnnotations.Display(Name = "SR Register")]
        [EnumExtension.PrimaryKeyword("SR Register")]
        SR_Register = 16,
        /// <summary>
        /// The D pair maps to the IEC memory prefixes %MX (bit) and %MW (word).
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "D Coil")]
        [EnumExtension.PrimaryKeyword("D Coil")]
        [EnumExtension.IECAliasName("%MX")]
        D_Coil = 17,
        [System.ComponentModel.DataAnnotations.Display(Name = "D Register")]
        [EnumExtension.PrimaryKeyword("D Register")]
        [EnumExtension.IECAliasName("%MW")]
        D_Register = 18,
        /// <summary>
        /// From S_Coil on, the coil and register kinds carry no IEC alias, and E_Register has no
        /// coil counterpart.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "S Coil")]
        [EnumExtension.PrimaryKeyword("S Coil")]
        S_Coil = 19,
        [System.ComponentModel.DataAnnotations.Display(Name = "T Coil")]
        [EnumExtension.PrimaryKeyword("T Coil")]
        T_Coil = 20,
        [System.ComponentModel.DataAnnotations.Display(Name = "T Register")]
        [EnumExtension.PrimaryKeyword("T Register")]
        T_Register = 21,
        [System.ComponentModel.DataAnnotations.Display(Name = "C Coil")]
        [EnumExtension.PrimaryKeyword("C Coil")]
        C_Coil = 22,
        [System.ComponentModel.DataAnnotations.Display(Name = "C Register")]
        [EnumExtension.PrimaryKeyword("C Register")]
        C_Register = 23,
        [System.ComponentModel.DataAnnotations.Display(Name = "HC Coil")]
        [EnumExtension.PrimaryKeyword("HC Coil")]
        HC_Coil = 24,
        [System.ComponentModel.DataAnnotations.Display(Name = "HC Register")]
        [EnumExtension.PrimaryKeyword("HC Register")]
        HC_Register = 25,
        [System.ComponentModel.DataAnnotations.Display(Name = "E Register")]
        [EnumExtension.PrimaryKeyword("E Register")]
        E_Register = 26,

        [System.ComponentModel.DataAnnotations.Display(Name = "L Coil")]
        [EnumExtension.PrimaryKeyword("L Coil")]
        L_Coil = 27,
        [System.ComponentModel.DataAnnotations.Display(Name = "L Register")]
        [EnumExtension.PrimaryKeyword("L Register")]
        L_Register = 28,
        /// <summary>
        /// Unknown sits at 99, apart from the others. The two members after it, at 100 and 101,
        /// correspond to MODBUS function codes 0x05 and 0x06, write single coil and write single
        /// register. Values 0 to 3 cover the read codes 0x01 to 0x04.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Unknown")]
        [EnumExtension.PrimaryKeyword("Unknown")]
        Unknown = 99,
        /// <summary>
        /// 功能碼 5
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "MODBUS Single Coil Hex")]
        [EnumExtension.PrimaryKeyword("MODBUS_Fixed_FC_0x05")]
        Single_Coil_Hex = 100,
        /// <summary>
        /// 功能碼 6
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "MODBUS Single Register Hex")]
        [EnumExtension.PrimaryKeyword("MODBUS_Fixed_FC_0x06")]
        Single_Register_Hex = 101,
    }
}
