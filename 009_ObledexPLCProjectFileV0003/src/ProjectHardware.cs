using Obledex.PLC.Common.Utility.Extension;
using System.ComponentModel.DataAnnotations;
using Message = Obledex.PLC.Language.Message;
using UI = Obledex.PLC.Language.UserInterface;

namespace Obledex.PLC.ProjectFile.V0003
{
    /// <summary>
    /// Standard_Modbus through AH_Series take 0 to 12 implicitly, 13 is unused, AS00SCM is fixed at
    /// 14 and the members after it count on to 19. IFD_Series, Others, Empty and DeltaRobot_General
    /// start blocks at 1000, 2000, 3000 and 4000; a member added after one of them takes the next
    /// number in that block, e.g. 1001. Inserting among the implicit members shifts every later
    /// implicit value. Standard_Modbus is 0 and so the default. Several PrimaryKeyword attributes
    /// give one member more than one keyword, e.g. AH_Series carries "AH Series", "AH500" and "AH".
    /// The keyword "AS" is on both AS_Series and AS00SCM, so "AS" alone does not single out one
    /// member. Display names here are literal text, not UserInterface resources.
    /// </summary>
    public enum DeviceType
    {
        /// <summary>
        /// Standard Modbus Device
        /// </summary>
        [Display(Name = "Standard Modbus Device")]
        [EnumExtension.PrimaryKeyword("Standard Modbus Device")]
        Standard_Modbus,

        /// <summary>
        /// DVP-ES2/EX2/SA2/SX2 Series
        /// </summary>
        [Display(Name = "DVP ES2/EX2/SA2/SX2")]
        [EnumExtension.PrimaryKeyword("DVP ES2/EX2/SA2/SX2")]
        DVP_ES2_EX2_SA2_SX2,

        /// <summary>
        /// DVP-EH3/SV2/SE Series
        /// </summary>
        [Display(Name = "DVP EH3/SV2/SE")]
        [EnumExtension.PrimaryKeyword("DVP EH3/SV2/SE")]
        DVP_EH3_SV2_SE,

        /// <summary>
        /// AH500 Series CPU500
        /// </summary>
        [Display(Name = "AH500 Series CPU500")]
        [EnumExtension.PrimaryKeyword("AH500 Series CPU500")]
        AH500_Series_CPU500,

        /// <summary>
        /// AH500 Series CPU510
        /// </summary>
        [Display(Name = "AH500 Series CPU510")]
        [EnumExtension.PrimaryKeyword("AH500 Series CPU510")]
        AH500_Series_CPU510,

        /// <summary>
        /// AH500 Series CPU520
        /// </summary>
        [Display(Name = "AH500 Series CPU520")]
        [EnumExtension.PrimaryKeyword("AH500 Series CPU520")]
        AH500_Series_CPU520,

        /// <summary>
        /// AH500 Series CPU530
        /// </summary>
        [Display(Name = "AH500 Series CPU530")]
        [EnumExtension.PrimaryKeyword("AH500 Series CPU530")]
        AH500_Series_CPU530,

        /// <summary>
        /// AH500 Series CPU511
        /// </summary>
        [Display(Name = "AH500 Series CPU511")]
        [EnumExtension.PrimaryKeyword("AH500 Series CPU511")]
        AH500_Series_CPU511,

        /// <summary>
        /// AH500 Series CPU521
        /// </summary>
        [Display(Name = "AH500 Series CPU521")]
        [EnumExtension.PrimaryKeyword("AH500 Series CPU521")]
        AH500_Series_CPU521,

        /// <summary>
        /// AH500 Series CPU531
        /// </summary>
        [Display(Name = "AH500 Series CPU531")]
        [EnumExtension.PrimaryKeyword("AH500 Series CPU531")]
        AH500_Series_CPU531,

        /// <summary>
        /// AS Series
        /// </summary>
        [Display(Name = "AS Series")]
        [EnumExtension.PrimaryKeyword("AS Series")]
        [EnumExtension.PrimaryKeyword("AS300")]
        [EnumExtension.PrimaryKeyword("AS")]
        AS_Series,

