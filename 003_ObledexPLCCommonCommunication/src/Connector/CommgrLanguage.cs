using System.Resources;

namespace Obledex.PLC.Common.Communication.Connector
{
    /// <summary>
    /// Strings of the COMMGR link, from CommgrLanguage.resx.
    /// </summary>
    internal static class CommgrLanguage
    {
        /// <summary>
        /// GetString returns null for a key the resources lack.
        /// </summary>
        internal static ResourceManager ResourceManager { get; } = new ResourceManager(typeof(CommgrLanguage));
        /// <summary>
        /// Each property looks its string up on every access, so it follows the current UI culture.
        /// </summary>
        internal static string CannotConnect => ResourceManager.GetString(nameof(CannotConnect));
        internal static string ExceededMaxBufferSize => ResourceManager.GetString(nameof(ExceededMaxBufferSize));
        internal static string ExceptionCodeUnknown_Format => ResourceManager.GetString(nameof(ExceptionCodeUnknown_Format));
        internal static string NoResponseFromCommgr => ResourceManager.GetString(nameof(NoResponseFromCommgr));
        internal static string NotEnoughData => ResourceManager.GetString(nameof(NotEnoughData));
        internal static string ThrowedError_Format => ResourceManager.GetString(nameof(ThrowedError_Format));
        /// <summary>
        /// nameof makes the property name the resource key. Renaming one of these properties
        /// without renaming the resx entry makes it return null. The codes run from 0x01 to 0x18,
        /// which is 24 entries; other codes have no string here.
        /// </summary>
        internal static string ExceptionCode0x01 => ResourceManager.GetString(nameof(ExceptionCode0x01));
        internal static string ExceptionCode0x02 => ResourceManager.GetString(nameof(ExceptionCode0x02));
        internal static string ExceptionCode0x03 => ResourceManager.GetString(nameof(ExceptionCode0x03));
        internal static string ExceptionCode0x04 => ResourceManager.GetString(nameof(ExceptionCode0x04));
        internal static string ExceptionCode0x05 => ResourceManager.GetString(nameof(ExceptionCode0x05));
        internal static string ExceptionCode0x06 => ResourceManager.GetString(nameof(ExceptionCode0x06));
        internal static string ExceptionCode0x07 => ResourceManager.GetString(nameof(ExceptionCode0x07));
        internal static string ExceptionCode0x08 => ResourceManager.GetString(nameof(ExceptionCode0x08));
        internal static string ExceptionCode0x09 => ResourceManager.GetString(nameof(ExceptionCode0x09));
        internal static string ExceptionCode0x0A => ResourceManager.GetString(nameof(ExceptionCode0x0A));
        internal static string ExceptionCode0x0B => ResourceManager.GetString(nameof(ExceptionCode0x0B));
        internal static string ExceptionCode0x0C => ResourceManager.GetString(nameof(ExceptionCode0x0C));
        internal static string ExceptionCode0x0D => ResourceManager.GetString(nameof(ExceptionCode0x0D));
        internal static string ExceptionCode0x0E => ResourceManager.GetString(nameof(ExceptionCode0x0E));
        internal static string ExceptionCode0x0F => ResourceManager.GetString(nameof(ExceptionCode0x0F));
        internal static string ExceptionCode0x10 => ResourceManager.GetString(nameof(ExceptionCode0x10));
        internal static string ExceptionCode0x11 => ResourceManager.GetString(nameof(ExceptionCode0x11));
        internal static string ExceptionCode0x12 => ResourceManager.GetString(nameof(ExceptionCode0x12));
        internal static string ExceptionCode0x13 => ResourceManager.GetString(nameof(ExceptionCode0x13));
        internal static string ExceptionCode0x14 => ResourceManager.GetString(nameof(ExceptionCode0x14));
        internal static string ExceptionCode0x15 => ResourceManager.GetString(nameof(ExceptionCode0x15));
        internal static string ExceptionCode0x16 => ResourceManager.GetString(nameof(ExceptionCode0x16));
        internal static string ExceptionCode0x17 => ResourceManager.GetString(nameof(ExceptionCode0x17));
        internal static string ExceptionCode0x18 => ResourceManager.GetString(nameof(ExceptionCode0x18));
    }
}
