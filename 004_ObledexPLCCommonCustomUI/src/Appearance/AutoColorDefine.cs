/*
 * Chooses the light or the dark color set by comparing the current default DevExpress skin name
 * against a fixed list.
 */
using DevExpress.Skins;
using DevExpress.LookAndFeel;

using Obledex.PLC.Define.Appearance;

using Obledex.PLC.Common.Utility;

namespace Obledex.PLC.Common.CustomUI.Appearance
{
    public class AutoColorDefine
    {
        public static IColorDefine FromSkin
        {
            get
            {
                string skinName = DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName;

                // Only an exact, case-sensitive match on one of these three skin names gives the
                // light set; every other skin falls through to dark.
                if (skinName.Equals("Visual Studio 2013 Blue") || skinName.Equals("Office 2019 Colorful") || skinName.Equals("Office 2010 Silver"))
                    return ColorDefine.LIGHT_COLOR;

                return ColorDefine.DARK_COLOR;
            }
        }
    }
}
