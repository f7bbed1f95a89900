/*
 * Decodes received bytes into a result buffer, classifying the outcome by ResultType alongside an
 * exception code output.
 */
namespace Obledex.Interface
{
    public interface IRxDecoder
    {
        ResultType Decode(byte[] buffer, int length, out byte[] resultBuffer, out int resultLength, out int exceptionCode);
    }

    public enum ResultType
    {
        CompleteData,
        ScopeData,
        IncompleteData,
        ErrorData,
        ExceptionData
    }
}
