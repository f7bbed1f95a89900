// Stand-in for DevExpress.XtraBars (DevExpress WinForms, not served): bars become ToolStrips in their
// dock controls, bar items become (checkable) tool strip buttons, a popup menu is a ContextMenuStrip;
// plus the dock manager and the bar and document-manager localizers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { Top }

    public enum BarItemPaintStyle { Standard, CaptionGlyph }

    [Flags]
    public enum BarLinkUserDefines { None = 0, PaintStyle = 4 }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) => Item = item;

        public BarItem Item { get; }
    }

    public class BarItemImageOptions
    {
        public Image Image { get; set; }
        public Image LargeImage { get; set; }
        public int ImageIndex { get; set; } = -1;
    }

    /// <summary>A command shown as one tool strip button per link; caption and state follow the item.</summary>
    public class BarItem : Component
    {
        private readonly List<ToolStripItem> _buttons = new List<ToolStripItem>();
        private string _caption;

        public string Caption
        {
            get => _caption;
            set
            {
                _caption = value;
                Update(b => b.Text = value);
            }
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();

        public event ItemClickEventHandler ItemClick;

        /// <summary>A menu item in a popup menu, a button in a bar.</summary>
        internal ToolStripItem CreateButton(LinkPersistInfo link, bool inMenu)
        {
            var style = (link.UserDefine & BarLinkUserDefines.PaintStyle) != 0 ? link.PaintStyle : PaintStyle;
            var button = inMenu ? new ToolStripMenuItem(Caption, ImageOptions.Image, (s, e) => OnClick()) : (ToolStripItem)new ToolStripButton(Caption, ImageOptions.Image, (s, e) => OnClick());
            button.Name = Name;
            if (!inMenu)
                button.DisplayStyle = style == BarItemPaintStyle.CaptionGlyph || ImageOptions.Image == null ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
            _buttons.Add(button);
            Update(ApplyState);
            return button;
        }

        /// <summary>Runs the change on the thread of the buttons' controls.</summary>
        protected void Update(Action<ToolStripItem> change)
        {
            foreach (var button in _buttons.ToList())
            {
                var owner = (Control)button.Owner;
                if (owner != null && owner.IsHandleCreated && owner.InvokeRequired)
                    owner.BeginInvoke((Action)(() => change(button)));
                else
                    change(button);
            }
        }

        internal virtual void ApplyState(ToolStripItem button)
        {
        }

        protected virtual void OnClick() => ItemClick?.Invoke(this, new ItemClickEventArgs(this));
    }

    public class BarButtonItem : BarItem
    {
    }

    /// <summary>A bar item that stays pressed while checked; a click toggles it.</summary>
    public class BarCheckItem : BarItem
    {
        private bool _checked;

        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value)
                    return;
                _checked = value;
                Update(ApplyState);
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this));
            }
        }

        public bool BindableChecked
        {
            get => Checked;
            set => Checked = value;
        }

        public event ItemClickEventHandler CheckedChanged;

        internal override void ApplyState(ToolStripItem button)
        {
            if (button is ToolStripButton toolButton)
                toolButton.Checked = _checked;
            else
                ((ToolStripMenuItem)button).Checked = _checked;
        }

        protected override void OnClick()
        {
            Checked = !Checked;
            base.OnClick();
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false)
        {
        }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string keyTip, bool beginGroup, bool visible, bool mostRecentlyUsed, int width, object glyph, BarItemPaintStyle paintStyle)
            : this(item, beginGroup)
        {
            UserDefine = userDefine;
            PaintStyle = paintStyle;
        }

        public BarItem Item { get; }
        public bool BeginGroup { get; }
        public BarLinkUserDefines UserDefine { get; }
        public BarItemPaintStyle PaintStyle { get; }
    }

    public class LinksInfo : List<LinkPersistInfo>
    {
        /// <summary>The items of the links, with a separator before each group.</summary>
        internal void Fill(ToolStripItemCollection items, bool inMenu)
        {
            foreach (var link in this)
            {
                if (link.BeginGroup && items.Count > 0)
                    items.Add(new ToolStripSeparator());
                items.Add(link.Item.CreateButton(link, inMenu));
            }
        }
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarOptions OptionsBar { get; } = new BarOptions();
    }

    /// <summary>The strip at one side of the managed control that holds the bars docked there.</summary>
    public class BarDockControl : Panel
    {
        public BarManager Manager { get; set; }
    }

    /// <summary>When initialized, puts each bar as a ToolStrip into the dock control on its side (BarDockStyle has only Top).</summary>
    public class BarManager : Component, ISupportInitialize
    {
        public Control Form { get; set; }
        public bool AllowCustomization { get; set; } = true;
        public int MaxItemId { get; set; }
        public List<Bar> Bars { get; } = new List<Bar>();
        public List<BarItem> Items { get; } = new List<BarItem>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            foreach (var bar in Bars)
            {
                var dock = (DockStyle)Enum.Parse(typeof(DockStyle), bar.DockStyle.ToString());
                var dockControl = DockControls.FirstOrDefault(d => d.Dock == dock) ?? DockControls.FirstOrDefault();
                if (dockControl == null)
                    continue;
                var strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, Text = bar.Text ?? bar.BarName };
                bar.LinksPersistInfo.Fill(strip.Items, false);
                dockControl.Controls.Add(strip);
                dockControl.Height = strip.PreferredSize.Height;
            }
        }
    }

    /// <summary>A context menu of its links, shown at a screen point.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        public BarManager Manager { get; set; }
        public string Name { get; set; }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        internal ContextMenuStrip Menu { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Menu = new ContextMenuStrip();
            LinksPersistInfo.Fill(Menu.Items, true);
        }

        public void ShowPopup(Point point)
        {
            if (Menu?.Items.Count > 0)
                Menu.Show(point);
        }
    }
}

