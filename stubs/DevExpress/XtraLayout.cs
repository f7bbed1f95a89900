// Stand-in for DevExpress.XtraLayout's LayoutControl (DevExpress WinForms, not served): a panel that stacks
// its items top to bottom, each with its spacing; the last item takes the height left. Item texts are not
// shown: the product hides them all.
using System;
using System.Collections.Generic;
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
        internal LayoutControlItem(Control control) => Control = control;

        public bool TextVisible { get; set; } = true;
        public Utils.Padding Spacing { get; set; }
        public Control Control { get; }
    }

    public class LayoutControl : Panel
    {
        private readonly List<LayoutControlItem> _items = new List<LayoutControlItem>();

        public LayoutControlItem AddItem(string text, Control control)
        {
            var item = new LayoutControlItem(control);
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
                var x = 4 + s.Left;
                var width = Math.Max(0, ClientSize.Width - x - s.Right - 4);
                var height = i == _items.Count - 1 ? Math.Max(0, ClientSize.Height - y - s.Top - s.Bottom - 4) : item.Control.Height;
                item.Control.SetBounds(x, y + s.Top, item.Control is Label ? item.Control.Width : width, height);
                y += s.Top + height + s.Bottom;
            }
        }
    }
}
