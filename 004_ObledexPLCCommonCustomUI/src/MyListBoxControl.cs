/*
 * Adds a designer-visible VerticalScrollBar property to the DevExpress list box. The view info it
 * creates reads the same _verticalScrollBar field, so this property alone decides whether the
 * vertical scroll bar shows.
 */
using System.ComponentModel;
using System.Windows;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using Obledex.PLC.Common.Utility;

namespace Obledex.PLC.Common.CustomUI
{
    public class MyListBoxControl : ListBoxControl
    {
        private readonly ReferenceBool _verticalScrollBar = new ReferenceBool();

        public MyListBoxControl()
        {
        }
        [Category("Behavior")]
        [Description(
            "Gets or sets whether a vertical scroll bar is enabled when the control's items exceed the control's height.")]
        public bool VerticalScrollBar
        {
            get { return _verticalScrollBar.Value; }
            set { _verticalScrollBar.Value = value; }
        }

        protected override BaseStyleControlViewInfo CreateViewInfo()
        {
            // The base result is discarded; the view info actually used is the one built on the
            // next line around _verticalScrollBar.
            base.CreateViewInfo();
            return new MyBaseListBoxViewInfo(this, _verticalScrollBar);
        }
    }
}
