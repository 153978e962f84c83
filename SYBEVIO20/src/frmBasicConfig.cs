/*
 * Shows the basic configuration menu. Each wizard button opens its own modal dialog. Close ends
 * this dialog with OK, while Expert records ConfigMode 1 and ends it with Abort, so the caller can
 * tell the two exits apart. Hovering over or tabbing onto a wizard button shows that button's
 * HelpProvider string in the read-only instruction box.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SYBEVIO2._0
{
    public class frmBasicConfig : UniBasic.frmBasic
    {
        /// <summary>
        /// Set only through setParent; stays null if that was never called with a form named
        /// frmMain.
        /// </summary>
        frmMain ofrmMain;
        frmBasicAddCamera oAddCamera;
        frmSysSetting ofrmSysSetting;
        frmQuickSetting  ofrmQuickSetting;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip toolTip;
        private usrInstruction rtbInstructions;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.GroupBox grpControl;
        private System.Windows.Forms.GroupBox grpInstructions;
        private usrButton btnExpert;
        private usrButton btnAddCam;
        private usrButton btnSysBackup;
        private usrButton btnClose;
        private usrButton btnQuickSetting;
        private UniLine.vLine vLine1;

        public frmBasicConfig()
        {

            InitializeComponent();

        }

        /// <summary>
        /// Matches on the form's Name, not its type; any other form leaves ofrmMain unchanged.
        /// </summary>
        public void setParent(Form frm)
        {
            if (frm.Name == "frmMain")
            {
                this.ofrmMain = (frmMain)frm;
            }
        }

        private void btnAddCam_Click(object sender, EventArgs e)
        {
            // A new wizard is built on each click, so no state carries over between openings.
            oAddCamera = new frmBasicAddCamera();
            oAddCamera.SetParent(this.ofrmMain);
            oAddCamera.ShowDialog();
            
        }

        private void btnAddCam_MouseEnter(object sender, EventArgs e)
        {
            // MouseEnter covers the mouse and Enter covers keyboard focus, so both routes show the
            // same help text.
            rtbInstructions.Text = helpProvider.GetHelpString(btnAddCam);
        }

        private void btnAddCam_Enter(object sender, EventArgs e)
        {
            rtbInstructions.Text = helpProvider.GetHelpString(btnAddCam);
        }

        private void btnSysBackup_Click(object sender, EventArgs e)
        {
            ofrmSysSetting = new frmSysSetting();
            ofrmSysSetting.ShowDialog();
        }

        private void btnSysBackup_MouseEnter(object sender, EventArgs e)
        {
            rtbInstructions.Text = helpProvider.GetHelpString(btnSysBackup);
        }

        private void btnSysBackup_Enter(object sender, EventArgs e)
        {
            rtbInstructions.Text = helpProvider.GetHelpString(btnSysBackup); 
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Overrides the Cancel result set in the designer, because a button applies its own
            // DialogResult before Click runs. Esc reaches this handler too through CancelButton,
            // so the dialog closes with OK either way.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnExpert_Click(object sender, EventArgs e)
        {
            // Only the in-memory setting changes; nothing here calls Save.
            SYBEVIO2._0.Properties.Settings.Default.ConfigMode = 1;
            this.DialogResult = System.Windows.Forms.DialogResult.Abort;
        }

        private void btnQuickSetting_Click(object sender, EventArgs e)
        {
            ofrmQuickSetting = new frmQuickSetting();
            ofrmQuickSetting.ShowDialog();
        }

        private void btnQuickSetting_MouseEnter(object sender, EventArgs e)
        {
            rtbInstructions.Text = helpProvider.GetHelpString(btnQuickSetting);
        }

        private void btnQuickSetting_Enter(object sender, EventArgs e)
        {
            btnQuickSetting_MouseEnter(sender, e);
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBasicConfig));
            this.btnExpert = new usrButton();
            this.btnAddCam = new usrButton();
            this.btnSysBackup = new usrButton();
            this.rtbInstructions = new usrInstruction();
            this.btnClose = new usrButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnQuickSetting = new usrButton();
            this.grpInstructions = new System.Windows.Forms.GroupBox();
            this.grpControl = new System.Windows.Forms.GroupBox();
            this.vLine1 = new UniLine.vLine();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.grpInstructions.SuspendLayout();
            this.grpControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btnExpert
            // 
            this.btnExpert.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnExpert, "btnExpert");
            this.btnExpert.FlatAppearance.BorderSize = 0;
            this.btnExpert.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExpert.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetIconAlignment(this.btnExpert, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnExpert.IconAlignment"))));
            this.btnExpert.Image = SYBEVIO2._0.Properties.Resources.btnExpert_active;
            this.btnExpert.Name = "btnExpert";
            this.helpProvider.SetShowHelp(this.btnExpert, ((bool)(resources.GetObject("btnExpert.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnExpert, resources.GetString("btnExpert.ToolTip"));
            this.btnExpert.UseVisualStyleBackColor = false;
            this.btnExpert.Click += new System.EventHandler(this.btnExpert_Click);
            // 
            // btnAddCam
            // 
            this.btnAddCam.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnAddCam, "btnAddCam");
            this.btnAddCam.FlatAppearance.BorderSize = 0;
            this.btnAddCam.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAddCam.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.helpProvider.SetHelpString(this.btnAddCam, resources.GetString("btnAddCam.HelpString"));
            this.errorProvider.SetIconAlignment(this.btnAddCam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnAddCam.IconAlignment"))));
            this.btnAddCam.Image = SYBEVIO2._0.Properties.Resources.btnAddCamera_active;
            this.btnAddCam.Name = "btnAddCam";
            this.helpProvider.SetShowHelp(this.btnAddCam, ((bool)(resources.GetObject("btnAddCam.ShowHelp"))));
            this.btnAddCam.Tag = "Click to Add Camera Wizard.";
            this.toolTip.SetToolTip(this.btnAddCam, resources.GetString("btnAddCam.ToolTip"));
            this.btnAddCam.UseVisualStyleBackColor = false;
            this.btnAddCam.Enter += new System.EventHandler(this.btnAddCam_Enter);
            this.btnAddCam.Click += new System.EventHandler(this.btnAddCam_Click);
            this.btnAddCam.MouseEnter += new System.EventHandler(this.btnAddCam_MouseEnter);
            // 
            // btnSysBackup
            // 
            this.btnSysBackup.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnSysBackup, "btnSysBackup");
            this.btnSysBackup.FlatAppearance.BorderSize = 0;
            this.btnSysBackup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSysBackup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.helpProvider.SetHelpString(this.btnSysBackup, resources.GetString("btnSysBackup.HelpString"));
            this.errorProvider.SetIconAlignment(this.btnSysBackup, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnSysBackup.IconAlignment"))));
            this.btnSysBackup.Image = SYBEVIO2._0.Properties.Resources.btnSysBackup_active;
            this.btnSysBackup.Name = "btnSysBackup";
            this.helpProvider.SetShowHelp(this.btnSysBackup, ((bool)(resources.GetObject("btnSysBackup.ShowHelp"))));
            this.btnSysBackup.Tag = "Click to System Backup Wizard.";
            this.toolTip.SetToolTip(this.btnSysBackup, resources.GetString("btnSysBackup.ToolTip"));
            this.btnSysBackup.UseVisualStyleBackColor = false;
            this.btnSysBackup.Enter += new System.EventHandler(this.btnSysBackup_Enter);
            this.btnSysBackup.Click += new System.EventHandler(this.btnSysBackup_Click);
            this.btnSysBackup.MouseEnter += new System.EventHandler(this.btnSysBackup_MouseEnter);
            // 
            // rtbInstructions
            // 
            this.rtbInstructions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.rtbInstructions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.rtbInstructions, "rtbInstructions");
            this.rtbInstructions.CausesValidation = false;
            this.rtbInstructions.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.rtbInstructions.DetectUrls = false;
            this.errorProvider.SetIconAlignment(this.rtbInstructions, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rtbInstructions.IconAlignment"))));
            this.rtbInstructions.Name = "rtbInstructions";
            this.rtbInstructions.ReadOnly = true;
            this.rtbInstructions.ShortcutsEnabled = false;
            this.helpProvider.SetShowHelp(this.rtbInstructions, ((bool)(resources.GetObject("rtbInstructions.ShowHelp"))));
            this.rtbInstructions.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetIconAlignment(this.btnClose, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnClose.IconAlignment"))));
            this.btnClose.Image = SYBEVIO2._0.Properties.Resources.btnClose_active;
            this.btnClose.Name = "btnClose";
            this.helpProvider.SetShowHelp(this.btnClose, ((bool)(resources.GetObject("btnClose.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnClose, resources.GetString("btnClose.ToolTip"));
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnQuickSetting
            // 
            this.btnQuickSetting.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnQuickSetting, "btnQuickSetting");
            this.btnQuickSetting.FlatAppearance.BorderSize = 0;
            this.btnQuickSetting.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnQuickSetting.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.helpProvider.SetHelpString(this.btnQuickSetting, resources.GetString("btnQuickSetting.HelpString"));
            this.errorProvider.SetIconAlignment(this.btnQuickSetting, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnQuickSetting.IconAlignment"))));
            this.btnQuickSetting.Image = SYBEVIO2._0.Properties.Resources.btnQuickSetting_active;
            this.btnQuickSetting.Name = "btnQuickSetting";
            this.helpProvider.SetShowHelp(this.btnQuickSetting, ((bool)(resources.GetObject("btnQuickSetting.ShowHelp"))));
            this.btnQuickSetting.Tag = "Click to Quick Settings Wizard,Setting Schedule and Alarm.";
            this.toolTip.SetToolTip(this.btnQuickSetting, resources.GetString("btnQuickSetting.ToolTip"));
            this.btnQuickSetting.UseVisualStyleBackColor = false;
            this.btnQuickSetting.Enter += new System.EventHandler(this.btnQuickSetting_Enter);
            this.btnQuickSetting.Click += new System.EventHandler(this.btnQuickSetting_Click);
            this.btnQuickSetting.MouseEnter += new System.EventHandler(this.btnQuickSetting_MouseEnter);
            // 
            // grpInstructions
            // 
            this.grpInstructions.BackColor = System.Drawing.Color.Transparent;
            this.grpInstructions.Controls.Add(this.rtbInstructions);
            this.grpInstructions.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            resources.ApplyResources(this.grpInstructions, "grpInstructions");
            this.errorProvider.SetIconAlignment(this.grpInstructions, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpInstructions.IconAlignment"))));
            this.grpInstructions.Name = "grpInstructions";
            this.helpProvider.SetShowHelp(this.grpInstructions, ((bool)(resources.GetObject("grpInstructions.ShowHelp"))));
            this.grpInstructions.TabStop = false;
            // 
            // grpControl
            // 
            this.grpControl.BackColor = System.Drawing.Color.Transparent;
            this.grpControl.Controls.Add(this.btnAddCam);
            this.grpControl.Controls.Add(this.btnSysBackup);
            this.grpControl.Controls.Add(this.btnQuickSetting);
            this.grpControl.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.errorProvider.SetIconAlignment(this.grpControl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpControl.IconAlignment"))));
            resources.ApplyResources(this.grpControl, "grpControl");
            this.grpControl.Name = "grpControl";
            this.helpProvider.SetShowHelp(this.grpControl, ((bool)(resources.GetObject("grpControl.ShowHelp"))));
            this.grpControl.TabStop = false;
            // 
            // vLine1
            // 
            this.vLine1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.vLine1, "vLine1");
            this.vLine1.Name = "vLine1";
            this.helpProvider.SetShowHelp(this.vLine1, ((bool)(resources.GetObject("vLine1.ShowHelp"))));
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // frmBasicConfig
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = SYBEVIO2._0.Properties.Resources.BG_S;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.vLine1);
            this.Controls.Add(this.grpControl);
            this.Controls.Add(this.grpInstructions);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnExpert);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBasicConfig";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.grpInstructions.ResumeLayout(false);
            this.grpControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
