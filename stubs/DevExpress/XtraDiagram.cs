// Stand-in for DevExpress.XtraDiagram's DiagramImage (DevExpress WinForms, not served): a picture box
// with the item's edit permissions, border and stretch mode.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Diagram.Core
{
    public enum StretchMode { None, Stretch, Uniform }
}

namespace DevExpress.XtraDiagram
{
    public class DiagramAppearance
    {
        private readonly DiagramImage _owner;

        internal DiagramAppearance(DiagramImage owner) => _owner = owner;

        public Color BackColor
        {
            get => _owner.BackColor;
            set => _owner.BackColor = value;
        }

        public int BorderSize { get; set; }
    }

    public class DiagramImage : PictureBox
    {
        public DiagramImage() => Appearance = new DiagramAppearance(this);

        public DiagramAppearance Appearance { get; }
        public bool CanCopy { get; set; } = true;
        public bool CanDelete { get; set; } = true;
        public bool CanEdit { get; set; } = true;
        public bool CanResize { get; set; } = true;
        public bool CanRotate { get; set; } = true;
        public bool CanMove { get; set; } = true;
        public bool CanSelect { get; set; } = true;
        public bool CanAttachConnectorEndPoint { get; set; } = true;
        public bool CanAttachConnectorBeginPoint { get; set; } = true;

        public Diagram.Core.StretchMode StretchMode
        {
            get => SizeMode == PictureBoxSizeMode.StretchImage ? Diagram.Core.StretchMode.Stretch : SizeMode == PictureBoxSizeMode.Zoom ? Diagram.Core.StretchMode.Uniform : Diagram.Core.StretchMode.None;
            set => SizeMode = value == Diagram.Core.StretchMode.Stretch ? PictureBoxSizeMode.StretchImage : value == Diagram.Core.StretchMode.None ? PictureBoxSizeMode.Normal : PictureBoxSizeMode.Zoom;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (Appearance.BorderSize > 0)
                using (var pen = new Pen(ForeColor, Appearance.BorderSize))
                    pe.Graphics.DrawRectangle(pen, Appearance.BorderSize / 2, Appearance.BorderSize / 2, Width - Appearance.BorderSize, Height - Appearance.BorderSize);
        }
    }
}
