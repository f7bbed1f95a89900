/*
 * Lets a user type bytes or text and send them through one IConnector, or trigger that connector's
 * Receive. The connector is passed to the constructor. Load subscribes to its Opened and Closed
 * events to enable and disable the Send button, and FormClosing removes those handlers again.
 * btnSend_Click reads the selected format tab, opens the connector first if it is not connected,
 * and turns the text box contents into a byte array. Pressing Enter in the text box runs the same
 * handler and then clears the box, and switching tabs swaps the example shown in the read-only
 * hint box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obledex.Interface;

namespace Obledex.Communication.Connector
{
    /// <summary>
    /// Cassandra 發送資料視窗類別 
    /// </summary>
    public class ConnectorSenderWindow : Form
    {
        /// <summary>
        /// The single connector that all sending, receiving and state tracking in this window go
        /// through.
        /// </summary>
        IConnector connector;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.TextBox txtSendMessage;
        private System.Windows.Forms.Button btnReceive;
        private System.Windows.Forms.TabControl tabSelectFormat;
        private System.Windows.Forms.TabPage tabByteArray;
        private System.Windows.Forms.TabPage tabString;
        private System.Windows.Forms.TextBox txtHint;
        private System.Windows.Forms.Label labHintFormat;
        private System.Windows.Forms.TabPage tabHexByteArray;
        private System.ComponentModel.IContainer components = null;

        #region Constructor and Disposer

        /// <summary>
        /// Cassandra 發送資料視窗類別建構式
        /// </summary>
        /// <param name="connector">連接埠元件物件</param>
        public ConnectorSenderWindow(IConnector connector)
        {
            this.connector = connector;
            // VS.NET Designer generated
            InitializeComponent();
            return;            
        }


        #endregion
        #region All Events...

        private void ConnectorSenderWindow_Load(object sender, EventArgs e)
        {
            try
            {
                // Send starts out enabled from the designer; from here on its state follows the
                // connector's Opened and Closed events.
                connector.Opened += new EventHandler(connector_Opened);
                connector.Closed += new EventHandler(connector_Closed);
            }
            catch (Exception eventError)
            {
                ErrorProcessor.Record(eventError);                
            }
            return;
        }

        private void ConnectorSenderWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Removing a freshly built delegate works because delegates with the same target
                // and method compare equal; without this, the connector would keep calling into
                // the closed form.
                connector.Opened -= new EventHandler(connector_Opened);
                connector.Closed -= new EventHandler(connector_Closed);
            }
            catch (Exception eventError)
            {
                ErrorProcessor.Record(eventError);                
            }
            return;
        }

        private void connector_Opened(object sender, EventArgs e)
        {
            try
            {
                btnSend.Enabled = true;
            }
            catch (Exception eventError)
            {
                ErrorProcessor.Record(eventError);                
            }
            return;
        }

        private void connector_Closed(object sender, EventArgs e)
        {
            try
            {
                btnSend.Enabled = false;
            }
            catch (Exception eventError)
            {
                ErrorProcessor.Record(eventError);                
            }
            return;
        }

        private void txtSendMessage_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // 按 Enter 送指令
                if (e.KeyCode == Keys.Return && (!e.Shift && !e.Alt))
                {
                    // The text is cleared even when the send failed, because btnSend_Click records
                    // its own errors and returns normally.
                    btnSend_Click(sender, e);
                    txtSendMessage.Text = string.Empty;
                }
            }
            catch (Exception exp)
            {
                ErrorProcessor.Record(exp);                
            }
            return;
        }

        private void btnReceive_Click(object sender, EventArgs e)
        {
            try
            {
                connector.Receive();
            }
            catch (Exception eventError)
            {
                ErrorProcessor.Record(eventError);                
            }
            return;
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens on demand, so sending also works while the connector is closed; if Open
                // throws, nothing is sent and the error is recorded.
                if (!connector.IsConnected) connector.Open();

                List<byte> sendBytes = new List<byte>();

                // 十進位 Byte Array 格式
                if (tabSelectFormat.SelectedTab == tabByteArray)
                {
                    // Empty tokens from adjacent separators, non-numeric tokens and values outside
                    // 0 to 255 all fail TryParse and are skipped silently; for example, "30,,300
                    // abc 31" sends {30, 31}. A carriage return left at the end of a line is
                    // accepted as trailing white space.
                    string[] sendBytesArray = txtSendMessage.Text.Split(new char[] { ' ', ',', '\n', '\t', '-' });
                    for (int i = 0; i < sendBytesArray.Length; i++)
                    {
                        byte b;
                        if (Byte.TryParse(sendBytesArray[i], out b)) sendBytes.Add(b);
                        else continue;
                    }
                    connector.Send(sendBytes.ToArray());
                }
                // 十六進位 Byte Array 格式
                else if (tabSelectFormat.SelectedTab == tabHexByteArray)
                {
                    string[] sendBytesArray = txtSendMessage.Text.Split(new char[] { ' ', ',', '\n', '\t', '-' });
                    for (int i = 0; i < sendBytesArray.Length; i++)
                    {
                        // Trim strips the carriage return left behind when lines are split only on
                        // the line feed.
                        string token = sendBytesArray[i].Trim();
                        if (token.Length == 0) continue;
                        // Unlike the decimal tab, a token that is not hex throws, so the whole
                        // message is dropped and the error recorded. Values wider than a byte keep
                        // only their low eight bits under the default unchecked context; for
                        // example, "1FF" sends 0xFF.
                        sendBytes.Add((Byte)(Int32.Parse(token, System.Globalization.NumberStyles.AllowHexSpecifier)));
                    }
                    connector.Send(sendBytes.ToArray());
                }
                // ASCII 格式
                else if (tabSelectFormat.SelectedTab == tabString)
                {
                    // Encoding.ASCII replaces each character outside 0 to 127 with '?', so
                    // non-ASCII text is not sent as typed.
                    connector.Send(System.Text.Encoding.ASCII.GetBytes(txtSendMessage.Text));
                }
            }
            catch (Exception eventError)
            {
                ErrorProcessor.Record(eventError);                
            }
            return;
        }

        /// <summary>
        /// 切換發送資料格式視窗頁面選項
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabSelectFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The hint only illustrates the accepted syntax; the actual parsing happens in
                // btnSend_Click.
                if (tabSelectFormat.SelectedTab == tabByteArray)
                {
                    txtHint.Text = "30 31 32 65,66,97-98-99 (十進位)";
                }
                if (tabSelectFormat.SelectedTab == tabHexByteArray)
                {
                    txtHint.Text = "3A 3B 32 65,66,F7-9B-9D (十六進位)";
                }
                else if (tabSelectFormat.SelectedTab == tabString)
                {
                    txtHint.Text = "ABCabc123/*-  (ASCII碼，非中文或其他編碼系統)";
                }
            }
            catch (Exception exp)
            {
                ErrorProcessor.Record(exp);                
            }
            return;
        }

        #endregion
        #region Windows Form Designer generated code


        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// The hint is preset to the decimal example because the tab handler is attached only after
        /// the initial selection is set to the Byte tab.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectorSenderWindow));
            this.btnSend = new System.Windows.Forms.Button();
            this.txtSendMessage = new System.Windows.Forms.TextBox();
            this.btnReceive = new System.Windows.Forms.Button();
            this.tabSelectFormat = new System.Windows.Forms.TabControl();
            this.tabByteArray = new System.Windows.Forms.TabPage();
            this.tabString = new System.Windows.Forms.TabPage();
            this.txtHint = new System.Windows.Forms.TextBox();
            this.labHintFormat = new System.Windows.Forms.Label();
            this.tabHexByteArray = new System.Windows.Forms.TabPage();
            this.tabSelectFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSend
            // 
            this.btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSend.Location = new System.Drawing.Point(452, 12);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(68, 48);
            this.btnSend.TabIndex = 3;
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // txtSendMessage
            // 
            this.txtSendMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSendMessage.Location = new System.Drawing.Point(12, 12);
            this.txtSendMessage.Multiline = true;
            this.txtSendMessage.Name = "txtSendMessage";
            this.txtSendMessage.Size = new System.Drawing.Size(434, 102);
            this.txtSendMessage.TabIndex = 2;
            this.txtSendMessage.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSendMessage_KeyUp);
            // 
            // btnReceive
            // 
            this.btnReceive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReceive.Location = new System.Drawing.Point(452, 66);
            this.btnReceive.Name = "btnReceive";
            this.btnReceive.Size = new System.Drawing.Size(68, 45);
            this.btnReceive.TabIndex = 15;
            this.btnReceive.Text = "Receive";
            this.btnReceive.UseVisualStyleBackColor = true;
            this.btnReceive.Click += new System.EventHandler(this.btnReceive_Click);
            // 
            // tabSelectFormat
            // 
            this.tabSelectFormat.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabSelectFormat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tabSelectFormat.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tabSelectFormat.Controls.Add(this.tabByteArray);
            this.tabSelectFormat.Controls.Add(this.tabHexByteArray);
            this.tabSelectFormat.Controls.Add(this.tabString);
            this.tabSelectFormat.Location = new System.Drawing.Point(12, 109);
            this.tabSelectFormat.Name = "tabSelectFormat";
            this.tabSelectFormat.SelectedIndex = 0;
            this.tabSelectFormat.Size = new System.Drawing.Size(165, 29);
            this.tabSelectFormat.TabIndex = 16;
            this.tabSelectFormat.SelectedIndexChanged += new System.EventHandler(this.tabSelectFormat_SelectedIndexChanged);
            // 
            // tabByteArray
            // 
            this.tabByteArray.Location = new System.Drawing.Point(4, 4);
            this.tabByteArray.Name = "tabByteArray";
            this.tabByteArray.Padding = new System.Windows.Forms.Padding(3);
            this.tabByteArray.Size = new System.Drawing.Size(157, 0);
            this.tabByteArray.TabIndex = 0;
            this.tabByteArray.Tag = "";
            this.tabByteArray.Text = "Byte";
            this.tabByteArray.UseVisualStyleBackColor = true;
            // 
            // tabString
            // 
            this.tabString.Location = new System.Drawing.Point(4, 4);
            this.tabString.Name = "tabString";
            this.tabString.Padding = new System.Windows.Forms.Padding(3);
            this.tabString.Size = new System.Drawing.Size(157, 0);
            this.tabString.TabIndex = 1;
            this.tabString.Text = "String";
            this.tabString.UseVisualStyleBackColor = true;
            // 
            // txtHint
            // 
            this.txtHint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtHint.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.txtHint.Location = new System.Drawing.Point(224, 119);
            this.txtHint.Name = "txtHint";
            this.txtHint.ReadOnly = true;
            this.txtHint.Size = new System.Drawing.Size(222, 22);
            this.txtHint.TabIndex = 17;
            this.txtHint.Text = "30 31 32 65,66,97-98-99 (十進位)";
            // 
            // labHintFormat
            // 
            this.labHintFormat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labHintFormat.AutoSize = true;
            this.labHintFormat.Location = new System.Drawing.Point(174, 122);
            this.labHintFormat.Name = "labHintFormat";
            this.labHintFormat.Size = new System.Drawing.Size(44, 12);
            this.labHintFormat.TabIndex = 18;
            this.labHintFormat.Text = "Format :";
            // 
            // tabHexByteArray
            // 
            this.tabHexByteArray.Location = new System.Drawing.Point(4, 4);
            this.tabHexByteArray.Name = "tabHexByteArray";
            this.tabHexByteArray.Size = new System.Drawing.Size(157, 0);
            this.tabHexByteArray.TabIndex = 2;
            this.tabHexByteArray.Text = "Hex Byte";
            this.tabHexByteArray.UseVisualStyleBackColor = true;
            // 
            // ConnectorSenderWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(532, 150);
            this.Controls.Add(this.labHintFormat);
            this.Controls.Add(this.txtHint);
            this.Controls.Add(this.txtSendMessage);
            this.Controls.Add(this.tabSelectFormat);
            this.Controls.Add(this.btnReceive);
            this.Controls.Add(this.btnSend);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(200, 117);
            this.Name = "ConnectorSenderWindow";
            this.Text = "ConnectorSenderWindow";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConnectorSenderWindow_FormClosing);
            this.Load += new System.EventHandler(this.ConnectorSenderWindow_Load);
            this.tabSelectFormat.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
