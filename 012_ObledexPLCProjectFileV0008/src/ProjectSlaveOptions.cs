/*
 * Stores EtherCAT slave options: startup and identification checks, watchdog overrides, timeouts,
 * mailbox sizes and mailbox mode. Newtonsoft.Json writes each property under a one-letter key from
 * A to Y. Renaming a property therefore keeps saved files readable, but changing or reusing a key
 * would stop existing files from loading that value into the right property.
 */
using Newtonsoft.Json;
using Obledex.PLC.ProjectFile.V0006;

namespace Obledex.PLC.ProjectFile.V0008
{
    public class ProjectSlaveOptions
    {
        [JsonProperty("A")]
        public bool StartupChecking_CheckVendorId { get; set; }
        [JsonProperty("B")]
        public bool StartupChecking_CheckProductCode { get; set; }
        [JsonProperty("C")]
        public ProjectRevisionNumberCheckType StartupChecking_CheckRevisionNumber { get; set; }
        [JsonProperty("D")]
        public bool StartupChecking_CheckSerialNumber { get; set; }

        [JsonProperty("E")]
        public bool IdentificationChecking_CheckIdentifiation { get; set; }
        [JsonProperty("F")]
        public uint IdentificationChecking_CheckIdentifiationValue { get; set; }
        [JsonProperty("G")]
        public bool ProcessDataMode_DisableLrw { get; set; }

        /// <summary>
        /// Each Set flag pairs with the value property of the same name below it. Nothing in this
        /// class ties a flag to its value, so a value may be stored while its flag is false.
        /// </summary>
        [JsonProperty("H")]
        public bool OverwriteWatchdog_SetMultiplier { get; set; }
        [JsonProperty("I")]
        public bool OverwriteWatchdog_SetPdiWatchdog { get; set; }
        [JsonProperty("J")]
        public bool OverwriteWatchdog_SetSmWatchdog { get; set; }

        [JsonProperty("K")]
        public uint OverwriteWatchdog_SetMultiplierValue { get; set; }
        [JsonProperty("L")]
        public uint OverwriteWatchdog_SetPdiWatchdogValue { get; set; }
        [JsonProperty("M")]
        public uint OverwriteWatchdog_SetSmWatchdogValue { get; set; }

        [JsonProperty("N")]
        public bool DistributedClocks_PotentialReferenceClock { get; set; }
       
        /// <summary>
        /// These timeouts are plain ints, and this class fixes no unit for them.
        /// </summary>
        [JsonProperty("O")]
        public int Timeouts_SdoAccess { get; set; }
        [JsonProperty("P")]
        public int Timeouts_InitToPreOp { get; set; }
        [JsonProperty("Q")]
        public int Timeouts_PreOpToSafeOp_SafeOpToOp { get; set; }
        [JsonProperty("R")]
        public int Timeouts_BackToPreOp_Init { get; set; }
        [JsonProperty("S")]
        public int Timeouts_OpToSafeOp { get; set; }

        [JsonProperty("T")]
        public bool OverwriteMailboxSize_OutputSize { get; set; }
        [JsonProperty("U")]
        public bool OverwriteMailboxSize_InputSize { get; set; }

        [JsonProperty("V")]
        public uint OverwriteMailboxSize_OutputSizeValue { get; set; }
        [JsonProperty("W")]
        public uint OverwriteMailboxSize_InputSizeValue { get; set; }

        [JsonProperty("X")]
        public ProjectMailboxMode MailboxMode { get; set; }
        [JsonProperty("Y")]
        public uint MailboxMode_CyclicPollingInterval { get; set; }
    }
}
