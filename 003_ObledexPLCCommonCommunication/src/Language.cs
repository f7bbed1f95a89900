using System.Resources;

namespace Obledex.PLC.Common.Communication
{
    /// <summary>
    /// Strings of the packet factories, from Language.resx.
    /// </summary>
    internal static class Language
    {
        /// <summary>
        /// The property name is the resource key; a key missing from the resx gives null.
        /// </summary>
        internal static ResourceManager ResourceManager { get; } = new ResourceManager(typeof(Language));
        internal static string DataNotEnoughUnpack => ResourceManager.GetString(nameof(DataNotEnoughUnpack));
        internal static string DeviceCannotProcessRequest => ResourceManager.GetString(nameof(DeviceCannotProcessRequest));
        internal static string DataArrayLengthWrong => ResourceManager.GetString(nameof(DataArrayLengthWrong));
    }
}
