/*
 * Maps each RemoteDataType value to its broader data-point kind and to its direction. Both methods
 * switch over the same ten values, and any value that matches no case ends in a
 * NotImplementedException.
 */
namespace Obledex.PLC.ProjectFile.V0006.Dnp3
{
    public static class DataPointTypeExtension
    {
        /// <summary>
        /// Width and number format are dropped here: all eight analog variants, whether integer or
        /// float and 16 or 32 bit, give Analog, and only the two bit variants give Bit.
        /// </summary>
        public static DataPointDataType GetDataType(this RemoteDataType t)
        {
            switch (t)
            {
                case RemoteDataType.BitInput:
                case RemoteDataType.BitOutput:
                    return DataPointDataType.Bit;
                case RemoteDataType.Analog16IntegerInput:
                case RemoteDataType.Analog16IntegerOutput:
                case RemoteDataType.Analog32IntegerInput:
                case RemoteDataType.Analog32IntegerOutput:
                case RemoteDataType.Analog16FloatInput:
                case RemoteDataType.Analog16FloatOutput:
                case RemoteDataType.Analog32FloatInput:
                case RemoteDataType.Analog32FloatOutput:
                    return DataPointDataType.Analog;
            }

            // Only values with no case above reach this throw, so a caller gets an exception
            // rather than a guessed kind.
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The result follows the Input or Output suffix alone; for example, Analog32FloatOutput
        /// gives false and BitInput gives true.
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
            // As in GetDataType, a value outside both lists throws rather than defaulting to
            // either direction.
            throw new System.NotImplementedException();
        }
    }
}
