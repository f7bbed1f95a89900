/*
 * Keeps a list of protocol and color pairs with at most one entry per protocol. When a protocol
 * has no entry, it falls back to the default color from MapProtocolToColor. The bool constructor
 * seeds an entry for every ProtocolType value through Init. The parameterless JsonConstructor
 * leaves the list empty. AddProtocolColor updates an existing entry in place or appends a new one.
 */
#region namespace reference
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Obledex.PLC.ProjectFile.V0006;
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Define.Protocol.HWCONFIG;
using System.Drawing;
#endregion namespace reference

namespace Obledex.PLC.Define.Project
{
	public sealed class ColorPickInfo
    {
		List<ColorInfo> _protocolColorList = null;
		/// <summary>
		/// The flag value is never read; choosing this overload is what makes Init seed every
		/// protocol with its default color.
		/// </summary>
		public ColorPickInfo(bool b)
        {
			_protocolColorList = new List<ColorInfo>();
			Init();
		}

		/// <summary>
		/// Init is not called here, so GetColorByProtocol falls back to defaults for any protocol
		/// that has no entry.
		/// </summary>
		[JsonConstructor]
		public ColorPickInfo()
        {
			_protocolColorList = new List<ColorInfo>();
        }

		public IEnumerable<ColorInfo> ProtocolColors { get { return _protocolColorList; } }

        /// <summary>
        /// 如果以前存在相同的色彩會覆蓋原本設定
        /// </summary>
        public void AddProtocolColor(ProtocolType protocol, Color color)
        {
			// Lookup is linear and the first match wins; reusing the existing ColorInfo keeps the
			// list free of duplicate protocols.
			ColorInfo old = _protocolColorList.FirstOrDefault(x => x.Protocol == protocol);
			if(old != null)
            {
				old.Color = color;
            }
            else
            {
				ColorInfo info = new ColorInfo(protocol, color);
				_protocolColorList.Add(info);
            }
			
        }

        public Color GetColorByProtocol(ProtocolType protocol)
        {
            ColorInfo old = _protocolColorList.FirstOrDefault(x => x.Protocol == protocol);
            if (old != null)
                return old.Color;

			return MapProtocolToColor.GetDefaultColorByProtocolType(protocol);
		}

        /// <summary>
        /// Only protocols missing from the list are filled, so calling this after entries were
        /// added or loaded keeps their colors.
        /// </summary>
        public void Init()
        {
            var list = EnumExtension.GetEnumList<ProtocolType>();
            foreach (var protocol in list)
            {
                var old = _protocolColorList.FirstOrDefault(x => x.Protocol == protocol);

                if (old == null)
                {
                    var color = MapProtocolToColor.GetDefaultColorByProtocolType(protocol);
                    this.AddProtocolColor(protocol, color);
                }
            }
        }
    }
}
