namespace SYBEVIO2._0
{
    partial class frmNewConfiguration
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
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNewConfiguration));
            this.pnlControlArea = new System.Windows.Forms.Panel();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.trvSysConfig = new uniTree.Map();
            this.lblNodeDesp = new System.Windows.Forms.Label();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.vLine1 = new UniLine.vLine();
            this.grpInstructions = new System.Windows.Forms.GroupBox();
            this.lblInstructions = new usrInstruction();
            this.pnlMapConfig = new System.Windows.Forms.Panel();
            this.btnUpload = new usrButton();
            this.btnRemoveMap = new usrButton();
            this.btnAddMap = new usrButton();
            this.btnAddDevice = new usrButton();
            this.pnlDeviceConfig = new System.Windows.Forms.Panel();
            this.btnRemoveDevice = new usrButton();
            this.btnCopyTo = new usrButton();
            this.btnClose = new usrButton();
            this.btnWizardMode = new usrButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlControlArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.grpInstructions.SuspendLayout();
            this.pnlMapConfig.SuspendLayout();
            this.pnlDeviceConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlControlArea
            // 
            this.pnlControlArea.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pnlControlArea, "pnlControlArea");
            this.pnlControlArea.Controls.Add(this.picLogo);
            this.pnlControlArea.Name = "pnlControlArea";
            this.helpProvider.SetShowHelp(this.pnlControlArea, ((bool)(resources.GetObject("pnlControlArea.ShowHelp"))));
            // 
            // picLogo
            // 
            resources.ApplyResources(this.picLogo, "picLogo");
            this.picLogo.Image = global::SYBEVIO2._0.Properties.Resources.DViewCam_NB_G;
            this.picLogo.Name = "picLogo";
            this.helpProvider.SetShowHelp(this.picLogo, ((bool)(resources.GetObject("picLogo.ShowHelp"))));
            this.picLogo.TabStop = false;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // trvSysConfig
            // 
            this.trvSysConfig.AllowDelete = false;
            this.trvSysConfig.AllowDrop = true;
            this.trvSysConfig.BackColor = System.Drawing.Color.Transparent;
            this.trvSysConfig.ControlMargionTop = 10;
            this.trvSysConfig.DetailBackColor = System.Drawing.Color.White;
            this.trvSysConfig.DisabledColor = System.Drawing.Color.Gray;
            this.trvSysConfig.RennoNorOnly = true;
            resources.ApplyResources(this.trvSysConfig, "trvSysConfig");
            this.trvSysConfig.HeaderBackColor = System.Drawing.Color.White;
            this.helpProvider.SetHelpString(this.trvSysConfig, resources.GetString("trvSysConfig.HelpString"));
            this.trvSysConfig.IsLocal = true;
            this.trvSysConfig.LogonPort = 8000;
            this.trvSysConfig.LogonServer = "127.0.0.1";
            this.trvSysConfig.Name = "trvSysConfig";
            this.trvSysConfig.RotationInterval = 3;
            this.trvSysConfig.SelectedColor = System.Drawing.Color.Black;
            this.trvSysConfig.SelectedNode = null;
            this.trvSysConfig.SelectedTextColor = System.Drawing.Color.White;
            this.helpProvider.SetShowHelp(this.trvSysConfig, ((bool)(resources.GetObject("trvSysConfig.ShowHelp"))));
            this.trvSysConfig.ShowMenu = true;
            this.trvSysConfig.ShowPictureBox = false;
            this.trvSysConfig.ShowVideo = false;
            this.trvSysConfig.TextColor = System.Drawing.Color.Black;
            this.trvSysConfig.ItemDrag += new uniTree.Map.ItemDragHandler(this.trvSysConfig_ItemDrag);
            this.trvSysConfig.AfterSelect += new uniTree.Map.AfterSelectHandler(this.trvSysConfig_AfterSelect);
            // 
            // lblNodeDesp
            // 
            this.lblNodeDesp.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblNodeDesp, "lblNodeDesp");
            this.lblNodeDesp.Name = "lblNodeDesp";
            this.helpProvider.SetShowHelp(this.lblNodeDesp, ((bool)(resources.GetObject("lblNodeDesp.ShowHelp"))));
            // 
            // vLine1
            // 
            this.vLine1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.vLine1, "vLine1");
            this.vLine1.Name = "vLine1";
            this.helpProvider.SetShowHelp(this.vLine1, ((bool)(resources.GetObject("vLine1.ShowHelp"))));
            // 
            // grpInstructions
            // 
            this.grpInstructions.BackColor = System.Drawing.Color.Transparent;
            this.grpInstructions.Controls.Add(this.lblInstructions);
            this.grpInstructions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.grpInstructions, "grpInstructions");
            this.grpInstructions.Name = "grpInstructions";
            this.helpProvider.SetShowHelp(this.grpInstructions, ((bool)(resources.GetObject("grpInstructions.ShowHelp"))));
            this.grpInstructions.TabStop = false;
            // 
            // lblInstructions
            // 
            this.lblInstructions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblInstructions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.lblInstructions, "lblInstructions");
            this.lblInstructions.CausesValidation = false;
            this.lblInstructions.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblInstructions.DetectUrls = false;
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.ReadOnly = true;
            this.lblInstructions.ShortcutsEnabled = false;
            this.helpProvider.SetShowHelp(this.lblInstructions, ((bool)(resources.GetObject("lblInstructions.ShowHelp"))));
            this.lblInstructions.TabStop = false;
            // 
            // pnlMapConfig
            // 
            this.pnlMapConfig.BackColor = System.Drawing.Color.Transparent;
            this.pnlMapConfig.Controls.Add(this.btnUpload);
            this.pnlMapConfig.Controls.Add(this.btnRemoveMap);
            this.pnlMapConfig.Controls.Add(this.btnAddMap);
            this.pnlMapConfig.Controls.Add(this.btnAddDevice);
            resources.ApplyResources(this.pnlMapConfig, "pnlMapConfig");
            this.pnlMapConfig.Name = "pnlMapConfig";
            this.helpProvider.SetShowHelp(this.pnlMapConfig, ((bool)(resources.GetObject("pnlMapConfig.ShowHelp"))));
            // 
            // btnUpload
            // 
            resources.ApplyResources(this.btnUpload, "btnUpload");
            this.btnUpload.FlatAppearance.BorderSize = 0;
            this.btnUpload.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnUpload.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnUpload.Image = global::SYBEVIO2._0.Properties.Resources.btnUpload_active;
            this.btnUpload.Name = "btnUpload";
            this.helpProvider.SetShowHelp(this.btnUpload, ((bool)(resources.GetObject("btnUpload.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnUpload, resources.GetString("btnUpload.ToolTip"));
            this.btnUpload.UseVisualStyleBackColor = false;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // btnRemoveMap
            // 
            resources.ApplyResources(this.btnRemoveMap, "btnRemoveMap");
            this.btnRemoveMap.FlatAppearance.BorderSize = 0;
            this.btnRemoveMap.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRemoveMap.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRemoveMap.Image = global::SYBEVIO2._0.Properties.Resources.btnRemoveMap_active;
            this.btnRemoveMap.Name = "btnRemoveMap";
            this.helpProvider.SetShowHelp(this.btnRemoveMap, ((bool)(resources.GetObject("btnRemoveMap.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnRemoveMap, resources.GetString("btnRemoveMap.ToolTip"));
            this.btnRemoveMap.UseVisualStyleBackColor = false;
            this.btnRemoveMap.Click += new System.EventHandler(this.btnRemoveMap_Click);
            // 
            // btnAddMap
            // 
            resources.ApplyResources(this.btnAddMap, "btnAddMap");
            this.btnAddMap.FlatAppearance.BorderSize = 0;
            this.btnAddMap.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAddMap.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAddMap.Image = global::SYBEVIO2._0.Properties.Resources.btnAddMap_active;
            this.btnAddMap.Name = "btnAddMap";
            this.helpProvider.SetShowHelp(this.btnAddMap, ((bool)(resources.GetObject("btnAddMap.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnAddMap, resources.GetString("btnAddMap.ToolTip"));
            this.btnAddMap.UseVisualStyleBackColor = false;
            this.btnAddMap.Click += new System.EventHandler(this.btnAddMap_Click);
            // 
            // btnAddDevice
            // 
            this.btnAddDevice.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnAddDevice, "btnAddDevice");
            this.btnAddDevice.FlatAppearance.BorderSize = 0;
            this.btnAddDevice.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAddDevice.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAddDevice.Image = global::SYBEVIO2._0.Properties.Resources.btnAddDevice_active;
            this.btnAddDevice.Name = "btnAddDevice";
            this.helpProvider.SetShowHelp(this.btnAddDevice, ((bool)(resources.GetObject("btnAddDevice.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnAddDevice, resources.GetString("btnAddDevice.ToolTip"));
            this.btnAddDevice.UseVisualStyleBackColor = false;
            this.btnAddDevice.Click += new System.EventHandler(this.btnAddDevice_Click);
            // 
            // pnlDeviceConfig
            // 
            this.pnlDeviceConfig.BackColor = System.Drawing.Color.Transparent;
            this.pnlDeviceConfig.Controls.Add(this.btnRemoveDevice);
            this.pnlDeviceConfig.Controls.Add(this.btnCopyTo);
            resources.ApplyResources(this.pnlDeviceConfig, "pnlDeviceConfig");
            this.pnlDeviceConfig.Name = "pnlDeviceConfig";
            this.helpProvider.SetShowHelp(this.pnlDeviceConfig, ((bool)(resources.GetObject("pnlDeviceConfig.ShowHelp"))));
            // 
            // btnRemoveDevice
            // 
            this.btnRemoveDevice.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnRemoveDevice, "btnRemoveDevice");
            this.btnRemoveDevice.FlatAppearance.BorderSize = 0;
            this.btnRemoveDevice.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRemoveDevice.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRemoveDevice.ForeColor = System.Drawing.Color.Transparent;
            this.btnRemoveDevice.Image = global::SYBEVIO2._0.Properties.Resources.btnRemoveDevice_active;
            this.btnRemoveDevice.Name = "btnRemoveDevice";
            this.helpProvider.SetShowHelp(this.btnRemoveDevice, ((bool)(resources.GetObject("btnRemoveDevice.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnRemoveDevice, resources.GetString("btnRemoveDevice.ToolTip"));
            this.btnRemoveDevice.UseVisualStyleBackColor = false;
            this.btnRemoveDevice.Click += new System.EventHandler(this.btnRemoveDevice_Click);
            // 
            // btnCopyTo
            // 
            this.btnCopyTo.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnCopyTo, "btnCopyTo");
            this.btnCopyTo.FlatAppearance.BorderSize = 0;
            this.btnCopyTo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCopyTo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCopyTo.ForeColor = System.Drawing.Color.Transparent;
            this.btnCopyTo.Image = global::SYBEVIO2._0.Properties.Resources.btnCopyTo_active;
            this.btnCopyTo.Name = "btnCopyTo";
            this.helpProvider.SetShowHelp(this.btnCopyTo, ((bool)(resources.GetObject("btnCopyTo.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnCopyTo, resources.GetString("btnCopyTo.ToolTip"));
            this.btnCopyTo.UseVisualStyleBackColor = false;
            this.btnCopyTo.Click += new System.EventHandler(this.btnCopyTo_Click);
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
            // btnWizardMode
            // 
            this.btnWizardMode.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnWizardMode, "btnWizardMode");
            this.btnWizardMode.FlatAppearance.BorderSize = 0;
            this.btnWizardMode.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnWizardMode.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnWizardMode.Image = global::SYBEVIO2._0.Properties.Resources.btnWizardMode_active;
            this.btnWizardMode.Name = "btnWizardMode";
            this.helpProvider.SetShowHelp(this.btnWizardMode, ((bool)(resources.GetObject("btnWizardMode.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnWizardMode, resources.GetString("btnWizardMode.ToolTip"));
            this.btnWizardMode.UseVisualStyleBackColor = false;
            this.btnWizardMode.Click += new System.EventHandler(this.btnWizardMode_Click);
            // 
            // frmNewConfiguration
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::SYBEVIO2._0.Properties.Resources.BG;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlDeviceConfig);
            this.Controls.Add(this.pnlMapConfig);
            this.Controls.Add(this.trvSysConfig);
            this.Controls.Add(this.lblNodeDesp);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnWizardMode);
            this.Controls.Add(this.vLine1);
            this.Controls.Add(this.grpInstructions);
            this.Controls.Add(this.pnlControlArea);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNewConfiguration";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmNewConfiguration_FormClosed);
            this.Shown += new System.EventHandler(this.frmNewConfiguration_Shown);
            this.Load += new System.EventHandler(this.FrmNewConfiguration_Load);
            this.pnlControlArea.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.grpInstructions.ResumeLayout(false);
            this.pnlMapConfig.ResumeLayout(false);
            this.pnlDeviceConfig.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private UniLine.vLine vLine1;
        private System.Windows.Forms.Panel pnlControlArea;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lblNodeDesp;
        private uniTree.Map trvSysConfig;
        private System.Windows.Forms.PictureBox picLogo;
        private usrButton btnClose;
        private usrButton btnWizardMode;
        private System.Windows.Forms.GroupBox grpInstructions;
        private usrInstruction lblInstructions;
        private System.Windows.Forms.Panel pnlDeviceConfig;
        private System.Windows.Forms.Panel pnlMapConfig;
        private usrButton btnUpload;
        private usrButton btnRemoveMap;
        private usrButton btnAddMap;
        private usrButton btnAddDevice;
        private usrButton btnRemoveDevice;
        private usrButton btnCopyTo;

    }
}
