using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obledex.Handler;
using Obledex.Interface;

namespace Obledex.Communication.Connector
{
    /// <summary>
    /// Common part of the connectors: the list of all live connectors, the name, the events and
    /// the queue of received chunks.
    /// </summary>
    public abstract class ConnectorBase : IDisposable
    {
        private static readonly List<ConnectorBase> connectors = new List<ConnectorBase>();

        /// <summary>Received chunks waiting for Receive; the oldest is dropped past maxReceiveBuffer.</summary>
        protected Queue<byte[]> receiveQueueData = new Queue<byte[]>();
        protected int maxReceiveBuffer = 100;
        protected Form frmSetupWindow;
        private Form frmOperationWindow;

        protected ConnectorBase()
        {
            lock (connectors) connectors.Add(this);
        }

        /// <summary>A snapshot of every connector created and not yet disposed.</summary>
        public static IList<ConnectorBase> Connectors
        {
            get { lock (connectors) return connectors.ToArray(); }
        }

        public static int ConnectorsCount
        {
            get { lock (connectors) return connectors.Count; }
        }

        public string Name { get; set; }

        public abstract string Type { get; }

        public abstract string Description { get; }

        public abstract bool IsConnected { get; }

        /// <summary>The connector's setup window, or null when it has none.</summary>
        [System.ComponentModel.Browsable(false)]
        public virtual Form SetupForm { get { return frmSetupWindow; } }

        /// <summary>A window to send and receive through this connector.</summary>
        [System.ComponentModel.Browsable(false)]
        public virtual Form OperationForm
        {
            get
            {
                if (frmOperationWindow == null || frmOperationWindow.IsDisposed)
                    frmOperationWindow = new ConnectorSenderWindow((IConnector)this);
                return frmOperationWindow;
            }
        }

        public event EventHandler Opened;
        public event EventHandler Closed;
        public event BytesEventHandler DataSended;
        public event BytesEventHandler DataReceiving;
        public event BytesEventHandler DataReceived;

        public abstract void Open();

        public abstract void Close();

        public virtual void ResetConnect()
        {
            Close();
            Open();
        }

        public virtual void Dispose()
        {
            if (IsConnected) Close();
            lock (connectors) connectors.Remove(this);
        }

        protected void OnOpen(object sender, EventArgs e) { Opened?.Invoke(sender, e); }

        protected void OnClosed(object sender, EventArgs e) { Closed?.Invoke(sender, e); }

        protected void OnDataSend(object sender, byte[] data) { DataSended?.Invoke(sender, data); }

        protected void OnDataReceiving(object sender, byte[] data) { DataReceiving?.Invoke(sender, data); }

        protected void OnDataReceived(object sender, byte[] data) { DataReceived?.Invoke(sender, data); }
    }
}
