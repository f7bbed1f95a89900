// Stand-in for DevExpress.Utils, DevExpress.Skins and DevExpress.LookAndFeel (DevExpress WinForms, not
// served): appearance options, the drawing cache, DPI scale and the skin name, on System.Drawing.
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }

        internal StringFormat ToStringFormat(HorzAlignment defaultH)
        {
            var h = HAlignment == HorzAlignment.Default ? defaultH : HAlignment;
            return new StringFormat(StringFormatFlags.NoWrap)
            {
                Alignment = h == HorzAlignment.Center ? StringAlignment.Center : h == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near,
                LineAlignment = VAlignment == VertAlignment.Top ? StringAlignment.Near : VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center,
                Trimming = StringTrimming.EllipsisCharacter
            };
        }
    }

    public class AppearanceOptions
    {
        public bool UseTextOptions { get; set; }
    }

    public class AppearanceObject
    {
        public TextOptions TextOptions { get; } = new TextOptions();
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>Wraps the Graphics that a custom-draw event paints on.</summary>
    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics) => Graphics = graphics;

        public Graphics Graphics { get; }

        public TextRenderingHint TextRenderingHint
        {
            get => Graphics.TextRenderingHint;
            set => Graphics.TextRenderingHint = value;
        }

        public void DrawString(string text, Font font, Brush brush, Rectangle bounds, StringFormat format) =>
            Graphics.DrawString(text, font, brush, bounds, format);

        public void DrawString(string text, Font font, Brush brush, PointF point) =>
            Graphics.DrawString(text, font, brush, point);
    }
}

namespace DevExpress.Utils.Win
{
    /// <summary>An editor with a drop-down window.</summary>
    public interface IPopupControl
    {
        Form PopupWindow { get; }
    }
}

namespace DevExpress.Skins
{
    public class DpiProvider
    {
        public static DpiProvider Default { get; } = new DpiProvider();

        private float? _scale;

        /// <summary>Screen DPI over 96.</summary>
        public float DpiScaleFactor
        {
            get
            {
                if (_scale == null)
                    using (var g = Graphics.FromHwnd(IntPtr.Zero))
                        _scale = g.DpiX / 96f;
                return _scale.Value;
            }
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public string SkinName { get; set; } = "DevExpress Style";
    }
}
