namespace Obledex.Communication.Connector
{
    partial class TcpClientSetupWindow
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TcpClientSetupWindow));
            this.grpUartParameter = new System.Windows.Forms.GroupBox();
            this.numWriteTimeout = new System.Windows.Forms.NumericUpDown();
            this.numWriteBufferSize = new System.Windows.Forms.NumericUpDown();
            this.numRemoteIpPort = new System.Windows.Forms.NumericUpDown();
            this.numReadTimeout = new System.Windows.Forms.NumericUpDown();
            this.numReadBufferSize = new System.Windows.Forms.NumericUpDown();
            this.txtLocalIpPort = new System.Windows.Forms.TextBox();
            this.txtRemoteIpAddress = new System.Windows.Forms.TextBox();
            this.txtLocalIpAddress = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.labWriteBufferSize = new System.Windows.Forms.Label();
            this.labRemoteIpAddress = new System.Windows.Forms.Label();
            this.labWriteTimeout = new System.Windows.Forms.Label();
            this.labReadBufferSize = new System.Windows.Forms.Label();
            this.labRemoteIpPort = new System.Windows.Forms.Label();
            this.labReadTimeout = new System.Windows.Forms.Label();
            this.labLocalIpPort = new System.Windows.Forms.Label();
            this.labLocalIpAddress = new System.Windows.Forms.Label();
            this.labDescription = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.labName = new System.Windows.Forms.Label();
            this.txtConnectState = new System.Windows.Forms.TextBox();
            this.txtType = new System.Windows.Forms.TextBox();
            this.labConnectState = new System.Windows.Forms.Label();
            this.labType = new System.Windows.Forms.Label();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.grpUartParameter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numWriteTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWriteBufferSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRemoteIpPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numReadTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numReadBufferSize)).BeginInit();
            this.SuspendLayout();
            // 
            // grpUartParameter
            // 
            this.grpUartParameter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpUartParameter.Controls.Add(this.numWriteTimeout);
            this.grpUartParameter.Controls.Add(this.numWriteBufferSize);
            this.grpUartParameter.Controls.Add(this.numRemoteIpPort);
            this.grpUartParameter.Controls.Add(this.numReadTimeout);
            this.grpUartParameter.Controls.Add(this.numReadBufferSize);
            this.grpUartParameter.Controls.Add(this.txtLocalIpPort);
            this.grpUartParameter.Controls.Add(this.txtRemoteIpAddress);
            this.grpUartParameter.Controls.Add(this.txtLocalIpAddress);
            this.grpUartParameter.Controls.Add(this.txtDescription);
            this.grpUartParameter.Controls.Add(this.labWriteBufferSize);
            this.grpUartParameter.Controls.Add(this.labRemoteIpAddress);
            this.grpUartParameter.Controls.Add(this.labWriteTimeout);
            this.grpUartParameter.Controls.Add(this.labReadBufferSize);
            this.grpUartParameter.Controls.Add(this.labRemoteIpPort);
            this.grpUartParameter.Controls.Add(this.labReadTimeout);
            this.grpUartParameter.Controls.Add(this.labLocalIpPort);
            this.grpUartParameter.Controls.Add(this.labLocalIpAddress);
            this.grpUartParameter.Controls.Add(this.labDescription);
            this.grpUartParameter.Location = new System.Drawing.Point(12, 96);
            this.grpUartParameter.Name = "grpUartParameter";
            this.grpUartParameter.Size = new System.Drawing.Size(267, 307);
            this.grpUartParameter.TabIndex = 0;
            this.grpUartParameter.TabStop = false;
            this.grpUartParameter.Text = " Parameter ";
            // 
            // numWriteTimeout
            // 
            this.numWriteTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numWriteTimeout.Location = new System.Drawing.Point(114, 162);
            this.numWriteTimeout.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numWriteTimeout.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numWriteTimeout.Name = "numWriteTimeout";
            this.numWriteTimeout.Size = new System.Drawing.Size(147, 22);
            this.numWriteTimeout.TabIndex = 5;
            this.numWriteTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numWriteTimeout.Value = new decimal(new int[] {
            256,
            0,
            0,
            0});
            // 
            // numWriteBufferSize
            // 
            this.numWriteBufferSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numWriteBufferSize.Location = new System.Drawing.Point(114, 217);
            this.numWriteBufferSize.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numWriteBufferSize.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numWriteBufferSize.Name = "numWriteBufferSize";
            this.numWriteBufferSize.Size = new System.Drawing.Size(147, 22);
            this.numWriteBufferSize.TabIndex = 7;
            this.numWriteBufferSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numWriteBufferSize.Value = new decimal(new int[] {
            256,
            0,
            0,
            0});
            // 
            // numRemoteIpPort
            // 
            this.numRemoteIpPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numRemoteIpPort.Location = new System.Drawing.Point(195, 50);
            this.numRemoteIpPort.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numRemoteIpPort.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numRemoteIpPort.Name = "numRemoteIpPort";
            this.numRemoteIpPort.Size = new System.Drawing.Size(66, 22);
            this.numRemoteIpPort.TabIndex = 1;
            this.numRemoteIpPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numRemoteIpPort.Value = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.numRemoteIpPort.Validated += new System.EventHandler(this.numRemoteIpPort_Validated);
            // 
            // numReadTimeout
            // 
            this.numReadTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numReadTimeout.Location = new System.Drawing.Point(114, 134);
            this.numReadTimeout.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numReadTimeout.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numReadTimeout.Name = "numReadTimeout";
            this.numReadTimeout.Size = new System.Drawing.Size(147, 22);
            this.numReadTimeout.TabIndex = 4;
            this.numReadTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numReadTimeout.Value = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            // 
            // numReadBufferSize
            // 
            this.numReadBufferSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numReadBufferSize.Location = new System.Drawing.Point(114, 189);
            this.numReadBufferSize.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.numReadBufferSize.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numReadBufferSize.Name = "numReadBufferSize";
            this.numReadBufferSize.Size = new System.Drawing.Size(147, 22);
            this.numReadBufferSize.TabIndex = 6;
            this.numReadBufferSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numReadBufferSize.Value = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            // 
            // txtLocalIpPort
            // 
            this.txtLocalIpPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLocalIpPort.BackColor = System.Drawing.SystemColors.Info;
            this.txtLocalIpPort.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Bold);
            this.txtLocalIpPort.Location = new System.Drawing.Point(195, 106);
            this.txtLocalIpPort.Name = "txtLocalIpPort";
            this.txtLocalIpPort.ReadOnly = true;
            this.txtLocalIpPort.Size = new System.Drawing.Size(66, 22);
            this.txtLocalIpPort.TabIndex = 3;
            this.txtLocalIpPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtLocalIpPort.Validated += new System.EventHandler(this.txtName_Validated);
            // 
            // txtRemoteIpAddress
            // 
            this.txtRemoteIpAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRemoteIpAddress.Location = new System.Drawing.Point(114, 21);
            this.txtRemoteIpAddress.Name = "txtRemoteIpAddress";
            this.txtRemoteIpAddress.Size = new System.Drawing.Size(147, 22);
            this.txtRemoteIpAddress.TabIndex = 0;
            this.txtRemoteIpAddress.Text = "127.0.0.1";
            this.txtRemoteIpAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtRemoteIpAddress.Validated += new System.EventHandler(this.txtRemoteIpAddress_Validated);
            // 
            // txtLocalIpAddress
            // 
            this.txtLocalIpAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLocalIpAddress.BackColor = System.Drawing.SystemColors.Info;
            this.txtLocalIpAddress.Location = new System.Drawing.Point(114, 78);
            this.txtLocalIpAddress.Name = "txtLocalIpAddress";
            this.txtLocalIpAddress.ReadOnly = true;
            this.txtLocalIpAddress.Size = new System.Drawing.Size(147, 22);
            this.txtLocalIpAddress.TabIndex = 2;
            this.txtLocalIpAddress.Text = "127.0.0.1";
            this.txtLocalIpAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.Location = new System.Drawing.Point(114, 245);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(147, 56);
            this.txtDescription.TabIndex = 8;
            this.txtDescription.Validated += new System.EventHandler(this.txtDescription_Validated);
            // 
            // labWriteBufferSize
            // 
            this.labWriteBufferSize.AutoSize = true;
            this.labWriteBufferSize.Location = new System.Drawing.Point(12, 220);
            this.labWriteBufferSize.Name = "labWriteBufferSize";
            this.labWriteBufferSize.Size = new System.Drawing.Size(96, 12);
            this.labWriteBufferSize.TabIndex = 0;
            this.labWriteBufferSize.Text = "Write Buffer Size =";
            // 
            // labRemoteIpAddress
            // 
            this.labRemoteIpAddress.AutoSize = true;
            this.labRemoteIpAddress.Location = new System.Drawing.Point(45, 24);
            this.labRemoteIpAddress.Name = "labRemoteIpAddress";
            this.labRemoteIpAddress.Size = new System.Drawing.Size(63, 12);
            this.labRemoteIpAddress.TabIndex = 0;
            this.labRemoteIpAddress.Text = "Remote IP =";
            // 
            // labWriteTimeout
            // 
            this.labWriteTimeout.AutoSize = true;
            this.labWriteTimeout.Location = new System.Drawing.Point(26, 164);
            this.labWriteTimeout.Name = "labWriteTimeout";
            this.labWriteTimeout.Size = new System.Drawing.Size(82, 12);
            this.labWriteTimeout.TabIndex = 0;
            this.labWriteTimeout.Text = "Write Timeout =";
            // 
            // labReadBufferSize
            // 
            this.labReadBufferSize.AutoSize = true;
            this.labReadBufferSize.Location = new System.Drawing.Point(14, 192);
            this.labReadBufferSize.Name = "labReadBufferSize";
            this.labReadBufferSize.Size = new System.Drawing.Size(94, 12);
            this.labReadBufferSize.TabIndex = 0;
            this.labReadBufferSize.Text = "Read Buffer Size =";
            // 
            // labRemoteIpPort
            // 
            this.labRemoteIpPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labRemoteIpPort.AutoSize = true;
            this.labRemoteIpPort.Location = new System.Drawing.Point(159, 52);
            this.labRemoteIpPort.Name = "labRemoteIpPort";
            this.labRemoteIpPort.Size = new System.Drawing.Size(30, 12);
            this.labRemoteIpPort.TabIndex = 0;
            this.labRemoteIpPort.Text = "Port :";
            // 
            // labReadTimeout
            // 
            this.labReadTimeout.AutoSize = true;
            this.labReadTimeout.Location = new System.Drawing.Point(28, 136);
            this.labReadTimeout.Name = "labReadTimeout";
            this.labReadTimeout.Size = new System.Drawing.Size(80, 12);
            this.labReadTimeout.TabIndex = 0;
            this.labReadTimeout.Text = "Read Timeout =";
            // 
            // labLocalIpPort
            // 
            this.labLocalIpPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labLocalIpPort.AutoSize = true;
            this.labLocalIpPort.Location = new System.Drawing.Point(159, 109);
            this.labLocalIpPort.Name = "labLocalIpPort";
            this.labLocalIpPort.Size = new System.Drawing.Size(30, 12);
            this.labLocalIpPort.TabIndex = 0;
            this.labLocalIpPort.Text = "Port :";
            // 
            // labLocalIpAddress
            // 
            this.labLocalIpAddress.AutoSize = true;
            this.labLocalIpAddress.Location = new System.Drawing.Point(55, 81);
            this.labLocalIpAddress.Name = "labLocalIpAddress";
            this.labLocalIpAddress.Size = new System.Drawing.Size(53, 12);
            this.labLocalIpAddress.TabIndex = 0;
            this.labLocalIpAddress.Text = "Local IP =";
            // 
            // labDescription
            // 
            this.labDescription.AutoSize = true;
            this.labDescription.Location = new System.Drawing.Point(41, 248);
            this.labDescription.Name = "labDescription";
            this.labDescription.Size = new System.Drawing.Size(67, 12);
            this.labDescription.TabIndex = 0;
            this.labDescription.Text = "Description =";
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Bold);
            this.txtName.Location = new System.Drawing.Point(74, 12);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(139, 22);
            this.txtName.TabIndex = 0;
            this.txtName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtName.Validated += new System.EventHandler(this.txtName_Validated);
            // 
            // labName
            // 
            this.labName.AutoSize = true;
            this.labName.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Bold);
            this.labName.Location = new System.Drawing.Point(21, 15);
            this.labName.Name = "labName";
            this.labName.Size = new System.Drawing.Size(47, 12);
            this.labName.TabIndex = 0;
            this.labName.Text = "Name =";
            // 
            // txtConnectState
            // 
            this.txtConnectState.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtConnectState.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.txtConnectState.Location = new System.Drawing.Point(74, 68);
            this.txtConnectState.Name = "txtConnectState";
            this.txtConnectState.ReadOnly = true;
            this.txtConnectState.Size = new System.Drawing.Size(139, 22);
            this.txtConnectState.TabIndex = 2;
            this.txtConnectState.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtType
            // 
            this.txtType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtType.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.txtType.Location = new System.Drawing.Point(74, 40);
            this.txtType.Name = "txtType";
            this.txtType.ReadOnly = true;
            this.txtType.Size = new System.Drawing.Size(139, 22);
            this.txtType.TabIndex = 1;
            this.txtType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labConnectState
            // 
            this.labConnectState.AutoSize = true;
            this.labConnectState.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labConnectState.Location = new System.Drawing.Point(25, 71);
            this.labConnectState.Name = "labConnectState";
            this.labConnectState.Size = new System.Drawing.Size(43, 12);
            this.labConnectState.TabIndex = 5;
            this.labConnectState.Text = "State =";
            // 
            // labType
            // 
            this.labType.AutoSize = true;
            this.labType.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labType.Location = new System.Drawing.Point(24, 43);
            this.labType.Name = "labType";
            this.labType.Size = new System.Drawing.Size(44, 12);
            this.labType.TabIndex = 6;
            this.labType.Text = "Type =";
            // 
            // btnOpen
            // 
            this.btnOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpen.Location = new System.Drawing.Point(219, 12);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(60, 36);
            this.btnOpen.TabIndex = 7;
            this.btnOpen.Text = "Open";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(219, 54);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(60, 36);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // TcpClientSetupWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(291, 415);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.txtConnectState);
            this.Controls.Add(this.txtType);
            this.Controls.Add(this.labConnectState);
            this.Controls.Add(this.labType);
            this.Controls.Add(this.grpUartParameter);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.labName);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TcpClientSetupWindow";
            this.Text = "Tcp Client Setup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TcpClientSetupWindow_FormClosing);
            this.Load += new System.EventHandler(this.TcpClientSetupWindow_Load);
            this.grpUartParameter.ResumeLayout(false);
            this.grpUartParameter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numWriteTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWriteBufferSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRemoteIpPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numReadTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numReadBufferSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox grpUartParameter;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label labDescription;
        private System.Windows.Forms.TextBox txtRemoteIpAddress;
        private System.Windows.Forms.TextBox txtLocalIpAddress;
        private System.Windows.Forms.Label labRemoteIpAddress;
        private System.Windows.Forms.Label labRemoteIpPort;
        private System.Windows.Forms.Label labLocalIpPort;
        private System.Windows.Forms.Label labLocalIpAddress;
        private System.Windows.Forms.Label labWriteTimeout;
        private System.Windows.Forms.Label labReadTimeout;
        private System.Windows.Forms.Label labWriteBufferSize;
        private System.Windows.Forms.Label labReadBufferSize;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label labName;
        private System.Windows.Forms.TextBox txtConnectState;
        private System.Windows.Forms.TextBox txtType;
        private System.Windows.Forms.Label labConnectState;
        private System.Windows.Forms.Label labType;
        private System.Windows.Forms.NumericUpDown numWriteTimeout;
        private System.Windows.Forms.NumericUpDown numWriteBufferSize;
        private System.Windows.Forms.NumericUpDown numReadTimeout;
        private System.Windows.Forms.NumericUpDown numReadBufferSize;
        private System.Windows.Forms.NumericUpDown numRemoteIpPort;
        private System.Windows.Forms.TextBox txtLocalIpPort;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnClose;
    }
}
