/*
 * Records a connector's traffic in a window: the Recorder's send and receive events are turned
 * into list rows and kept in a capped pending list under lock(this). A 400 ms UI timer copies that
 * list into the visible ListView. It only does so when the row counter has moved since the last
 * refresh or a one-shot flag forces it, and it skips the copy while Stop Refresh is checked.
 * Checkboxes choose which record kinds are kept, and the numeric box sets the cap. Built from a
 * connector, the window creates and owns its Recorder, disposes it on close, and embeds a sender
 * window in the lower split panel.
 */
namespace Obledex.Communication.Connector
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public class RecorderWindow : Form
    {
        /// <summary>
        /// Millisecond-precision timestamp used for the Time column.
        /// </summary>
        private const string TIME_FORMAT = "yyyy/MM/dd HH:mm:ss.fff";

        /// <summary>
        /// These three flags are copied from the checkboxes by chkEvent_CheckedChanged and read by
        /// the event handlers to decide whether a record is kept.
        /// </summary>
        private bool enableSendedData;
        private bool enableReceivedData;
        private bool enableReceivingData;

        /// <summary>
        /// Set true only by the connector constructor, so FormClosing disposes a Recorder this
        /// window created and leaves a passed-in one alone.
        /// </summary>
        private bool recorderByMyself = false; //### 20130403_01 - RecorderWindow产生的Recoder窗体需要同步关闭.

        private Recorder recorder = null;
        /// <summary>
        /// Pending rows built by the event handlers and mirrored into lstHistoryList by the timer;
        /// guarded by lock(this) and trimmed to bufferLimit after every add.
        /// </summary>
        private List<ListViewItem> listViewItems = new List<ListViewItem>();

        /// <summary>
        /// Overwritten from numBufferSize on Load and on each change; the designer limits that
        /// control to 10..500 with 50 as default.
        /// </summary>
        private int bufferLimit = 50;
        private Timer timRefresh = new Timer();
        /// <summary>
        /// Row number stamped on each new item and incremented per kept record, so it also serves
        /// as a change counter compared with timRefreshIndex.
        /// </summary>
        private ulong bufferIndex = 0;
        /// <summary>
        /// Value of bufferIndex when the last refresh finished; equality means there is nothing new
        /// to draw.
        /// </summary>
        private ulong timRefreshIndex = 0;
        /// <summary>
        /// One-shot flag that makes the next tick refresh even when nothing changed or Stop Refresh
        /// is checked.
        /// </summary>
        private bool skipOneTimeCheck = false;
        
        private ConnectorSenderWindow senderWindow = null;
        private GroupBox grpSendBuffer;
        private ListView lstHistoryList;
        private ColumnHeader colIndex;
        private ColumnHeader colByte;
        private ColumnHeader colASCII;
        private ColumnHeader colAction;
        private ColumnHeader colTime;
        private CheckBox chkKeepAtLastest;
        private CheckBox chkStopRefresh;
        private Button btnResetRecordBuffer;
        private NumericUpDown numBufferSize;
        private Label labBufferSize;
        private SplitContainer splitContainer;
        private CheckBox chkShowMessageBox;
        private GroupBox grpEventChecker;
        private CheckBox chkReceiving;
        private CheckBox chkReceived;
        private CheckBox chkSended;
        private ColumnHeader colByteLength;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Uses an existing Recorder without a sender window, so chkShowMessageBox stays disabled
        /// as the designer leaves it.
        /// </summary>
        public RecorderWindow(Recorder recorder)
        {
            this.recorder = recorder;

            InitializeComponent();
        }

        public RecorderWindow(Obledex.Interface.IConnector connector)
        {
            this.recorder = new Recorder(connector, 100, 100);
            this.recorderByMyself = true; //### 20130403_01 - RecorderWindow产生的Recoder窗体需要同步关闭.            

            InitializeComponent();
            // Appended after InitializeComponent, which first sets Text to "Recorder Window"; done
            // earlier it would be overwritten.
            this.Text += "[Recorder window] Type = " + connector.Type + " : " + connector.Name + " - " + connector.Description;

            // The sender form becomes a child of the lower panel, and enabling chkShowMessageBox
            // lets the user collapse that panel.
            this.senderWindow = new ConnectorSenderWindow(connector);
            FormEmbeddedToPanel(this.senderWindow, this.splitContainer.Panel2);
            this.chkShowMessageBox.Enabled = true;
        }

        private void RecorderWindow_Load(object sender, EventArgs e)
        {
            try
            {
                // Subscribed at load and removed in FormClosing; the -= there works because
                // delegates with the same target and method compare equal.
                this.recorder.SendChanged += new Recorder.RecordEventHandler(recorder_SendChanged);
                this.recorder.ReceiveChanged += new Recorder.RecordEventHandler(recorder_ReceiveChanged);
                // Initial sync from designer defaults: Sended and Received are checked, Receiving
                // is not.
                this.chkEvent_CheckedChanged(sender, e); //set enableSendedData, enableReceivedData and enableReceivingData by checkbox

                // A WinForms timer, so ticks run on the UI thread that owns lstHistoryList.
                this.timRefresh.Interval = 400;
                this.timRefresh.Tick += new EventHandler(timRefresh_Tick);
                this.timRefresh.Enabled = true;

                this.bufferLimit = (int)this.numBufferSize.Value;

                this.DoubleBuffered = true; //防止可能的闪烁...
                Obledex.WinOS.WinApi.SetDoubleBuffered(this.lstHistoryList);
            }
            catch (Exception ex)
            {
                ErrorProcessor.Record(ex);
            }
        }

        /// <summary>
        /// Stops the timer and unhooks events before clearing the list, so no tick or handler
        /// touches it afterward; errors here are swallowed so the recorder disposal below still
        /// runs.
        /// </summary>
        private void RecorderWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                this.timRefresh.Enabled = false;
                this.timRefresh.Dispose();

                this.recorder.SendChanged -= new Recorder.RecordEventHandler(recorder_SendChanged);
                this.recorder.ReceiveChanged -= new Recorder.RecordEventHandler(recorder_ReceiveChanged);
                if (this.senderWindow != null)
                {
                    this.senderWindow.Close();
                    this.senderWindow.Dispose();
                }
                this.listViewItems.Clear();
            }
            catch
            {
                //### Do nothing...
            }

            try
            {
                if (this.recorderByMyself) //### 20130403_01 - RecorderWindow产生的Recoder窗体需要同步关闭.
                {
                    this.recorder.Dispose();
                    this.recorder = null;
                }
            }
            catch
            {
                //### Do nothing...
            }
        }

        /// <summary>
        /// Columns follow the designer order No., Act., Time, Byte [Hex], ASCII, Length. For a
        /// buffer {0x41, 0x0D} this gives hex "41-0D", ASCII "A" plus a carriage return, and length
        /// "2". Post-increment gives the first record "0", and any action other than Send shows
        /// "In".
        /// </summary>
        private ListViewItem RecodeToListItem(Recorder.RecordData data)
        {
            var item = new ListViewItem((this.bufferIndex++).ToString(), 0);
            item.SubItems.Add((data.Action == Recorder.RecordData.ActionType.Send) ? "Out" : "In");
            item.SubItems.Add(data.Time.ToString(TIME_FORMAT));
            item.SubItems.Add(BitConverter.ToString(data.Buffer));
            var str = string.Empty;
            // Each byte becomes the char with the same code, with no text encoding applied.
            for (var index = 0; index < data.Buffer.Length; index++)
                str += Convert.ToChar(data.Buffer[index]).ToString();
            item.SubItems.Add(str);
            item.SubItems.Add(data.Buffer.Length.ToString());
            return item;
        }

        /// <summary>
        /// TopLevel must be false before a form can be added to a panel's Controls; with needClear,
        /// existing panel controls are removed first.
        /// </summary>
        private static void FormEmbeddedToPanel(Form frm, 
                                                Panel pnl,
                                                DockStyle dockStyle = DockStyle.Fill, 
                                                FormBorderStyle formBorderStyle = FormBorderStyle.None,
                                                bool needClear = true)
        {
            frm.FormBorderStyle = formBorderStyle;
            frm.TopLevel = false;
            frm.Dock = dockStyle;

            if (needClear)
                pnl.Controls.Clear();

            pnl.Controls.Add(frm);
            frm.Show();
        }

        #region ### Events ... ########################################################

        /// <summary>
        /// Only Send records pass while Sended is checked. With limit 50, the 51st add gives
        /// delCount 1 and drops the oldest. If the limit falls from 100 to 10, the next add gives
        /// 101 - 10 = 91 removed, leaving 10.
        /// </summary>
        private void recorder_SendChanged(Object sender, Recorder.RecordData data)
        {
            try
            {
                if (this.enableSendedData && data != null)
                {
                    lock (this)
                    {
                        //### Add data to history buffer...
                        this.listViewItems.Add(this.RecodeToListItem(data));

                        //### Remove oldest data from history buffer...
                        int delCount = this.listViewItems.Count - this.bufferLimit;
                        if (delCount == 1)
                            this.listViewItems.RemoveAt(0);
                        else if (delCount > 1)
                            this.listViewItems.RemoveRange(0, delCount);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorProcessor.Record(ex);
            }
        }

        /// <summary>
        /// Receiving and Received records are each checked against their own flag; a record with
        /// any other action is dropped here.
        /// </summary>
        private void recorder_ReceiveChanged(Object sender, Recorder.RecordData data)
        {
            try
            {
                if (data != null && 
                    ((this.enableReceivingData && data.Action == Recorder.RecordData.ActionType.Receiving) ||
                      this.enableReceivedData && data.Action == Recorder.RecordData.ActionType.Received))
                {
                    lock (this)
                    {
                        //### Add data to history buffer...
                        this.listViewItems.Add(this.RecodeToListItem(data));

                        //### Remove oldest data from history buffer...
                        int delCount = this.listViewItems.Count - this.bufferLimit;
                        if (delCount == 1)
                            this.listViewItems.RemoveAt(0);
                        else if (delCount > 1)
                            this.listViewItems.RemoveRange(0, delCount);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorProcessor.Record(ex);
            }
        }

        #endregion


        #region ### Actions ... ########################################################

        /// <summary>
        /// Numbering restarts at 0 and the pending list empties; the next tick then finds more
        /// visible rows than pending ones and rebuilds the control.
        /// </summary>
        private void btnResetRecordBuffer_Click(object sender, EventArgs e)
        {
            try
            {
                this.bufferIndex = 0;
                if (this.recorder != null)
                {
                    this.listViewItems.Clear();
                }
            }
            catch (Exception ex)
            {
                ErrorProcessor.Record(ex);
            }
        }

        private void numBufferSize_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.bufferLimit = (int)this.numBufferSize.Value;
            }
            catch (Exception ex)
            {
                ErrorProcessor.Record(ex);
            }
        }

        /// <summary>
        /// With limit 3, visible rows 0,1,2 and pending rows 1,2,3, every row's number differs, so
        /// each is rewritten in place. Rows past the visible count are added as clones, so pending
        /// items are never placed in the control themselves.
        /// </summary>
        private void timRefresh_Tick(Object sender, EventArgs e)
        {
            int index = 0;

            try
            {
                if (this.skipOneTimeCheck)
                {
                    this.skipOneTimeCheck = false;
                }
                else if (this.timRefreshIndex == this.bufferIndex || this.chkStopRefresh.Checked)
                    return;

                lock (this)
                {
                //### 1. Update item first ...
                for (index = 0; index < this.listViewItems.Count; index++)
                {
                    if (this.lstHistoryList.Items.Count > index)
                    {
                        //### Update text only when the text is different ...
                        if (this.lstHistoryList.Items[index].Text != this.listViewItems[index].Text)
                        {
                            this.lstHistoryList.Items[index].Text = this.listViewItems[index].Text;

                            //### Update item data if new data is incoming ...
                            for (int subIndex = 0; subIndex < this.listViewItems[index].SubItems.Count; subIndex++)
                                this.lstHistoryList.Items[index].SubItems[subIndex].Text = this.listViewItems[index].SubItems[subIndex].Text;
                        }
                    }
                    else //### Add item ...
                    {
                        this.lstHistoryList.Items.Add((ListViewItem)this.listViewItems[index].Clone());
                    }

                    //### Modify backColor ...                    
                    Color backColor = this.lstHistoryList.Items[index].SubItems[1].Text == "In" ?
                                      Color.LightBlue :
                                      Color.OrangeRed;
                    if (this.lstHistoryList.Items[index].ForeColor != backColor)
                        this.lstHistoryList.Items[index].ForeColor = backColor;
                }

                //### 2. Then, Remove unwanted item ...
                if (this.lstHistoryList.Items.Count > this.listViewItems.Count)
                {
                    // Happens after Reset or a lowered limit; the control is rebuilt from clones
                    // instead of removing rows one by one.
                    this.lstHistoryList.Items.Clear();
                    this.lstHistoryList.Items.AddRange(this.listViewItems.ConvertAll(item => (ListViewItem)item.Clone()).ToArray());
                }                

                }

                //### Show at lastest when this option is checked ...
                if (this.chkKeepAtLastest.Checked && this.lstHistoryList.Items.Count > 1)
                {
                    this.lstHistoryList.Items[this.lstHistoryList.Items.Count - 1].Selected = true;
                    this.lstHistoryList.Items[this.lstHistoryList.Items.Count - 1].EnsureVisible();
                }
                
                // Later ticks return early until a new record moves bufferIndex.
                this.timRefreshIndex = this.bufferIndex;
            }
            catch (Exception ex)
            {
                ErrorProcessor.Record(ex);
            }
        }

        private void chkStopRefresh_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Unchecking does nothing here; the next tick refreshes if the counter moved
                // meanwhile.
                if (this.chkStopRefresh.Checked)
                {
                    lock (this)
                    {
                        Time.Delay_ms(100, true); //### blocked...
                        this.skipOneTimeCheck = true;
                        // The skip flag bypasses the Stop Refresh early return, so one final
                        // refresh runs; the tick's own lock(this) succeeds because Monitor locks
                        // are reentrant on the same thread.
                        timRefresh_Tick(sender, e); //skip next time to update data for when switch back, it will update all ...
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorProcessor.Record(ex);
            }
        }

        private void chkShowMessageBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Panel2 holds the embedded sender window.
                this.splitContainer.Panel2Collapsed = !this.chkShowMessageBox.Checked;
            }
            catch (Exception ex)
            {
                ErrorProcessor.Record(ex);
            }
        }

        /// <summary>
        /// Shared by all three checkboxes; every flag is reread on each change.
        /// </summary>
        private void chkEvent_CheckedChanged(object sender, EventArgs e)
        {
            this.enableSendedData = this.chkSended.Checked;
            this.enableReceivedData = this.chkReceived.Checked;
            this.enableReceivingData = this.chkReceiving.Checked;
        }

        #endregion

        #region Windows Form Designer generated code       

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The refresh timer is not in components, which is why FormClosing disposes it
            // separately.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecorderWindow));
            this.grpSendBuffer = new System.Windows.Forms.GroupBox();
            this.chkShowMessageBox = new System.Windows.Forms.CheckBox();
            this.numBufferSize = new System.Windows.Forms.NumericUpDown();
            this.labBufferSize = new System.Windows.Forms.Label();
            this.btnResetRecordBuffer = new System.Windows.Forms.Button();
            this.chkStopRefresh = new System.Windows.Forms.CheckBox();
            this.chkKeepAtLastest = new System.Windows.Forms.CheckBox();
            this.lstHistoryList = new System.Windows.Forms.ListView();
            this.colIndex = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colAction = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colTime = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colByte = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colASCII = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.grpEventChecker = new System.Windows.Forms.GroupBox();
            this.chkReceiving = new System.Windows.Forms.CheckBox();
            this.chkReceived = new System.Windows.Forms.CheckBox();
            this.chkSended = new System.Windows.Forms.CheckBox();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.colByteLength = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.grpSendBuffer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBufferSize)).BeginInit();
            this.grpEventChecker.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpSendBuffer
            // 
            this.grpSendBuffer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpSendBuffer.Controls.Add(this.chkShowMessageBox);
            this.grpSendBuffer.Controls.Add(this.numBufferSize);
            this.grpSendBuffer.Controls.Add(this.labBufferSize);
            this.grpSendBuffer.Controls.Add(this.btnResetRecordBuffer);
            this.grpSendBuffer.Controls.Add(this.chkStopRefresh);
            this.grpSendBuffer.Controls.Add(this.chkKeepAtLastest);
            this.grpSendBuffer.Controls.Add(this.lstHistoryList);
            this.grpSendBuffer.Controls.Add(this.grpEventChecker);
            this.grpSendBuffer.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.grpSendBuffer.Location = new System.Drawing.Point(12, 12);
            this.grpSendBuffer.Name = "grpSendBuffer";
            this.grpSendBuffer.Size = new System.Drawing.Size(917, 416);
            this.grpSendBuffer.TabIndex = 1;
            this.grpSendBuffer.TabStop = false;
            this.grpSendBuffer.Text = " History Buffer ";
            // 
            // chkShowMessageBox
            // 
            this.chkShowMessageBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkShowMessageBox.AutoSize = true;
            this.chkShowMessageBox.Checked = true;
            this.chkShowMessageBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowMessageBox.Enabled = false;
            this.chkShowMessageBox.Location = new System.Drawing.Point(236, 388);
            this.chkShowMessageBox.Name = "chkShowMessageBox";
            this.chkShowMessageBox.Size = new System.Drawing.Size(128, 16);
            this.chkShowMessageBox.TabIndex = 13;
            this.chkShowMessageBox.Text = "Show message box";
            this.chkShowMessageBox.UseVisualStyleBackColor = true;
            this.chkShowMessageBox.CheckedChanged += new System.EventHandler(this.chkShowMessageBox_CheckedChanged);
            // 
            // numBufferSize
            // 
            this.numBufferSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.numBufferSize.Location = new System.Drawing.Point(92, 387);
            this.numBufferSize.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numBufferSize.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numBufferSize.Name = "numBufferSize";
            this.numBufferSize.Size = new System.Drawing.Size(83, 22);
            this.numBufferSize.TabIndex = 12;
            this.numBufferSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numBufferSize.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numBufferSize.ValueChanged += new System.EventHandler(this.numBufferSize_ValueChanged);
            // 
            // labBufferSize
            // 
            this.labBufferSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labBufferSize.AutoSize = true;
            this.labBufferSize.Location = new System.Drawing.Point(6, 391);
            this.labBufferSize.Name = "labBufferSize";
            this.labBufferSize.Size = new System.Drawing.Size(80, 12);
            this.labBufferSize.TabIndex = 11;
            this.labBufferSize.Text = "Buffer Size =";
            // 
            // btnResetRecordBuffer
            // 
            this.btnResetRecordBuffer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnResetRecordBuffer.Location = new System.Drawing.Point(181, 385);
            this.btnResetRecordBuffer.Name = "btnResetRecordBuffer";
            this.btnResetRecordBuffer.Size = new System.Drawing.Size(49, 24);
            this.btnResetRecordBuffer.TabIndex = 10;
            this.btnResetRecordBuffer.Text = "Reset";
            this.btnResetRecordBuffer.UseVisualStyleBackColor = true;
            this.btnResetRecordBuffer.Click += new System.EventHandler(this.btnResetRecordBuffer_Click);
            // 
            // chkStopRefresh
            // 
            this.chkStopRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chkStopRefresh.AutoSize = true;
            this.chkStopRefresh.Location = new System.Drawing.Point(805, 378);
            this.chkStopRefresh.Name = "chkStopRefresh";
            this.chkStopRefresh.Size = new System.Drawing.Size(96, 16);
            this.chkStopRefresh.TabIndex = 9;
            this.chkStopRefresh.Text = "Stop Refresh";
            this.chkStopRefresh.UseVisualStyleBackColor = true;
            this.chkStopRefresh.CheckedChanged += new System.EventHandler(this.chkStopRefresh_CheckedChanged);
            // 
            // chkKeepAtLastest
            // 
            this.chkKeepAtLastest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chkKeepAtLastest.AutoSize = true;
            this.chkKeepAtLastest.Location = new System.Drawing.Point(805, 394);
            this.chkKeepAtLastest.Name = "chkKeepAtLastest";
            this.chkKeepAtLastest.Size = new System.Drawing.Size(104, 16);
            this.chkKeepAtLastest.TabIndex = 9;
            this.chkKeepAtLastest.Text = "Keep at lastest";
            this.chkKeepAtLastest.UseVisualStyleBackColor = true;
            // 
            // lstHistoryList
            // 
            this.lstHistoryList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstHistoryList.BackColor = System.Drawing.Color.Black;
            this.lstHistoryList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colIndex,
            this.colAction,
            this.colTime,
            this.colByte,
            this.colASCII,
            this.colByteLength});
            this.lstHistoryList.Font = new System.Drawing.Font("細明體", 9.75F);
            this.lstHistoryList.ForeColor = System.Drawing.SystemColors.Info;
            this.lstHistoryList.FullRowSelect = true;
            this.lstHistoryList.GridLines = true;
            this.lstHistoryList.Location = new System.Drawing.Point(6, 21);
            this.lstHistoryList.MultiSelect = false;
            this.lstHistoryList.Name = "lstHistoryList";
            this.lstHistoryList.ShowGroups = false;
            this.lstHistoryList.Size = new System.Drawing.Size(903, 351);
            this.lstHistoryList.TabIndex = 8;
            this.lstHistoryList.UseCompatibleStateImageBehavior = false;
            this.lstHistoryList.View = System.Windows.Forms.View.Details;
            // 
            // colIndex
            // 
            this.colIndex.Text = "No.";
            this.colIndex.Width = 70;
            // 
            // colAction
            // 
            this.colAction.Text = "Act.";
            this.colAction.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colAction.Width = 40;
            // 
            // colTime
            // 
            this.colTime.Text = "Time";
            this.colTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colTime.Width = 180;
            // 
            // colByte
            // 
            this.colByte.Text = "Byte [Hex]";
            this.colByte.Width = 380;
            // 
            // colASCII
            // 
            this.colASCII.Text = "ASCII";
            this.colASCII.Width = 150;
            // 
            // grpEventChecker
            // 
            this.grpEventChecker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grpEventChecker.Controls.Add(this.chkReceiving);
            this.grpEventChecker.Controls.Add(this.chkReceived);
            this.grpEventChecker.Controls.Add(this.chkSended);
            this.grpEventChecker.Location = new System.Drawing.Point(367, 369);
            this.grpEventChecker.Name = "grpEventChecker";
            this.grpEventChecker.Size = new System.Drawing.Size(259, 41);
            this.grpEventChecker.TabIndex = 14;
            this.grpEventChecker.TabStop = false;
            // 
            // chkReceiving
            // 
            this.chkReceiving.AutoSize = true;
            this.chkReceiving.Location = new System.Drawing.Point(166, 16);
            this.chkReceiving.Name = "chkReceiving";
            this.chkReceiving.Size = new System.Drawing.Size(80, 16);
            this.chkReceiving.TabIndex = 0;
            this.chkReceiving.Text = "Receiving";
            this.chkReceiving.UseVisualStyleBackColor = true;
            this.chkReceiving.CheckedChanged += new System.EventHandler(this.chkEvent_CheckedChanged);
            // 
            // chkReceived
            // 
            this.chkReceived.AutoSize = true;
            this.chkReceived.Checked = true;
            this.chkReceived.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkReceived.Location = new System.Drawing.Point(85, 16);
            this.chkReceived.Name = "chkReceived";
            this.chkReceived.Size = new System.Drawing.Size(75, 16);
            this.chkReceived.TabIndex = 0;
            this.chkReceived.Text = "Received";
            this.chkReceived.UseVisualStyleBackColor = true;
            this.chkReceived.CheckedChanged += new System.EventHandler(this.chkEvent_CheckedChanged);
            // 
            // chkSended
            // 
            this.chkSended.AutoSize = true;
            this.chkSended.Checked = true;
            this.chkSended.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSended.Location = new System.Drawing.Point(15, 16);
            this.chkSended.Name = "chkSended";
            this.chkSended.Size = new System.Drawing.Size(64, 16);
            this.chkSended.TabIndex = 0;
            this.chkSended.Text = "Sended";
            this.chkSended.UseVisualStyleBackColor = true;
            this.chkSended.CheckedChanged += new System.EventHandler(this.chkEvent_CheckedChanged);
            // 
            // splitContainer
            // 
            this.splitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.grpSendBuffer);
            this.splitContainer.Size = new System.Drawing.Size(943, 561);
            this.splitContainer.SplitterDistance = 438;
            this.splitContainer.TabIndex = 2;
            // 
            // colByteLength
            // 
            this.colByteLength.Text = "Length";
            this.colByteLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // RecorderWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(943, 561);
            this.Controls.Add(this.splitContainer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(835, 407);
            this.Name = "RecorderWindow";
            this.Text = "Recorder Window";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RecorderWindow_FormClosing);
            this.Load += new System.EventHandler(this.RecorderWindow_Load);
            this.grpSendBuffer.ResumeLayout(false);
            this.grpSendBuffer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBufferSize)).EndInit();
            this.grpEventChecker.ResumeLayout(false);
            this.grpEventChecker.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
