using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Obledex.PLC.ProjectFile.Setting;
using Newtonsoft.Json;
using Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.ProjectFile.V0008
{
    /// <summary>
    /// 實作 <see cref="ProjectPdoInfo"/>內的 <see cref="ProjectPdoInfo.PdoEntries"/>
    /// </summary>
    public class ProjectPdoEntryInfo
    {
        /// <summary>
        /// IndexDecription is not saved. It shows --- when Index and Subindex are both 0. Otherwise
        /// Index 0x6040 with Subindex 1 gives 0x6040:001, and an Index wider than four hex digits
        /// prints in full.
        /// </summary>
        public ProjectPdoEntryInfo()
        {
        }

        public ProjectModifySymbol ModifySymbol { get; set; }

        public string Name { get; set; }
        public string Comment { get; set; }

        /// <summary>
        /// The CANOpen's index in hexadecimal.
        /// </summary>
        public ulong Index { get; set; }

        /// <summary>
        /// The subindex in decimal.
        /// </summary>
        public uint Subindex { get; set; }

        /// <summary>
        /// Concated Index 0x.... and Subindex display text.
        /// </summary>
        [JsonIgnore]
        public string IndexDecription => Index == 0 && Subindex == 0 ? "---" : $"0x{Index:X4}:{Subindex:D3}";

        /// <summary>
        /// Is this a fix<br />Fixed means this pdo cannot be modified.
        /// </summary>
        public bool Fixed { get; set; }

        /// <summary>
        /// The bit length of this entry.
        /// (Often used for padding)
        /// </summary>
        public int BitLen { get; set; }

        public string Datatype { get; set; }

        public override string ToString() => $"Entry @{IndexDecription}";
    }

    /// <summary>
    /// 實作 <see cref="ProjectPdoMapping"/>內的 <see cref="ProjectPdoMapping.RxPdos"/> 與 <see cref="ProjectPdoMapping.TxPdos"/>
    /// </summary>
    public class ProjectPdoInfo
    {
        public ProjectPdoInfo()
        {
            PdoEntries = new List<ProjectPdoEntryInfo>();
        }

        /// <summary>
        /// RPDO or TPDO
        /// </summary>
        public ProjectPdoMappingType MappingType { get; set; }

        /// <summary>
        /// 本Pdo是否已經由起動時指派過.
        /// </summary>
        public bool IsAssigned { get; set; }

        public ProjectModifySymbol ModifySymbol { get; set; }
        public ulong Index { get; set; }

        /// <summary>
        /// Not saved. Index is zero-padded to four hex digits, so 0x10 shows as 0x0010 and 0x1600
        /// as 0x1600.
        /// </summary>
        [JsonIgnore]
        public string IndexDescription => $"0x{Index:X4}";

        public string Name { get; set; }

        /// <summary>
        /// also known as blackList.
        /// </summary>
        public IReadOnlyList<ulong> Excludes { get; set; }

        /// <summary>
        /// PdoEntries has no setter, so Newtonsoft.Json fills the list made in the constructor
        /// instead of replacing it. The list is therefore never null.
        /// </summary>
        public List<ProjectPdoEntryInfo> PdoEntries { get; }

        /// <summary>
        /// Mandatory means this pdo shall be activated in any condition.
        /// </summary>
        public bool Mandatory { get; set; }

        /// <summary>
        /// Fixed means this pdo cannot be modified.
        /// </summary>
        public bool Fixed { get; set; }

        /// <summary>
        /// Nullable of the slot index that depends on other pdo assignation.
        /// </summary>
        public uint? DependingSlotIndex { get; set; }

        public override string ToString() => $"PDO @0x{Index:X4}";
    }

    /// <summary>
    /// Receive and transmit PDO lists start empty and are kept apart. Each ProjectPdoInfo also
    /// records its own MappingType.
    /// </summary>
    public class ProjectPdoMapping
    {
        public ProjectPdoMapping()
        {
            RxPdos = new List<ProjectPdoInfo>();
            TxPdos = new List<ProjectPdoInfo>();
        }

        public List<ProjectPdoInfo> RxPdos { get; set; }
        public List<ProjectPdoInfo> TxPdos { get; set; }
    }
}
