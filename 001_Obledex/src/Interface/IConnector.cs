/*
 * Contract for a byte transport link that callers open and close, send byte arrays through, and
 * read byte arrays from. It raises events on opening, closing and data traffic, and can supply
 * setup and operation forms.
 */
using System;
using System.Windows.Forms;
using Obledex.Handler;

namespace Obledex.Interface
{
    public interface IConnector
    {
        string Name { get; set; }

        bool IsConnected { get; }

        string Type { get; }

        string Description { get; }

        Form SetupForm { get; }

        Form OperationForm { get; }

        event EventHandler Opened;

        event EventHandler Closed;

        event BytesEventHandler DataSended;

        event BytesEventHandler DataReceiving;

        event BytesEventHandler DataReceived;

        void Open();

        void Close();

        void ResetConnect();

        void Send(byte[] buffer, int length, int offset = 0);

        void Send(byte[] data);

        byte[] Receive();

        int Receive(out byte[] buffer, int offset);

        void ClearBuffer();

        void Dispose();
    }
}