namespace DevExpress.XtraBars.Localization
{
    public enum BarString { SwitchRibbonsSuperTipHeader, SwitchRibbonsSuperTipText }

    public class BarLocalizer
    {
        public virtual string GetLocalizedString(BarString id) => id.ToString();
    }
}

namespace DevExpress.XtraBars.Docking2010
{
    public enum DocumentManagerStringId { Close, CloseAllButPinned, CloseAllButThis, Pin, UnPin }

    public class DocumentManagerLocalizer
    {
        public virtual string GetLocalizedString(DocumentManagerStringId id) => id.ToString();
    }
}

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }

    /// <summary>A titled panel docked at one side of the manager's form.</summary>
    public class DockPanel : Panel
    {
    }

    /// <summary>Docks panels on its form; the form's redraw is suspended while a panel is added.</summary>
    public class DockManager : Component
    {
        public DockManager()
        {
        }

        public DockManager(ContainerControl form) => Form = form;

        public DockManager(IContainer container) => container.Add(this);

        public ContainerControl Form { get; set; }

        /// <summary>Always true: the stand-in has no BeginInit/EndInit.</summary>
        public bool IsInitialized => true;

        protected virtual bool AllowSyspendRedraw => true;

        public DockPanel AddPanel(DockingStyle dock)
        {
            var panel = new DockPanel
            {
                Dock = dock == DockingStyle.Float ? DockStyle.None : (DockStyle)Enum.Parse(typeof(DockStyle), dock.ToString()),
                Size = new Size(200, 200),
                BorderStyle = BorderStyle.FixedSingle
            };
            SuspendRedraw(Form);
            Form?.Controls.Add(panel);
            panel.BringToFront();
            ResumeRedraw(Form);
            return panel;
        }

        protected virtual void SuspendRedraw(Control control)
        {
            if (control != null && AllowSyspendRedraw)
                SetRedraw(control, false);
        }

        protected virtual void ResumeRedraw(Control control)
        {
            if (control != null && AllowSyspendRedraw)
                SetRedraw(control, true);
        }

        /// <summary>Stops (false) or restarts (true) the layout and painting of the control.</summary>
        private void SetRedraw(Control control, bool value)
        {
            if (value)
            {
                control.ResumeLayout();
                control.Invalidate(true);
            }
            else
                control.SuspendLayout();
        }
    }
}
