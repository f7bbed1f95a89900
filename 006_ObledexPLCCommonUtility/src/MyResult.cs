namespace Obledex.PLC.Common.Utility
{
    /// <summary>
    /// Outcome of an operation: Result tells whether it succeeded, ErrorMessage why it did not.
    /// </summary>
    public class MyResult
    {
        public bool Result { get; set; }

        public string ErrorMessage { get; set; } = string.Empty;

        public static MyResult OK()
        {
            return new MyResult { Result = true };
        }

        public static MyResult Failure(string errorMessage)
        {
            return new MyResult { Result = false, ErrorMessage = errorMessage };
        }
    }

    /// <summary>
    /// Outcome of an operation that also hands back a value.
    /// </summary>
    public class MyResult<T> : MyResult
    {
        public T ReturnValue { get; set; }

        public static MyResult<T> OK(T returnValue)
        {
            return new MyResult<T> { Result = true, ReturnValue = returnValue };
        }

        public new static MyResult<T> Failure(string errorMessage)
        {
            return Failure(errorMessage, default(T));
        }

        public static MyResult<T> Failure(string errorMessage, T returnValue)
        {
            return new MyResult<T> { Result = false, ErrorMessage = errorMessage, ReturnValue = returnValue };
        }
    }
}
