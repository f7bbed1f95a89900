/*
 * Holds fixed display text and a settable Tag object. ToString returns the text, so anything that
 * displays the item through ToString shows that text.
 */
namespace Obledex.PLC.Common.Utility
{
    public sealed class ComboBoxItemEx
    {
        private readonly string _text;

        public ComboBoxItemEx(string text, object tag)
        {
            _text = text;
            Tag = tag;
        }

        public object Tag { get; set; }

        public override string ToString()
        {
            return _text;
        }
    }
}
