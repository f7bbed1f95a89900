/*
 * Two UI modes, Classic (0) and AllInOne (1), whose display names come from UserInterface resource
 * keys.
 */
using Obledex.PLC.Language;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.Define.Enum
{
    public enum UiDisplayMode
    {
        [Display(Name = "ClassicMode", ResourceType = typeof(UserInterface))]
        Classic = 0,
        [Display(Name = "AllInOne", ResourceType = typeof(UserInterface))]
        AllInOne
    }
}
