/*
 * Carries packet parameters as one flat set of properties, with no logic of its own. The groups
 * are slave and function codes, exception code and byte length, BID, SID, board and slot, and
 * area, program type, begin address and word or byte counts. Further groups cover status and
 * access codes, I/O table and configuration checksums and quantities, force-table and log-record
 * ranges, and a raw Data payload. Nothing here fills or checks the fields, so unset members stay
 * zero and Data stays null.
 */
using System;

namespace Obledex.PLC.Common.Communication.Protocol.AS
{
    public sealed class AsPacketParameter
    {
        public byte                   SlaveID             { get; set; }
        public ushort                 FuncCode            { get; set; }
        public ushort                 ExceptCode          { get; set; }
        public ushort                 ByteLength          { get; set; }
        public byte                   BID                 { get; set; }
        public byte                   SID                 { get; set; }
        public ushort                 AreaCode            { get; set; }
        public ushort                 ProgramType         { get; set; }
        public uint                   BeginAddr           { get; set; }
        public ushort                 WordCount           { get; set; }
        public ushort                 ByteCount           { get; set; }
        public ushort                 ActionType          { get; set; }
        public ushort                 OperStatus          { get; set; }
        public ushort                 BoardNo             { get; set; }
        public ushort                 SlotNo              { get; set; }
        public ushort                 Status              { get; set; }
        public ushort                 AccessCode          { get; set; }
        public ushort                 PowerModuleID       { get; set; }
        /// <summary>
        /// ModuleAmount and MpuModuleAmount are single bytes, so neither can hold a count above
        /// 255.
        /// </summary>
        public byte                   ModuleAmount        { get; set; }
        public ushort                 IOTableChksum       { get; set; }
        /// <summary>
        /// IOTableCode is 32-bit, while the checksum fields beside it are 16-bit.
        /// </summary>
        public uint                   IOTableCode         { get; set; }
        public ushort                 IOConfigChecksum    { get; set; }
        public ushort                 IOConfigQuantity    { get; set; }
        public ushort                 ConfigDataLength    { get; set; }
        public ushort                 ConfigDataChecksum  { get; set; }
        public ushort                 ModuleID            { get; set; }
        public ushort                 Version             { get; set; }
        public ushort                 CheckStatus         { get; set; }
        public ushort                 ForceTableStartAddress      { get; set; }
        public ushort                 ReadingForceDeviceAmount    { get; set; }
        public byte                           MpuModuleAmount        { get; set; }
        public ushort                 AreaNumber          { get; set; }
        public ushort                 DataArea            { get; set; }
        /// <summary>
        /// Not allocated here. Callers must assign a buffer before reading it.
        /// </summary>
        public byte[]                 Data                { get; set; }
        public byte                   PortId              { get; set; }
        public ushort                 ConfigurationWay    { get; set; }
        public ushort                 LogType             { get; set; }
        public ushort                 BeginningRecordNo   { get; set; }
        public ushort                 NoOfRecords         { get; set; }
        public ushort                 ParameterCode       { get; set; }
        /// <summary>
        /// RestoreQuantity is 32-bit, while every other count in this class is 16-bit or a byte.
        /// </summary>
        public uint                   RestoreQuantity     { get; set; }
    }
}
