// Stand-in for DevExpress.XtraLayout's LayoutControl (DevExpress WinForms, not served): a panel that stacks
// its items top to bottom, each with an optional text and spacing; the last item takes the height left.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraLayout.Utils
{
    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; }
        public int Right { get; }
        public int Top { get; }
        public int Bottom { get; }
    }
}

namespace DevExpress.XtraLayout
{
    public class LayoutControlItem
    {
        internal LayoutControlItem(string text, Control control)
        {
            Text = text;
            Control = control;
        }

        public string Text { get; set; }
        public bool TextVisible { get; set; } = true;
        public Utils.Padding Spacing { get; set; }
        public Control Control { get; }
    }

    public class LayoutControl : Panel
    {
        private const int TextWidth = 100;
        private readonly List<LayoutControlItem> _items = new List<LayoutControlItem>();

        public LayoutControlItem AddItem(string text, Control control)
        {
            var item = new LayoutControlItem(text, control);
            _items.Add(item);
            Controls.Add(control);
            return item;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            var y = Padding.Top + 4;
            for (var i = 0; i < _items.Count; i++)
            {
                var item = _items[i];
                var s = item.Spacing;
                var x = 4 + s.Left + (item.TextVisible && !string.IsNullOrEmpty(item.Text) ? TextWidth : 0);
                var width = Math.Max(0, ClientSize.Width - x - s.Right - 4);
                var height = i == _items.Count - 1 ? Math.Max(0, ClientSize.Height - y - s.Top - s.Bottom - 4) : item.Control.Height;
                item.Control.SetBounds(x, y + s.Top, item.Control is Label ? item.Control.Width : width, height);
                y += s.Top + height + s.Bottom;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var item in _items)
                if (item.TextVisible && !string.IsNullOrEmpty(item.Text))
                    TextRenderer.DrawText(e.Graphics, item.Text, Font, new Point(4 + item.Spacing.Left, item.Control.Top), ForeColor);
        }
    }
}
