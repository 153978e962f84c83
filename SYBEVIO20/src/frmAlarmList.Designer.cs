namespace SYBEVIO2._0
{
    partial class frmAlarmList
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器來修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAlarmList));
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnRefresh = new SYBEVIO2._0.usrButton();
            this.grpAlarmList = new System.Windows.Forms.GroupBox();
            this.dgvAlarmDetail = new System.Windows.Forms.DataGridView();
            this.clhHeader = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clhAction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clhSource = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clhContext = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clhStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clhRemark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clhListStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clhActionType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clhListData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblEventSource = new System.Windows.Forms.Label();
            this.txtEventSource = new System.Windows.Forms.TextBox();
            this.lblEventType = new System.Windows.Forms.Label();
            this.grpAlarmType = new System.Windows.Forms.GroupBox();
            this.txtEventType = new System.Windows.Forms.TextBox();
            this.btnClose = new SYBEVIO2._0.usrButton();
            this.MediaPlayer = new MediaControl.Player();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.panel4 = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.grpAlarmList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAlarmDetail)).BeginInit();
            this.grpAlarmType.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.BackColor = System.Drawing.Color.Transparent;
            this.btnRefresh.FlatAppearance.BorderSize = 0;
            this.btnRefresh.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRefresh.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRefresh.Image = global::SYBEVIO2._0.Properties.Resources.btnRefresh_active;
            this.btnRefresh.Name = "btnRefresh";
            this.helpProvider1.SetShowHelp(this.btnRefresh, ((bool)(resources.GetObject("btnRefresh.ShowHelp"))));
            this.toolTip1.SetToolTip(this.btnRefresh, resources.GetString("btnRefresh.ToolTip"));
            this.btnRefresh.UseVisualStyleBackColor = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // grpAlarmList
            // 
            resources.ApplyResources(this.grpAlarmList, "grpAlarmList");
            this.grpAlarmList.BackColor = System.Drawing.Color.Transparent;
            this.grpAlarmList.Controls.Add(this.dgvAlarmDetail);
            this.grpAlarmList.Name = "grpAlarmList";
            this.helpProvider1.SetShowHelp(this.grpAlarmList, ((bool)(resources.GetObject("grpAlarmList.ShowHelp"))));
            this.grpAlarmList.TabStop = false;
            // 
            // dgvAlarmDetail
            // 
            this.dgvAlarmDetail.AllowUserToAddRows = false;
            this.dgvAlarmDetail.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dgvAlarmDetail, "dgvAlarmDetail");
            this.dgvAlarmDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clhHeader,
            this.clhAction,
            this.clhSource,
            this.clhContext,
            this.clhStatus,
            this.clhRemark,
            this.clhListStatus,
            this.clhActionType,
            this.clhListData});
            this.dgvAlarmDetail.Name = "dgvAlarmDetail";
            this.dgvAlarmDetail.ReadOnly = true;
            this.dgvAlarmDetail.RowTemplate.Height = 24;
            this.dgvAlarmDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.helpProvider1.SetShowHelp(this.dgvAlarmDetail, ((bool)(resources.GetObject("dgvAlarmDetail.ShowHelp"))));
            this.dgvAlarmDetail.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAlarmDetail_CellDoubleClick);
            // 
            // clhHeader
            // 
            resources.ApplyResources(this.clhHeader, "clhHeader");
            this.clhHeader.Name = "clhHeader";
            this.clhHeader.ReadOnly = true;
            // 
            // clhAction
            // 
            resources.ApplyResources(this.clhAction, "clhAction");
            this.clhAction.Name = "clhAction";
            this.clhAction.ReadOnly = true;
            // 
            // clhSource
            // 
            resources.ApplyResources(this.clhSource, "clhSource");
            this.clhSource.Name = "clhSource";
            this.clhSource.ReadOnly = true;
            // 
            // clhContext
            // 
            resources.ApplyResources(this.clhContext, "clhContext");
            this.clhContext.Name = "clhContext";
            this.clhContext.ReadOnly = true;
            // 
            // clhStatus
            // 
            resources.ApplyResources(this.clhStatus, "clhStatus");
            this.clhStatus.Name = "clhStatus";
            this.clhStatus.ReadOnly = true;
            // 
            // clhRemark
            // 
            resources.ApplyResources(this.clhRemark, "clhRemark");
            this.clhRemark.Name = "clhRemark";
            this.clhRemark.ReadOnly = true;
            // 
            // clhListStatus
            // 
            resources.ApplyResources(this.clhListStatus, "clhListStatus");
            this.clhListStatus.Name = "clhListStatus";
            this.clhListStatus.ReadOnly = true;
            // 
            // clhActionType
            // 
            resources.ApplyResources(this.clhActionType, "clhActionType");
            this.clhActionType.Name = "clhActionType";
            this.clhActionType.ReadOnly = true;
            // 
            // clhListData
            // 
            resources.ApplyResources(this.clhListData, "clhListData");
            this.clhListData.Name = "clhListData";
            this.clhListData.ReadOnly = true;
            // 
            // lblEventSource
            // 
            resources.ApplyResources(this.lblEventSource, "lblEventSource");
            this.lblEventSource.Name = "lblEventSource";
            this.helpProvider1.SetShowHelp(this.lblEventSource, ((bool)(resources.GetObject("lblEventSource.ShowHelp"))));
            // 
            // txtEventSource
            // 
            resources.ApplyResources(this.txtEventSource, "txtEventSource");
            this.txtEventSource.Name = "txtEventSource";
            this.helpProvider1.SetShowHelp(this.txtEventSource, ((bool)(resources.GetObject("txtEventSource.ShowHelp"))));
            // 
            // lblEventType
            // 
            resources.ApplyResources(this.lblEventType, "lblEventType");
            this.lblEventType.Name = "lblEventType";
            this.helpProvider1.SetShowHelp(this.lblEventType, ((bool)(resources.GetObject("lblEventType.ShowHelp"))));
            // 
            // grpAlarmType
            // 
            resources.ApplyResources(this.grpAlarmType, "grpAlarmType");
            this.grpAlarmType.BackColor = System.Drawing.Color.Transparent;
            this.grpAlarmType.Controls.Add(this.txtEventType);
            this.grpAlarmType.Controls.Add(this.txtEventSource);
            this.grpAlarmType.Controls.Add(this.lblEventType);
            this.grpAlarmType.Controls.Add(this.lblEventSource);
            this.grpAlarmType.Name = "grpAlarmType";
            this.helpProvider1.SetShowHelp(this.grpAlarmType, ((bool)(resources.GetObject("grpAlarmType.ShowHelp"))));
            this.grpAlarmType.TabStop = false;
            // 
            // txtEventType
            // 
            resources.ApplyResources(this.txtEventType, "txtEventType");
            this.txtEventType.Name = "txtEventType";
            this.helpProvider1.SetShowHelp(this.txtEventType, ((bool)(resources.GetObject("txtEventType.ShowHelp"))));
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnClose.Image = global::SYBEVIO2._0.Properties.Resources.btnClose_active;
            this.btnClose.Name = "btnClose";
            this.helpProvider1.SetShowHelp(this.btnClose, ((bool)(resources.GetObject("btnClose.ShowHelp"))));
            this.toolTip1.SetToolTip(this.btnClose, resources.GetString("btnClose.ToolTip"));
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // MediaPlayer
            // 
            this.MediaPlayer.AllowDrop = true;
            this.MediaPlayer.BackColor = System.Drawing.Color.Transparent;
            this.MediaPlayer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.MediaPlayer, "MediaPlayer");
            this.MediaPlayer.MinimumSize = new System.Drawing.Size(330, 520);
            this.MediaPlayer.Name = "MediaPlayer";
            this.helpProvider1.SetShowHelp(this.MediaPlayer, ((bool)(resources.GetObject("MediaPlayer.ShowHelp"))));
            this.MediaPlayer.OnSnapshot += new MediaControl.Player.SnapshotHandler(this.MediaPlayer_OnSnapshot);
            this.MediaPlayer.OnPlayerSizeChange += new MediaControl.Player.PlayerSizeChangeHandler(this.MediaPlayer_OnPlayerSizeChange);
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.MediaPlayer);
            this.panel4.Name = "panel4";
            this.helpProvider1.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
            // 
            // frmAlarmList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::SYBEVIO2._0.Properties.Resources.BG_S;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.grpAlarmType);
            this.Controls.Add(this.grpAlarmList);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAlarmList";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.frmAlarmList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.grpAlarmList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAlarmDetail)).EndInit();
            this.grpAlarmType.ResumeLayout(false);
            this.grpAlarmType.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox grpAlarmList;
        private System.Windows.Forms.Label lblEventType;
        private System.Windows.Forms.TextBox txtEventSource;
        private System.Windows.Forms.Label lblEventSource;
        private System.Windows.Forms.GroupBox grpAlarmType;
        private System.Windows.Forms.TextBox txtEventType;
        private System.Windows.Forms.DataGridView dgvAlarmDetail;
        private usrButton btnClose;
        private usrButton btnRefresh;
        private System.Windows.Forms.DataGridViewTextBoxColumn clhHeader;
        private System.Windows.Forms.DataGridViewTextBoxColumn clhAction;
        private System.Windows.Forms.DataGridViewTextBoxColumn clhSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn clhContext;
        private System.Windows.Forms.DataGridViewTextBoxColumn clhStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn clhRemark;
        private System.Windows.Forms.DataGridViewTextBoxColumn clhListStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn clhActionType;
        private System.Windows.Forms.DataGridViewTextBoxColumn clhListData;
        private System.Windows.Forms.Panel panel4;
        private MediaControl.Player MediaPlayer;
    }
}
