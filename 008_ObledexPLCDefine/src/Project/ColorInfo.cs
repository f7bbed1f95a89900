/*
 * Holds one protocol and its color as a mutable pair; both properties have public setters, so an
 * entry can be recolored in place.
 */
#region namespace reference
using Newtonsoft.Json;
using Obledex.PLC.ProjectFile.V0006;
using System.Drawing;
#endregion namespace reference


namespace Obledex.PLC.Define.Project
{
    public sealed class ColorInfo
    {
        public ColorInfo(ProtocolType protocol, Color color)
        {
            Protocol = protocol;
            Color = color;
        }

        public ProtocolType Protocol { set; get; }
        public Color Color { set; get; }
    }
}
