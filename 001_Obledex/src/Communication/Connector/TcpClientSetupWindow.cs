/*
 * Shows and edits the settings of a TcpClient2Connector. The constructor stores the connector.
 * Load fills the controls and subscribes to the connector's Opened and Closed events, so every
 * open or close redraws the form through DisplayParameter. FormClosing removes those
 * subscriptions. The Open and Close buttons forward to the connector, and the Validated handlers
 * write the name, remote address and remote port back to it. Failures are passed to
 * ErrorProcessor.Record instead of being thrown to the caller. While connected, DisplayParameter
 * locks the remote endpoint and tuning fields.
 */
using System;
using System.Windows.Forms;
using System.Net;

namespace Obledex.Communication.Connector
{
    public partial class TcpClientSetupWindow : Form
    {
        //== Declaration =================================================================================
        //------------------------------------------------------------------------------------------------
        private const string DEFAULT_STRING = "--";

        /// <summary>
        /// The connector the form reads and edits; the constructor guarantees it is non-null.
        /// </summary>
        private TcpClient2Connector tcpClientConnector;

        //= Constructor ==================================================================================
        //------------------------------------------------------------------------------------------------
        public TcpClientSetupWindow(TcpClient2Connector tcpClientConnector)
        {
            // The check runs before InitializeComponent, so no controls are built for a null
            // connector.
            if (tcpClientConnector == null)
                throw new Exception("Can't be open, because the uart is null.");

            this.tcpClientConnector = tcpClientConnector;

            InitializeComponent();
        }

        //= Method =======================================================================================
        //------------------------------------------------------------------------------------------------
        //-- all control -------------------------------------------------------------------------------
        //------------------------------------------------------------------------------------------------
        private void TcpClientSetupWindow_Load(object sender, EventArgs e)
        {
            // The controls are filled before subscribing, so the first paint reflects the
            // connector's current state even if no event ever fires.
            DisplayParameter();

            // Both events route to DisplayParameter, which rebuilds the whole display rather than
            // patching single fields.
            tcpClientConnector.Opened += new EventHandler(tcpClientConnector_Opened);
            tcpClientConnector.Closed += new EventHandler(tcpClientConnector_Closed);
        }

