using System;

namespace Obledex.PLC.Define.Enum
{
    /// <summary>
    /// The six named flags use bits 0 to 5. Reserve, at 0xFFC0, covers bits 6 to 15 and so never
    /// overlaps them.
    /// </summary>
    [Flags]
    public enum FieldAttribute
    {
        /// <summary>
        /// 一般參數
        /// </summary>
        Normal = 0,

        /// <summary>
        /// 可讀
        /// </summary>
        ReadOnly = 1,

        /// <summary>
        /// 可讀可寫
        /// </summary>
        ReadOnlyOrWriteable = 2, //*讀* or 讀|寫

        /// <summary>
        /// 隱藏參數
        /// </summary>
        HiddenParameter = 4,

        /// <summary>
        /// 參考値參數
        /// </summary>
        ReferenceParameter = 8,

        /// <summary>
        /// 相關參數
        /// </summary>
        AssociateParameter = 16,

        /// <summary>
        /// 擴充參數
        /// </summary>
        ExtendParameter = 32,

        /// <summary>
        /// 0xFFC0 is 0xFFFF minus 0x3F, the sum of the six named flags.
        /// </summary>
        Reserve = 0xFFC0
    }
}
