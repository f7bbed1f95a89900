/*
 * Takes vertical scroll bar visibility from the ReferenceBool given at construction instead of
 * calculating it from the item bounds.
 */
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using Obledex.PLC.Common.Utility;

namespace Obledex.PLC.Common.CustomUI
{
    public class MyBaseListBoxViewInfo : BaseListBoxViewInfo
    {
        private readonly ReferenceBool _verticalScrollBar;

        public MyBaseListBoxViewInfo(BaseListBoxControl owner, ReferenceBool verticalScrollBar) : base(owner) =>
            _verticalScrollBar = verticalScrollBar;

        protected override bool CalcVScrollVisibility(Rectangle bounds) => _verticalScrollBar.Value;
    }
}
