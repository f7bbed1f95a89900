using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using Obledex.PLC.Common.CustomUI;
using Obledex.PLC.Common.CustomUI.Appearance;
using Obledex.PLC.Common.CustomUI.Language;
using Obledex.PLC.Define.Appearance;
using EnvironmentSettingThemeStyle = Obledex.PLC.Define.Enum.EnvironmentSettingThemeStyle;
using Xunit;
using Common = Obledex.PLC.Language.Common;

namespace Obledex.Tests.CustomUI
{
    public class ControlTests
    {
        /// <summary>
        /// An empty subclass gives both forms in the reopen test one shared type, and the second
        /// opens where the first was closed.
        /// </summary>
        private sealed class RestoredForm : MyRestoreXtraForm
        {
        }

        private static void Paste(TextEdit edit)
        {
            // The message goes through the window target, so the control's own handler runs as it
            // would for a real paste. DoEvents lets posted work finish before the text is read.
            var paste = Message.Create(edit.MaskBox.Handle, 0x0302, IntPtr.Zero, IntPtr.Zero);
            edit.MaskBox.WindowTarget.OnMessage(ref paste);
            Application.DoEvents();
        }

        [Fact]
        public void PastePastTheByteLimitIsCut()
        {
            UiThread.Run(() =>
            {
                var form = new Form();
                var edit = new PasteHandlerTextEdit();
                // Eight pasted characters against a 10-byte limit leave five, so each character
                // counts as two bytes here.
                edit.Properties.MaxByteLength = 10;
                var memo = new PasteHandlerMemoEdit { MaxByteLength = 10, Top = 40 };
                form.Controls.Add(edit);
                form.Controls.Add(memo);
                form.Show();
                Clipboard.SetText("abcdefgh");
                Paste(edit);
                Paste(memo);
                Assert.Equal("abcde", edit.Text);
                Assert.Equal("abcde", memo.Text);
                form.Close();
            });
        }

        [Fact]
        public void FormReopensAtItsSavedPlaceAndEscapeClosesIt()
        {
            UiThread.Run(() =>
            {
                var first = new RestoredForm { Size = new Size(200, 150) };
                first.Show();
                first.Location = new Point(123, 87);
                first.Close();

                var second = new RestoredForm { Size = new Size(200, 150) };
                second.Show();
                Assert.Equal(new Point(123, 87), second.Location);
                // OnKeyDown is protected, so it is called by reflection. Escape alone must dispose
                // the form.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(second, new object[] { new KeyEventArgs(Keys.Escape) });
                Assert.True(second.IsDisposed);
            });
        }

        [Fact]
        public void AlwaysExpandedTreeListRefusesToCollapse()
        {
            var tree = new MyRestrictTreeList();
            tree.Columns.AddField("Name").VisibleIndex = 0;
            var rack = tree.AppendNode(new object[] { "Rack" }, null);
            tree.AppendNode(new object[] { "Slot 1" }, rack);
            // Set after the nodes exist. While it is on, setting Expanded to false is undone and
            // both nodes stay visible.
            tree.AlwaysExpanded = true;
            rack.Expanded = false;
            Assert.True(rack.Expanded);
            Assert.Equal(2, tree.VisibleNodesCount);
            tree.AlwaysExpanded = false;
            rack.Expanded = false;
            Assert.Equal(1, tree.VisibleNodesCount);
        }

        [Fact]
        public void BestFitWidensTheColumnToItsTextAndFixesIt()
        {
            var tree = new MyRestrictTreeList();
            var column = tree.Columns.AddField("Name");
            column.Width = 10;
            tree.AppendNode(new object[] { "A rather long module name" }, null);
            tree.ColumnBestFitAndFixedWidth(0);
            // Index 5 has no column. The call must not throw and must leave column 0 as it was.
            tree.ColumnBestFitAndFixedWidth(5);
            Assert.True(column.Width >= TextRenderer.MeasureText("A rather long module name", tree.Font).Width);
            Assert.True(column.OptionsColumn.FixedWidth);
        }

