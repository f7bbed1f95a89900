/*
 * Single-bit masks: 1, 2, 4, 8, 0x4000 and 0x8000. The enum has no [Flags], so ToString on a
 * combined value returns its number rather than member names.
 */
using System;

namespace Obledex.PLC.Define.Enum
{
    public enum CompatibilitySetting
    {
        DiffSeriesCopy = 0x00000001,// 异系列PAC之间是否支持复制
        DiffVersionCopy = 0x00000002,// 同系列不同版本PAC之间是否支持复制，而非版本兼容性设置
        DiffHorsepowerCopy = (1 << 2),
        AllowFactoryCopy = (1 << 3),
        AllowProduceParamCopy = 0x4000,//启用复制/粘贴/还原时，勾选“Product Parameters”选项
        AllowProductParamCopy = 0x8000,//启用复制/粘贴/还原时，勾选“Product Parameters”选项
    }
}
