namespace SYBEVIO2._0
{
    partial class usrStorageSetting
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(usrStorageSetting));
            this.lblManualValue = new System.Windows.Forms.Label();
            this.lblManualUnit = new System.Windows.Forms.Label();
            this.lblAlarmValue = new System.Windows.Forms.Label();
            this.lblAlarmUnit = new System.Windows.Forms.Label();
            this.lblReminder = new System.Windows.Forms.Label();
            this.cmbManualValue = new System.Windows.Forms.ComboBox();
            this.cmbAlarmValue = new System.Windows.Forms.ComboBox();
            this.cmbSchdValue = new System.Windows.Forms.ComboBox();
            this.cmbManualUnit = new System.Windows.Forms.ComboBox();
            this.cmbAlarmUnit = new System.Windows.Forms.ComboBox();
            this.cmbSchdUnit = new System.Windows.Forms.ComboBox();
            this.lblSchdValue = new System.Windows.Forms.Label();
            this.lblSchdUnit = new System.Windows.Forms.Label();
            this.chkManualRecycle = new System.Windows.Forms.CheckBox();
            this.chkAlarmRecycle = new System.Windows.Forms.CheckBox();
            this.chkSchdRecycle = new System.Windows.Forms.CheckBox();
            this.txtBackupSpace = new System.Windows.Forms.TextBox();
            this.txtSnapshotSpace = new System.Windows.Forms.TextBox();
            this.txtManualSpace = new System.Windows.Forms.TextBox();
            this.txtAlarmSpace = new System.Windows.Forms.TextBox();
            this.txtSchdSpace = new System.Windows.Forms.TextBox();
            this.lblAvailSpace = new System.Windows.Forms.Label();
            this.txtBackupPath = new System.Windows.Forms.TextBox();
            this.lblBackupPath = new System.Windows.Forms.Label();
            this.txtSnapshotPath = new System.Windows.Forms.TextBox();
            this.lblSnapshotPath = new System.Windows.Forms.Label();
            this.txtManualPath = new System.Windows.Forms.TextBox();
            this.lblManualPath = new System.Windows.Forms.Label();
            this.txtAlarmPath = new System.Windows.Forms.TextBox();
            this.lblAlarmPath = new System.Windows.Forms.Label();
            this.txtSchdPath = new System.Windows.Forms.TextBox();
            this.lblSchdPath = new System.Windows.Forms.Label();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.lblDelDate = new System.Windows.Forms.Label();
            this.grpControl = new System.Windows.Forms.GroupBox();
            this.grpEventAction = new System.Windows.Forms.GroupBox();
            this.rdoAlarmOff = new System.Windows.Forms.RadioButton();
            this.rdoAlarmOn = new System.Windows.Forms.RadioButton();
            this.grpLanguage = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.btnOK = new usrButton();
            this.grpRecycleRecord = new System.Windows.Forms.GroupBox();
            this.btnSchdPath = new usrButton();
            this.btnAlarmPath = new usrButton();
            this.btnManualPath = new usrButton();
            this.grpPath = new System.Windows.Forms.GroupBox();
            this.btnSnapshotPath = new usrButton();
            this.btnBackupPath = new usrButton();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.grpControl.SuspendLayout();
            this.grpEventAction.SuspendLayout();
            this.grpLanguage.SuspendLayout();
            this.grpRecycleRecord.SuspendLayout();
            this.grpPath.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblManualValue
            // 
            resources.ApplyResources(this.lblManualValue, "lblManualValue");
            this.lblManualValue.Name = "lblManualValue";
            this.helpProvider.SetShowHelp(this.lblManualValue, ((bool)(resources.GetObject("lblManualValue.ShowHelp"))));
            // 
            // lblManualUnit
            // 
            resources.ApplyResources(this.lblManualUnit, "lblManualUnit");
            this.lblManualUnit.Name = "lblManualUnit";
            this.helpProvider.SetShowHelp(this.lblManualUnit, ((bool)(resources.GetObject("lblManualUnit.ShowHelp"))));
            // 
            // lblAlarmValue
            // 
            resources.ApplyResources(this.lblAlarmValue, "lblAlarmValue");
            this.lblAlarmValue.Name = "lblAlarmValue";
            this.helpProvider.SetShowHelp(this.lblAlarmValue, ((bool)(resources.GetObject("lblAlarmValue.ShowHelp"))));
            // 
            // lblAlarmUnit
            // 
            resources.ApplyResources(this.lblAlarmUnit, "lblAlarmUnit");
            this.lblAlarmUnit.Name = "lblAlarmUnit";
            this.helpProvider.SetShowHelp(this.lblAlarmUnit, ((bool)(resources.GetObject("lblAlarmUnit.ShowHelp"))));
            // 
            // lblReminder
            // 
            this.lblReminder.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblReminder.Image = global::SYBEVIO2._0.Properties.Resources.Alert;
            resources.ApplyResources(this.lblReminder, "lblReminder");
            this.lblReminder.Name = "lblReminder";
            this.helpProvider.SetShowHelp(this.lblReminder, ((bool)(resources.GetObject("lblReminder.ShowHelp"))));
            // 
            // cmbManualValue
            // 
            this.cmbManualValue.FormattingEnabled = true;
            resources.ApplyResources(this.cmbManualValue, "cmbManualValue");
            this.cmbManualValue.Name = "cmbManualValue";
            this.helpProvider.SetShowHelp(this.cmbManualValue, ((bool)(resources.GetObject("cmbManualValue.ShowHelp"))));
            this.cmbManualValue.SelectedIndexChanged += new System.EventHandler(this.cmbManualValue_SelectedValueChanged);
            // 
            // cmbAlarmValue
            // 
            this.cmbAlarmValue.FormattingEnabled = true;
            resources.ApplyResources(this.cmbAlarmValue, "cmbAlarmValue");
            this.cmbAlarmValue.Name = "cmbAlarmValue";
            this.helpProvider.SetShowHelp(this.cmbAlarmValue, ((bool)(resources.GetObject("cmbAlarmValue.ShowHelp"))));
            this.cmbAlarmValue.SelectedIndexChanged += new System.EventHandler(this.cmbAlarmValue_SelectedValueChanged);
            // 
            // cmbSchdValue
            // 
            this.cmbSchdValue.FormattingEnabled = true;
            resources.ApplyResources(this.cmbSchdValue, "cmbSchdValue");
            this.cmbSchdValue.Name = "cmbSchdValue";
            this.helpProvider.SetShowHelp(this.cmbSchdValue, ((bool)(resources.GetObject("cmbSchdValue.ShowHelp"))));
            this.cmbSchdValue.SelectedIndexChanged += new System.EventHandler(this.cmbSchdValue_SelectedValueChanged);
            // 
            // cmbManualUnit
            // 
            this.cmbManualUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbManualUnit.FormattingEnabled = true;
            resources.ApplyResources(this.cmbManualUnit, "cmbManualUnit");
            this.cmbManualUnit.Name = "cmbManualUnit";
            this.helpProvider.SetShowHelp(this.cmbManualUnit, ((bool)(resources.GetObject("cmbManualUnit.ShowHelp"))));
            this.cmbManualUnit.SelectedIndexChanged += new System.EventHandler(this.cmbManualUnit_SelectedIndexChanged);
            // 
            // cmbAlarmUnit
            // 
            this.cmbAlarmUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAlarmUnit.FormattingEnabled = true;
            resources.ApplyResources(this.cmbAlarmUnit, "cmbAlarmUnit");
            this.cmbAlarmUnit.Name = "cmbAlarmUnit";
            this.helpProvider.SetShowHelp(this.cmbAlarmUnit, ((bool)(resources.GetObject("cmbAlarmUnit.ShowHelp"))));
            this.cmbAlarmUnit.SelectedIndexChanged += new System.EventHandler(this.cmbAlarmUnit_SelectedIndexChanged);
            // 
            // cmbSchdUnit
            // 
            this.cmbSchdUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSchdUnit.FormattingEnabled = true;
            resources.ApplyResources(this.cmbSchdUnit, "cmbSchdUnit");
            this.cmbSchdUnit.Name = "cmbSchdUnit";
            this.helpProvider.SetShowHelp(this.cmbSchdUnit, ((bool)(resources.GetObject("cmbSchdUnit.ShowHelp"))));
            this.cmbSchdUnit.SelectedIndexChanged += new System.EventHandler(this.cmbSchdUnit_SelectedIndexChanged);
            // 
            // lblSchdValue
            // 
            resources.ApplyResources(this.lblSchdValue, "lblSchdValue");
            this.lblSchdValue.Name = "lblSchdValue";
            this.helpProvider.SetShowHelp(this.lblSchdValue, ((bool)(resources.GetObject("lblSchdValue.ShowHelp"))));
            // 
            // lblSchdUnit
            // 
            resources.ApplyResources(this.lblSchdUnit, "lblSchdUnit");
            this.lblSchdUnit.Name = "lblSchdUnit";
            this.helpProvider.SetShowHelp(this.lblSchdUnit, ((bool)(resources.GetObject("lblSchdUnit.ShowHelp"))));
            // 
            // chkManualRecycle
            // 
            resources.ApplyResources(this.chkManualRecycle, "chkManualRecycle");
            this.chkManualRecycle.Name = "chkManualRecycle";
            this.helpProvider.SetShowHelp(this.chkManualRecycle, ((bool)(resources.GetObject("chkManualRecycle.ShowHelp"))));
            this.chkManualRecycle.UseVisualStyleBackColor = true;
            this.chkManualRecycle.CheckedChanged += new System.EventHandler(this.txtSchdPath_TextChanged);
            // 
            // chkAlarmRecycle
            // 
            resources.ApplyResources(this.chkAlarmRecycle, "chkAlarmRecycle");
            this.chkAlarmRecycle.Name = "chkAlarmRecycle";
            this.helpProvider.SetShowHelp(this.chkAlarmRecycle, ((bool)(resources.GetObject("chkAlarmRecycle.ShowHelp"))));
            this.chkAlarmRecycle.UseVisualStyleBackColor = true;
            this.chkAlarmRecycle.CheckedChanged += new System.EventHandler(this.txtSchdPath_TextChanged);
            // 
            // chkSchdRecycle
            // 
            resources.ApplyResources(this.chkSchdRecycle, "chkSchdRecycle");
            this.chkSchdRecycle.Name = "chkSchdRecycle";
            this.helpProvider.SetShowHelp(this.chkSchdRecycle, ((bool)(resources.GetObject("chkSchdRecycle.ShowHelp"))));
            this.chkSchdRecycle.UseVisualStyleBackColor = true;
            this.chkSchdRecycle.CheckedChanged += new System.EventHandler(this.txtSchdPath_TextChanged);
            // 
            // txtBackupSpace
            // 
            resources.ApplyResources(this.txtBackupSpace, "txtBackupSpace");
            this.txtBackupSpace.Name = "txtBackupSpace";
            this.txtBackupSpace.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.txtBackupSpace, ((bool)(resources.GetObject("txtBackupSpace.ShowHelp"))));
            // 
            // txtSnapshotSpace
            // 
            resources.ApplyResources(this.txtSnapshotSpace, "txtSnapshotSpace");
            this.txtSnapshotSpace.Name = "txtSnapshotSpace";
            this.txtSnapshotSpace.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.txtSnapshotSpace, ((bool)(resources.GetObject("txtSnapshotSpace.ShowHelp"))));
            // 
            // txtManualSpace
            // 
            resources.ApplyResources(this.txtManualSpace, "txtManualSpace");
            this.txtManualSpace.Name = "txtManualSpace";
            this.txtManualSpace.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.txtManualSpace, ((bool)(resources.GetObject("txtManualSpace.ShowHelp"))));
            // 
            // txtAlarmSpace
            // 
            resources.ApplyResources(this.txtAlarmSpace, "txtAlarmSpace");
            this.txtAlarmSpace.Name = "txtAlarmSpace";
            this.txtAlarmSpace.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.txtAlarmSpace, ((bool)(resources.GetObject("txtAlarmSpace.ShowHelp"))));
            // 
            // txtSchdSpace
            // 
            resources.ApplyResources(this.txtSchdSpace, "txtSchdSpace");
            this.txtSchdSpace.Name = "txtSchdSpace";
            this.txtSchdSpace.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.txtSchdSpace, ((bool)(resources.GetObject("txtSchdSpace.ShowHelp"))));
            // 
            // lblAvailSpace
            // 
            resources.ApplyResources(this.lblAvailSpace, "lblAvailSpace");
            this.lblAvailSpace.Name = "lblAvailSpace";
            this.helpProvider.SetShowHelp(this.lblAvailSpace, ((bool)(resources.GetObject("lblAvailSpace.ShowHelp"))));
            // 
            // txtBackupPath
            // 
            resources.ApplyResources(this.txtBackupPath, "txtBackupPath");
            this.txtBackupPath.Name = "txtBackupPath";
            this.txtBackupPath.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.txtBackupPath, ((bool)(resources.GetObject("txtBackupPath.ShowHelp"))));
            this.txtBackupPath.TextChanged += new System.EventHandler(this.txtBackupPath_TextChanged);
            // 
            // lblBackupPath
            // 
            resources.ApplyResources(this.lblBackupPath, "lblBackupPath");
            this.lblBackupPath.Name = "lblBackupPath";
            this.helpProvider.SetShowHelp(this.lblBackupPath, ((bool)(resources.GetObject("lblBackupPath.ShowHelp"))));
            // 
            // txtSnapshotPath
            // 
            resources.ApplyResources(this.txtSnapshotPath, "txtSnapshotPath");
            this.txtSnapshotPath.Name = "txtSnapshotPath";
            this.txtSnapshotPath.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.txtSnapshotPath, ((bool)(resources.GetObject("txtSnapshotPath.ShowHelp"))));
            this.txtSnapshotPath.TextChanged += new System.EventHandler(this.txtSnapshotPath_TextChanged);
            // 
            // lblSnapshotPath
            // 
            resources.ApplyResources(this.lblSnapshotPath, "lblSnapshotPath");
            this.lblSnapshotPath.Name = "lblSnapshotPath";
            this.helpProvider.SetShowHelp(this.lblSnapshotPath, ((bool)(resources.GetObject("lblSnapshotPath.ShowHelp"))));
            // 
            // txtManualPath
            // 
            resources.ApplyResources(this.txtManualPath, "txtManualPath");
            this.txtManualPath.Name = "txtManualPath";
            this.txtManualPath.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.txtManualPath, ((bool)(resources.GetObject("txtManualPath.ShowHelp"))));
            this.txtManualPath.TextChanged += new System.EventHandler(this.txtManualPath_TextChanged);
            // 
            // lblManualPath
            // 
            resources.ApplyResources(this.lblManualPath, "lblManualPath");
            this.lblManualPath.Name = "lblManualPath";
            this.helpProvider.SetShowHelp(this.lblManualPath, ((bool)(resources.GetObject("lblManualPath.ShowHelp"))));
            // 
            // txtAlarmPath
            // 
            resources.ApplyResources(this.txtAlarmPath, "txtAlarmPath");
            this.txtAlarmPath.Name = "txtAlarmPath";
            this.txtAlarmPath.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.txtAlarmPath, ((bool)(resources.GetObject("txtAlarmPath.ShowHelp"))));
            this.txtAlarmPath.TextChanged += new System.EventHandler(this.txtAlarmPath_TextChanged);
            // 
            // lblAlarmPath
            // 
            resources.ApplyResources(this.lblAlarmPath, "lblAlarmPath");
            this.lblAlarmPath.Name = "lblAlarmPath";
            this.helpProvider.SetShowHelp(this.lblAlarmPath, ((bool)(resources.GetObject("lblAlarmPath.ShowHelp"))));
            this.lblAlarmPath.Click += new System.EventHandler(this.lblAlarmPath_Click);
            // 
            // txtSchdPath
            // 
            resources.ApplyResources(this.txtSchdPath, "txtSchdPath");
            this.txtSchdPath.Name = "txtSchdPath";
            this.txtSchdPath.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.txtSchdPath, ((bool)(resources.GetObject("txtSchdPath.ShowHelp"))));
            this.txtSchdPath.TextChanged += new System.EventHandler(this.txtSchdPath_TextChanged);
            // 
            // lblSchdPath
            // 
            resources.ApplyResources(this.lblSchdPath, "lblSchdPath");
            this.lblSchdPath.Name = "lblSchdPath";
            this.helpProvider.SetShowHelp(this.lblSchdPath, ((bool)(resources.GetObject("lblSchdPath.ShowHelp"))));
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // lblDelDate
            // 
            resources.ApplyResources(this.lblDelDate, "lblDelDate");
            this.lblDelDate.Name = "lblDelDate";
            this.helpProvider.SetShowHelp(this.lblDelDate, ((bool)(resources.GetObject("lblDelDate.ShowHelp"))));
            // 
            // grpControl
            // 
            this.grpControl.BackColor = System.Drawing.Color.Transparent;
            this.grpControl.Controls.Add(this.grpEventAction);
            this.grpControl.Controls.Add(this.txtSchdPath);
            this.grpControl.Controls.Add(this.grpLanguage);
            this.grpControl.Controls.Add(this.lblSchdPath);
            this.grpControl.Controls.Add(this.btnOK);
            this.grpControl.Controls.Add(this.grpRecycleRecord);
            this.grpControl.Controls.Add(this.grpPath);
            resources.ApplyResources(this.grpControl, "grpControl");
            this.grpControl.Name = "grpControl";
            this.helpProvider.SetShowHelp(this.grpControl, ((bool)(resources.GetObject("grpControl.ShowHelp"))));
            this.grpControl.TabStop = false;
            // 
            // grpEventAction
            // 
            this.grpEventAction.Controls.Add(this.rdoAlarmOff);
            this.grpEventAction.Controls.Add(this.rdoAlarmOn);
            resources.ApplyResources(this.grpEventAction, "grpEventAction");
            this.grpEventAction.Name = "grpEventAction";
            this.helpProvider.SetShowHelp(this.grpEventAction, ((bool)(resources.GetObject("grpEventAction.ShowHelp"))));
            this.grpEventAction.TabStop = false;
            // 
            // rdoAlarmOff
            // 
            resources.ApplyResources(this.rdoAlarmOff, "rdoAlarmOff");
            this.rdoAlarmOff.Name = "rdoAlarmOff";
            this.helpProvider.SetShowHelp(this.rdoAlarmOff, ((bool)(resources.GetObject("rdoAlarmOff.ShowHelp"))));
            this.rdoAlarmOff.TabStop = true;
            this.rdoAlarmOff.UseVisualStyleBackColor = true;
            this.rdoAlarmOff.Click += new System.EventHandler(this.txtSchdPath_TextChanged);
            // 
            // rdoAlarmOn
            // 
            resources.ApplyResources(this.rdoAlarmOn, "rdoAlarmOn");
            this.rdoAlarmOn.Name = "rdoAlarmOn";
            this.helpProvider.SetShowHelp(this.rdoAlarmOn, ((bool)(resources.GetObject("rdoAlarmOn.ShowHelp"))));
            this.rdoAlarmOn.TabStop = true;
            this.rdoAlarmOn.UseVisualStyleBackColor = true;
            this.rdoAlarmOn.Click += new System.EventHandler(this.txtSchdPath_TextChanged);
            // 
            // grpLanguage
            // 
            this.grpLanguage.Controls.Add(this.label2);
            this.grpLanguage.Controls.Add(this.cmbLanguage);
            resources.ApplyResources(this.grpLanguage, "grpLanguage");
            this.grpLanguage.Name = "grpLanguage";
            this.helpProvider.SetShowHelp(this.grpLanguage, ((bool)(resources.GetObject("grpLanguage.ShowHelp"))));
            this.grpLanguage.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguage.FormattingEnabled = true;
            this.cmbLanguage.Items.AddRange(new object[] {
            resources.GetString("cmbLanguage.Items"),
            resources.GetString("cmbLanguage.Items1"),
            resources.GetString("cmbLanguage.Items2")});
            resources.ApplyResources(this.cmbLanguage, "cmbLanguage");
            this.cmbLanguage.Name = "cmbLanguage";
            this.helpProvider.SetShowHelp(this.cmbLanguage, ((bool)(resources.GetObject("cmbLanguage.ShowHelp"))));
            this.cmbLanguage.SelectedIndexChanged += new System.EventHandler(this.txtSchdPath_TextChanged);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOK.Name = "btnOK";
            this.helpProvider.SetShowHelp(this.btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnOK, resources.GetString("btnOK.ToolTip"));
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpRecycleRecord
            // 
            this.grpRecycleRecord.Controls.Add(this.lblAvailSpace);
            this.grpRecycleRecord.Controls.Add(this.lblSchdUnit);
            this.grpRecycleRecord.Controls.Add(this.btnSchdPath);
            this.grpRecycleRecord.Controls.Add(this.txtSchdSpace);
            this.grpRecycleRecord.Controls.Add(this.cmbAlarmValue);
            this.grpRecycleRecord.Controls.Add(this.chkSchdRecycle);
            this.grpRecycleRecord.Controls.Add(this.btnAlarmPath);
            this.grpRecycleRecord.Controls.Add(this.lblAlarmPath);
            this.grpRecycleRecord.Controls.Add(this.btnManualPath);
            this.grpRecycleRecord.Controls.Add(this.chkAlarmRecycle);
            this.grpRecycleRecord.Controls.Add(this.chkManualRecycle);
            this.grpRecycleRecord.Controls.Add(this.lblSchdValue);
            this.grpRecycleRecord.Controls.Add(this.txtAlarmPath);
            this.grpRecycleRecord.Controls.Add(this.lblManualPath);
            this.grpRecycleRecord.Controls.Add(this.lblDelDate);
            this.grpRecycleRecord.Controls.Add(this.txtManualPath);
            this.grpRecycleRecord.Controls.Add(this.txtAlarmSpace);
            this.grpRecycleRecord.Controls.Add(this.cmbSchdValue);
            this.grpRecycleRecord.Controls.Add(this.txtManualSpace);
            this.grpRecycleRecord.Controls.Add(this.lblReminder);
            this.grpRecycleRecord.Controls.Add(this.cmbSchdUnit);
            this.grpRecycleRecord.Controls.Add(this.lblAlarmUnit);
            this.grpRecycleRecord.Controls.Add(this.lblAlarmValue);
            this.grpRecycleRecord.Controls.Add(this.cmbAlarmUnit);
            this.grpRecycleRecord.Controls.Add(this.lblManualUnit);
            this.grpRecycleRecord.Controls.Add(this.lblManualValue);
            this.grpRecycleRecord.Controls.Add(this.cmbManualValue);
            this.grpRecycleRecord.Controls.Add(this.cmbManualUnit);
            resources.ApplyResources(this.grpRecycleRecord, "grpRecycleRecord");
            this.grpRecycleRecord.Name = "grpRecycleRecord";
            this.helpProvider.SetShowHelp(this.grpRecycleRecord, ((bool)(resources.GetObject("grpRecycleRecord.ShowHelp"))));
            this.grpRecycleRecord.TabStop = false;
            this.grpRecycleRecord.Enter += new System.EventHandler(this.grpRecycleRecord_Enter);
            // 
            // btnSchdPath
            // 
            resources.ApplyResources(this.btnSchdPath, "btnSchdPath");
            this.btnSchdPath.FlatAppearance.BorderSize = 0;
            this.btnSchdPath.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnSchdPath.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSchdPath.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSchdPath.Name = "btnSchdPath";
            this.helpProvider.SetShowHelp(this.btnSchdPath, ((bool)(resources.GetObject("btnSchdPath.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnSchdPath, resources.GetString("btnSchdPath.ToolTip"));
            this.btnSchdPath.UseVisualStyleBackColor = true;
            this.btnSchdPath.Click += new System.EventHandler(this.btnSchdPath_Click);
            // 
            // btnAlarmPath
            // 
            resources.ApplyResources(this.btnAlarmPath, "btnAlarmPath");
            this.btnAlarmPath.FlatAppearance.BorderSize = 0;
            this.btnAlarmPath.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnAlarmPath.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAlarmPath.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAlarmPath.Name = "btnAlarmPath";
            this.helpProvider.SetShowHelp(this.btnAlarmPath, ((bool)(resources.GetObject("btnAlarmPath.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnAlarmPath, resources.GetString("btnAlarmPath.ToolTip"));
            this.btnAlarmPath.UseVisualStyleBackColor = true;
            this.btnAlarmPath.Click += new System.EventHandler(this.btnAlarmPath_Click);
            // 
            // btnManualPath
            // 
            resources.ApplyResources(this.btnManualPath, "btnManualPath");
            this.btnManualPath.FlatAppearance.BorderSize = 0;
            this.btnManualPath.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnManualPath.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnManualPath.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnManualPath.Name = "btnManualPath";
            this.helpProvider.SetShowHelp(this.btnManualPath, ((bool)(resources.GetObject("btnManualPath.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnManualPath, resources.GetString("btnManualPath.ToolTip"));
            this.btnManualPath.UseVisualStyleBackColor = true;
            this.btnManualPath.Click += new System.EventHandler(this.btnManualPath_Click);
            // 
            // grpPath
            // 
            this.grpPath.Controls.Add(this.btnSnapshotPath);
            this.grpPath.Controls.Add(this.btnBackupPath);
            this.grpPath.Controls.Add(this.lblBackupPath);
            this.grpPath.Controls.Add(this.txtBackupSpace);
            this.grpPath.Controls.Add(this.txtBackupPath);
            this.grpPath.Controls.Add(this.lblSnapshotPath);
            this.grpPath.Controls.Add(this.txtSnapshotSpace);
            this.grpPath.Controls.Add(this.txtSnapshotPath);
            resources.ApplyResources(this.grpPath, "grpPath");
            this.grpPath.Name = "grpPath";
            this.helpProvider.SetShowHelp(this.grpPath, ((bool)(resources.GetObject("grpPath.ShowHelp"))));
            this.grpPath.TabStop = false;
            // 
            // btnSnapshotPath
            // 
            resources.ApplyResources(this.btnSnapshotPath, "btnSnapshotPath");
            this.btnSnapshotPath.FlatAppearance.BorderSize = 0;
            this.btnSnapshotPath.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnSnapshotPath.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSnapshotPath.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSnapshotPath.Name = "btnSnapshotPath";
            this.helpProvider.SetShowHelp(this.btnSnapshotPath, ((bool)(resources.GetObject("btnSnapshotPath.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnSnapshotPath, resources.GetString("btnSnapshotPath.ToolTip"));
            this.btnSnapshotPath.UseVisualStyleBackColor = true;
            this.btnSnapshotPath.Click += new System.EventHandler(this.btnSnapshotPath_Click);
            // 
            // btnBackupPath
            // 
            resources.ApplyResources(this.btnBackupPath, "btnBackupPath");
            this.btnBackupPath.FlatAppearance.BorderSize = 0;
            this.btnBackupPath.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnBackupPath.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBackupPath.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBackupPath.Name = "btnBackupPath";
            this.helpProvider.SetShowHelp(this.btnBackupPath, ((bool)(resources.GetObject("btnBackupPath.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnBackupPath, resources.GetString("btnBackupPath.ToolTip"));
            this.btnBackupPath.UseVisualStyleBackColor = true;
            this.btnBackupPath.Click += new System.EventHandler(this.btnBackupPath_Click);
            // 
            // usrStorageSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::SYBEVIO2._0.Properties.Resources.usrStorageSetting;
            this.Controls.Add(this.grpControl);
            resources.ApplyResources(this, "$this");
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "usrStorageSetting";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.usrStorageSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.grpControl.ResumeLayout(false);
            this.grpControl.PerformLayout();
            this.grpEventAction.ResumeLayout(false);
            this.grpEventAction.PerformLayout();
            this.grpLanguage.ResumeLayout(false);
            this.grpLanguage.PerformLayout();
            this.grpRecycleRecord.ResumeLayout(false);
            this.grpRecycleRecord.PerformLayout();
            this.grpPath.ResumeLayout(false);
            this.grpPath.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblManualValue;
        private System.Windows.Forms.Label lblManualUnit;
        private System.Windows.Forms.Label lblAlarmValue;
        private System.Windows.Forms.Label lblAlarmUnit;
        private System.Windows.Forms.Label lblReminder;
        private System.Windows.Forms.ComboBox cmbManualValue;
        private System.Windows.Forms.ComboBox cmbAlarmValue;
        private System.Windows.Forms.ComboBox cmbSchdValue;
        private System.Windows.Forms.ComboBox cmbManualUnit;
        private System.Windows.Forms.ComboBox cmbAlarmUnit;
        private System.Windows.Forms.ComboBox cmbSchdUnit;
        private System.Windows.Forms.Label lblSchdValue;
        private System.Windows.Forms.Label lblSchdUnit;
        private System.Windows.Forms.CheckBox chkManualRecycle;
        private System.Windows.Forms.CheckBox chkAlarmRecycle;
        private System.Windows.Forms.CheckBox chkSchdRecycle;
        private System.Windows.Forms.TextBox txtBackupSpace;
        private System.Windows.Forms.TextBox txtSnapshotSpace;
        private System.Windows.Forms.TextBox txtManualSpace;
        private System.Windows.Forms.TextBox txtAlarmSpace;
        private System.Windows.Forms.TextBox txtSchdSpace;
        private System.Windows.Forms.Label lblAvailSpace;
        private System.Windows.Forms.TextBox txtBackupPath;
        private System.Windows.Forms.Label lblBackupPath;
        private System.Windows.Forms.TextBox txtSnapshotPath;
        private System.Windows.Forms.Label lblSnapshotPath;
        private System.Windows.Forms.TextBox txtManualPath;
        private System.Windows.Forms.Label lblManualPath;
        private System.Windows.Forms.TextBox txtAlarmPath;
        private System.Windows.Forms.Label lblAlarmPath;
        private System.Windows.Forms.TextBox txtSchdPath;
        private System.Windows.Forms.Label lblSchdPath;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lblDelDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox grpControl;
        private usrButton btnBackupPath;
        private usrButton btnSnapshotPath;
        private usrButton btnManualPath;
        private usrButton btnAlarmPath;
        private usrButton btnSchdPath;
        private usrButton btnOK;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbLanguage;
        private System.Windows.Forms.GroupBox grpRecycleRecord;
        private System.Windows.Forms.GroupBox grpPath;
        private System.Windows.Forms.GroupBox grpLanguage;
        private System.Windows.Forms.GroupBox grpEventAction;
        private System.Windows.Forms.RadioButton rdoAlarmOff;
        private System.Windows.Forms.RadioButton rdoAlarmOn;
    }
}
