/*
 * Declares the enumerations used by device-description settings: port cycle, DI/DO wiring type,
 * data storage, operating mode, inspection level, and the direction and enable mode of data
 * exchange rows. Members of PortCycle, DataStorage, OperatingMode and InspectionLevel carry
 * Display attributes whose names come from UserInterface resources, so each value can be shown
 * with a localized label. No member sets an explicit value, so every number is its position
 * counted from 0. Reordering or inserting members shifts the numbers of the members after it.
 */
using System.ComponentModel.DataAnnotations;
using Obledex.PLC.Common.Utility.Extension;
using Obledex.PLC.Language;

namespace Obledex.PLC.ProjectFile.V0003
{
    public enum PortCycle
    {
        /// <summary>
        /// Free operation mode
        /// </summary>
        [Display(Name = nameof(UserInterface.FreeRun), ResourceType = typeof(UserInterface))]
        FreeRun,

        /// <summary>
        /// Fixed value
        /// </summary>
        [Display(Name = nameof(UserInterface.FixedValue), ResourceType = typeof(UserInterface))]
        FixedValue,

        /// <summary>
        /// Message synchronous operation
        /// </summary>
        [Display(Name = nameof(UserInterface.MessageSynchronization), ResourceType = typeof(UserInterface))]
        MessageSynchronization
    }

    /// <summary>
    /// PNP is 0 and NPN is 1, and neither member has a Display name.
    /// </summary>
    public enum DIDOType
    {
        PNP,
        NPN
    }

    public enum DataStorage
    {
        [Display(Name = nameof(UserInterface.Disable), ResourceType = typeof(UserInterface))]
        Disable,

        [Display(Name = nameof(UserInterface.BackupRestore), ResourceType = typeof(UserInterface))]
        BackupRestore,

        [Display(Name = nameof(UserInterface.Restore), ResourceType = typeof(UserInterface))]
        Restore
    }

    public enum OperatingMode
    {
        [Display(Name = nameof (UserInterface.Inactive), ResourceType = typeof(UserInterface))]
        Inactive,

        [Display(Name = nameof(UserInterface.DigitalOutput), ResourceType = typeof(UserInterface))]
        DigitalOutput,

        [Display(Name = nameof(UserInterface.DigitalInput), ResourceType = typeof(UserInterface))]
        DigitalInput,

        [Display(Name = nameof(UserInterface.IOLink), ResourceType = typeof(UserInterface))]
        IoLink
    }
    public enum InspectionLevel
    {
        [Display(Name = nameof(UserInterface.NoCheck), ResourceType = typeof(UserInterface))]
        NoCheck,

        [Display(Name = nameof(UserInterface.TypeCompatible), ResourceType = typeof(UserInterface))]
        TypeCompatible
    }
    /// <summary>
    /// Read is 0 and Write is 1, the direction of one data exchange row.
    /// </summary>
    public enum DataExchangeInfoRowTypeOptions
    {
        /// <summary>
        /// Read
        /// </summary>
        Read,
        /// <summary>
        /// Write
        /// </summary>
        Write
    }
    /// <summary>
    /// ProgramControl is 0, PLCRun is 1 and AlwaysEnabled is 2, with no Display labels attached.
    /// </summary>
    public enum DataExchangeMode
    {       
        /// <summary>
        /// Controlled by slave program
        /// </summary>
        ProgramControl,
        /// <summary>
        /// Run only in Run mode
        /// </summary>
        PLCRun,
        /// <summary>
        /// Always enabled
        /// </summary>
        AlwaysEnabled
    }

}
