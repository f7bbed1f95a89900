/*
 * Holds combined raw tag bytes and a flag marking all tags empty, true until set.
 */
namespace Obledex.PLC.Common.Communication.Protocol
{
    public sealed class TagRawData
    {
        public TagRawData()
        {
            IsAllTagEmpty = true;
        }

        public byte[] TotalTagRawData { get; set; }

        public bool IsAllTagEmpty { get; set; }
    }
}
