/*
 * Extends DevExpress DockManager so that redraw suspension during docking is switched off when the
 * owning form allows transparency. It reaches the base class's non-public SetRedraw method through
 * reflection.
 */
using DevExpress.XtraBars.Docking;

namespace Obledex.PLC.Common.CustomUI
{
#pragma warning disable CA1724 // 類型名稱與命名空間中的類型衝突
    public class MyDockManager : DockManager
#pragma warning restore CA1724 // 類型名稱與命名空間中的類型衝突
    {
        public MyDockManager()
        {
        }

        public MyDockManager(System.Windows.Forms.ContainerControl form) : base(form) { }

        public MyDockManager(System.ComponentModel.IContainer container) : base(container) { }

        //For vd, because it has no memory leak, we keep to previous behavior(i.e. Redraw always).
        protected override bool AllowSyspendRedraw
        {
            // True when Form is null or not a Windows Forms Form; otherwise the inverse of
            // AllowTransparency.
            get
            {
                if (Form != null)
                {
                    var form = Form as System.Windows.Forms.Form;
                    if (form != null)
                        return !form.AllowTransparency;
                }

                return true;
            }
        }

        //To let DockManager.SetRedraw internal.
        internal void Redraw(System.Windows.Forms.Control control, bool value)
        {
            // Finds the non-public instance method SetRedraw by name on DockManager and invokes it
            // with the control and flag.
            var info = typeof(DockManager).GetMethod("SetRedraw", System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance);
            info.Invoke(this, new object[] { control, value });
        }

        protected override void SuspendRedraw(System.Windows.Forms.Control control)
        {
            // Does nothing for a null control, before initialization, or when AllowSyspendRedraw
            // is false.
            if (control == null || !IsInitialized)
                return;

            if(!AllowSyspendRedraw) return;

            Redraw(control, false);
        }

        protected override void ResumeRedraw(System.Windows.Forms.Control control)
        {
            if (control == null || !IsInitialized)
                return;

            if (!AllowSyspendRedraw)
                return;

            Redraw(control, true);
            // Redraw is turned back on first; the refresh is skipped when the control has no
            // window handle yet.
            if (control.IsHandleCreated)
                control.Refresh();
        }
    }
}
