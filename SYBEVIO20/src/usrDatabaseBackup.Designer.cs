namespace SYBEVIO2._0
{
    partial class usrDatabaseBackup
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

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(usrDatabaseBackup));
            this.grpDBBackup = new System.Windows.Forms.GroupBox();
            this.cmbDateTime = new System.Windows.Forms.ComboBox();
            this.btnOK = new usrButton();
            this.lblDBBackup = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.grpControl = new System.Windows.Forms.GroupBox();
            this.grpManual = new System.Windows.Forms.GroupBox();
            this.btnExport = new usrButton();
            this.btnImport = new usrButton();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.grpDBBackup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.grpControl.SuspendLayout();
            this.grpManual.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDBBackup
            // 
            this.grpDBBackup.Controls.Add(this.cmbDateTime);
            this.grpDBBackup.Controls.Add(this.btnOK);
            this.grpDBBackup.Controls.Add(this.lblDBBackup);
            resources.ApplyResources(this.grpDBBackup, "grpDBBackup");
            this.grpDBBackup.Name = "grpDBBackup";
            this.helpProvider.SetShowHelp(this.grpDBBackup, ((bool)(resources.GetObject("grpDBBackup.ShowHelp"))));
            this.grpDBBackup.TabStop = false;
            // 
            // cmbDateTime
            // 
            this.cmbDateTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDateTime.FormattingEnabled = true;
            resources.ApplyResources(this.cmbDateTime, "cmbDateTime");
            this.cmbDateTime.Name = "cmbDateTime";
            this.helpProvider.SetShowHelp(this.cmbDateTime, ((bool)(resources.GetObject("cmbDateTime.ShowHelp"))));
            this.cmbDateTime.SelectedIndexChanged += new System.EventHandler(this.cmbDateTime_SelectedIndexChanged);
            // 
            // btnOK
            // 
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
            // lblDBBackup
            // 
            resources.ApplyResources(this.lblDBBackup, "lblDBBackup");
            this.lblDBBackup.Name = "lblDBBackup";
            this.helpProvider.SetShowHelp(this.lblDBBackup, ((bool)(resources.GetObject("lblDBBackup.ShowHelp"))));
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // grpControl
            // 
            this.grpControl.Controls.Add(this.grpManual);
            this.grpControl.Controls.Add(this.grpDBBackup);
            resources.ApplyResources(this.grpControl, "grpControl");
            this.grpControl.Name = "grpControl";
            this.helpProvider.SetShowHelp(this.grpControl, ((bool)(resources.GetObject("grpControl.ShowHelp"))));
            this.grpControl.TabStop = false;
            // 
            // grpManual
            // 
            this.grpManual.Controls.Add(this.btnExport);
            this.grpManual.Controls.Add(this.btnImport);
            resources.ApplyResources(this.grpManual, "grpManual");
            this.grpManual.Name = "grpManual";
            this.helpProvider.SetShowHelp(this.grpManual, ((bool)(resources.GetObject("grpManual.ShowHelp"))));
            this.grpManual.TabStop = false;
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.FlatAppearance.BorderSize = 0;
            this.btnExport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnExport.Name = "btnExport";
            this.helpProvider.SetShowHelp(this.btnExport, ((bool)(resources.GetObject("btnExport.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnExport, resources.GetString("btnExport.ToolTip"));
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.FlatAppearance.BorderSize = 0;
            this.btnImport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnImport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnImport.Name = "btnImport";
            this.helpProvider.SetShowHelp(this.btnImport, ((bool)(resources.GetObject("btnImport.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnImport, resources.GetString("btnImport.ToolTip"));
            this.btnImport.UseVisualStyleBackColor = false;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // openFileDialog
            // 
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // saveFileDialog
            // 
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // usrDatabaseBackup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.grpControl);
            this.DoubleBuffered = true;
            resources.ApplyResources(this, "$this");
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "usrDatabaseBackup";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.grpDBBackup.ResumeLayout(false);
            this.grpDBBackup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.grpControl.ResumeLayout(false);
            this.grpManual.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        
        private System.Windows.Forms.GroupBox grpDBBackup;
        private System.Windows.Forms.ComboBox cmbDateTime;
        private System.Windows.Forms.Label lblDBBackup;
        private usrButton btnOK;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.GroupBox grpControl;
        private System.Windows.Forms.GroupBox grpManual;
        private usrButton btnImport;
        private usrButton btnExport;
    }
}
