/*
 * Replaces the DevExpress bar text for the two ribbon-switch super-tip strings with values from
 * the application's Language.Common resources.
 */
using DevExpress.XtraBars.Localization;

namespace Obledex.PLC.Common.CustomUI.Language
{
    public class BarLocalizerEx : BarLocalizer
    {
        public override string GetLocalizedString(BarString id)
        {
            switch (id)
            {
                case BarString.SwitchRibbonsSuperTipHeader:
                    return Obledex.PLC.Language.Common.SwitchRibbonsSuperTipHeader;
                case BarString.SwitchRibbonsSuperTipText:
                    return Obledex.PLC.Language.Common.SwitchRibbonsSuperTipText;
                default:
                    // Every other id keeps the stock DevExpress text.
                    return base.GetLocalizedString(id);
            }
        }
    }
}
