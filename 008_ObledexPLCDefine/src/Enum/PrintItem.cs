/*
 * Selectable print items: None plus four topology and hardware-configuration pages. Each page's
 * Display name is a key looked up in the UserInterface resources, so renaming it needs a matching
 * resource entry.
 */
using Obledex.PLC.Language;
using System.ComponentModel.DataAnnotations;

namespace Obledex.PLC.Define.Enum
{
    public enum PrintItem
    {
        None,
        [Display(Name = "NetworkView", ResourceType = typeof(UserInterface))]
        Topology_NetworkView,
        [Display(Name = "DeviceView", ResourceType = typeof(UserInterface))]
        Topology_DeviceView,
        [Display(Name = "General", ResourceType = typeof(UserInterface))]
        HardwareConfiguration_General,
        [Display(Name = "DataExchange", ResourceType = typeof(UserInterface))]
        HardwareConfiguration_DataExchange
    }
}
