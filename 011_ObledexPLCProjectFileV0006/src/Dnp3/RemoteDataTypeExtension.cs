/*
 * Sorts DNP3 remote data types into inputs and outputs through an extension method, so callers can
 * write t.IsInputType().
 */
namespace Obledex.PLC.ProjectFile.V0006.Dnp3
{
    public static class RemoteDataTypeExtension
    {
        public static bool IsInputType(this RemoteDataType t)
        {
            switch (t)
            {
                case RemoteDataType.BinaryInput:
                case RemoteDataType.Analog16Input:
                case RemoteDataType.Analog32Input:
                case RemoteDataType.DoubleInput:
                    return true;
                case RemoteDataType.BinaryOutput:
                case RemoteDataType.Analog16Output:
                case RemoteDataType.Analog32Output:
                    return false;
                // Any value not named above, such as a newly added enum member or an integer cast
                // to the enum, throws NotImplementedException instead of being treated as input or
                // output.
                default:
                    throw new System.NotImplementedException();
            }
        }
    }

}
