using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.Define.Enum
{
    /// <summary>
    /// 字组长度
    /// </summary>
    public enum DataBits
    {
        /// <summary>
        /// 7位字组长度
        /// </summary>
        [Display(Name = "7")]
        DataBits7 = 7,
        /// <summary>
        /// 8位字组长度
        /// </summary>
        [Display(Name = "8")]
        DataBits8 = 8,
    }
}
