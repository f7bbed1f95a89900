/*
 * Shows every connector registered in ConnectorBase as one row of a details list and keeps the
 * list current by polling. Load fills the list once and then starts a 400 ms timer. Each tick
 * calls the same ConnectorDisplay routine, which trims, appends or replaces rows so that row i
 * always mirrors ConnectorBase.Connectors[i]. The context menu and a double click take the
 * selected row's index and use it directly as an index into ConnectorBase.Connectors. That index
 * opens the connector's setup form or a new RecorderWindow. Closing the form stops and disposes
 * the timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Obledex;
using Obledex.Interface;

namespace Obledex.Communication.Connector
{
    /// <summary>
    /// Cassandra 連接器管理視窗物件 (繼承自標準視窗類別)
    /// </summary>
    public class ConnectorManagerWindow : Form
    {
        /// <summary>
        /// Text colour of the index column: black when a connector reports IsConnected, dark gray
        /// when it does not. Both colours are static, so every instance of the window shares them.
        /// </summary>
        private static Color unconnectedColor = Color.DarkGray;
        private static Color connectedColor = Color.Black;

        /// <summary>
        /// Created in Load rather than in InitializeComponent, so it is not part of components and
        /// has to be disposed in FormClosing.
        /// </summary>
        private System.Windows.Forms.Timer timConnectorRefresh;
        private System.Windows.Forms.ListView lstHistoryMessage;
        private System.Windows.Forms.ColumnHeader colConnectorDescription;
        private System.Windows.Forms.ColumnHeader colIndex;
        private System.Windows.Forms.ColumnHeader colType;
        private System.Windows.Forms.ContextMenuStrip cmsConnectorsMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem showSetupWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showRecorderWindowToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader colName;
        private System.ComponentModel.IContainer components = null;

        #region Constructor and Disposer

        /// <summary>
        /// Cassandra 連接器管理視窗物件建構式
        /// </summary>        
        public ConnectorManagerWindow()
        {
            InitializeComponent();
            return;
        }

        #endregion

        //--------------------------------------------
        // Events implementation
        //-------------------------------------------
        #region All Events...

        #region Window Form Events

        /// <summary>
        /// Cassandra 連接器管理視窗物件 - 視窗初使化程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConnectorWindow_Load(object sender, EventArgs e)
        {
            // Fills the list before the first tick, so rows appear at once instead of after the
            // first 400 ms.
            ConnectorDisplay();
            timConnectorRefresh = new Timer();
            timConnectorRefresh.Tick += new EventHandler(timConnectorRefresh_Tick);
            // At 400 ms the list refreshes about two and a half times a second, and each tick
            // builds a new list item for every connector.
            timConnectorRefresh.Interval = 400;
            timConnectorRefresh.Enabled = true;
            return;
        }

        /// <summary>
        /// Cassandra 連接器管理視窗物件 - 視窗關閉事件程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConnectorWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If Load never ran, the timer is still null; the resulting exception is recorded and
            // the form still closes.
            try
            {
                timConnectorRefresh.Enabled = false;
                timConnectorRefresh.Dispose();
            }
            catch (Exception eventError)
            {
                ErrorProcessor.Record(eventError);                
            }
            return;
        }
        #endregion

        #region Programmed events
        //----------------------------------      
        // Private Methods                
        //----------------------------------      
        /// <summary>
        /// 接收埠顯示
        /// </summary>
        // Note : 將所有連接器資訊秀在 lstHistoryMessage 上。
        private void ConnectorDisplay()
        {
            // Row i always holds connector i: its index text, colour, Name, Type and Description
            // all come from ConnectorBase.Connectors[i].
            try
            {
                int Count = ConnectorBase.ConnectorsCount;
                // With no connectors, every row is removed and nothing else is built.
                if (Count == 0)
                {
                    if (lstHistoryMessage.Items.Count > 0) lstHistoryMessage.Items.Clear();
                    return;
                }

                // 將連接列表做減法
                for (int i = lstHistoryMessage.Items.Count - 1; i >= Count; i--)
                {
                    // Counting down keeps the lower indices valid while rows are removed; for
                    // example, 5 rows and 3 connectors remove rows 4 and then 3, leaving rows 0 to
                    // 2 for the update loop.
                    lstHistoryMessage.Items.RemoveAt(i);
                }

                // 在接收禑列表上列出所有有效的接收禑
                for (int i = 0; i < Count; i++)
                {
                    // A fresh item is built on every pass but is only put into the list when it
                    // differs, so an unchanged row keeps its existing item, including its selected
                    // state.
                    var subitem = new ListViewItem(i.ToString(), 0);
                    subitem.SubItems.Add(ConnectorBase.Connectors[i].Name);
                    subitem.SubItems.Add(ConnectorBase.Connectors[i].Type);
                    subitem.SubItems.Add(ConnectorBase.Connectors[i].Description);
                    subitem.SubItems[0].ForeColor = (ConnectorBase.Connectors[i].IsConnected) ? connectedColor : unconnectedColor;                    
                    
                    // 原本沒有，這次新增的項目    
                    if (!(lstHistoryMessage.Items.Count > i)) lstHistoryMessage.Items.Add(subitem);

                    // 原本有的項目, 這次要更新的項目
                    else
                    {
                        // A missing row is appended, and it lands at index i because rows 0 to i-1
                        // already exist; for example, 2 rows and 4 connectors append rows 2 and 3.
                        // For an existing row, the string form of each sub-item (which includes
                        // its text) and the index colour are compared, and the row is replaced
                        // only when one of them changed.
                        if (lstHistoryMessage.Items[i].SubItems[0].ToString() != subitem.SubItems[0].ToString() ||
                            lstHistoryMessage.Items[i].SubItems[1].ToString() != subitem.SubItems[1].ToString() ||
                            lstHistoryMessage.Items[i].SubItems[2].ToString() != subitem.SubItems[2].ToString() ||
                            lstHistoryMessage.Items[i].SubItems[3].ToString() != subitem.SubItems[3].ToString() ||
                            lstHistoryMessage.Items[i].SubItems[0].ForeColor != subitem.SubItems[0].ForeColor)
                        {
                            lstHistoryMessage.Items[i] = subitem;
                        }
                    }
                }
            }
            catch (Exception eventError)
            {
                ErrorProcessor.Record(eventError);                
            }
            return;
        }

        /// <summary>
        /// Cassandra 連接器管理視窗 - 連接器刷新時限切換事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timConnectorRefresh_Tick(object sender, EventArgs e)
        {
            try
            {
                // Refresh errors are recorded rather than thrown, so the timer keeps ticking.
                ConnectorDisplay();
            }
            catch (Exception eventError)
            {
                ErrorProcessor.Record(eventError);                
            }
            return;
        }

        private void showSetupWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens when no row is selected; MultiSelect is off, so SelectedItems[0]
                // is the only selection.
                if (lstHistoryMessage.SelectedItems.Count > 0)
                {
                    int index = lstHistoryMessage.SelectedItems[0].Index;
                    if (index < 0) return;
                    
                    // The row index is used directly as the connector index, relying on
                    // ConnectorDisplay keeping row i in step with connector i.
                    var con = ConnectorBase.Connectors[index];
                    con.SetupForm.Show();
                }
            }
            catch (Exception eventError)
            {
                ErrorProcessor.Record(eventError);                
            }
            return;
        }

        private void showRecorderWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstHistoryMessage.SelectedItems.Count > 0)
                {
                    int index = lstHistoryMessage.SelectedItems[0].Index;
                    if (index < 0) return;

                    var con = ConnectorBase.Connectors[index];
                    // Each click opens a new recorder window for the connector cast to IConnector;
                    // a failed cast is caught and recorded like any other error.
                    RecorderWindow recorder = new RecorderWindow((IConnector)con);
                    recorder.Show();
                }
            }
            catch (Exception eventError)
            {
                ErrorProcessor.Record(eventError);                
            }
            return;

        }

        private void lstHistoryMessage_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (lstHistoryMessage.SelectedItems.Count > 0)
                {
                    int index = lstHistoryMessage.SelectedItems[0].Index;
                    if (index < 0) return;
                }
            }
            catch (Exception eventError)
            {
                ErrorProcessor.Record(eventError);                
            }
            return;
        }

        private void lstHistoryMessage_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (lstHistoryMessage.SelectedItems.Count > 0)
                {
                    int index = lstHistoryMessage.SelectedItems[0].Index;
                    if (index < 0) return;

                    var con = ConnectorBase.Connectors[index];
                    // A double click does the same as the Show Setup Window menu entry.
                    con.SetupForm.Show();
                }
            }
            catch (Exception eventError)
            {
                ErrorProcessor.Record(eventError);                
            }
            return;
        }
        #endregion

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The designer container holds the context menu; the timer is not in it and is disposed in
        /// FormClosing instead.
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

        /// <summary>
        /// Builds the list with four non-clickable columns and attaches the two-entry context menu.
        /// It also wires Load and FormClosing, which are what start and stop the refresh timer.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectorManagerWindow));
            this.lstHistoryMessage = new System.Windows.Forms.ListView();
            this.colIndex = new System.Windows.Forms.ColumnHeader();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.colConnectorDescription = new System.Windows.Forms.ColumnHeader();
            this.cmsConnectorsMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showSetupWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showRecorderWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsConnectorsMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstHistoryMessage
            // 
            this.lstHistoryMessage.BackColor = System.Drawing.Color.Gray;
            this.lstHistoryMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstHistoryMessage.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colIndex,
            this.colName,
            this.colType,
            this.colConnectorDescription});
            this.lstHistoryMessage.ContextMenuStrip = this.cmsConnectorsMenuStrip;
            this.lstHistoryMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstHistoryMessage.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lstHistoryMessage.FullRowSelect = true;
            this.lstHistoryMessage.GridLines = true;
            this.lstHistoryMessage.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstHistoryMessage.Location = new System.Drawing.Point(0, 0);
            this.lstHistoryMessage.MultiSelect = false;
            this.lstHistoryMessage.Name = "lstHistoryMessage";
            this.lstHistoryMessage.ShowGroups = false;
            this.lstHistoryMessage.Size = new System.Drawing.Size(703, 229);
            this.lstHistoryMessage.TabIndex = 8;
            this.lstHistoryMessage.UseCompatibleStateImageBehavior = false;
            this.lstHistoryMessage.View = System.Windows.Forms.View.Details;
            this.lstHistoryMessage.SelectedIndexChanged += new System.EventHandler(this.lstHistoryMessage_SelectedIndexChanged);
            this.lstHistoryMessage.DoubleClick += new System.EventHandler(this.lstHistoryMessage_DoubleClick);
            // 
            // colIndex
            // 
            this.colIndex.Text = "No.";
            this.colIndex.Width = 40;
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colName.Width = 140;
            // 
            // colType
            // 
            this.colType.Text = "Type";
            this.colType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colType.Width = 80;
            // 
            // colConnectorDescription
            // 
            this.colConnectorDescription.Text = "Description";
            this.colConnectorDescription.Width = 400;
            // 
            // cmsConnectorsMenuStrip
            // 
            this.cmsConnectorsMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showSetupWindowToolStripMenuItem,
            this.showRecorderWindowToolStripMenuItem});
            this.cmsConnectorsMenuStrip.Name = "cmsConnectorsMenuStrip";
            this.cmsConnectorsMenuStrip.Size = new System.Drawing.Size(213, 48);
            // 
            // showSetupWindowToolStripMenuItem
            // 
            this.showSetupWindowToolStripMenuItem.Name = "showSetupWindowToolStripMenuItem";
            this.showSetupWindowToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.showSetupWindowToolStripMenuItem.Text = "Show &Setup Window";
            this.showSetupWindowToolStripMenuItem.Click += new System.EventHandler(this.showSetupWindowToolStripMenuItem_Click);
            // 
            // showRecorderWindowToolStripMenuItem
            // 
            this.showRecorderWindowToolStripMenuItem.Name = "showRecorderWindowToolStripMenuItem";
            this.showRecorderWindowToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.showRecorderWindowToolStripMenuItem.Text = "Show &Recorder Window";
            this.showRecorderWindowToolStripMenuItem.Click += new System.EventHandler(this.showRecorderWindowToolStripMenuItem_Click);
            // 
            // ConnectorManagerWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(703, 229);
            this.Controls.Add(this.lstHistoryMessage);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ConnectorManagerWindow";
            this.Text = "Connector Manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConnectorWindow_FormClosing);
            this.Load += new System.EventHandler(this.ConnectorWindow_Load);
            this.cmsConnectorsMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion                                                

    }
}
