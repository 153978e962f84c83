using UniBasic;

namespace SYBEVIO2._0
{
    partial class frmLogPlayback
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogPlayback));
            this.grpEventType = new System.Windows.Forms.GroupBox();
            this.trvEventType = new System.Windows.Forms.TreeView();
            this.btnQuery = new usrButton();
            this.lblPageRecord2 = new System.Windows.Forms.Label();
            this.cmbPageRecord = new System.Windows.Forms.ComboBox();
            this.lblPageRecord = new System.Windows.Forms.Label();
            this.grpLogList = new System.Windows.Forms.GroupBox();
            this.grpExport = new System.Windows.Forms.GroupBox();
            this.btnBrowse = new usrButton();
            this.txtExportPath = new System.Windows.Forms.TextBox();
            this.lblExportPath = new System.Windows.Forms.Label();
            this.btnExport = new usrButton();
            this.btnLastPage = new usrButton();
            this.btnNextPage_P = new usrButton();
            this.btnPreviousPage = new usrButton();
            this.lblPageInfo = new System.Windows.Forms.Label();
            this.btnFirstPage = new usrButton();
            this.dgvResult = new System.Windows.Forms.DataGridView();
            this.clhAlarmListOID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clhInsertTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clhSource = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clhAlarmType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clhAction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clhActionType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clhRelationSource = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clhContext = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblPage = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnClose = new usrButton();
            this.cmbEndTime = new System.Windows.Forms.ComboBox();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.grpFrom = new System.Windows.Forms.GroupBox();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblFrom = new System.Windows.Forms.Label();
            this.cmbStartTime = new System.Windows.Forms.ComboBox();
            this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
            this.grpDevice = new System.Windows.Forms.GroupBox();
            this.trvDevice = new uniTree.Map();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.lblSchdRecording = new System.Windows.Forms.Label();
            this.lblManual = new System.Windows.Forms.Label();
            this.lblAlarm = new System.Windows.Forms.Label();
            this.grpEventType.SuspendLayout();
            this.grpLogList.SuspendLayout();
            this.grpExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            this.grpFrom.SuspendLayout();
            this.grpDevice.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpEventType
            // 
            this.grpEventType.BackColor = System.Drawing.Color.Transparent;
            this.grpEventType.Controls.Add(this.trvEventType);
            resources.ApplyResources(this.grpEventType, "grpEventType");
            this.grpEventType.Name = "grpEventType";
            this.grpEventType.TabStop = false;
            // 
            // trvEventType
            // 
            this.trvEventType.CheckBoxes = true;
            resources.ApplyResources(this.trvEventType, "trvEventType");
            this.trvEventType.FullRowSelect = true;
            this.trvEventType.Name = "trvEventType";
            this.trvEventType.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("trvEventType.Nodes")))});
            this.trvEventType.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.trvEventType_AfterCheck);
            // 
            // btnQuery
            // 
            this.btnQuery.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnQuery, "btnQuery");
            this.btnQuery.FlatAppearance.BorderSize = 0;
            this.btnQuery.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnQuery.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnQuery.Name = "btnQuery";
            this.toolTip1.SetToolTip(this.btnQuery, resources.GetString("btnQuery.ToolTip"));
            this.btnQuery.UseVisualStyleBackColor = false;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // lblPageRecord2
            // 
            resources.ApplyResources(this.lblPageRecord2, "lblPageRecord2");
            this.lblPageRecord2.Name = "lblPageRecord2";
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
            this.cmbPageRecord.SelectedIndexChanged += new System.EventHandler(this.cmbPageRecord_SelectedIndexChanged);
            // 
            // lblPageRecord
            // 
            resources.ApplyResources(this.lblPageRecord, "lblPageRecord");
            this.lblPageRecord.Name = "lblPageRecord";
            // 
            // grpLogList
            // 
            this.grpLogList.BackColor = System.Drawing.Color.Transparent;
            this.grpLogList.Controls.Add(this.grpExport);
            this.grpLogList.Controls.Add(this.btnLastPage);
            this.grpLogList.Controls.Add(this.btnNextPage_P);
            this.grpLogList.Controls.Add(this.btnPreviousPage);
            this.grpLogList.Controls.Add(this.lblPageInfo);
            this.grpLogList.Controls.Add(this.btnFirstPage);
            this.grpLogList.Controls.Add(this.dgvResult);
            this.grpLogList.Controls.Add(this.lblPage);
            this.grpLogList.Controls.Add(this.lblPageRecord2);
            this.grpLogList.Controls.Add(this.lblPageRecord);
            this.grpLogList.Controls.Add(this.cmbPageRecord);
            resources.ApplyResources(this.grpLogList, "grpLogList");
            this.grpLogList.Name = "grpLogList";
            this.grpLogList.TabStop = false;
            // 
            // grpExport
            // 
            this.grpExport.Controls.Add(this.btnBrowse);
            this.grpExport.Controls.Add(this.txtExportPath);
            this.grpExport.Controls.Add(this.lblExportPath);
            this.grpExport.Controls.Add(this.btnExport);
            resources.ApplyResources(this.grpExport, "grpExport");
            this.grpExport.Name = "grpExport";
            this.grpExport.TabStop = false;
            // 
            // btnBrowse
            // 
            this.btnBrowse.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtExportPath
            // 
            resources.ApplyResources(this.txtExportPath, "txtExportPath");
            this.txtExportPath.Name = "txtExportPath";
            this.txtExportPath.ReadOnly = true;
            // 
            // lblExportPath
            // 
            resources.ApplyResources(this.lblExportPath, "lblExportPath");
            this.lblExportPath.Name = "lblExportPath";
            // 
            // btnExport
            // 
            this.btnExport.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.FlatAppearance.BorderSize = 0;
            this.btnExport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnExport.Name = "btnExport";
            this.toolTip1.SetToolTip(this.btnExport, resources.GetString("btnExport.ToolTip"));
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnLastPage
            // 
            resources.ApplyResources(this.btnLastPage, "btnLastPage");
            this.btnLastPage.FlatAppearance.BorderSize = 0;
            this.btnLastPage.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLastPage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLastPage.Image = global::SYBEVIO2._0.Properties.Resources.btnLastPage_active;
            this.btnLastPage.Name = "btnLastPage";
            this.toolTip1.SetToolTip(this.btnLastPage, resources.GetString("btnLastPage.ToolTip"));
            this.btnLastPage.UseVisualStyleBackColor = true;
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
            this.toolTip1.SetToolTip(this.btnNextPage_P, resources.GetString("btnNextPage_P.ToolTip"));
            this.btnNextPage_P.UseVisualStyleBackColor = true;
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
            this.toolTip1.SetToolTip(this.btnPreviousPage, resources.GetString("btnPreviousPage.ToolTip"));
            this.btnPreviousPage.UseVisualStyleBackColor = true;
            this.btnPreviousPage.Click += new System.EventHandler(this.btnPreviousPage_Click);
            // 
            // lblPageInfo
            // 
            resources.ApplyResources(this.lblPageInfo, "lblPageInfo");
            this.lblPageInfo.Name = "lblPageInfo";
            // 
            // btnFirstPage
            // 
            resources.ApplyResources(this.btnFirstPage, "btnFirstPage");
            this.btnFirstPage.FlatAppearance.BorderSize = 0;
            this.btnFirstPage.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnFirstPage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnFirstPage.Image = global::SYBEVIO2._0.Properties.Resources.btnFirstPage_active;
            this.btnFirstPage.Name = "btnFirstPage";
            this.toolTip1.SetToolTip(this.btnFirstPage, resources.GetString("btnFirstPage.ToolTip"));
            this.btnFirstPage.UseVisualStyleBackColor = true;
            this.btnFirstPage.Click += new System.EventHandler(this.btnFirstPage_Click);
            // 
            // dgvResult
            // 
            this.dgvResult.AllowUserToAddRows = false;
            this.dgvResult.AllowUserToDeleteRows = false;
            this.dgvResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clhAlarmListOID,
            this.clhInsertTime,
            this.clhSource,
            this.clhAlarmType,
            this.clhAction,
            this.clhActionType,
            this.clhRelationSource,
            this.clhContext});
            resources.ApplyResources(this.dgvResult, "dgvResult");
            this.dgvResult.MultiSelect = false;
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.ReadOnly = true;
            this.dgvResult.RowTemplate.Height = 24;
            this.dgvResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResult.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvResult_CellDoubleClick);
            // 
            // clhAlarmListOID
            // 
            resources.ApplyResources(this.clhAlarmListOID, "clhAlarmListOID");
            this.clhAlarmListOID.Name = "clhAlarmListOID";
            this.clhAlarmListOID.ReadOnly = true;
            // 
            // clhInsertTime
            // 
            resources.ApplyResources(this.clhInsertTime, "clhInsertTime");
            this.clhInsertTime.Name = "clhInsertTime";
            this.clhInsertTime.ReadOnly = true;
            // 
            // clhSource
            // 
            resources.ApplyResources(this.clhSource, "clhSource");
            this.clhSource.Name = "clhSource";
            this.clhSource.ReadOnly = true;
            // 
            // clhAlarmType
            // 
            resources.ApplyResources(this.clhAlarmType, "clhAlarmType");
            this.clhAlarmType.Name = "clhAlarmType";
            this.clhAlarmType.ReadOnly = true;
            // 
            // clhAction
            // 
            resources.ApplyResources(this.clhAction, "clhAction");
            this.clhAction.Name = "clhAction";
            this.clhAction.ReadOnly = true;
            // 
            // clhActionType
            // 
            resources.ApplyResources(this.clhActionType, "clhActionType");
            this.clhActionType.Name = "clhActionType";
            this.clhActionType.ReadOnly = true;
            // 
            // clhRelationSource
            // 
            resources.ApplyResources(this.clhRelationSource, "clhRelationSource");
            this.clhRelationSource.Name = "clhRelationSource";
            this.clhRelationSource.ReadOnly = true;
            // 
            // clhContext
            // 
            resources.ApplyResources(this.clhContext, "clhContext");
            this.clhContext.Name = "clhContext";
            this.clhContext.ReadOnly = true;
            // 
            // lblPage
            // 
            resources.ApplyResources(this.lblPage, "lblPage");
            this.lblPage.Name = "lblPage";
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnClose.Image = global::SYBEVIO2._0.Properties.Resources.btnClose_active;
            this.btnClose.Name = "btnClose";
            this.toolTip1.SetToolTip(this.btnClose, resources.GetString("btnClose.ToolTip"));
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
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
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtpEndDate, "dtpEndDate");
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.ShowUpDown = true;
            // 
            // grpFrom
            // 
            this.grpFrom.BackColor = System.Drawing.Color.Transparent;
            this.grpFrom.Controls.Add(this.lblTo);
            this.grpFrom.Controls.Add(this.lblFrom);
            this.grpFrom.Controls.Add(this.cmbEndTime);
            this.grpFrom.Controls.Add(this.cmbStartTime);
            this.grpFrom.Controls.Add(this.dtpEndDate);
            this.grpFrom.Controls.Add(this.dtpStartDate);
            resources.ApplyResources(this.grpFrom, "grpFrom");
            this.grpFrom.Name = "grpFrom";
            this.grpFrom.TabStop = false;
            // 
            // lblTo
            // 
            resources.ApplyResources(this.lblTo, "lblTo");
            this.lblTo.Name = "lblTo";
            // 
            // lblFrom
            // 
            resources.ApplyResources(this.lblFrom, "lblFrom");
            this.lblFrom.Name = "lblFrom";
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
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtpStartDate, "dtpStartDate");
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.ShowUpDown = true;
            // 
            // grpDevice
            // 
            this.grpDevice.BackColor = System.Drawing.Color.Transparent;
            this.grpDevice.Controls.Add(this.trvDevice);
            resources.ApplyResources(this.grpDevice, "grpDevice");
            this.grpDevice.Name = "grpDevice";
            this.grpDevice.TabStop = false;
            // 
            // trvDevice
            // 
            this.trvDevice.AllowDelete = false;
            this.trvDevice.BackColor = System.Drawing.Color.White;
            this.trvDevice.ControlMargionTop = 0;
            this.trvDevice.DetailBackColor = System.Drawing.Color.White;
            this.trvDevice.DisabledColor = System.Drawing.Color.Gray;
            this.trvDevice.RennoNorOnly = true;
            resources.ApplyResources(this.trvDevice, "trvDevice");
            this.trvDevice.HeaderBackColor = System.Drawing.Color.White;
            this.trvDevice.IsLocal = true;
            this.trvDevice.LogonPort = 8000;
            this.trvDevice.LogonServer = "127.0.0.1";
            this.trvDevice.Name = "trvDevice";
            this.trvDevice.RotationInterval = 3;
            this.trvDevice.SelectedColor = System.Drawing.Color.Black;
            this.trvDevice.SelectedNode = null;
            this.trvDevice.SelectedTextColor = System.Drawing.Color.White;
            this.trvDevice.ShowMenu = false;
            this.trvDevice.ShowPictureBox = false;
            this.trvDevice.ShowVideo = false;
            this.trvDevice.TextColor = System.Drawing.Color.Black;
            // 
            // saveFileDialog
            // 
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // openFileDialog
            // 
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // lblSchdRecording
            // 
            resources.ApplyResources(this.lblSchdRecording, "lblSchdRecording");
            this.lblSchdRecording.Name = "lblSchdRecording";
            // 
            // lblManual
            // 
            resources.ApplyResources(this.lblManual, "lblManual");
            this.lblManual.Name = "lblManual";
            // 
            // lblAlarm
            // 
            resources.ApplyResources(this.lblAlarm, "lblAlarm");
            this.lblAlarm.Name = "lblAlarm";
            // 
            // frmLogPlayback
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::SYBEVIO2._0.Properties.Resources.BG;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblAlarm);
            this.Controls.Add(this.lblManual);
            this.Controls.Add(this.lblSchdRecording);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.grpDevice);
            this.Controls.Add(this.grpLogList);
            this.Controls.Add(this.grpFrom);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.grpEventType);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogPlayback";
            this.Load += new System.EventHandler(this.frmLogPlayback_Load);
            this.grpEventType.ResumeLayout(false);
            this.grpLogList.ResumeLayout(false);
            this.grpLogList.PerformLayout();
            this.grpExport.ResumeLayout(false);
            this.grpExport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.grpFrom.ResumeLayout(false);
            this.grpFrom.PerformLayout();
            this.grpDevice.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpEventType;
        private System.Windows.Forms.TreeView trvEventType;
        private System.Windows.Forms.Label lblPageRecord2;
        private System.Windows.Forms.ComboBox cmbPageRecord;
        private System.Windows.Forms.Label lblPageRecord;
        private System.Windows.Forms.GroupBox grpLogList;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.DateTimePicker dtpEndDate;
        private System.Windows.Forms.GroupBox grpFrom;
        private System.Windows.Forms.DateTimePicker dtpStartDate;
        private System.Windows.Forms.Label lblPage;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ComboBox cmbEndTime;
        private System.Windows.Forms.ComboBox cmbStartTime;
        private System.Windows.Forms.DataGridView dgvResult;
        private System.Windows.Forms.Label lblPageInfo;
        private System.Windows.Forms.GroupBox grpDevice;
        private uniTree.Map trvDevice;
        private usrButton btnQuery;
        private usrButton btnExport;
        private usrButton btnLastPage;
        private usrButton btnNextPage_P;
        private usrButton btnPreviousPage;
        private usrButton btnFirstPage;
        private usrButton btnClose;
        private System.Windows.Forms.DataGridViewTextBoxColumn clhAlarmListOID;
        private System.Windows.Forms.DataGridViewTextBoxColumn clhInsertTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn clhSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn clhAlarmType;
        private System.Windows.Forms.DataGridViewTextBoxColumn clhAction;
        private System.Windows.Forms.DataGridViewTextBoxColumn clhActionType;
        private System.Windows.Forms.DataGridViewTextBoxColumn clhRelationSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn clhContext;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.GroupBox grpExport;
        private usrButton btnBrowse;
        private System.Windows.Forms.TextBox txtExportPath;
        private System.Windows.Forms.Label lblExportPath;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Label lblSchdRecording;
        private System.Windows.Forms.Label lblManual;
        private System.Windows.Forms.Label lblAlarm;
    }
}
