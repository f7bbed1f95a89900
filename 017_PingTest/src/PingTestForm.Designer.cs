namespace PingTest
{
    partial class PingTestForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PingTestForm));
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.bt_AddNewIp = new System.Windows.Forms.Button();
            this.cB_HideDeadHosts = new System.Windows.Forms.CheckBox();
            this.bt_StartScanning = new System.Windows.Forms.Button();
            this.lb_To = new System.Windows.Forms.Label();
            this.lb_From = new System.Windows.Forms.Label();
            this.netInterface = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnStop = new System.Windows.Forms.Button();
            this.ipEdit_To = new IPAddressControlLib.IPAddressControl();
            this.ipEdit_From = new IPAddressControlLib.IPAddressControl();
            this.cultureManager1 = new Infralution.Localization.CultureManager(this.components);
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader2,
            this.columnHeader3});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.Name = "listView1";
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // bt_AddNewIp
            // 
            resources.ApplyResources(this.bt_AddNewIp, "bt_AddNewIp");
            this.bt_AddNewIp.Name = "bt_AddNewIp";
            this.bt_AddNewIp.UseVisualStyleBackColor = true;
            this.bt_AddNewIp.Click += new System.EventHandler(this.bt_AddNewIp_Click);
            // 
            // cB_HideDeadHosts
            // 
            resources.ApplyResources(this.cB_HideDeadHosts, "cB_HideDeadHosts");
            this.cB_HideDeadHosts.Name = "cB_HideDeadHosts";
            this.cB_HideDeadHosts.UseVisualStyleBackColor = true;
            this.cB_HideDeadHosts.CheckedChanged += new System.EventHandler(this.cB_HideDeadHosts_CheckedChanged);
            // 
            // bt_StartScanning
            // 
            resources.ApplyResources(this.bt_StartScanning, "bt_StartScanning");
            this.bt_StartScanning.Name = "bt_StartScanning";
            this.bt_StartScanning.UseVisualStyleBackColor = true;
            this.bt_StartScanning.Click += new System.EventHandler(this.bt_StartScanning_Click);
            // 
            // lb_To
            // 
            resources.ApplyResources(this.lb_To, "lb_To");
            this.lb_To.Name = "lb_To";
            // 
            // lb_From
            // 
            resources.ApplyResources(this.lb_From, "lb_From");
            this.lb_From.Name = "lb_From";
            // 
            // netInterface
            // 
            this.netInterface.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.netInterface.FormattingEnabled = true;
            resources.ApplyResources(this.netInterface, "netInterface");
            this.netInterface.Name = "netInterface";
            this.netInterface.SelectedIndexChanged += new System.EventHandler(this.netInterface_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnStop
            // 
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.Name = "btnStop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // ipEdit_To
            // 
            this.ipEdit_To.AllowInternalTab = false;
            this.ipEdit_To.AutoHeight = true;
            this.ipEdit_To.BackColor = System.Drawing.SystemColors.Window;
            this.ipEdit_To.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipEdit_To.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.ipEdit_To, "ipEdit_To");
            this.ipEdit_To.Name = "ipEdit_To";
            this.ipEdit_To.ReadOnly = false;
            // 
            // ipEdit_From
            // 
            this.ipEdit_From.AllowInternalTab = false;
            this.ipEdit_From.AutoHeight = true;
            this.ipEdit_From.BackColor = System.Drawing.SystemColors.Window;
            this.ipEdit_From.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipEdit_From.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.ipEdit_From, "ipEdit_From");
            this.ipEdit_From.Name = "ipEdit_From";
            this.ipEdit_From.ReadOnly = false;
            // 
            // cultureManager1
            // 
            this.cultureManager1.ManagedControl = this;
            this.cultureManager1.UICultureChanged += new Infralution.Localization.CultureManager.CultureChangedHandler(this.cultureManager1_UICultureChanged);
            // 
            // PingTestForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.netInterface);
            this.Controls.Add(this.ipEdit_To);
            this.Controls.Add(this.ipEdit_From);
            this.Controls.Add(this.bt_StartScanning);
            this.Controls.Add(this.lb_To);
            this.Controls.Add(this.lb_From);
            this.Controls.Add(this.bt_AddNewIp);
            this.Controls.Add(this.cB_HideDeadHosts);
            this.Controls.Add(this.listView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "PingTestForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PingTestForm_FormClosing);
            this.Load += new System.EventHandler(this.PingForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Infralution.Localization.CultureManager cultureManager1;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Button bt_StartScanning;
        private System.Windows.Forms.Label lb_To;
        private System.Windows.Forms.Label lb_From;
        private System.Windows.Forms.Button bt_AddNewIp;
        private System.Windows.Forms.CheckBox cB_HideDeadHosts;
        private IPAddressControlLib.IPAddressControl ipEdit_To;
        private IPAddressControlLib.IPAddressControl ipEdit_From;
        private System.Windows.Forms.ComboBox netInterface;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnStop;
    }
}
