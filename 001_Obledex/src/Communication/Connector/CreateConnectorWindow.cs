/*
 * Edits a single new connector, or a single TCP server, and hands it back through a list the
 * caller passes in. The constructor used decides the mode: with a connector list the type box
 * offers UART and TCP-Client, and with a server list it offers only TCP-Server. Choosing a type
 * puts one default object of that type at element 0 of the list, disposing a different one first.
 * The property grid then shows that object, so edits go straight into it. The OK button sets
 * DialogResult to OK before closing; any other way of closing disposes and empties the list, so
 * the caller receives either one configured item or none.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Obledex.Interface;

namespace Obledex.Communication.Connector    
{
     /// <summary>
    /// Delta 生成接收埠視窗類別 (Helper)
    /// </summary>
    public class CreateConnectorWindow : Form
    {
        //------------------------------------------    
        // Connector property attribute.                                    
        //------------------------------------------
        List<IConnector> connectors;
        /// <summary>
        /// Only one of connectors and servers is set, by whichever constructor ran; the other stays
        /// null, and that choice selects the mode. Both lists belong to the caller and are changed
        /// in place.
        /// </summary>
        List <TcpServer> servers;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnCreateConnector;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PropertyGrid proConnectorProperties;
        private System.ComponentModel.IContainer components = null;

        //------------------------------------------    
        // Constructors/Destructor.                                      
        //------------------------------------------
        #region Constructor and Finalize
        /// <summary>
        /// Delta 接收埠通訊介面程式 - 接收埠視窗類別 Form 的建構子
        /// </summary>
        /// <param name="connectorList">連接器集合</param>
        public CreateConnectorWindow(List<IConnector> connectorList)
        {
            // A null list is rejected at once, since the list is the only way the result reaches
            // the caller.
            if (connectorList == null) throw new Exception("Connector Collection is null!");
            connectors = connectorList;
            // VS .NET Version required code..
            InitializeComponent();
            return;
        }

        public CreateConnectorWindow(List<TcpServer> serverList)
        {
            if (serverList == null) throw new Exception("Connector Collection is null!");
            servers = serverList;
            // VS .NET Version required code..
            InitializeComponent();
            return;
        }

        #endregion

        //--------------------------------------------
        // Events implementation
        //-------------------------------------------
        #region All Events...

        private void ConnectorHelperWindow_Load(object sender, EventArgs e)
        {
            try
            {
                cmbType.Items.Clear();
                if (connectors != null)
                {
                    cmbType.Items.Add("UART");
                    cmbType.Items.Add("TCP-Client");
                }
                if (servers != null)
                {
                    cmbType.Items.Add("TCP-Server");
                }
                // Moving the index from -1 to 0 after Clear already raises SelectedIndexChanged;
                // the explicit call runs the handler again, which finds the matching item already
                // in place and keeps it.
                cmbType.SelectedIndex = 0;
                cmbType_SelectedIndexChanged(sender, e);
            }
            catch (Exception eventError)
            {
                ErrorProcessor.Record(eventError);                
            }            
            return;
        }

        private void CreateConnectorWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Only the OK button sets DialogResult to OK before Close, so Cancel and the
                // title-bar close both end up here and discard the created items.
                if (DialogResult != DialogResult.OK)
                {
                    if (connectors != null)
                    {
                        foreach (IConnector connector in connectors) connector.Dispose();
                        connectors.Clear();
                    }
                    if (servers != null)
                    {
                        foreach (TcpServer server in servers) server.Dispose();
                        servers.Clear();
                    }
                }
            }
            catch (Exception eventError)
            {
                ErrorProcessor.Record(eventError);                
            }
            return;
        }

        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                switch (cmbType.SelectedItem.ToString())
                {
                    case "UART":
                        // The list holds at most one item. A different type at index 0 is disposed
                        // before the new default is added; for example, switching from UART to
                        // TCP-Client disposes the UartConnector and adds a TcpClient2Connector. A
                        // matching type keeps the existing object and its edited values.
                        if (connectors.Count > 0)
                        {
                            if (connectors[0].Type != "UART")
                            {
                                connectors[0].Dispose();
                                connectors.Clear();
                            }
                        }
                        if (connectors.Count == 0) connectors.Add(new UartConnector(9600, "COM1", "COM1"));                        
                        break;
                    case "TCP-Client":
                        if (connectors.Count > 0)
                        {
                            if (connectors[0].Type != "TCP-Client")
                            {
                                connectors[0].Dispose();
                                connectors.Clear();
                            }
                        }
                        if (connectors.Count == 0) connectors.Add(new TcpClient2Connector("127.0.0.1", 880, "127.0.0.1"));
                        break;
                    case "TCP-Server":
                        if (servers.Count > 0)
                        {
                            if (servers[0].Type != "TCP-Server")
                            {
                                servers[0].Dispose();
                                servers.Clear();
                            }
                        }
                        if (servers.Count == 0)
                        {
                            // Tries each port from 880 up to 59999 and keeps the first server
                            // whose constructor does not throw; failed attempts are simply
                            // skipped.
                            for (int i = 880; i < 60000; i++)
                            {
                                try
                                {
                                    TcpServer server = new TcpServer("127.0.0.1:" + i, 0, 0);
                                    servers.Add(server);
                                    break;
                                }
                                catch (Exception)
                                {
                                    continue;
                                }
                            }
                        }
                        break;
                    default:
                        if (connectors.Count > 0)
                        {
                            foreach (IConnector connector in connectors) connector.Dispose();
                            connectors.Clear();
                        }
                        return;
                }
                // In server mode connectors is null, so the server check decides what is shown;
                // the grid edits element 0 directly.
                if (connectors != null) proConnectorProperties.SelectedObject = connectors[0];
                else if (servers != null) proConnectorProperties.SelectedObject = servers[0];
            }
            catch (Exception eventError)
            {
                ErrorProcessor.Record(eventError);                
            }
            return;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Closing without setting DialogResult makes FormClosing dispose and clear the
                // list.
                Close();
            }
            catch (Exception eventError)
            {
                ErrorProcessor.Record(eventError);                
            }
            return;
        }

        private void btnCreateConnector_Click(object sender, System.EventArgs e)
        {
            // DialogResult has to be OK before Close, otherwise FormClosing would dispose the item
            // that was just configured; the grid is detached from that item first.
            try
            {
                // 離開物件屬性編輯器
                proConnectorProperties.SelectedObject = null;
                // 將回傳值設定為 OK
                DialogResult = DialogResult.OK;
                // 關閉視窗
                Close();
            }
            catch (Exception eventError)
            {
                ErrorProcessor.Record(eventError);                
            }
            return;
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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


        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.        
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof (CreateConnectorWindow));
            btnCancel = new System.Windows.Forms.Button();
            btnCreateConnector = new System.Windows.Forms.Button();
            cmbType = new System.Windows.Forms.ComboBox();
            label1 = new Label();
            proConnectorProperties = new PropertyGrid();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(185, 434);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(91, 39);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCreateConnector
            // 
            this.btnCreateConnector.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreateConnector.Location = new System.Drawing.Point(86, 434);
            this.btnCreateConnector.Margin = new System.Windows.Forms.Padding(4);
            this.btnCreateConnector.Name = "btnCreateConnector";
            this.btnCreateConnector.Size = new System.Drawing.Size(91, 39);
            this.btnCreateConnector.TabIndex = 2;
            this.btnCreateConnector.Text = "OK";
            this.btnCreateConnector.UseVisualStyleBackColor = true;
            this.btnCreateConnector.Click += new System.EventHandler(this.btnCreateConnector_Click);
            // 
            // cmbType
            // 
            this.cmbType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top  | System.Windows.Forms.AnchorStyles.Left ) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new System.Drawing.Point(154, 6);
            this.cmbType.Margin = new System.Windows.Forms.Padding(4);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(121, 24);
            this.cmbType.TabIndex = 0;
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 9);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(133, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Connector Type :";
            // 
            // proConnectorProperties
            // 
            this.proConnectorProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.proConnectorProperties.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.proConnectorProperties.Location = new System.Drawing.Point(12, 37);
            this.proConnectorProperties.Name = "proConnectorProperties";
            this.proConnectorProperties.Size = new System.Drawing.Size(264, 392);
            this.proConnectorProperties.TabIndex = 1;
            // 
            // CreateConnectorWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(288, 479);
            this.Controls.Add(this.proConnectorProperties);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.btnCreateConnector);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("新細明體", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(293, 353);
            this.Name = "CreateConnectorWindow";
            this.Text = "Create Connector";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CreateConnectorWindow_FormClosing);
            this.Load += new System.EventHandler(this.ConnectorHelperWindow_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