        /// <summary>
        /// AH Motion
        /// </summary>
        [Display(Name = "AH Motion")]
        [EnumExtension.PrimaryKeyword("AH Motion")]
        AH_Motion,

        /// <summary>
        /// AH Series
        /// </summary>
        [Display(Name = "AH Series")]
        [EnumExtension.PrimaryKeyword("AH Series")]
        [EnumExtension.PrimaryKeyword("AH500")]
        [EnumExtension.PrimaryKeyword("AH")]
        AH_Series,

        /// <summary>
        /// AS00SCM
        /// </summary>
        [Display(Name = "AS00SCM")]
        [EnumExtension.PrimaryKeyword("AS00SCM")]
        [EnumExtension.PrimaryKeyword("AS00SCM")]
        [EnumExtension.PrimaryKeyword("AS")]
        AS00SCM = 14,

        /// <summary>
        /// AH500 Series CPU560
        /// </summary>
        [Display(Name = "AH500 Series CPU560")]
        [EnumExtension.PrimaryKeyword("AH500 Series CPU560")]
        AH500_Series_CPU560 = 15,

        /// <summary>
        /// 15MC/50MC Series
        /// </summary>
        [Display(Name = "DVP 15MC/50MC Series")]
        [EnumExtension.PrimaryKeyword("DVP 15MC/50MC Series")]
        DVP_MC_Series,

        /// <summary>
        /// AH500 Series CPU501
        /// </summary>
        [Display(Name = "AH500 Series CPU501")]
        [EnumExtension.PrimaryKeyword("AH500 Series CPU501")]
        AH500_Series_CPU501,

        /// <summary>
        /// AS Motion
        /// </summary>
        [Display(Name = "AS Motion")]
        [EnumExtension.PrimaryKeyword("AS Motion")]
        AS_Motion,

        /// <summary>
        /// DVP-ES3 Series
        /// </summary>
        [Display(Name = "DVP-ES3 Series")]
        [EnumExtension.PrimaryKeyword("DVP-ES3 Series")]
        DVP_ES3_Series,

        /// <summary>
        /// IFD Series
        /// </summary>
        [Display(Name = "IFD Series")]
        [EnumExtension.PrimaryKeyword("IFD Series")]
        [EnumExtension.PrimaryKeyword("IFD")]
        IFD_Series = 1000,

        /// <summary>
        /// Others
        /// </summary>
        [Display(Name = "Others")]
        [EnumExtension.PrimaryKeyword("Others")]
        Others = 2000,

        /// <summary>
        /// Empty
        /// </summary>
        [Display(Name = "Empty")]
        [EnumExtension.PrimaryKeyword("Empty")]
        Empty = 3000,
        
        /// <summary>
        /// Delta Robot General
        /// </summary>
        [Display(Name = "Delta Robot")]
        [EnumExtension.PrimaryKeyword("Delta Robot")]
        DeltaRobot_General = 4000,
    }

    /// <summary>
    /// Numbered 0 to 6 in order. Keywords match member names except IO_Link, whose keyword
    /// "IO-Link" holds the hyphen an identifier cannot.
    /// </summary>
    public enum InterfaceType
    {
        /// <summary>
        /// COM interface
        /// </summary>
        [EnumExtension.PrimaryKeyword("COM")]
        COM,

        /// <summary>
        /// Ethernet interface
        /// </summary>
        [EnumExtension.PrimaryKeyword("Ethernet")]
        Ethernet,

        /// <summary>
        /// MII interface
        /// </summary>
        [EnumExtension.PrimaryKeyword("MII")]
        MII,

        /// <summary>
        /// USB interface
        /// </summary>
        [EnumExtension.PrimaryKeyword("USB")]
        USB,

        /// <summary>
        /// CAN interface
        /// </summary>
        [EnumExtension.PrimaryKeyword("CAN")]
        CAN,

        /// <summary>
        /// Function card interface
        /// </summary>
        [EnumExtension.PrimaryKeyword("FunctionCardSlot")]
        FunctionCardSlot,

        /// <summary>
        /// IO-Link interface
        /// </summary>
        [EnumExtension.PrimaryKeyword("IO-Link")]
        IO_Link
    }
}
