/*
 * Gives each port protocol type a default display colour. A static constructor fills a private
 * dictionary once from the shared colour constants. The lookup method returns the matching colour,
 * or Color.Empty for the type it excludes up front or for any type with no entry.
 */
using Obledex.PLC.Define.Appearance;
using Obledex.PLC.ProjectFile.V0006;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Obledex.PLC.Define.Protocol.HWCONFIG
{
    public static class MapProtocolToColor
    {
        /// <summary>
        /// 決定通訊(通訊埠)的顏色
        /// </summary>
        private static Dictionary<ProtocolType, Color> _mapProtocolToDefaultColor;

        /// <summary>
        /// Runs once before first use; seven protocol types get a colour, and no shown code changes
        /// the table afterwards.
        /// </summary>
        static MapProtocolToColor()
        {
            _mapProtocolToDefaultColor = new Dictionary<ProtocolType, Color>()
            {
                [ProtocolType.Modbus] = ColorDefine.COMMON_COLOR.PROTOCOL_MODBUS,
                [ProtocolType.ModbusTCP] = ColorDefine.COMMON_COLOR.PROTOCOL_MODBUS_TCP,
                [ProtocolType.EtherNetIp] = ColorDefine.COMMON_COLOR.PROTOCOL_ETHERNETIP,
                [ProtocolType.DeviceNet] = ColorDefine.COMMON_COLOR.PROTOCOL_DEVICENET,
                [ProtocolType.EtherCAT] = ColorDefine.COMMON_COLOR.PROTOCOL_ETHERCAT,
                [ProtocolType.CANopen] = ColorDefine.COMMON_COLOR.PROTOCOL_CANOPEN,
                [ProtocolType.IO_Link] = ColorDefine.COMMON_COLOR.PROTOCOL_IOLINK
            };
        }

        public static Color GetDefaultColorByProtocolType(ProtocolType protocolType)
        {
            // The unknown protocol never has a colour, so it returns early before the lookup.
            if (protocolType == ProtocolType.ObledexHwConfig)
                return Color.Empty;

            // For a type missing from the table the indexer throws KeyNotFoundException, which the
            // catch turns into Color.Empty, so callers must read Color.Empty as "no colour".
            try
            {
                return _mapProtocolToDefaultColor[protocolType];
            }
            catch (Exception)
            {
                return Color.Empty;
            }
        }
    }
}
