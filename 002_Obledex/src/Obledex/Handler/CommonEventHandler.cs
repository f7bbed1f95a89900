/*
 * Delegate shapes for passing raw bytes, text messages or arbitrary objects, each with and without
 * a sender argument.
 */
namespace Obledex.Handler
{
    public delegate void BytesEventHandler(object sender, byte[] data);
    public delegate void TextEventHandler(object sender, string message);
    public delegate void BytesHandler(byte[] data);
    public delegate void TextHandler(string message);
    public delegate void ObjectEventHandler(object sender, object obj);
    public delegate void ObjectHandler(object obj);
}
