namespace Obledex.PLC.Define.Enum
{
    using Obledex.PLC.Common.Utility.Extension;
    using System.ComponentModel.DataAnnotations;
    using static Obledex.PLC.Common.Utility.Extension.EnumExtension;
    /// <summary>
    /// 模块MachineCode
    /// </summary>
    public enum ModuleMachineCode
    {
        /// <summary>
        /// DVP-ES3
        /// </summary>
        [Display(Name = "DVP-ES3")]
        [PrimaryKeyword("0020")]
        [ProductCode("0001000002003001")]
        DVP_ES3 = 0x0020,
        /// <summary>
        /// AS00SCM-A
        /// </summary>
        [Display(Name = "AS00SCM-A")]
        [PrimaryKeyword("0401")]
        [ProductCode("0001000002000401")]
        AS00SCM_A = 0x0401,
        /// <summary>
        /// AS-F232
        /// </summary>
        [Display(Name = "AS-F232")]
        [PrimaryKeyword("0101")]
        [ProductCode("0001000002000101")]
        AS_F232 = 0x0101,
        /// <summary>
        /// AS-F422
        /// </summary>
        [Display(Name = "AS-F422")]
        [PrimaryKeyword("0102")]
        [ProductCode("0001000002000102")]
        AS_F422 = 0x0102,
        /// <summary>
        /// AS-F485
        /// </summary>
        [Display(Name = "AS-F485")]
        [PrimaryKeyword("0103")]
        [ProductCode("0001000002000103")]
        AS_F485 = 0x0103,
        /// <summary>
        /// AS-F2AD
        /// </summary>
        [Display(Name = "AS-F2AD")]
        [PrimaryKeyword("0104")]
        [ProductCode("0001000002000104")]
        AS_F2AD = 0x0104,
        /// <summary>
        /// AS-F2DA
        /// </summary>
        [Display(Name = "AS-F2DA")]
        [PrimaryKeyword("0105")]
        [ProductCode("0001000002000105")]
        AS_F2DA = 0x0105,
        /// <summary>
        /// AS-FCOPM
        /// </summary>
        [Display(Name = "AS-FCOPM")]
        [PrimaryKeyword("0106")]
        [ProductCode("0001000002000106")]
        AS_FCOPM = 0x0106,
        /// <summary>
        /// AS-FEN02
        /// </summary>
        [Display(Name = "AS-FEN02")]
        [PrimaryKeyword("0107")]
        [ProductCode("0001000002000107")]
        AS_FEN02 = 0x0107,
        /// <summary>
        /// AS-FPFN02
        /// </summary>
        [Display(Name = "AS-FPFN02")]
        [PrimaryKeyword("0108")]
        [ProductCode("0001000002000108")]
        AS_FPFN02 = 0x0108,
        /// <summary>
        /// AS-FOPC02
        /// </summary>
        [Display(Name = "AS-FOPC02")]
        [PrimaryKeyword("0109")]
        [ProductCode("0001000002000109")]
        AS_FOPC02 = 0x0109,
        /// <summary>
        /// AS- FFTP01
        /// </summary>
        [Display(Name = "AS-FFTP01")]
        [PrimaryKeyword("010A")]
        [ProductCode("000100000200010A")]
        AS_FFTP01 = 0x010A,
        /// <summary>
        /// AS-FECAT
        /// </summary>
        [Display(Name = "AS-FECAT")]
        [PrimaryKeyword("010B")]
        [ProductCode("000100000200010B")]
        AS_FECAT = 0x010B,
        /// <summary>
        /// AS332T-A
        /// </summary>
        [Display(Name = "AS332T-A")]
        [PrimaryKeyword("3000")]
        [ProductCode("0001000002000001")]
        AS332T = 0x3000,
        /// <summary>
        /// AS332P-A
        /// </summary>
        [Display(Name = "AS332P-A")]
        [PrimaryKeyword("3001")]
        [ProductCode("0001000002000002")]
        AS332P = 0x3001,
        /// <summary>
        /// AS324MT-A
        /// </summary>
        [Display(Name = "AS324MT-A")]
        [PrimaryKeyword("3002")]
        [ProductCode("0001000002000003")]
        AS324MT = 0x3002,
        /// <summary>
        /// AS320T-B
        /// </summary>
        [Display(Name = "AS320T-B")]
        [PrimaryKeyword("3003")]
        [ProductCode("0001000002000004")]
        AS320T = 0x3003,
        /// <summary>
        /// AS320P-B
        /// </summary>
        [Display(Name = "AS320P-B")]
        [PrimaryKeyword("3004")]
        [ProductCode("0001000002000005")]
        AS320P = 0x3004,
        /// <summary>
        /// AS300N-A
        /// </summary>
        [Display(Name = "AS300N-A")]
        [PrimaryKeyword("3005")]
        [ProductCode("0001000002000006")]
        AS300N = 0x3005,
        /// <summary>
        /// AS228T-A
        /// </summary>
        [Display(Name = "AS228T-A")]
        [PrimaryKeyword("3010")]
        [ProductCode("0001000002000011")]
        AS228T = 0x3010,
        /// <summary>
        /// AS228P-A
        /// </summary>
        [Display(Name = "AS228P-A")]
        [PrimaryKeyword("3011")]
        [ProductCode("0001000002000012")]
        AS228P = 0x3011,
        /// <summary>
        /// AS228R-A
        /// </summary>
        [Display(Name = "AS228R-A")]
        [PrimaryKeyword("3012")]
        [ProductCode("0001000002000013")]
        AS228R = 0x3012,
        /// <summary>
        /// AS218TX-A
        /// </summary>
        [Display(Name = "AS218TX-A")]
        [PrimaryKeyword("3013")]
        [ProductCode("0001000002000014")]
        AS218TX = 0x3013,
        /// <summary>
        /// AS218PX-A
        /// </summary>
        [Display(Name = "AS218PX-A")]
        [PrimaryKeyword("3014")]
        [ProductCode("0001000002000015")]
        AS218PX = 0x3014,
        /// <summary>
        /// AS218RX-A
        /// </summary>
        [Display(Name = "AS218RX-A")]
        [PrimaryKeyword("3015")]
        [ProductCode("0001000002000016")]
        AS218RX = 0x3015,
        /// <summary>
        /// AS132T-A
        /// </summary>
        [Display(Name = "AS132T-A")]
        [PrimaryKeyword("3020")]
        [ProductCode("0001000002000020")]
        AS132T = 0x3020,
        /// <summary>
        /// AS132P-A
        /// </summary>
        [Display(Name = "AS132P-A")]
        [PrimaryKeyword("3021")]
        [ProductCode("0001000002000021")]
        AS132P = 0x3021,
        /// <summary>
        /// AS132R-A
        /// </summary>
        [Display(Name = "AS132R-A")]
        [PrimaryKeyword("3022")]
        [ProductCode("0001000002000022")]
        AS132R = 0x3022,
        /// <summary>
        /// AS148T-A
        /// </summary>
        [Display(Name = "AS148T-A")]
        [PrimaryKeyword("3023")]
        [ProductCode("0001000002000023")]
        AS148T = 0x3023,
        /// <summary>
        /// AS148P-A
        /// </summary>
        [Display(Name = "AS148P-A")]
        [PrimaryKeyword("3024")]
        [ProductCode("0001000002000024")]
        AS148P = 0x3024,
        /// <summary>
        /// AS148R-A
        /// </summary>
        [Display(Name = "AS148R-A")]
        [PrimaryKeyword("3025")]
        [ProductCode("0001000002000025")]
        AS148R = 0x3025,
        /// <summary>
        /// AS164T-A
        /// </summary>
        [Display(Name = "AS164T-A")]
        [PrimaryKeyword("3026")]
        [ProductCode("0001000002000026")]
        AS164T = 0x3026,
        /// <summary>
        /// AS164P-A
        /// </summary>
        [Display(Name = "AS164P-A")]
        [PrimaryKeyword("3027")]
        [ProductCode("0001000002000027")]
        AS164P = 0x3027,
        /// <summary>
        /// AS164R-A
        /// </summary>
        [Display(Name = "AS164R-A")]
        [PrimaryKeyword("3028")]
        [ProductCode("0001000002000028")]
        AS164R = 0x3028,
        /// <summary>
        /// AS128TX-A
        /// </summary>
        [Display(Name = "AS128TX-A")]
        [PrimaryKeyword("3029")]
        [ProductCode("0001000002000029")]
        AS128TX = 0x3029,
        /// <summary>
        /// AS128PX-A
        /// </summary>
        [Display(Name = "AS128PX-A")]
        [PrimaryKeyword("302A")]
        [ProductCode("000100000200002A")]
        AS128PX = 0x302A,
        /// <summary>
        /// AS128RX-A
        /// </summary>
        [Display(Name = "AS128RX-A")]
        [PrimaryKeyword("302B")]
        [ProductCode("000100000200002B")]
        AS128RX = 0x302B,
        /// <summary>
        /// AS508E-A
        /// </summary>
        [Display(Name = "AS508E-A")]
        [PrimaryKeyword("3100")]
        [ProductCode("0001000002001001")]
        AS508E_A = 0x3100,
        /// <summary>
        /// AS508E-B
        /// </summary>
        [Display(Name = "AS508E-B")]
        [PrimaryKeyword("3101")]
        [ProductCode("0001000002001002")]
        AS508E_B = 0x3101,
        /// <summary>
        /// AS516E-B
        /// </summary>
        [Display(Name = "AS516E-B")]
        [PrimaryKeyword("3102")]
        [ProductCode("0001000000003102")]
        AS516E = 0x3102,
        /// <summary>
        /// AS532E
        /// </summary>
        [Display(Name = "AS532E")]
        [PrimaryKeyword("3103")]
        [ProductCode("0001000000003103")]
        AS532E = 0x3103,
        /// <summary>
        /// AS564E
        /// </summary>
        [Display(Name = "AS564E")]
        [PrimaryKeyword("3104")]
        [ProductCode("0001000000003104")]
        AS564E = 0x3104,
        /// <summary>
        /// AS532EST
        /// </summary>
        [Display(Name = "AS532EST")]
        [PrimaryKeyword("3105")]
        [ProductCode("0001000000003105")]
        AS532EST = 0x3105,
        /// <summary>
        /// AS564EST
        /// </summary>
        [Display(Name = "AS564EST")]
        [PrimaryKeyword("3106")]
        [ProductCode("0001000000003106")]
        AS564EST = 0x3106,
        /// <summary>
        /// AS524C-A
        /// </summary>
        [Display(Name = "AS524C-A")]
        [PrimaryKeyword("3110")]
        [ProductCode("0001000000003110")]
        AS524C_A = 0x3110,
        /// <summary>
        /// AS524C-B
        /// </summary>
        [Display(Name = "AS524C-B")]
        [PrimaryKeyword("3111")]
        [ProductCode("0001000000003111")]
        AS524C_B = 0x3111,
        /// <summary>
        /// AS02LC-A
        /// </summary>
        [Display(Name = "AS02LC-A")]
        [PrimaryKeyword("0320")]
        [ProductCode("0001000002000320")]
        AS02LC = 0x0320,
        /// <summary>
        /// AS00SCM-A
        /// </summary>
        [Display(Name = "AS00SCM-A")]
        [PrimaryKeyword("0401")]
        [ProductCode("0001000002000401")]
        AS00SCM = 0x0401,
        /// <summary>
        /// AS04SIL-A
        /// </summary>
        [Display(Name = "AS04SIL-A")]
        [PrimaryKeyword("0403")]
        [ProductCode("0001000002000403")]
        AS04SIL = 0x0403,
        /// <summary>
        /// AS02PU-A
        /// </summary>
        [Display(Name = "AS02PU-A")]
        [PrimaryKeyword("0501")]
        [ProductCode("0001000002000501")]
        AS02PU = 0x0501,
        /// <summary>
        /// AS04PU-A
        /// </summary>
        [Display(Name = "AS04PU-A")]
        [PrimaryKeyword("0502")]
        [ProductCode("0001000002000502")]
        AS04PU = 0x0502,
        /// <summary>
        /// AS02HC-A
        /// </summary>
        [Display(Name = "AS02HC-A")]
        [PrimaryKeyword("0505")]
        [ProductCode("0001000002000505")]
        AS02HC = 0x0505,
        /// <summary>
        /// AH10EN-5A
        /// </summary>
        [Display(Name = "AH10EN-5A")]
        [PrimaryKeyword("5881")]
        [ProductCode("0001000000005881")]
        AH10EN = 0x5881,
        /// <summary>
        /// AH15EN-5A
        /// </summary>
        [Display(Name = "AH15EN-5A")]
        [PrimaryKeyword("5882")]
        [ProductCode("0001000000005882")]
        AH15EN = 0x5882,
        /// <summary>
        /// AH10SCM-5A
        /// </summary>
        [Display(Name = "AH10SCM-5A")]
        [PrimaryKeyword("5841")]
        [ProductCode("0001000000005841")]
        AH10SCM = 0x5841,
        /// <summary>
        /// AH15SCM-5A
        /// </summary>
        [Display(Name = "AH15SCM-5A")]
        [PrimaryKeyword("5842")]
        [ProductCode("0001000000005842")]
        AH15SCM = 0x5842,
        /// <summary>
        /// AH10EMC-5A
        /// </summary>
        [Display(Name = "AH10EMC-5A")]
        [PrimaryKeyword("60C3")]
        [ProductCode("00010000000060C3")]
        AH10EMC = 0x60C3,
        /// <summary>
        /// AH08EMC-5A
        /// </summary>
        [Display(Name = "AH08EMC-5A")]
        [PrimaryKeyword("60C4")]
        [ProductCode("00010000000060C4")]
        AH08EMC = 0x60C4,
        /// <summary>
        /// AH20EMC
        /// </summary>
        [Display(Name = "AH20EMC-5A")]
        [PrimaryKeyword("60C5")]
        [ProductCode("00010000000060C5")]
        AH20EMC = 0x60C5,
        /// <summary>
        /// CDA-J
        /// </summary>
        [Display(Name = "CDA-J")]
        [PrimaryKeyword("A00B")]
        [ProductCode("0001000002004001")]
        CDA_J = 0xA00B,
        /// <summary>
        /// AHCPU530-RS2
        /// </summary>
        [Display(Name = "AHCPU530-RS2")]
        [PrimaryKeyword("E000")]
        [ProductCode("000100000000E000")]
        AHCPU530RS2 = 0xE000,
        /// <summary>
        /// AHCPU530-EN
        /// </summary>
        [Display(Name = "AHCPU530-EN")]
        [PrimaryKeyword("E001")]
        [ProductCode("000100000000E001")]
        AHCPU530EN = 0xE001,
        /// <summary>
        /// AHCPU520-RS2
        /// </summary>
        [Display(Name = "AHCPU520-RS2")]
        [PrimaryKeyword("E002")]
        [ProductCode("000100000000E002")]
        AHCPU520RS2 = 0xE002,
        /// <summary>
        /// AHCPU520-EN
        /// </summary>
        [Display(Name = "AHCPU520-EN")]
        [PrimaryKeyword("E003")]
        [ProductCode("000100000000E003")]
        AHCPU520EN = 0xE003,
        /// <summary>
        /// AHCPU510-RS2
        /// </summary>
        [Display(Name = "AHCPU510-RS2")]
        [PrimaryKeyword("E004")]
        [ProductCode("000100000000E004")]
        AHCPU510RS2 = 0xE004,
        /// <summary>
        /// AHCPU510-EN
        /// </summary>
        [Display(Name = "AHCPU510-EN")]
        [PrimaryKeyword("E005")]
        [ProductCode("000100000000E005")]
        AHCPU510EN = 0xE005,
        /// <summary>
        /// AHCPU500-RS2
        /// </summary>
        [Display(Name = "AHCPU500-RS2")]
        [PrimaryKeyword("E006")]
        [ProductCode("000100000000E006")]
        AHCPU500RS2 = 0xE006,
        /// <summary>
        /// AHCPU500-EN
        /// </summary>
        [Display(Name = "AHCPU500-EN")]
        [PrimaryKeyword("E007")]
        [ProductCode("000100000000E007")]
        AHCPU500EN = 0xE007,

