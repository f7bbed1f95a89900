/*
 * Singleton that sends leveled messages to an NLog logger whose file target is defined in the
 * loaded NLog configuration. The static constructor saves that target's configured file name as
 * the default path, and ChangeDirectory later points the same target somewhere else. Write maps
 * each Level to an NLog level, stores the text per level and overall, then logs it. The
 * GetLastMessage methods return those stored texts.
 */
using System;
using System.IO;
using Obledex.PLC.Define.Enum;
using Obledex.PLC.Define.Project;
using NLog;
using NLog.Config;
using NLog.Layouts;
using NLog.Targets;

namespace Obledex.PLC.Common.Logger
{
    public sealed class DefaultLogger : ILogger
    {
        public static readonly string FILE_NAME = "logfile.txt";

        public static readonly string DEFAULT_LOG_FILE_PATH;

        private static readonly string LOGGER_NAME = "HWCONFIG";

        private static readonly string TARGET_NAME = "HWCONFIGTarget";

        private static readonly NLog.Logger LOGGER = LogManager.GetLogger(LOGGER_NAME);

        private static string _lastMessage = string.Empty;

        static DefaultLogger()
        {
            // Requires the loaded NLog configuration to contain a FileTarget named by TARGET_NAME
            // whose FileName is a plain SimpleLayout, because its raw text is read as the default
            // path.
            FileTarget target = LOGGER.Factory.Configuration.FindTargetByName(TARGET_NAME) as FileTarget;
            DEFAULT_LOG_FILE_PATH = (target.FileName as SimpleLayout).Text;
            Instance = new DefaultLogger();
        }

        // ref: https://csharpindepth.com/Articles/Singleton
        private DefaultLogger()
        {
            // Do nothing.
        }

        public static DefaultLogger Instance { get; }

        private string _lastDebugMessage = string.Empty;

        private string _lastInfoMessage = string.Empty;

        private string _lastWarnMessage = string.Empty;

        private string _lastErrorMessage = string.Empty;

        public void ChangeDirectory(string directory)
        {
            FileTarget fileTarget = LOGGER.Factory.Configuration.FindTargetByName(TARGET_NAME) as FileTarget;
            // A null, empty or whitespace directory restores the path read at startup; otherwise
            // "C:\logs" becomes "C:\logs\logfile.txt".
            if (string.IsNullOrWhiteSpace(directory))
            {
                fileTarget.FileName = DEFAULT_LOG_FILE_PATH;
            }
            else
            {
                fileTarget.FileName = Path.Combine(directory, FILE_NAME);
            }

            // Makes loggers that were already created pick up the changed target file name.
            LogManager.ReconfigExistingLoggers();
        }

        public void Write(Level level, string message)
        {
            // Passing typeof(Log) as the wrapper makes NLog skip the Log facade's frames when it
            // works out the call site.
            this.Write(typeof(Log), level, message);
        }

        public void Write(Type wrapperType, Level level, string message)
        {
            LogEventInfo logEvent = new LogEventInfo() { LoggerName = LOGGER.Name };
            switch (level)
            {
                case Level.Debug:
                    // Outside developer mode a debug message returns here, so it is neither logged
                    // nor stored as a last message.
                    if (ProjectInfo.IsDeveloperMode)
                    {
                        logEvent.Level = LogLevel.Debug;
                        this._lastDebugMessage = message;
                    }
                    else
                    {
                        return;
                    }

                    break;
                case Level.Info:
                    logEvent.Level = LogLevel.Info;
                    this._lastInfoMessage = message;
                    break;
                case Level.Warn:
                    logEvent.Level = LogLevel.Warn;
                    this._lastWarnMessage = message;
                    break;
                case Level.Error:
                    logEvent.Level = LogLevel.Error;
                    this._lastErrorMessage = message;
                    break;
                default:
                    // Any other Level value throws before anything is stored or logged.
                    throw new ArgumentException($"Log level {level} is not supported");
            }

            logEvent.Message = message;
            // Overall last message, overwritten by whichever level wrote most recently.
            _lastMessage = message;
            LOGGER.Log(wrapperType, logEvent);
        }

        public string GetLastMessage(Level level)
        {
            switch (level)
            {
                case Level.Debug:
                    return this._lastDebugMessage;
                case Level.Info:
                    return this._lastInfoMessage;
                case Level.Warn:
                    return this._lastWarnMessage;
                case Level.Error:
                    return this._lastErrorMessage;
                default:
                    throw new ArgumentException($"Log level {level} is not supported");
            }
        }

        public string GetLastMessage()
        {
            return _lastMessage;
        }
    }
}
