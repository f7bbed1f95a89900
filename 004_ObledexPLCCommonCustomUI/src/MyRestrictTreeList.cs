/*
 * Tree list with a fixed look and limited interaction, plus custom '+' and '-' expand buttons
 * whose color follows the theme. It turns off the find panel, filtering, sorting, column moving,
 * column menus and node dragging. The constructor wires Load, the button drawing and
 * BeforeCollapse. Most options are applied in the Load handler, so settings made before Load, such
 * as SetHorzScrollVisibility, take effect there. AlwaysExpanded works together with BeforeCollapse
 * to keep every node open.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using Obledex.PLC.Common.Utility;
using Obledex.PLC.Define.Enum;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace Obledex.PLC.Common.CustomUI
{
    public class MyRestrictTreeList : TreeList
    {
        /// <summary>
        /// Shared by every instance; set it once before drawing so the button handler can pick
        /// colors. Only this class can read it.
        /// </summary>
        public static Func<EnvironmentSettingThemeStyle> GetThemeStyle { private get; set; }
        #region override

        private bool _isHorzScrollVisibility = true;
        private bool _alwaysExpanded = false;

        /// <summary>
        /// 是否永遠展開所有節點
        /// </summary>
        public bool AlwaysExpanded
        {
            get
            {
                return _alwaysExpanded;
            }
            // Setting true expands all current nodes, hides the expand buttons and makes
            // BeforeCollapse refuse collapses. Setting false only shows the buttons again and
            // leaves the nodes expanded. Assigning the current value does nothing.
            set
            {
                if (value == _alwaysExpanded)
                    return;
                _alwaysExpanded = value;
                if (value)
                {
                    ExpandAll();
                    OptionsView.ShowButtons = false;
                }
                else
                {
                    OptionsView.ShowButtons = true;
                }
            }
        }

        /// <summary>
        /// 顯示水平卷軸, default為true
        /// </summary>
        public void SetHorzScrollVisibility(bool isVisibility = true)
        {
            // Read only by the Load handler, so call it before the control loads; later calls do
            // not change the scrollbar.
            _isHorzScrollVisibility = isVisibility;
        }

        /// <summary>
        /// 列最適當寬度
        /// 使用年限短, 用來解決固定寬度問題, 如果要使用請先使用 FixedWidth = true, 再使用 BestFit() 可避免此方法
        /// </summary>
        /// <param name="columnIndex"></param>
        public virtual void ColumnBestFitAndFixedWidth(int columnIndex)
        {
            // A null column returns with no change. The width is unfixed so BestFit can resize the
            // column, then fixed again at the fitted width.
            TreeListColumn column = Columns[columnIndex];
            if (column == null)
                return;
            column.OptionsColumn.FixedWidth = false;
            column.BestFit();
            column.OptionsColumn.FixedWidth = true;
        }

        #endregion

        public MyRestrictTreeList()
        {
            Load += MyRestrictTreeList_Load;
            CustomDrawNodeButton += MyRestrictTreeList_CustomDrawNodeButton;
            BeforeCollapse += MyRestrictTreeList_BeforeCollapse;

            OptionsFind.AllowFindPanel = false;
            OptionsSelection.EnableAppearanceHotTrackedRow = DefaultBoolean.True;

            UseDirectXPaint = DefaultBoolean.False;

        }
        private void MyRestrictTreeList_Load(object sender, EventArgs e)
        {
            OptionsBehavior.SmartMouseHover = false;
            ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            OptionsMenu.ShowAutoFilterRowItem = false;
            OptionsMenu.EnableColumnMenu = false;
            OptionsMenu.ShowExpandCollapseItems = false;
            AllowDrop = false;
            if (_isHorzScrollVisibility)
                HorzScrollVisibility = ScrollVisibility.Auto;
            else
                HorzScrollVisibility = ScrollVisibility.Never;
            VertScrollVisibility = ScrollVisibility.Auto;
            OptionsSelection.SelectNodesOnRightClick = true;
            //循環使用時,請重新copy這兩個設定
            OptionsCustomization.AllowFilter = false;
            OptionsCustomization.AllowSort = false;
            OptionsCustomization.AllowColumnMoving = false;
            OptionsDragAndDrop.DragNodesMode = DragNodesMode.None;
            // Row height is 30 logical units, converted to device units by the DPI helper.
            RowHeight = DPI.LogicalToDeviceUnits(30);
            // Center
            foreach (TreeListColumn s in Columns)
            {
                // Only columns present at load time get centered headers; columns added later keep
                // their alignment.
                s.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            }
        }
        private void MyRestrictTreeList_CustomDrawNodeButton(object sender, CustomDrawNodeButtonEventArgs e)
        {
            // Shrinks the button bounds by 2 pixels at the top and at the bottom, so 16-pixel-high
            // bounds become 12.
            Rectangle r = Rectangle.Inflate(e.Bounds, 0, -2);
            // '-' marks an expanded node and '+' a collapsed one, drawn white on the Dark theme
            // and black otherwise. If GetThemeStyle is unset, Debug.Fail fires in debug builds and
            // Light colors are used.
            string p = e.Expanded ? "-" : "+";
            var sf = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };
            //顏色設定
            if ((GetThemeStyle ?? (() => { Debug.Fail("GetThemeStyle == null"); return EnvironmentSettingThemeStyle.Light; }))() == EnvironmentSettingThemeStyle.Dark)
                e.Cache.DrawString(p, new Font("Verdana", 8, FontStyle.Bold), new SolidBrush(Color.White), r, sf);
            else
                e.Cache.DrawString(p, new Font("Verdana", 8, FontStyle.Bold), new SolidBrush(Color.Black), r, sf);

            // Marks the event handled so the default button is not painted over the text.
            e.Handled = true;
        }
        private void MyRestrictTreeList_BeforeCollapse(object sender, BeforeCollapseEventArgs e)
        {
            if (_alwaysExpanded)
            {
                // Keeps the node open while AlwaysExpanded is set.
                e.CanCollapse = false;
            }
        }
    }
}
