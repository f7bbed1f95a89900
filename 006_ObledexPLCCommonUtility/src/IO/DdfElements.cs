using System.Collections.Generic;
using System.Linq;

namespace Obledex.PLC.Common.Utility.IO
{
    /// <summary>
    ///     DdfElements 是 XML 中 Element 的定義
    /// </summary>
    public sealed class DdfElements
    {
        /// <summary>
        ///     DdfElements 是 XML 中 Element 的定義
        /// </summary>
        public DdfElements() { }

        /// <summary>
        ///     ElementName 是 XML 中 Element 的名稱
        /// </summary>
        public string ElementName { get; set; }
        
        /// <summary>
        ///     Attributes 是 XML 中 Element 的屬性 (Key / Value)
        /// </summary>
        public Dictionary<string, string> Attributes { get; set; } = null;
        
        /// <summary>
        ///     ChildElements 是 XML 中 Element 的子 Element
        /// </summary>
        public List<DdfElements> ChildElements { get; set; } = null;

        /// <summary>
        ///     取得出 Attribute 個數
        /// </summary>
        public int GetAttributesCount()
        {
            // Returns 0 when Attributes is null; the property starts as null, not as an empty
            // dictionary.
            if (Attributes != null) return Attributes.Count();
            return 0;
        }

        /// <summary>
        ///     取得出 Child Element 個數
        /// </summary>
        public int GetChildsCount()
        {
            // Returns 0 when ChildElements is null, so callers need no null check.
            if (ChildElements != null) return ChildElements.Count();
            return 0;
        }
    }
}
