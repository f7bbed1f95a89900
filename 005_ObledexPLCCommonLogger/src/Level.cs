/*
 * Defines four log severity levels, ordered Debug, Info, Warn, Error.
 */
using NLog;

namespace Obledex.PLC.Common.Logger
{
    public enum Level
    {
        /// <summary>
        /// Debug is 0; each later member counts up by one.
        /// </summary>
        Debug,
        Info,
        Warn,
        Error
    }
}
