using System;
using Obledex.PLC.Define.Enum;

namespace Obledex.PLC.Common.Logger
{
    public static class Log
    {
        // Default logger
        private static ILogger _logger;

        public static void ChangeDirectory(string directory)
        {
            Log.CheckLoggerInstance();
            _logger.ChangeDirectory(directory);
        }

        /// <summary>
        /// The log for developer and producer.
        /// This message will not be write to file if the developer mode is false.
        /// </summary>
        public static void Debug(string message)
        {
            Write(Level.Debug, message);
        }

        public static void Info(string message)
        {
            Write(Level.Info, message);
        }

        public static void Warn(string message)
        {
            Write(Level.Warn, message);
        }

        public static void Error(string message)
        {
            Write(Level.Error, message);
        }

        /// <summary>
        /// Passing null does not disable logging; the next call falls back to
        /// DefaultLogger.Instance again.
        /// </summary>
        public static void SetProvider(ILogger newLogger)
        {
            _logger = newLogger;
        }

        public static void Write(Level level, string message)
        {
            // Blank messages are ignored and leave every last message unchanged.
            if (string.IsNullOrWhiteSpace(message))
            {
                return;
            }

            // Keeps each entry on one line, e.g. "a" + NewLine + "b" is written as a\r\nb with a
            // literal backslash pair; "\r\n" is replaced too where NewLine is "\n" alone.
            message = message.Replace("\r\n", "\\r\\n").Replace(Environment.NewLine, "\\r\\n");
            Log.CheckLoggerInstance();
            _logger.Write(level, message);
        }

        public static void Write(Type wrapperType, Level level, string message)
        {
            if (string.IsNullOrWhiteSpace(message))
            {
                return;
            }

            message = message.Replace("\r\n", "\\r\\n").Replace(Environment.NewLine, "\\r\\n");
            Log.CheckLoggerInstance();
            _logger.Write(wrapperType, level, message);
        }

        public static string GetLastMessage(Level level)
        {
            Log.CheckLoggerInstance();
            return _logger.GetLastMessage(level);
        }

        public static string GetLastMessage()
        {
            Log.CheckLoggerInstance();
            return _logger.GetLastMessage();
        }

        private static void CheckLoggerInstance()
        {
            if (_logger == null)
            {
                _logger = DefaultLogger.Instance;
            }
        }
    }
}
