using System;

namespace Obledex.Communication.Protocol
{
    /// <summary>A Modbus failure; IsAbortRetry tells the session not to try the request again.</summary>
    public class ModbusException : Exception
    {
        public ModbusException(string message, bool isAbortRetry = false) : base(message)
        {
            IsAbortRetry = isAbortRetry;
        }

        public bool IsAbortRetry { get; private set; }
    }
}
