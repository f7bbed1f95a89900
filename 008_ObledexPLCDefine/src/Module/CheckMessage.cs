/*
 * Immutable check result whose equality and hash depend only on its type and text.
 */
namespace Obledex.PLC.Define.Module
{
    public class CheckMessage
    {
        public CheckMessage(CheckMessageType type, string text)
        {
            Type = type;
            Text = text;
            // The hash is computed once from "TypeName|text". Equal Type and Text give equal
            // hashes, so duplicates collapse in hashed sets.
            _hashCode = (System.Enum.GetName(typeof(CheckMessageType), type) + '|' + text).GetHashCode();
        }

        public CheckMessageType Type { get; }

        public string Text { get; }

        private readonly int _hashCode;

        public override int GetHashCode()
        {
            return _hashCode;
        }

        public override bool Equals(object obj)
        {
            return !(!(obj is CheckMessage other) || other.Type != Type || other.Text != Text);
        }
    }
}
