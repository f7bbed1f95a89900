/*
 * Tags either normal hardware exchange (0) or IO-Link process data (1). Each PrimaryKeyword equals
 * the member name, while display texts come from the UserInterface keys HWCONFIG and IOLink.
 */
using static Obledex.PLC.Common.Utility.Extension.EnumExtension;
using Obledex.PLC.Language;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.ProjectFile.V0006
{
    public enum TagType
    {
        [PrimaryKeyword("Hardware_Normal_Exchange")]
        [Display(Name = "HWCONFIG", ResourceType = typeof(UserInterface))]
        Hardware_Normal_Exchange,

        [PrimaryKeyword("IOLink_Process_Data")]
        [Display(Name = "IOLink", ResourceType = typeof(UserInterface))]
        IOLink_Process_Data
    }
}
