/*
 * Base form that keeps each window inside its screen and, when a settings flag allows, reopens it
 * where the last form of the same runtime type was closed. Init wires Escape-to-close, the load
 * handler and the closing handler. Closing records Location in a static map keyed by GetType(),
 * and Load reads it back after sizing and centering the form. The map is shared by all instances
 * and lasts only as long as the process.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Obledex.PLC.Common.CustomUI.Properties;

namespace Obledex.PLC.Common.CustomUI
{
    public class MyRestoreXtraForm : XtraForm
    {
        const int AW_CENTER = 0x00000010;
        public MyRestoreXtraForm()
        {
            Init();
        }
        /// <summary>
        /// Every window handle created for the form gets extended style bit 0x02000000 added to
        /// whatever the base class sets.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        /// <summary>
        /// Sends message 0x000B with wParam 0 straight to the default window procedure of the
        /// control's handle, skipping the control's own WndProc. Reading Handle creates the handle
        /// if it does not exist yet. Pair each call with Resume.
        /// </summary>
        protected static void Suspend(Control control)
        {
            var msgSuspendUpdate = Message.Create(control.Handle, 0x000B, IntPtr.Zero, IntPtr.Zero);
            var window = NativeWindow.FromHandle(control.Handle);
            window.DefWndProc(ref msgSuspendUpdate);
        }
        /// <summary>
        /// Sends the same message with wParam 1, then invalidates the control so it repaints.
        /// </summary>
        protected static void Resume(Control control)
        {
            var wparam = new IntPtr(1);
            var msgResumeUpdate = Message.Create(control.Handle, 0x000B, wparam, IntPtr.Zero);
            var window = NativeWindow.FromHandle(control.Handle);
            window.DefWndProc(ref msgResumeUpdate);

            control.Invalidate();
        }

        #region Init

        class FormPosition
        {
            public Point? Location { get; set; }
        }

        /// <summary>
        /// Keyed by the concrete subclass, so two different forms never share a position while
        /// every instance of one form does. Entries are only ever added, never removed.
        /// </summary>
        private static Dictionary<Type, FormPosition> _formPositionMap = new Dictionary<Type, FormPosition>();

        private void MyRestoreXtraForm_Load(object sender, EventArgs e)
        {
            // If the form is taller or wider than its screen's working area, both dimensions
            // become 80% of that area: a 1920x1040 working area gives a 1536x832 form. Centering
            // follows either way, and that is the position kept when no saved position applies.
            if (Size.Height > Screen.FromControl(this).WorkingArea.Size.Height ||
                Size.Width > Screen.FromControl(this).WorkingArea.Size.Width)
                Size = new Size((int)(Screen.FromControl(this).WorkingArea.Size.Width * 0.8f),
                    (int)(Screen.FromControl(this).WorkingArea.Size.Height * 0.8f));
            CenterToScreen();

            var type = GetType();
            // No entry exists until a form of this type has closed once, so the first opening
            // stays centered.
            if (!_formPositionMap.ContainsKey(type))
                return;

            // A minimized form, a stored null, a disabled setting or a point that is on no screen
            // each leave the centered position.
            if (WindowState != FormWindowState.Minimized && _formPositionMap[type].Location.HasValue)
            {
                var isEnableLastFormPosition = Define.Project.EnvironmentSettingInfo.Instance.GeneralInfo.EnableLastFormPosition;
                if (isEnableLastFormPosition)
                {
                    var value = _formPositionMap[type].Location.Value;
                    if (IsOnScreen(value))
                        Location = value;
                }
            }

        }
        /// <summary>
        /// Tests only the top-left corner. It returns true when that corner lies inside the working
        /// area of any connected screen, so a corner on a removed monitor is not restored.
        /// </summary>
        private bool IsOnScreen(Point point)
        {
            #region fix Screen.AllScreens cache value

            // Clears the cached monitor list held in a private static field, so AllScreens queries
            // again and sees monitors added or removed since the first query. This depends on that
            // private field name; GetField returns null when it is absent (as under Mono), and then
            // nothing is cleared.
            typeof(Screen).GetField("screens", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)?.SetValue(null, null);
            Screen[] screens = Screen.AllScreens;

            #endregion

            foreach (var screen in screens)
            {
                Point p = new Point(point.X, point.Y);
                if (screen.WorkingArea.Contains(p))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs from the base constructor, so every subclass has these handlers before its own
        /// constructor body runs.
        /// </summary>
        private void Init()
        {
            SuspendLayout();
            // Load later calls CenterToScreen, which decides the position actually shown.
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);

            FormClosing += MyRestoreXtraForm_FormClosing;
            Load += MyRestoreXtraForm_Load;

            KeyDown += MyRestoreXtraForm_KeyDown;
            // Lets the form see key presses before the focused child control does, so Escape
            // closes it from any control.
            KeyPreview = true;

            Icon = Icon.FromHandle(Resources.project_avatar_32x32.GetHicon());

        }

        private void MyRestoreXtraForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
                Close();
        }
        /// <summary>
        /// Records the location on every close and creates the entry on the first close. The next
        /// Load of the same type reads it.
        /// </summary>
        private void MyRestoreXtraForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            var type = GetType();
            if (!_formPositionMap.ContainsKey(type))
                _formPositionMap[type] = new FormPosition();
            _formPositionMap[type].Location = Location;
        }
        #endregion
    }
}
