/*
 * Decodes the controller's system data block into fields. These are CPU module number, version and
 * status, port, cycle times, checksums, I/O status arrays, lock, retry and error info, log and
 * forced-device counts, system and memory info, DDFVer and BSPVer, and axis and redundancy
 * settings. Unpack reads the fields in a fixed order with BinaryReader, which is little-endian,
 * and passes each multi-byte value through ReverseBytes. The error text of the last failed call is
 * kept for GetLastError.
 */
using System.IO;
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Define.Enum;

namespace Obledex.PLC.Common.Communication.Protocol.AS
{
    public sealed class AsSystemData
    {
        private string _lastErrorMsg = string.Empty;

        /// <summary>
        /// Preallocates each byte array at a fixed size, so the arrays are never null before
        /// Unpack. Reserved starts at 26 bytes, while Unpack replaces it with 10.
        /// </summary>
        public AsSystemData( )
        {
            AIOStatus  = new byte[10];
            DIOStatus  = new byte[10];
            PIOStatus  = new byte[10];
            SystemInfo = new byte[6];
            MemoryInfo = new byte[36];
            Reserved   = new byte[26];
        }

        public ushort          CPUModuleNo            { get; set; }
        public ushort          CPUModuleVer           { get; set; }
        /// <summary>
        /// Unpack does not set CPUModuleVerBcd, so it keeps whatever a caller assigns.
        /// </summary>
        public uint            CPUModuleVerBcd        { get; set; }
        public ModuleStatus    CPUModuleStatus        { get; set; }
        public ushort          PortNo                 { get; set; }
        public uint            AvgCycleTime           { get; set; }
        public uint            MaxCycleTime           { get; set; }
        public uint            MinCycleTime           { get; set; }
        public ushort          ILChecksum             { get; set; }
        public ushort          NIOStatus              { get; set; }
        public byte[]                  AIOStatus              { get; set; }
        public byte[]                  DIOStatus              { get; set; }
        public byte[]                  PIOStatus              { get; set; }
        public ushort          LockInfo               { get; set; }
        public ushort          RetryInfo              { get; set; }
        public ushort          ErrorInfo              { get; set; }
        public ushort          ErrorLogAmount         { get; set; }
        public uint            ForceDevAmount         { get; set; }
        public ushort          DownLogAmount          { get; set; }
        public ushort          PLCChgLogAmount        { get; set; }
        public byte[]                  SystemInfo             { get; set; }
        public byte[]                  MemoryInfo             { get; set; }
        public ushort          DDFVer                 { get; set; }
        public ushort          BSPVer                 { get; set; }
        public uint            UserProgChecksum       { get; set; }
        public ushort          TotalAxisNumber        { get; set; }
        public uint            AxisParameterChecksum  { get; set; }
        public ushort          RedundantMode          { get; set; }
        public uint            UserProgChecksumCrc32  { get; set; }
        public byte[]                  Reserved               { get; set; }

        public string GetLastError()
        {
            return _lastErrorMsg;
        }

        public void ClearLastError()
        {
            _lastErrorMsg = string.Empty;
        }

        public bool Unpack(byte[] dataArray)
        {
            // The previous error is cleared first, so after a successful call GetLastError returns
            // an empty string.
            _lastErrorMsg = string.Empty;

            // 142 is the sum of the reads below. The header words (module number, version, status,
            // port) take 8 bytes, the three cycle times 12, ILChecksum and NIOStatus 4, and the
            // three status arrays 30. Lock, retry, error info and log amount take 8, the
            // forced-device count 4, the two log amounts 4, and system and memory info 42. DDFVer
            // and BSPVer take 4, the program checksum 4, the axis count 2, the axis checksum 4,
            // RedundantMode 2, the CRC32 4 and the reserved bytes 10. A null buffer throws here.
            if (dataArray.Length < 142)
            {
                _lastErrorMsg = Language.DataNotEnoughUnpack;
                return false;
            }

            using (var ms = new MemoryStream(dataArray))
            using (var br = new BinaryReader(ms))
            {
                CPUModuleNo           = br.ReadUInt16().ReverseBytes();
                CPUModuleVer          = br.ReadUInt16().ReverseBytes();
                // The status word is byte-swapped before ChangeToEnum maps it onto ModuleStatus.
                CPUModuleStatus       = br.ReadUInt16().ReverseBytes().ChangeToEnum<ModuleStatus>();
                PortNo                = br.ReadUInt16().ReverseBytes();
                AvgCycleTime          = br.ReadUInt32().ReverseBytes();
                MaxCycleTime          = br.ReadUInt32().ReverseBytes();
                MinCycleTime          = br.ReadUInt32().ReverseBytes();
                ILChecksum            = br.ReadUInt16().ReverseBytes();
                NIOStatus             = br.ReadUInt16().ReverseBytes();
                // ReadBytes replaces the preallocated arrays with new ones. The 142-byte check
                // guarantees each read returns its full length.
                AIOStatus             = br.ReadBytes(10);
                DIOStatus             = br.ReadBytes(10);
                PIOStatus             = br.ReadBytes(10);
                LockInfo              = br.ReadUInt16().ReverseBytes();
                RetryInfo             = br.ReadUInt16().ReverseBytes();
                ErrorInfo             = br.ReadUInt16().ReverseBytes();
                ErrorLogAmount        = br.ReadUInt16().ReverseBytes();
                ForceDevAmount        = br.ReadUInt32().ReverseBytes();
                DownLogAmount         = br.ReadUInt16().ReverseBytes();
                PLCChgLogAmount       = br.ReadUInt16().ReverseBytes();
                SystemInfo            = br.ReadBytes(6);
                MemoryInfo            = br.ReadBytes(36);
                DDFVer                = br.ReadUInt16().ReverseBytes();
                BSPVer                = br.ReadUInt16().ReverseBytes();
                UserProgChecksum      = br.ReadUInt32().ReverseBytes();
                TotalAxisNumber       = br.ReadUInt16().ReverseBytes();
                AxisParameterChecksum = br.ReadUInt32().ReverseBytes();
                RedundantMode         = br.ReadUInt16().ReverseBytes();
                UserProgChecksumCrc32 = br.ReadUInt32().ReverseBytes();
                // Only 10 bytes are read here, so any bytes after offset 142 are ignored.
                Reserved              = br.ReadBytes(10);
            }
            return true;
        }
    }
}
