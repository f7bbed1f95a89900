/*
 * Two card-box slots, upper (0) and lower (1). Their Display names FunctionCard1 and FunctionCard2
 * are fixed text, not localized resources.
 */
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.Define.Enum
{
    public enum FunctionCardBoxSlot
    {
        /// <summary>
        /// 上方卡匣位置
        /// </summary>
        [Display(Name = "FunctionCard1")]
        UpSlot = 0,

        /// <summary>
        /// 下方卡匣位置
        /// </summary>
        [Display(Name = "FunctionCard2")]
        DownSlot = 1
    }
}