        /// <summary>
        /// AHCPU501-RS2
        /// </summary>
        [Display(Name = "AHCPU501-RS2")]
        [PrimaryKeyword("E008")]
        [ProductCode("000100000000E008")]
        AHCPU501RS2 = 0xE008,
        /// <summary>
        /// AHCPU511-RS2
        /// </summary>
        [Display(Name = "AHCPU511-RS2")]
        [PrimaryKeyword("E009")]
        [ProductCode("000100000000E009")]
        AHCPU511RS2 = 0xE009,
        /// <summary>
        /// AHCPU501-EN
        /// </summary>
        [Display(Name = "AHCPU501-EN")]
        [PrimaryKeyword("E00A")]
        [ProductCode("000100000000E00A")]
        AHCPU501EN = 0xE00A,
        /// <summary>
        /// AHCPU511-EN
        /// </summary>
        [Display(Name = "AHCPU511-EN")]
        [PrimaryKeyword("E00B")]
        [ProductCode("000100000000E00B")]
        AHCPU511EN = 0xE00B,
        /// <summary>
        /// AHCPU521-EN
        /// </summary>
        [Display(Name = "AHCPU521-EN")]
        [PrimaryKeyword("E00C")]
        [ProductCode("000100000000E00C")]
        AHCPU521EN = 0xE00C,
        /// <summary>
        /// AHCPU531-EN
        /// </summary>
        [Display(Name = "AHCPU531-EN")]
        [PrimaryKeyword("E00D")]
        [ProductCode("000100000000E00D")]
        AHCPU531EN = 0xE00D,
        /// <summary>
        /// AHCPU560-EN2
        /// </summary>
        [Display(Name = "AHCPU560-EN2")]
        [PrimaryKeyword("E00E")]
        [ProductCode("000100000000E00E")]
        AHCPU560EN2 = 0xE00E,
        /// <summary>
        /// AHCPU521-RS2
        /// </summary>
        [Display(Name = "AHCPU521-RS2")]
        [PrimaryKeyword("E00F")]
        [ProductCode("000100000000E00F")]
        AHCPU521RS2 = 0xE00F,
        /// <summary>
        /// AHCPU531-RS2
        /// </summary>
        [Display(Name = "AHCPU531-RS2")]
        [PrimaryKeyword("E010")]
        [ProductCode("000100000000E010")]
        AHCPU531RS2 = 0xE010,
        /// <summary>
        /// AHCPU521-DNP
        /// </summary>
        [Display(Name = "AHCPU521-DNP")]
        [PrimaryKeyword("E011")]
        [ProductCode("000100000000E011")]
        AHCPU521DNP = 0xE011,
        /// <summary>
        /// AH10DNET-5A
        /// </summary>
        [Display(Name = "AH10DNET-5A")]
        [PrimaryKeyword("58C1")]
        [ProductCode("00010000000058C1")]
        AH10DNET5A = 0x58C1,
        /// <summary>
        /// AH10COPM-5A
        /// </summary>
        [Display(Name = "AH10COPM-5A")]
        [PrimaryKeyword("5901")]
        [ProductCode("0001000000005901")]
        AH10COPM5A = 0x5901,
    }
}
