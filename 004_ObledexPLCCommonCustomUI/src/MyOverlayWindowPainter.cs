/*
 * Paints an overlay window's background and then its message centered in 18-point Tahoma. The text
 * color comes from the theme returned by the static GetThemeStyle callback, which must be set
 * before drawing.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraSplashScreen;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Obledex.PLC.Define.Enum;

namespace Obledex.PLC.Common.CustomUI
{
    [DesignerCategory("")]
    public sealed class MyOverlayWindowPainter : OverlayWindowPainterBase//與 vd 專案重複。
    {
        #region Fields

        private readonly string _message;
        private readonly Font _drawFont;

        #endregion

        #region Constructor

        public MyOverlayWindowPainter(string message)
        {
            _message = message;
            // The font is created once per painter and reused on every Draw call.
            _drawFont = new Font("Tahoma", 18);
        }

        #endregion

        #region Properties

        //vs 專案不需要這個屬性，他是在vd INIT 時被設定、以便INIT時知道目前是那種版本。
        //該版本的顏色不適合 VS 專案(會遮住想看到的背景)，故這邊另設一個屬性。
        public static Func<EnvironmentSettingThemeStyle> GetThemeStyle { private get; set; }

        #endregion

        #region Protected Methods

        protected override void Draw(OverlayWindowCustomDrawContext context)
        {
            EnvironmentSettingThemeStyle theme;
            // The callback is copied to a local, and that copy is the one invoked.
            var getThemeStyle = GetThemeStyle;
            // When unset, debug builds fail this assertion and release builds fall back to Light.
            if(GetThemeStyle == null)
            {
                Debug.Fail("GetThemeStyle == null");
                theme = EnvironmentSettingThemeStyle.Light;
            }
            else
            {
                theme = getThemeStyle();
            }
            Brush brush = Brushes.Black;
            // White text only for the Dark theme, black for every other theme.
            if (theme == EnvironmentSettingThemeStyle.Dark)
                brush = Brushes.White;
            else
                brush = Brushes.Black;

            // Marks the drawing as handled, so only the background and text painted here appear.
            context.Handled = true;
            GraphicsCache cache = context.DrawArgs.Cache;
            cache.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            Rectangle bounds = context.DrawArgs.Bounds;
            //Draw border and fill.
            context.DrawBackground();

            var drawString = _message;
            var textSize = TextRenderer.MeasureText(drawString, _drawFont);
            // Centers the text inside the bounds. For example, with bounds at (0, 0) sized 400 by
            // 200 and text measured at 100 by 30, the point is (200 − 50, 100 − 15) = (150, 85).
            // The bounds halves use integer division, so a width of 401 also gives 200.
            var pointF = new PointF(
                bounds.Left + bounds.Width / 2 - textSize.Width / 2f,
                bounds.Top + bounds.Height / 2 - textSize.Height / 2f);
            cache.DrawString(drawString, _drawFont, brush, pointF);
        }

        #endregion
    }
}
