/*
 * Abstract connector base that reports open, close, send and receive activity through events,
 * which derived classes raise via the protected On methods. Dispose only detaches subscribers, and
 * a static helper builds a receive buffer with a reserved leading region.
 */
using Obledex.PLC.Common.Logger;
using System;

namespace Obledex.PLC.Common.Communication.Connector
{
    public abstract class ConnectorBase : IDisposable
    {
        public event EventHandler Opened;
        public event EventHandler Closed;
        public event DataEventHandler DataSended;
        public event DataEventHandler DataReceived;

        public ConnectorBase()
        {
        }

        ~ConnectorBase()
        {
        }

        public string Description { get; set; }

        public void Dispose()
        {
            try
            {
                // After this, the On methods find no handlers and raise nothing.
                Opened = Closed = null;
                DataSended = DataReceived = null;
            }
            catch (Exception ex)
            {
                Log.Write(Define.Enum.Level.Debug, ex.Message);
            }
        }

        protected void OnOpen()
        {
            // Handlers receive null event arguments, so they should use only the sender.
            Opened?.Invoke(this, null);
        }

        protected void OnClosed()
        {
            Closed?.Invoke(this, null);
        }

        protected void OnDataSend(byte[] data)
        {
            DataSended?.Invoke(this, data);
        }

        protected void OnDataReceived(byte[] data)
        {
            DataReceived?.Invoke(this, data);
        }

        /// <summary>
        /// Puts the received bytes (none when null) after offset zero bytes; returns their count.
        /// </summary>
        protected static int PlaceReceived(byte[] data, out byte[] buffer, int offset)
        {
            data = data ?? new byte[0];
            // With offset 4 and 10 received bytes, the buffer has length 14, the data fills
            // indexes 4 to 13, and the method returns 10.
            buffer = new byte[offset + data.Length];
            Array.Copy(data, 0, buffer, offset, data.Length);
            return data.Length;
        }
    }
}
