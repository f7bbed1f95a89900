/*
 * Holds one slot's module configuration: module id and version, start numbers and lengths of the
 * X, Y, D-input and D-output ranges, two buffer start numbers, and the module status and error
 * code.
 */
using Obledex.PLC.Define.Enum;

namespace Obledex.PLC.Common.Communication.Protocol.AS
{
    public sealed class AsSlotConfigData
    {
        public ushort                 ModuleId            { get; set; }
        public uint                   Version             { get; set; }
        /// <summary>
        /// X and Y start numbers and all four lengths are single bytes, so each must be 255 or
        /// less. The D and buffer start numbers are 16-bit.
        /// </summary>
        public byte                   XStartNo            { get; set; }
        public byte                   XLength             { get; set; }
        public byte                   YStartNo            { get; set; }
        public byte                   YLength             { get; set; }
        public ushort                 DInStartNo          { get; set; }
        public byte                   DInLength           { get; set; }
        public ushort                 DOutStartNo         { get; set; }
        public byte                   DOutLength          { get; set; }
        public ushort                 Buffer1DStartNo     { get; set; }
        public ushort                 Buffer2DStartNo     { get; set; }
        public ModuleStatus           ModuleStatus        { get; set; }
        public ModuleErrorCode        ModuleErrorCode     { get; set; }
    }
}
