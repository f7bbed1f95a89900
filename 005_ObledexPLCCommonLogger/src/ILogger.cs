/*
 * Contract for a log sink that writes leveled messages, can move its output directory, and reports
 * the last messages.
 */
using System;
using Obledex.PLC.Define.Enum;

namespace Obledex.PLC.Common.Logger
{
    public interface ILogger
    {
        void Write(Level level, string message);

        void Write(Type wrapperType, Level level, string message);

        void ChangeDirectory(string directory);

        string GetLastMessage(Level level);

        string GetLastMessage();
    }
}
