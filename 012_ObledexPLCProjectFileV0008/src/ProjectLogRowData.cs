/*
 * One logged value: a byte id and a name, the register it is read from (by register type and
 * 16-bit address), and its data format with a number of decimal places.
 */
using Obledex.PLC.ProjectFile.Setting;
using Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// 實作 <see cref="ProjectLogTable"/>內的 <see cref="ProjectLogTable.ProjectLogRowDatas"/>
    /// </summary>
    public class ProjectLogRowData
    {
        /// <summary>
        /// As a byte, ID can only range from 0 to 255.
        /// </summary>
        public byte ID { get; set; }
        public string Name { get; set; }
        public RegisterType RegisterType { get; set; }
        public ushort RegisterAddress { get; set; }
        public Format DataType { get; set; }
        public ushort DecimalPlaces { get; set; }
    }
}
