/*
 * Collects typed file entries for one device plus a checksum. Each entry may hold a path, raw
 * bytes or both. The nested FileInfo splits its path at the last '/'.
 */
using System.Collections.Generic;
using System.Linq;

namespace Obledex.PLC.Common.Communication.Protocol.IndustrialInternetOfThings
{
    public sealed class IiotFileInfo : IiotStructure
    {
        public IiotFileInfo(short slaveId, int bid, int sid) :
            base(slaveId, bid, sid)
        {
            FileInfoList = new List<FileInfo>();
        }
        public List<FileInfo> FileInfoList { get; }
        public uint Checksum { get; set; }
        /// <summary>
        /// True when any entry has type OPCUA_NOW; false for an empty list.
        /// </summary>
        public bool IsOpcuaNowUpload() => FileInfoList.Any(x => x.Type == FileInfoType.OPCUA_NOW);
        public void AddFileInfo(FileInfoType type, string filePath = null, byte[] data = null)
        {
            FileInfoList.Add(new FileInfo(type) {FilePath = filePath,Data = data});
        }

        public class FileInfo
        {
            public FileInfo(FileInfoType fileInfoType) => Type = fileInfoType;
            public FileInfoType Type { get; }
            public string FilePath { get; set; }
            public byte[] Data { get; set; }
            public string GetDirectoryPath()
            {
                if (string.IsNullOrEmpty(FilePath)) return string.Empty;
                // For "cfg/a/b.txt" the last '/' is at 5, giving "cfg/a/"; with no '/' the index
                // is -1 and the result is empty.
                var index = FilePath.LastIndexOf('/');
                return FilePath.Substring(0, index+1);
            }
            public string GetFileName()
            {
                if (string.IsNullOrEmpty(FilePath)) return string.Empty;
                // With index 5 this gives "b.txt"; with no '/' it gives the whole path, and a
                // trailing '/' gives an empty name.
                var index = FilePath.LastIndexOf('/');
                return FilePath.Substring(index+1, FilePath.Length-index-1);
            }
        }
    }
}
