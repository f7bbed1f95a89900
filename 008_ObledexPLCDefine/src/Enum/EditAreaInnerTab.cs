/*
 * Tab identifiers numbered from IOLink = 0 in declaration order, through NetworkEipParameter = 9.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum EditAreaInnerTab
    {
        IOLink = 0,
        DeviceGeneral,
        DeviceDataExchange,
        ASFFTP01,
        DeviceDiagnosis,
        NetworkDataExchange,
        NetworkMasterInformation,
        NetworkSlaveInformation,
        NetworkDeviceParameter,
        NetworkEipParameter,

        /// <summary>
        /// The blank line does not change numbering: this tab is 10 and
        /// NetworkEcatSlaveInitCommands is 21. Inserting a member in the middle renumbers every
        /// later tab.
        /// </summary>
        NetworkEcatMasterGeneral,
        NetworkEcatSlaveGeneral,
        NetworkEcatMasterIOMapping,
        NetworkEcatSlaveIOMapping,
        NetworkEcatMasterAdvancedOptions,
        NetworkEcatSlaveAdvancedOptions,
        NetworkEcatMasterParameter,
        NetworkEcatSlaveParameter,
        NetworkEcatSlaveSlots,
        NetworkEcatSlavePdoMapping,
        NetworkEcatSlaveDistributedClocks,
        NetworkEcatSlaveInitCommands
    }
}
