namespace SYBEVIO2._0
{
    partial class frmNewVideoPlayback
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNewVideoPlayback));
            this.grpVideoType = new System.Windows.Forms.GroupBox();
            this.trvVideoType = new System.Windows.Forms.TreeView();
            this.panel4 = new System.Windows.Forms.Panel();
            this.MediaPlayer = new MediaControl.Player();
            this.grpDevice = new System.Windows.Forms.GroupBox();
            this.trvDevice = new uniTree.Map();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblWait = new System.Windows.Forms.Label();
            this.grpResultList = new System.Windows.Forms.GroupBox();
            this.lsvVideoData = new System.Windows.Forms.ListView();
            this.rdoThumbnailView = new System.Windows.Forms.RadioButton();
            this.rdoListView = new System.Windows.Forms.RadioButton();
            this.lblPageInfo = new System.Windows.Forms.Label();
            this.grpBackup = new System.Windows.Forms.GroupBox();
            this.cmbBackupType = new System.Windows.Forms.ComboBox();
            this.lblBackupType = new System.Windows.Forms.Label();
            this.lblPage = new System.Windows.Forms.Label();
            this.dgvVideoData = new System.Windows.Forms.DataGridView();
            this.clhTypeDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clhStartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clhEndTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clhSource = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clhVideoFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clhVideoFileSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clhType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clhOID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblPageRecord = new System.Windows.Forms.Label();
            this.cmbPageRecord = new System.Windows.Forms.ComboBox();
            this.lblPageRecord2 = new System.Windows.Forms.Label();
            this.cmbEndTime = new System.Windows.Forms.ComboBox();
            this.cmbEndDate = new System.Windows.Forms.DateTimePicker();
            this.grpFrom = new System.Windows.Forms.GroupBox();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblFrom = new System.Windows.Forms.Label();
            this.cmbStartTime = new System.Windows.Forms.ComboBox();
            this.cmbStartDate = new System.Windows.Forms.DateTimePicker();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.imglist = new System.Windows.Forms.ImageList(this.components);
            this.btnCancel = new usrButton();
            this.btnQuery = new usrButton();
            this.btnClose = new usrButton();
            this.btnBrowse = new usrButton();
            this.btnLastPage = new usrButton();
            this.btnNextPage_P = new usrButton();
            this.btnPreviousPage = new usrButton();
            this.btnFirstPage = new usrButton();
            this.btnExport = new usrButton();
            this.grpVideoType.SuspendLayout();
            this.panel4.SuspendLayout();
            this.grpDevice.SuspendLayout();
            this.grpResultList.SuspendLayout();
            this.grpBackup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVideoData)).BeginInit();
            this.grpFrom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // grpVideoType
            // 
            this.grpVideoType.BackColor = System.Drawing.Color.Transparent;
            this.grpVideoType.Controls.Add(this.trvVideoType);
            resources.ApplyResources(this.grpVideoType, "grpVideoType");
            this.grpVideoType.Name = "grpVideoType";
            this.helpProvider.SetShowHelp(this.grpVideoType, ((bool)(resources.GetObject("grpVideoType.ShowHelp"))));
            this.grpVideoType.TabStop = false;
            // 
            // trvVideoType
            // 
            this.trvVideoType.CheckBoxes = true;
            resources.ApplyResources(this.trvVideoType, "trvVideoType");
            this.trvVideoType.Name = "trvVideoType";
            this.trvVideoType.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("trvVideoType.Nodes")))});
            this.helpProvider.SetShowHelp(this.trvVideoType, ((bool)(resources.GetObject("trvVideoType.ShowHelp"))));
            this.trvVideoType.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.trvVideoType_AfterCheck);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.btnCancel);
            this.panel4.Controls.Add(this.MediaPlayer);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.helpProvider.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
            // 
            // MediaPlayer
            // 
            this.MediaPlayer.AllowDrop = true;
            this.MediaPlayer.BackColor = System.Drawing.Color.Transparent;
            this.MediaPlayer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.MediaPlayer, "MediaPlayer");
            this.MediaPlayer.MinimumSize = new System.Drawing.Size(330, 520);
            this.MediaPlayer.Name = "MediaPlayer";
            this.helpProvider.SetShowHelp(this.MediaPlayer, ((bool)(resources.GetObject("MediaPlayer.ShowHelp"))));
            this.MediaPlayer.OnSnapshot += new MediaControl.Player.SnapshotHandler(this.MediaPlayer_OnSnapshot);
            this.MediaPlayer.OnPlayerSizeChange += new MediaControl.Player.PlayerSizeChangeHandler(this.MediaPlayer_OnPlayerSizeChange);
            // 
            // grpDevice
            // 
            this.grpDevice.BackColor = System.Drawing.Color.Transparent;
            this.grpDevice.Controls.Add(this.trvDevice);
            resources.ApplyResources(this.grpDevice, "grpDevice");
            this.grpDevice.Name = "grpDevice";
            this.helpProvider.SetShowHelp(this.grpDevice, ((bool)(resources.GetObject("grpDevice.ShowHelp"))));
            this.grpDevice.TabStop = false;
            // 
            // trvDevice
            // 
            this.trvDevice.AllowDelete = false;
            resources.ApplyResources(this.trvDevice, "trvDevice");
            this.trvDevice.BackColor = System.Drawing.Color.White;
            this.trvDevice.ControlMargionTop = 0;
            this.trvDevice.DetailBackColor = System.Drawing.Color.White;
            this.trvDevice.DisabledColor = System.Drawing.Color.Gray;
            this.trvDevice.RennoNorOnly = true;
            this.trvDevice.HeaderBackColor = System.Drawing.Color.White;
            this.trvDevice.IsLocal = true;
            this.trvDevice.LogonPort = 8000;
            this.trvDevice.LogonServer = "127.0.0.1";
            this.trvDevice.Name = "trvDevice";
            this.trvDevice.RotationInterval = 3;
            this.trvDevice.SelectedColor = System.Drawing.Color.Black;
            this.trvDevice.SelectedNode = null;
            this.trvDevice.SelectedTextColor = System.Drawing.Color.White;
            this.helpProvider.SetShowHelp(this.trvDevice, ((bool)(resources.GetObject("trvDevice.ShowHelp"))));
            this.trvDevice.ShowMenu = false;
            this.trvDevice.ShowPictureBox = false;
            this.trvDevice.ShowVideo = false;
            this.trvDevice.TextColor = System.Drawing.Color.Black;
            // 
            // lblWait
            // 
            this.lblWait.BackColor = System.Drawing.Color.Transparent;
            this.lblWait.Image = global::SYBEVIO2._0.Properties.Resources.wait;
            resources.ApplyResources(this.lblWait, "lblWait");
            this.lblWait.Name = "lblWait";
            this.helpProvider.SetShowHelp(this.lblWait, ((bool)(resources.GetObject("lblWait.ShowHelp"))));
            this.toolTip.SetToolTip(this.lblWait, resources.GetString("lblWait.ToolTip"));
            // 
            // grpResultList
            // 
            this.grpResultList.BackColor = System.Drawing.Color.Transparent;
            this.grpResultList.Controls.Add(this.btnBrowse);
            this.grpResultList.Controls.Add(this.lsvVideoData);
            this.grpResultList.Controls.Add(this.rdoThumbnailView);
            this.grpResultList.Controls.Add(this.rdoListView);
            this.grpResultList.Controls.Add(this.lblPageInfo);
            this.grpResultList.Controls.Add(this.grpBackup);
            this.grpResultList.Controls.Add(this.lblWait);
            this.grpResultList.Controls.Add(this.btnLastPage);
            this.grpResultList.Controls.Add(this.btnNextPage_P);
            this.grpResultList.Controls.Add(this.btnPreviousPage);
            this.grpResultList.Controls.Add(this.btnFirstPage);
            this.grpResultList.Controls.Add(this.lblPage);
            this.grpResultList.Controls.Add(this.dgvVideoData);
            this.grpResultList.Controls.Add(this.lblPageRecord);
            this.grpResultList.Controls.Add(this.cmbPageRecord);
            this.grpResultList.Controls.Add(this.lblPageRecord2);
            resources.ApplyResources(this.grpResultList, "grpResultList");
            this.grpResultList.Name = "grpResultList";
            this.helpProvider.SetShowHelp(this.grpResultList, ((bool)(resources.GetObject("grpResultList.ShowHelp"))));
            this.grpResultList.TabStop = false;
            // 
            // lsvVideoData
            // 
            this.lsvVideoData.FullRowSelect = true;
            this.lsvVideoData.HideSelection = false;
            resources.ApplyResources(this.lsvVideoData, "lsvVideoData");
            this.lsvVideoData.MultiSelect = false;
            this.lsvVideoData.Name = "lsvVideoData";
            this.helpProvider.SetShowHelp(this.lsvVideoData, ((bool)(resources.GetObject("lsvVideoData.ShowHelp"))));
            this.lsvVideoData.TileSize = new System.Drawing.Size(80, 50);
            this.lsvVideoData.UseCompatibleStateImageBehavior = false;
            this.lsvVideoData.DoubleClick += new System.EventHandler(this.lsvVideoData_DoubleClick);
            // 
            // rdoThumbnailView
            // 
            resources.ApplyResources(this.rdoThumbnailView, "rdoThumbnailView");
            this.rdoThumbnailView.Name = "rdoThumbnailView";
            this.helpProvider.SetShowHelp(this.rdoThumbnailView, ((bool)(resources.GetObject("rdoThumbnailView.ShowHelp"))));
            this.rdoThumbnailView.UseVisualStyleBackColor = true;
            this.rdoThumbnailView.CheckedChanged += new System.EventHandler(this.rdoThumbnailView_CheckedChanged);
            // 
            // rdoListView
            // 
            resources.ApplyResources(this.rdoListView, "rdoListView");
            this.rdoListView.Checked = true;
            this.rdoListView.Name = "rdoListView";
            this.helpProvider.SetShowHelp(this.rdoListView, ((bool)(resources.GetObject("rdoListView.ShowHelp"))));
            this.rdoListView.TabStop = true;
            this.rdoListView.UseVisualStyleBackColor = true;
            this.rdoListView.CheckedChanged += new System.EventHandler(this.rdoListView_CheckedChanged);
            // 
            // lblPageInfo
            // 
            resources.ApplyResources(this.lblPageInfo, "lblPageInfo");
            this.lblPageInfo.Name = "lblPageInfo";
            this.helpProvider.SetShowHelp(this.lblPageInfo, ((bool)(resources.GetObject("lblPageInfo.ShowHelp"))));
            // 
            // grpBackup
            // 
            this.grpBackup.Controls.Add(this.btnExport);
            this.grpBackup.Controls.Add(this.cmbBackupType);
            this.grpBackup.Controls.Add(this.lblBackupType);
            resources.ApplyResources(this.grpBackup, "grpBackup");
            this.grpBackup.Name = "grpBackup";
            this.helpProvider.SetShowHelp(this.grpBackup, ((bool)(resources.GetObject("grpBackup.ShowHelp"))));
            this.grpBackup.TabStop = false;
            // 
            // cmbBackupType
            // 
            this.cmbBackupType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBackupType.FormattingEnabled = true;
            this.cmbBackupType.Items.AddRange(new object[] {
            resources.GetString("cmbBackupType.Items"),
            resources.GetString("cmbBackupType.Items1"),
            resources.GetString("cmbBackupType.Items2")});
            resources.ApplyResources(this.cmbBackupType, "cmbBackupType");
            this.cmbBackupType.Name = "cmbBackupType";
            this.helpProvider.SetShowHelp(this.cmbBackupType, ((bool)(resources.GetObject("cmbBackupType.ShowHelp"))));
            // 
            // lblBackupType
            // 
            resources.ApplyResources(this.lblBackupType, "lblBackupType");
            this.lblBackupType.Name = "lblBackupType";
            this.helpProvider.SetShowHelp(this.lblBackupType, ((bool)(resources.GetObject("lblBackupType.ShowHelp"))));
            // 
            // lblPage
            // 
            resources.ApplyResources(this.lblPage, "lblPage");
            this.lblPage.Name = "lblPage";
            this.helpProvider.SetShowHelp(this.lblPage, ((bool)(resources.GetObject("lblPage.ShowHelp"))));
            // 
            // dgvVideoData
            // 
            this.dgvVideoData.AllowUserToAddRows = false;
            this.dgvVideoData.AllowUserToDeleteRows = false;
            this.dgvVideoData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvVideoData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clhTypeDesc,
            this.clhStartTime,
            this.clhEndTime,
            this.clhSource,
            this.clhVideoFileName,
            this.clhVideoFileSize,
            this.clhType,
            this.clhOID});
            resources.ApplyResources(this.dgvVideoData, "dgvVideoData");
            this.dgvVideoData.MultiSelect = false;
            this.dgvVideoData.Name = "dgvVideoData";
            this.dgvVideoData.ReadOnly = true;
            this.dgvVideoData.RowTemplate.Height = 24;
            this.dgvVideoData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.helpProvider.SetShowHelp(this.dgvVideoData, ((bool)(resources.GetObject("dgvVideoData.ShowHelp"))));
            this.dgvVideoData.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvVideoData_CellDoubleClick);
            // 
            // clhTypeDesc
            // 
            resources.ApplyResources(this.clhTypeDesc, "clhTypeDesc");
            this.clhTypeDesc.Name = "clhTypeDesc";
            this.clhTypeDesc.ReadOnly = true;
            // 
            // clhStartTime
            // 
            resources.ApplyResources(this.clhStartTime, "clhStartTime");
            this.clhStartTime.Name = "clhStartTime";
            this.clhStartTime.ReadOnly = true;
            // 
            // clhEndTime
            // 
            resources.ApplyResources(this.clhEndTime, "clhEndTime");
            this.clhEndTime.Name = "clhEndTime";
            this.clhEndTime.ReadOnly = true;
            // 
            // clhSource
            // 
            resources.ApplyResources(this.clhSource, "clhSource");
            this.clhSource.Name = "clhSource";
            this.clhSource.ReadOnly = true;
            // 
            // clhVideoFileName
            // 
            resources.ApplyResources(this.clhVideoFileName, "clhVideoFileName");
            this.clhVideoFileName.Name = "clhVideoFileName";
            this.clhVideoFileName.ReadOnly = true;
            // 
            // clhVideoFileSize
            // 
            resources.ApplyResources(this.clhVideoFileSize, "clhVideoFileSize");
            this.clhVideoFileSize.Name = "clhVideoFileSize";
            this.clhVideoFileSize.ReadOnly = true;
            // 
            // clhType
            // 
            resources.ApplyResources(this.clhType, "clhType");
            this.clhType.Name = "clhType";
            this.clhType.ReadOnly = true;
            // 
            // clhOID
            // 
            resources.ApplyResources(this.clhOID, "clhOID");
            this.clhOID.Name = "clhOID";
            this.clhOID.ReadOnly = true;
            // 
            // lblPageRecord
            // 
            resources.ApplyResources(this.lblPageRecord, "lblPageRecord");
            this.lblPageRecord.Name = "lblPageRecord";
            this.helpProvider.SetShowHelp(this.lblPageRecord, ((bool)(resources.GetObject("lblPageRecord.ShowHelp"))));
            // 
            // cmbPageRecord
            // 
            this.cmbPageRecord.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPageRecord.FormattingEnabled = true;
            this.cmbPageRecord.Items.AddRange(new object[] {
            resources.GetString("cmbPageRecord.Items"),
            resources.GetString("cmbPageRecord.Items1"),
            resources.GetString("cmbPageRecord.Items2"),
            resources.GetString("cmbPageRecord.Items3"),
            resources.GetString("cmbPageRecord.Items4"),
            resources.GetString("cmbPageRecord.Items5"),
            resources.GetString("cmbPageRecord.Items6"),
            resources.GetString("cmbPageRecord.Items7")});
            resources.ApplyResources(this.cmbPageRecord, "cmbPageRecord");
            this.cmbPageRecord.Name = "cmbPageRecord";
            this.helpProvider.SetShowHelp(this.cmbPageRecord, ((bool)(resources.GetObject("cmbPageRecord.ShowHelp"))));
            this.cmbPageRecord.SelectedIndexChanged += new System.EventHandler(this.cmbPageRecord_SelectedIndexChanged);
            // 
            // lblPageRecord2
            // 
            resources.ApplyResources(this.lblPageRecord2, "lblPageRecord2");
            this.lblPageRecord2.Name = "lblPageRecord2";
            this.helpProvider.SetShowHelp(this.lblPageRecord2, ((bool)(resources.GetObject("lblPageRecord2.ShowHelp"))));
            // 
            // cmbEndTime
            // 
            this.cmbEndTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEndTime.FormattingEnabled = true;
            this.cmbEndTime.Items.AddRange(new object[] {
            resources.GetString("cmbEndTime.Items"),
            resources.GetString("cmbEndTime.Items1"),
            resources.GetString("cmbEndTime.Items2"),
            resources.GetString("cmbEndTime.Items3"),
            resources.GetString("cmbEndTime.Items4"),
            resources.GetString("cmbEndTime.Items5"),
            resources.GetString("cmbEndTime.Items6"),
            resources.GetString("cmbEndTime.Items7"),
            resources.GetString("cmbEndTime.Items8"),
            resources.GetString("cmbEndTime.Items9"),
            resources.GetString("cmbEndTime.Items10"),
            resources.GetString("cmbEndTime.Items11"),
            resources.GetString("cmbEndTime.Items12"),
            resources.GetString("cmbEndTime.Items13"),
            resources.GetString("cmbEndTime.Items14"),
            resources.GetString("cmbEndTime.Items15"),
            resources.GetString("cmbEndTime.Items16"),
            resources.GetString("cmbEndTime.Items17"),
            resources.GetString("cmbEndTime.Items18"),
            resources.GetString("cmbEndTime.Items19"),
            resources.GetString("cmbEndTime.Items20"),
            resources.GetString("cmbEndTime.Items21"),
            resources.GetString("cmbEndTime.Items22"),
            resources.GetString("cmbEndTime.Items23"),
            resources.GetString("cmbEndTime.Items24"),
            resources.GetString("cmbEndTime.Items25"),
            resources.GetString("cmbEndTime.Items26"),
            resources.GetString("cmbEndTime.Items27"),
            resources.GetString("cmbEndTime.Items28"),
            resources.GetString("cmbEndTime.Items29"),
            resources.GetString("cmbEndTime.Items30"),
            resources.GetString("cmbEndTime.Items31"),
            resources.GetString("cmbEndTime.Items32"),
            resources.GetString("cmbEndTime.Items33"),
            resources.GetString("cmbEndTime.Items34"),
            resources.GetString("cmbEndTime.Items35"),
            resources.GetString("cmbEndTime.Items36"),
            resources.GetString("cmbEndTime.Items37"),
            resources.GetString("cmbEndTime.Items38"),
            resources.GetString("cmbEndTime.Items39"),
            resources.GetString("cmbEndTime.Items40"),
            resources.GetString("cmbEndTime.Items41"),
            resources.GetString("cmbEndTime.Items42"),
            resources.GetString("cmbEndTime.Items43"),
            resources.GetString("cmbEndTime.Items44"),
            resources.GetString("cmbEndTime.Items45"),
            resources.GetString("cmbEndTime.Items46"),
            resources.GetString("cmbEndTime.Items47"),
            resources.GetString("cmbEndTime.Items48")});
            resources.ApplyResources(this.cmbEndTime, "cmbEndTime");
            this.cmbEndTime.Name = "cmbEndTime";
            this.helpProvider.SetShowHelp(this.cmbEndTime, ((bool)(resources.GetObject("cmbEndTime.ShowHelp"))));
            // 
            // cmbEndDate
            // 
            this.cmbEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.cmbEndDate, "cmbEndDate");
            this.cmbEndDate.Name = "cmbEndDate";
            this.helpProvider.SetShowHelp(this.cmbEndDate, ((bool)(resources.GetObject("cmbEndDate.ShowHelp"))));
            this.cmbEndDate.ShowUpDown = true;
            // 
            // grpFrom
            // 
            this.grpFrom.BackColor = System.Drawing.Color.Transparent;
            this.grpFrom.Controls.Add(this.lblTo);
            this.grpFrom.Controls.Add(this.cmbEndTime);
            this.grpFrom.Controls.Add(this.lblFrom);
            this.grpFrom.Controls.Add(this.cmbStartTime);
            this.grpFrom.Controls.Add(this.cmbEndDate);
            this.grpFrom.Controls.Add(this.cmbStartDate);
            resources.ApplyResources(this.grpFrom, "grpFrom");
            this.grpFrom.Name = "grpFrom";
            this.helpProvider.SetShowHelp(this.grpFrom, ((bool)(resources.GetObject("grpFrom.ShowHelp"))));
            this.grpFrom.TabStop = false;
            // 
            // lblTo
            // 
            resources.ApplyResources(this.lblTo, "lblTo");
            this.lblTo.Name = "lblTo";
            this.helpProvider.SetShowHelp(this.lblTo, ((bool)(resources.GetObject("lblTo.ShowHelp"))));
            // 
            // lblFrom
            // 
            resources.ApplyResources(this.lblFrom, "lblFrom");
            this.lblFrom.Name = "lblFrom";
            this.helpProvider.SetShowHelp(this.lblFrom, ((bool)(resources.GetObject("lblFrom.ShowHelp"))));
            // 
            // cmbStartTime
            // 
            this.cmbStartTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStartTime.FormattingEnabled = true;
            this.cmbStartTime.Items.AddRange(new object[] {
            resources.GetString("cmbStartTime.Items"),
            resources.GetString("cmbStartTime.Items1"),
            resources.GetString("cmbStartTime.Items2"),
            resources.GetString("cmbStartTime.Items3"),
            resources.GetString("cmbStartTime.Items4"),
            resources.GetString("cmbStartTime.Items5"),
            resources.GetString("cmbStartTime.Items6"),
            resources.GetString("cmbStartTime.Items7"),
            resources.GetString("cmbStartTime.Items8"),
            resources.GetString("cmbStartTime.Items9"),
            resources.GetString("cmbStartTime.Items10"),
            resources.GetString("cmbStartTime.Items11"),
            resources.GetString("cmbStartTime.Items12"),
            resources.GetString("cmbStartTime.Items13"),
            resources.GetString("cmbStartTime.Items14"),
            resources.GetString("cmbStartTime.Items15"),
            resources.GetString("cmbStartTime.Items16"),
            resources.GetString("cmbStartTime.Items17"),
            resources.GetString("cmbStartTime.Items18"),
            resources.GetString("cmbStartTime.Items19"),
            resources.GetString("cmbStartTime.Items20"),
            resources.GetString("cmbStartTime.Items21"),
            resources.GetString("cmbStartTime.Items22"),
            resources.GetString("cmbStartTime.Items23"),
            resources.GetString("cmbStartTime.Items24"),
            resources.GetString("cmbStartTime.Items25"),
            resources.GetString("cmbStartTime.Items26"),
            resources.GetString("cmbStartTime.Items27"),
            resources.GetString("cmbStartTime.Items28"),
            resources.GetString("cmbStartTime.Items29"),
            resources.GetString("cmbStartTime.Items30"),
            resources.GetString("cmbStartTime.Items31"),
            resources.GetString("cmbStartTime.Items32"),
            resources.GetString("cmbStartTime.Items33"),
            resources.GetString("cmbStartTime.Items34"),
            resources.GetString("cmbStartTime.Items35"),
            resources.GetString("cmbStartTime.Items36"),
            resources.GetString("cmbStartTime.Items37"),
            resources.GetString("cmbStartTime.Items38"),
            resources.GetString("cmbStartTime.Items39"),
            resources.GetString("cmbStartTime.Items40"),
            resources.GetString("cmbStartTime.Items41"),
            resources.GetString("cmbStartTime.Items42"),
            resources.GetString("cmbStartTime.Items43"),
            resources.GetString("cmbStartTime.Items44"),
            resources.GetString("cmbStartTime.Items45"),
            resources.GetString("cmbStartTime.Items46"),
            resources.GetString("cmbStartTime.Items47"),
            resources.GetString("cmbStartTime.Items48")});
            resources.ApplyResources(this.cmbStartTime, "cmbStartTime");
            this.cmbStartTime.Name = "cmbStartTime";
            this.helpProvider.SetShowHelp(this.cmbStartTime, ((bool)(resources.GetObject("cmbStartTime.ShowHelp"))));
            // 
            // cmbStartDate
            // 
            this.cmbStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.cmbStartDate, "cmbStartDate");
            this.cmbStartDate.Name = "cmbStartDate";
            this.helpProvider.SetShowHelp(this.cmbStartDate, ((bool)(resources.GetObject("cmbStartDate.ShowHelp"))));
            this.cmbStartDate.ShowUpDown = true;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // openFileDialog
            // 
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // imglist
            // 
            this.imglist.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imglist, "imglist");
            this.imglist.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Image = global::SYBEVIO2._0.Properties.Resources.btnClose_active;
            this.btnCancel.Name = "btnCancel";
            this.helpProvider.SetShowHelp(this.btnCancel, ((bool)(resources.GetObject("btnCancel.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnQuery, "btnQuery");
            this.btnQuery.FlatAppearance.BorderSize = 0;
            this.btnQuery.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnQuery.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnQuery.Name = "btnQuery";
            this.helpProvider.SetShowHelp(this.btnQuery, ((bool)(resources.GetObject("btnQuery.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnQuery, resources.GetString("btnQuery.ToolTip"));
            this.btnQuery.UseVisualStyleBackColor = false;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnClose.Image = global::SYBEVIO2._0.Properties.Resources.btnClose_active;
            this.btnClose.Name = "btnClose";
            this.helpProvider.SetShowHelp(this.btnClose, ((bool)(resources.GetObject("btnClose.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnClose, resources.GetString("btnClose.ToolTip"));
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.FlatAppearance.BorderSize = 0;
            this.btnBrowse.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBrowse.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBrowse.Name = "btnBrowse";
            this.helpProvider.SetShowHelp(this.btnBrowse, ((bool)(resources.GetObject("btnBrowse.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnBrowse, resources.GetString("btnBrowse.ToolTip"));
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnLastPage
            // 
            resources.ApplyResources(this.btnLastPage, "btnLastPage");
            this.btnLastPage.FlatAppearance.BorderSize = 0;
            this.btnLastPage.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLastPage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLastPage.Image = global::SYBEVIO2._0.Properties.Resources.btnLastPage_active;
            this.btnLastPage.Name = "btnLastPage";
            this.helpProvider.SetShowHelp(this.btnLastPage, ((bool)(resources.GetObject("btnLastPage.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnLastPage, resources.GetString("btnLastPage.ToolTip"));
            this.btnLastPage.UseVisualStyleBackColor = false;
            this.btnLastPage.Click += new System.EventHandler(this.btnLastPage_Click);
            // 
            // btnNextPage_P
            // 
            resources.ApplyResources(this.btnNextPage_P, "btnNextPage_P");
            this.btnNextPage_P.FlatAppearance.BorderSize = 0;
            this.btnNextPage_P.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNextPage_P.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNextPage_P.Image = global::SYBEVIO2._0.Properties.Resources.btnNextPage_P_active;
            this.btnNextPage_P.Name = "btnNextPage_P";
            this.helpProvider.SetShowHelp(this.btnNextPage_P, ((bool)(resources.GetObject("btnNextPage_P.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnNextPage_P, resources.GetString("btnNextPage_P.ToolTip"));
            this.btnNextPage_P.UseVisualStyleBackColor = false;
            this.btnNextPage_P.Click += new System.EventHandler(this.btnNextPage_Click);
            // 
            // btnPreviousPage
            // 
            resources.ApplyResources(this.btnPreviousPage, "btnPreviousPage");
            this.btnPreviousPage.FlatAppearance.BorderSize = 0;
            this.btnPreviousPage.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPreviousPage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPreviousPage.Image = global::SYBEVIO2._0.Properties.Resources.btnPreviousPage_active;
            this.btnPreviousPage.Name = "btnPreviousPage";
            this.helpProvider.SetShowHelp(this.btnPreviousPage, ((bool)(resources.GetObject("btnPreviousPage.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnPreviousPage, resources.GetString("btnPreviousPage.ToolTip"));
            this.btnPreviousPage.UseVisualStyleBackColor = false;
            this.btnPreviousPage.Click += new System.EventHandler(this.btnPreviousPage_Click);
            // 
            // btnFirstPage
            // 
            resources.ApplyResources(this.btnFirstPage, "btnFirstPage");
            this.btnFirstPage.FlatAppearance.BorderSize = 0;
            this.btnFirstPage.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnFirstPage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnFirstPage.Image = global::SYBEVIO2._0.Properties.Resources.btnFirstPage_active;
            this.btnFirstPage.Name = "btnFirstPage";
            this.helpProvider.SetShowHelp(this.btnFirstPage, ((bool)(resources.GetObject("btnFirstPage.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnFirstPage, resources.GetString("btnFirstPage.ToolTip"));
            this.btnFirstPage.UseVisualStyleBackColor = false;
            this.btnFirstPage.Click += new System.EventHandler(this.btnFirstPage_Click);
            // 
            // btnExport
            // 
            this.btnExport.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.FlatAppearance.BorderSize = 0;
            this.btnExport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnExport.Name = "btnExport";
            this.helpProvider.SetShowHelp(this.btnExport, ((bool)(resources.GetObject("btnExport.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnExport, resources.GetString("btnExport.ToolTip"));
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // frmNewVideoPlayback
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.grpFrom);
            this.Controls.Add(this.grpResultList);
            this.Controls.Add(this.grpDevice);
            this.Controls.Add(this.grpVideoType);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNewVideoPlayback";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.frmNewVideoPlayback_Load);
            this.grpVideoType.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.grpDevice.ResumeLayout(false);
            this.grpResultList.ResumeLayout(false);
            this.grpResultList.PerformLayout();
            this.grpBackup.ResumeLayout(false);
            this.grpBackup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVideoData)).EndInit();
            this.grpFrom.ResumeLayout(false);
            this.grpFrom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox grpVideoType;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.GroupBox grpDevice;
        private System.Windows.Forms.TreeView trvVideoType;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private uniTree.Map trvDevice;
        private System.Windows.Forms.GroupBox grpResultList;
        private System.Windows.Forms.GroupBox grpBackup;
        private System.Windows.Forms.ComboBox cmbBackupType;
        private System.Windows.Forms.Label lblBackupType;
        private System.Windows.Forms.Label lblPage;
        private System.Windows.Forms.DataGridView dgvVideoData;
        private System.Windows.Forms.Label lblPageRecord;
        private System.Windows.Forms.ComboBox cmbPageRecord;
        private System.Windows.Forms.Label lblPageRecord2;
        private System.Windows.Forms.ComboBox cmbEndTime;
        private System.Windows.Forms.DateTimePicker cmbEndDate;
        private System.Windows.Forms.GroupBox grpFrom;
        private System.Windows.Forms.ComboBox cmbStartTime;
        private System.Windows.Forms.DateTimePicker cmbStartDate;
        private System.Windows.Forms.Label lblPageInfo;
        private System.Windows.Forms.RadioButton rdoThumbnailView;
        private System.Windows.Forms.RadioButton rdoListView;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ListView lsvVideoData;
        private System.Windows.Forms.ImageList imglist;
        private System.Windows.Forms.DataGridViewTextBoxColumn clhTypeDesc;
        private System.Windows.Forms.DataGridViewTextBoxColumn clhStartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn clhEndTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn clhSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn clhVideoFileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clhVideoFileSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn clhType;
        private System.Windows.Forms.DataGridViewTextBoxColumn clhOID;
        private usrButton btnExport;
        private usrButton btnClose;
        private usrButton btnQuery;
        private usrButton btnBrowse;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.Label lblFrom;
        private MediaControl.Player MediaPlayer;
        private usrButton btnLastPage;
        private usrButton btnNextPage_P;
        private usrButton btnPreviousPage;
        private usrButton btnFirstPage;
        private usrButton btnCancel;
        private System.Windows.Forms.Label lblWait;
    }
}