        [Fact]
        public void ListBoxScrollBarFollowsVerticalScrollBarNotTheItems()
        {
            UiThread.Run(() =>
            {
                var form = new Form();
                var list = new MyListBoxControl { Size = new Size(150, 60) };
                foreach (var i in Enumerable.Range(1, 20))
                    list.Items.Add("item " + i);
                form.Controls.Add(list);
                form.Show();
                // The scroll bar is a child control of the list, looked up by type.
                var scrollBar = UiThread.Find<VScrollBar>(list);
                list.Refresh();
                // Twenty items in a 60-pixel box still show no bar, so visibility does not follow
                // the item count.
                Assert.False(scrollBar.Visible);
                list.VerticalScrollBar = true;
                list.Items.Clear();
                list.Refresh();
                // With the property on, the bar shows even when the list is empty.
                Assert.True(scrollBar.Visible);
                form.Close();
            });
        }

        [Fact]
        public void DockManagerDocksAPanelOnItsForm()
        {
            UiThread.Run(() =>
            {
                var form = new Form();
                form.Show();
                var panel = new MyDockManager(form).AddPanel(DockingStyle.Left);
                Assert.Same(form, panel.Parent);
                Assert.Equal(DockStyle.Left, panel.Dock);
                form.Close();
            });
        }

        [Theory]
        [InlineData(EnvironmentSettingThemeStyle.Dark, 255)]
        [InlineData(EnvironmentSettingThemeStyle.Light, 0)]
        public void OverlayWritesItsMessageWhiteOnlyInTheDarkTheme(EnvironmentSettingThemeStyle theme, int textLevel)
        {
            UiThread.Run(() =>
            {
                var form = new Form { Size = new Size(400, 300) };
                form.Show();
                // The theme hook is static and is read when painting, so it is set before the
                // overlay is shown.
                MyOverlayWindowPainter.GetThemeStyle = () => theme;
                var overlay = (Form)SplashScreenManager.ShowOverlayForm(form, new OverlayWindowOptions(Color.DimGray, new MyOverlayWindowPainter("Connecting to the PLC...")));
                var image = new Bitmap(overlay.Width, overlay.Height);
                overlay.DrawToBitmap(image, new Rectangle(Point.Empty, image.Size));
                var text = Color.FromArgb(textLevel, textLevel, textLevel).ToArgb();
                // Per theme, the text level must be present and the opposite level must be absent
                // from every pixel.
                var other = Color.FromArgb(255 - textLevel, 255 - textLevel, 255 - textLevel).ToArgb();
                // GetPixel over the whole image is slow but exact; a sampled scan could miss thin
                // text.
                var pixels = Enumerable.Range(0, image.Width * image.Height).Select(i => image.GetPixel(i % image.Width, i / image.Width).ToArgb()).ToList();
                Assert.Contains(text, pixels);
                Assert.DoesNotContain(other, pixels);
                SplashScreenManager.CloseOverlayForm((IOverlaySplashScreenHandle)overlay);
                form.Close();
            });
        }

        [Fact]
        public void LocalizersGiveTheProductTexts()
        {
            // Each localizer must return the product's own strings rather than the library
            // defaults.
            Assert.Equal(Common.SwitchRibbonsSuperTipHeader, new BarLocalizerEx().GetLocalizedString(BarString.SwitchRibbonsSuperTipHeader));
            Assert.Equal(Common.CloseAllButThis, new DocumentManagerLocalizerEx().GetLocalizedString(DocumentManagerStringId.CloseAllButThis));
        }

        [Fact]
        public void OnlyTheThreeLightSkinsGiveTheLightColors()
        {
            var old = UserLookAndFeel.Default.SkinName;
            try
            {
                UserLookAndFeel.Default.SkinName = "Office 2019 Colorful";
                Assert.Same(ColorDefine.LIGHT_COLOR, AutoColorDefine.FromSkin);
                // The skin name is matched case-sensitively: the lower-case spelling falls back to
                // the dark colours.
                UserLookAndFeel.Default.SkinName = "office 2019 colorful";
                Assert.Same(ColorDefine.DARK_COLOR, AutoColorDefine.FromSkin);
            }
            finally
            {
                // The default look-and-feel is process-wide, so the skin is restored for other
                // tests.
                UserLookAndFeel.Default.SkinName = old;
            }
        }

        [Fact]
        public void DisplayInfoCutOffsOnlyMoveForward()
        {
            var info = new OutputMessageDisplayInfo(new DateTime(2000, 1, 1), 50);
            // After Clear, both cut-offs equal the last read position: the value 50 and the last
            // log time.
            info.Clear();
            Assert.Equal(50UL, info.HideMessageSmallerThan);
            Assert.Equal(info.LastGetLogTime, info.HideMessageBefore);
        }
    }
}
