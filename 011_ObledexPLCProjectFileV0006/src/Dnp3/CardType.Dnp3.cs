/*
 * Enumerations for remote data points, with Display labels where a name is shown to the user.
 */
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006.Dnp3
{
    public enum DataPointDataType
    {
        /// <summary>
        /// None sits at -1, so default(DataPointDataType) is Bit, not None.
        /// </summary>
        None = -1,
        Bit = 0,
        Analog = 1,
    }

    /// <summary>
    /// Even values are inputs and the next odd value is the matching output, so value &amp; 1 is 1
    /// for outputs: Analog32FloatOutput is 9.
    /// </summary>
    public enum RemoteDataType
    {
        [Display(Name = "Bit Input")]
        BitInput = 0,
        [Display(Name = "Bit Output")]
        BitOutput = 1,
        [Display(Name = "Analog 16 Integer Input")]
        Analog16IntegerInput = 2,
        [Display(Name = "Analog 16 Integer Output")]
        Analog16IntegerOutput = 3,
        [Display(Name = "Analog 32 Integer Input")]
        Analog32IntegerInput = 4,
        [Display(Name = "Analog 32 Integer Output")]
        Analog32IntegerOutput = 5,
        [Display(Name = "Analog 16 Float Input")]
        Analog16FloatInput = 6,
        [Display(Name = "Analog 16 Float Output")]
        Analog16FloatOutput = 7,
        [Display(Name = "Analog 32 Float Input")]
        Analog32FloatInput = 8,
        [Display(Name = "Analog 32 Float Output")]
        Analog32FloatOutput = 9,
    }

    /// <summary>
    /// Bit 0 marks a flag and bit 1 marks a time, so ValueWithFlagAndTime (3) equals ValueWithFlag
    /// | ValueWithTime.
    /// </summary>
    public enum RemoteDataFormat
    {
        [Display(Name = "Value Only")]
        ValueOnly = 0,
        [Display(Name = "Value With Flag")]
        ValueWithFlag = 1,
        [Display(Name = "Value With Time")]
        ValueWithTime = 2,
        [Display(Name = "Value With Flag and Time")]
        ValueWithFlagAndTime = 3,
    }
}
