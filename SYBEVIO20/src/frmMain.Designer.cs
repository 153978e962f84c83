namespace SYBEVIO2._0
{
    partial class frmMain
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.trvMap = new uniTree.Map();
            this.lblLayout = new System.Windows.Forms.Label();
            this.cmbLayout = new System.Windows.Forms.ComboBox();
            this.chkRotation = new System.Windows.Forms.CheckBox();
            this.btnConfig = new usrButton();
            this.btnPlayback = new usrButton();
            this.btnEventLog = new usrButton();
            this.btnAlarm = new usrButton();
            this.lblAlarmEvents = new System.Windows.Forms.Label();
            this.lsvAlarmEvents = new System.Windows.Forms.ListView();
            this.clhTime = new System.Windows.Forms.ColumnHeader();
            this.clhSource = new System.Windows.Forms.ColumnHeader();
            this.clhType = new System.Windows.Forms.ColumnHeader();
            this.split = new VideoSplit.Split();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmsTile = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmSnapshot = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.trvMap);
            this.pnlLeft.Controls.Add(this.lblLayout);
            this.pnlLeft.Controls.Add(this.cmbLayout);
            this.pnlLeft.Controls.Add(this.chkRotation);
            this.pnlLeft.Controls.Add(this.btnConfig);
            this.pnlLeft.Controls.Add(this.btnPlayback);
            this.pnlLeft.Controls.Add(this.btnEventLog);
            this.pnlLeft.Controls.Add(this.btnAlarm);
            this.pnlLeft.Controls.Add(this.lblAlarmEvents);
            this.pnlLeft.Controls.Add(this.lsvAlarmEvents);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(250, 720);
            this.pnlLeft.TabIndex = 0;
            // 
            // trvMap
            // 
            this.trvMap.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.trvMap.Location = new System.Drawing.Point(5, 5);
            this.trvMap.Name = "trvMap";
            this.trvMap.Size = new System.Drawing.Size(240, 355);
            this.trvMap.TabIndex = 0;
            this.trvMap.AfterSelect += new uniTree.Map.AfterSelectHandler(this.trvMap_AfterSelect);
            this.trvMap.ItemDrag += new uniTree.Map.ItemDragHandler(this.trvMap_ItemDrag);
            // 
            // lblLayout
            // 
            this.lblLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLayout.Location = new System.Drawing.Point(5, 370);
            this.lblLayout.Name = "lblLayout";
            this.lblLayout.Size = new System.Drawing.Size(50, 20);
            this.lblLayout.Text = "Layout";
            this.lblLayout.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbLayout
            // 
            this.cmbLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLayout.Location = new System.Drawing.Point(60, 370);
            this.cmbLayout.Name = "cmbLayout";
            this.cmbLayout.Size = new System.Drawing.Size(185, 21);
            this.cmbLayout.TabIndex = 1;
            this.cmbLayout.SelectedIndexChanged += new System.EventHandler(this.cmbLayout_SelectedIndexChanged);
            // 
            // chkRotation
            // 
            this.chkRotation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkRotation.Location = new System.Drawing.Point(60, 396);
            this.chkRotation.Name = "chkRotation";
            this.chkRotation.Size = new System.Drawing.Size(185, 20);
            this.chkRotation.TabIndex = 2;
            this.chkRotation.Text = "Rotation";
            this.chkRotation.Click += new System.EventHandler(this.chkRotation_Click);
            // 
            // btnConfig
            // 
            this.btnConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnConfig.Image = global::SYBEVIO2._0.Properties.Resources.btnConfig_active;
            this.btnConfig.Location = new System.Drawing.Point(5, 424);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(118, 28);
            this.btnConfig.TabIndex = 3;
            this.btnConfig.Text = "Configuration";
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // btnPlayback
            // 
            this.btnPlayback.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPlayback.Image = global::SYBEVIO2._0.Properties.Resources.btnPlayback_active;
            this.btnPlayback.Location = new System.Drawing.Point(127, 424);
            this.btnPlayback.Name = "btnPlayback";
            this.btnPlayback.Size = new System.Drawing.Size(118, 28);
            this.btnPlayback.TabIndex = 4;
            this.btnPlayback.Text = "Recordings";
            this.btnPlayback.Click += new System.EventHandler(this.btnPlayback_Click);
            // 
            // btnEventLog
            // 
            this.btnEventLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEventLog.Image = global::SYBEVIO2._0.Properties.Resources.btnEventLog_active;
            this.btnEventLog.Location = new System.Drawing.Point(5, 456);
            this.btnEventLog.Name = "btnEventLog";
            this.btnEventLog.Size = new System.Drawing.Size(118, 28);
            this.btnEventLog.TabIndex = 5;
            this.btnEventLog.Text = "Event Log";
            this.btnEventLog.Click += new System.EventHandler(this.btnEventLog_Click);
            // 
            // btnAlarm
            // 
            this.btnAlarm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAlarm.Image = global::SYBEVIO2._0.Properties.Resources.btnAlarm_active;
            this.btnAlarm.Location = new System.Drawing.Point(127, 456);
            this.btnAlarm.Name = "btnAlarm";
            this.btnAlarm.Size = new System.Drawing.Size(118, 28);
            this.btnAlarm.TabIndex = 6;
            this.btnAlarm.Text = "Alarm Details";
            this.btnAlarm.Click += new System.EventHandler(this.btnAlarm_Click);
            // 
            // lblAlarmEvents
            // 
            this.lblAlarmEvents.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblAlarmEvents.Location = new System.Drawing.Point(5, 492);
            this.lblAlarmEvents.Name = "lblAlarmEvents";
            this.lblAlarmEvents.Size = new System.Drawing.Size(240, 18);
            this.lblAlarmEvents.Text = "Newest alarm events";
            // 
            // lsvAlarmEvents
            // 
            this.lsvAlarmEvents.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lsvAlarmEvents.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clhTime,
            this.clhSource,
            this.clhType});
            this.lsvAlarmEvents.FullRowSelect = true;
            this.lsvAlarmEvents.HideSelection = false;
            this.lsvAlarmEvents.Location = new System.Drawing.Point(5, 512);
            this.lsvAlarmEvents.MultiSelect = false;
            this.lsvAlarmEvents.Name = "lsvAlarmEvents";
            this.lsvAlarmEvents.Size = new System.Drawing.Size(240, 200);
            this.lsvAlarmEvents.TabIndex = 7;
            this.lsvAlarmEvents.View = System.Windows.Forms.View.Details;
            this.lsvAlarmEvents.DoubleClick += new System.EventHandler(this.btnAlarm_Click);
            // 
            // clhTime
            // 
            this.clhTime.Text = "Time";
            this.clhTime.Width = 110;
            // 
            // clhSource
            // 
            this.clhSource.Text = "Source";
            this.clhSource.Width = 65;
            // 
            // clhType
            // 
            this.clhType.Text = "Type";
            this.clhType.Width = 60;
            // 
            // split
            // 
            this.split.BackColor = System.Drawing.Color.Black;
            this.split.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split.Name = "split";
            this.split.TabIndex = 1;
            this.split.OnDeviceStatus += new VideoSplit.Split.OnDeviceStatusHandler(this.split_OnDeviceStatus);
            this.split.OnConfigClick += new VideoSplit.Split.OnConfigClickHandler(this.split_OnConfigClick);
            this.split.OnMouseRightClick += new System.EventHandler(this.split_OnMouseRightClick);
            this.split.OnSnapshot += new VideoSplit.Split.SnapshotHandler(this.split_OnSnapshot);
            // 
            // cmsTile
            // 
            this.cmsTile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmSnapshot});
            this.cmsTile.Name = "cmsTile";
            // 
            // tsmSnapshot
            // 
            this.tsmSnapshot.Name = "tsmSnapshot";
            this.tsmSnapshot.Text = "Snapshot";
            this.tsmSnapshot.Click += new System.EventHandler(this.tsmSnapshot_Click);
            // 
            // frmMain
            // 
            this.ClientSize = new System.Drawing.Size(1024, 720);
            this.Controls.Add(this.split);
            this.Controls.Add(this.pnlLeft);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Common.strTitle;
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.pnlLeft.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlLeft;
        private uniTree.Map trvMap;
        private System.Windows.Forms.Label lblLayout;
        private System.Windows.Forms.ComboBox cmbLayout;
        private System.Windows.Forms.CheckBox chkRotation;
        private usrButton btnConfig;
        private usrButton btnPlayback;
        private usrButton btnEventLog;
        private usrButton btnAlarm;
        private System.Windows.Forms.Label lblAlarmEvents;
        private System.Windows.Forms.ListView lsvAlarmEvents;
        private System.Windows.Forms.ColumnHeader clhTime;
        private System.Windows.Forms.ColumnHeader clhSource;
        private System.Windows.Forms.ColumnHeader clhType;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ContextMenuStrip cmsTile;
        private System.Windows.Forms.ToolStripMenuItem tsmSnapshot;
        public VideoSplit.Split split;
    }
}
