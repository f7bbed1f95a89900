namespace Obledex.PLC.Common.Utility
{
    /// <summary>
    /// An int held by reference, so several owners share and update one value.
    /// </summary>
    public sealed class ReferenceInt
    {
        public ReferenceInt()
        {
        }

        public ReferenceInt(int value)
        {
            Value = value;
        }

        public int Value { get; set; }
    }

    /// <summary>
    /// A bool held by reference, so several owners share and update one value.
    /// </summary>
    public sealed class ReferenceBool
    {
        public bool Value { get; set; }
    }
}