        private void TcpClientSetupWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // A new delegate with the same target and method compares equal, so this removes
                // the handler added in Load. Without it, the connector would keep a reference to
                // the closed form and keep calling DisplayParameter on its disposed controls.
                // Exceptions are swallowed so closing is never blocked.
                tcpClientConnector.Opened -= new EventHandler(tcpClientConnector_Opened);
                tcpClientConnector.Closed -= new EventHandler(tcpClientConnector_Closed);
            }
            catch (Exception)
            { }
        }

        //------------------------------------------------------------------------------------------------
        //-- Display -----------------------------------------------------------------------------------
        //------------------------------------------------------------------------------------------------
        private void DisplayParameter()
        {
            try
            {
                txtName.Text = tcpClientConnector.Name;
                txtType.Text = tcpClientConnector.Type;
                // "Unconnect" is the display text for any state where IsConnected is false.
                txtConnectState.Text = (tcpClientConnector.IsConnected) ? "Connected" : "Unconnect";

                // Chained assignment: btnClose.Enabled takes IsConnected and btnOpen.Enabled takes
                // its negation. When connected, Close is enabled, Open is disabled and the remote
                // IP box becomes read-only.
                btnOpen.Enabled = !(btnClose.Enabled = tcpClientConnector.IsConnected);
                txtRemoteIpAddress.ReadOnly = btnClose.Enabled;

                // The port, timeouts and buffer sizes are editable only while unconnected, which
                // mirrors the Open button's state.
                numRemoteIpPort.Enabled = btnOpen.Enabled;

                numWriteTimeout.Enabled = btnOpen.Enabled;
                numReadTimeout.Enabled = btnOpen.Enabled;

                numWriteBufferSize.Enabled = btnOpen.Enabled;
                numReadBufferSize.Enabled = btnOpen.Enabled;

                txtDescription.Text = tcpClientConnector.Description;
                txtRemoteIpAddress.Text = tcpClientConnector.RemoteIP;
                numRemoteIpPort.Text = tcpClientConnector.RemotePort.ToString();
                txtLocalIpAddress.Text = tcpClientConnector.LocalIP;
                txtLocalIpPort.Text = tcpClientConnector.LocalPort.ToString();

                // Timeouts and buffer sizes are read from the connector only when connected;
                // otherwise each shows the "--" placeholder.
                if (tcpClientConnector.IsConnected)
                {
                    numWriteTimeout.Text = tcpClientConnector.WriteTimeout.ToString();
                    numReadTimeout.Text = tcpClientConnector.ReadTimeout.ToString();
                    numWriteBufferSize.Text = tcpClientConnector.SendBufferSize.ToString();
                    numReadBufferSize.Text = tcpClientConnector.ReceiveBufferSize.ToString();
                }
                else
                {
                    numWriteTimeout.Text = DEFAULT_STRING;
                    numReadTimeout.Text = DEFAULT_STRING;
                    numWriteBufferSize.Text = DEFAULT_STRING;
                    numReadBufferSize.Text = DEFAULT_STRING;
                }
            }
            catch (Exception ex)
            {
                // On any failure the endpoint and tuning fields fall back to "--". Name, type,
                // state and button states keep whatever was assigned before the exception.
                if (tcpClientConnector != null)
                    ErrorProcessor.Record(ex);
                
                txtRemoteIpAddress.Text = DEFAULT_STRING;
                numRemoteIpPort.Text = DEFAULT_STRING;
                txtLocalIpAddress.Text = DEFAULT_STRING;
                txtLocalIpPort.Text = DEFAULT_STRING;
                numWriteTimeout.Text = DEFAULT_STRING;
                numReadTimeout.Text = DEFAULT_STRING;
                numWriteBufferSize.Text = DEFAULT_STRING;
                numReadBufferSize.Text = DEFAULT_STRING;
            }
        }

        //------------------------------------------------------------------------------------------------
        //-- Button ------------------------------------------------------------------------------------
        //------------------------------------------------------------------------------------------------
        private void btnOpen_Click(object sender, EventArgs e)
        {
            try
            {
                // This handler does not redraw the form; the display changes only through the
                // Opened and Closed handlers. A failed open is recorded and leaves the form as it
                // was.
                tcpClientConnector.Open();
            }
            catch (Exception ex)
            {
                ErrorProcessor.Record(ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Like Open, a failure here is recorded and the display is left unchanged.
                tcpClientConnector.Close();
            }
            catch (Exception ex)
            {
                ErrorProcessor.Record(ex);
            }
        }

        //------------------------------------------------------------------------------------------------
        //-- Description -------------------------------------------------------------------------------
        //------------------------------------------------------------------------------------------------
        private void txtDescription_Validated(object sender, EventArgs e)
        {
            try
            {
                // Refreshes the box with the connector's current Description once focus leaves it.
                txtDescription.Text = tcpClientConnector.Description;
            }
            catch (Exception ex)
            {
                ErrorProcessor.Record(ex);
            }
        }

        //------------------------------------------------------------------------------------------------
        //-- Name --------------------------------------------------------------------------------------
        //------------------------------------------------------------------------------------------------
        private void txtName_Validated(object sender, EventArgs e)
        {
            try
            {
                // The placeholder "--" is never written as a name, so a box still showing it
                // leaves the connector's name untouched.
                if (DEFAULT_STRING != txtName.Text)
                    tcpClientConnector.Name = txtName.Text;
            }
            catch (Exception ex)
            {
                ErrorProcessor.Record(ex);
            }
        }

        //------------------------------------------------------------------------------------------------
        //-- Connector ---------------------------------------------------------------------------------
        //------------------------------------------------------------------------------------------------
        private void tcpClientConnector_Opened(object sender, EventArgs e)
        {
            // Opened and Closed both trigger a full redraw, which updates the button states and
            // the tuning values together.
            DisplayParameter();
        }

        private void tcpClientConnector_Closed(object sender, EventArgs e)
        {
            DisplayParameter();
        }

        //------------------------------------------------------------------------------------------------
        //-- RemoteIpPort ------------------------------------------------------------------------------
        //------------------------------------------------------------------------------------------------
        private void numRemoteIpPort_Validated(object sender, EventArgs e)
        {
            try
            {
                // The decimal value is cast to int and assigned to the endpoint port. The control
                // allows up to 99999999, but IPEndPoint rejects anything above 65535 with
                // ArgumentOutOfRangeException. That exception is recorded and the previous port
                // stays in place.
                tcpClientConnector.remoteEndPoint.Port = (int)numRemoteIpPort.Value;
            }
            catch (Exception ex)
            {
                ErrorProcessor.Record(ex);
            }
        }

        //------------------------------------------------------------------------------------------------
        //-- RemoteIpAddress ---------------------------------------------------------------------------
        //------------------------------------------------------------------------------------------------
        private void txtRemoteIpAddress_Validated(object sender, EventArgs e)
        {
            try
            {
                // IPAddress.Parse throws FormatException on text that is not an address. In that
                // case the exception is recorded and neither the endpoint nor the box is changed.
                tcpClientConnector.remoteEndPoint.Address = IPAddress.Parse(txtRemoteIpAddress.Text);
                // Writing back the parsed address makes the box show the form IPAddress.ToString
                // produces, not the exact text the user typed.
                txtRemoteIpAddress.Text = tcpClientConnector.remoteEndPoint.Address.ToString();
            }
            catch (Exception ex)
            {
                ErrorProcessor.Record(ex);
            }
        }
    }
}
