/*
 * Classifies each RemoteDataType member along two independent axes: whether it carries a bit or an
 * analog value, and whether it is an input or an output. Neither switch has a default arm, so any
 * value not listed, such as an integer cast to the enum with no matching member, reaches the
 * ArgumentOutOfRangeException after the switch.
 */
using System;
using Obledex.PLC.ProjectFile.V0006.Dnp3;

namespace Obledex.PLC.ProjectFile.V0008.Dnp3
{
    public static class DataPointTypeExtension
    {
        /// <summary>
        /// Collapses the ten listed members into two kinds: both bit members give Bit, and all
        /// eight analog members give Analog. The 16/32 width, the integer/float choice and the
        /// direction are all discarded, so Analog16FloatInput and Analog32IntegerOutput give the
        /// same result.
        /// </summary>
        public static DataPointDataType GetDataType(this RemoteDataType t)
        {
            switch (t)
            {
                case RemoteDataType.BitInput:
                case RemoteDataType.BitOutput:
                    return DataPointDataType.Bit;
                case RemoteDataType.Analog16IntegerInput:
                case RemoteDataType.Analog32IntegerInput:
                case RemoteDataType.Analog16FloatInput:
                case RemoteDataType.Analog32FloatInput:

                case RemoteDataType.Analog16IntegerOutput:
                case RemoteDataType.Analog32IntegerOutput:
                case RemoteDataType.Analog16FloatOutput:
                case RemoteDataType.Analog32FloatOutput:
                    return DataPointDataType.Analog;
            }

            throw new ArgumentOutOfRangeException(nameof(t));
        }

        /// <summary>
        /// Splits the same ten members by direction only: the five Input members give true and the
        /// five Output members give false. A member added to RemoteDataType must be listed here as
        /// well as in GetDataType, or both methods throw for it.
        /// </summary>
        public static bool IsInputType(this RemoteDataType t)
        {
            switch (t)
            {
                case RemoteDataType.BitInput:
                case RemoteDataType.Analog16IntegerInput:
                case RemoteDataType.Analog32IntegerInput:
                case RemoteDataType.Analog16FloatInput:
                case RemoteDataType.Analog32FloatInput:
                    return true;

                case RemoteDataType.BitOutput:
                case RemoteDataType.Analog16IntegerOutput:
                case RemoteDataType.Analog32IntegerOutput:
                case RemoteDataType.Analog16FloatOutput:
                case RemoteDataType.Analog32FloatOutput:
                    return false;
            }

            throw new ArgumentOutOfRangeException(nameof(t));
        }
    }
}
