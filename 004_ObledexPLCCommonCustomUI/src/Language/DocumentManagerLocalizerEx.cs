/*
 * Supplies text from the application's resources for the DevExpress document manager's close,
 * close-all-but-pinned, close-all-but-this, pin and unpin commands, and leaves every other string
 * to the base localizer.
 */
using DevExpress.XtraBars.Docking2010;

namespace Obledex.PLC.Common.CustomUI.Language
{
    public class DocumentManagerLocalizerEx : DocumentManagerLocalizer
    {
        public override string GetLocalizedString(DocumentManagerStringId id)
        {
            // Each matched case returns at once, so no break is needed; an unmatched id leaves the
            // switch and reaches the base call below.
            switch (id)
            {
                case DocumentManagerStringId.Close:
                    return Obledex.PLC.Language.Common.Close;
                case DocumentManagerStringId.CloseAllButPinned:
                    return Obledex.PLC.Language.Common.CloseAllButPinned;
                case DocumentManagerStringId.CloseAllButThis:
                    return Obledex.PLC.Language.Common.CloseAllButThis;
                case DocumentManagerStringId.Pin:
                    return Obledex.PLC.Language.Common.Pin;
                case DocumentManagerStringId.UnPin:
                    return Obledex.PLC.Language.Common.UnPin;
            }
            return base.GetLocalizedString(id);
        }
    }
}
