using UniBasic;

namespace SYBEVIO2._0
{
    partial class usrDeviceIO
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(usrDeviceIO));
            this.grpControl = new System.Windows.Forms.GroupBox();
            this.btnOK = new usrButton();
            this.grpBasicInfo = new System.Windows.Forms.GroupBox();
            this.lblGrounded = new System.Windows.Forms.Label();
            this.lblOpen = new System.Windows.Forms.Label();
            this.lblLow = new System.Windows.Forms.Label();
            this.lblHigh = new System.Windows.Forms.Label();
            this.lblInactive = new System.Windows.Forms.Label();
            this.lblActive = new System.Windows.Forms.Label();
            this.lblCurrentStatus = new System.Windows.Forms.Label();
            this.cmbActiveStatus = new System.Windows.Forms.ComboBox();
            this.lblNormalStatus = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.grpControl.SuspendLayout();
            this.grpBasicInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpControl
            // 
            this.grpControl.Controls.Add(this.btnOK);
            this.grpControl.Controls.Add(this.grpBasicInfo);
            resources.ApplyResources(this.grpControl, "grpControl");
            this.grpControl.Name = "grpControl";
            this.helpProvider.SetShowHelp(this.grpControl, ((bool)(resources.GetObject("grpControl.ShowHelp"))));
            this.grpControl.TabStop = false;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOK.Name = "btnOK";
            this.helpProvider.SetShowHelp(this.btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp"))));
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpBasicInfo
            // 
            this.grpBasicInfo.Controls.Add(this.lblGrounded);
            this.grpBasicInfo.Controls.Add(this.lblOpen);
            this.grpBasicInfo.Controls.Add(this.lblLow);
            this.grpBasicInfo.Controls.Add(this.lblHigh);
            this.grpBasicInfo.Controls.Add(this.lblInactive);
            this.grpBasicInfo.Controls.Add(this.lblActive);
            this.grpBasicInfo.Controls.Add(this.lblCurrentStatus);
            this.grpBasicInfo.Controls.Add(this.cmbActiveStatus);
            this.grpBasicInfo.Controls.Add(this.lblNormalStatus);
            this.grpBasicInfo.Controls.Add(this.lblName);
            this.grpBasicInfo.Controls.Add(this.txtName);
            resources.ApplyResources(this.grpBasicInfo, "grpBasicInfo");
            this.grpBasicInfo.Name = "grpBasicInfo";
            this.helpProvider.SetShowHelp(this.grpBasicInfo, ((bool)(resources.GetObject("grpBasicInfo.ShowHelp"))));
            this.grpBasicInfo.TabStop = false;
            // 
            // lblGrounded
            // 
            resources.ApplyResources(this.lblGrounded, "lblGrounded");
            this.lblGrounded.Name = "lblGrounded";
            this.helpProvider.SetShowHelp(this.lblGrounded, ((bool)(resources.GetObject("lblGrounded.ShowHelp"))));
            // 
            // lblOpen
            // 
            resources.ApplyResources(this.lblOpen, "lblOpen");
            this.lblOpen.Name = "lblOpen";
            this.helpProvider.SetShowHelp(this.lblOpen, ((bool)(resources.GetObject("lblOpen.ShowHelp"))));
            // 
            // lblLow
            // 
            resources.ApplyResources(this.lblLow, "lblLow");
            this.lblLow.Name = "lblLow";
            this.helpProvider.SetShowHelp(this.lblLow, ((bool)(resources.GetObject("lblLow.ShowHelp"))));
            // 
            // lblHigh
            // 
            resources.ApplyResources(this.lblHigh, "lblHigh");
            this.lblHigh.Name = "lblHigh";
            this.helpProvider.SetShowHelp(this.lblHigh, ((bool)(resources.GetObject("lblHigh.ShowHelp"))));
            // 
            // lblInactive
            // 
            resources.ApplyResources(this.lblInactive, "lblInactive");
            this.lblInactive.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblInactive.Name = "lblInactive";
            this.helpProvider.SetShowHelp(this.lblInactive, ((bool)(resources.GetObject("lblInactive.ShowHelp"))));
            // 
            // lblActive
            // 
            resources.ApplyResources(this.lblActive, "lblActive");
            this.lblActive.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblActive.Name = "lblActive";
            this.helpProvider.SetShowHelp(this.lblActive, ((bool)(resources.GetObject("lblActive.ShowHelp"))));
            // 
            // lblCurrentStatus
            // 
            resources.ApplyResources(this.lblCurrentStatus, "lblCurrentStatus");
            this.lblCurrentStatus.Name = "lblCurrentStatus";
            this.helpProvider.SetShowHelp(this.lblCurrentStatus, ((bool)(resources.GetObject("lblCurrentStatus.ShowHelp"))));
            // 
            // cmbActiveStatus
            // 
            this.cmbActiveStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbActiveStatus.FormattingEnabled = true;
            resources.ApplyResources(this.cmbActiveStatus, "cmbActiveStatus");
            this.cmbActiveStatus.Name = "cmbActiveStatus";
            this.helpProvider.SetShowHelp(this.cmbActiveStatus, ((bool)(resources.GetObject("cmbActiveStatus.ShowHelp"))));
            this.cmbActiveStatus.SelectedIndexChanged += new System.EventHandler(this.cmbActiveStatus_SelectedIndexChanged);
            // 
            // lblNormalStatus
            // 
            resources.ApplyResources(this.lblNormalStatus, "lblNormalStatus");
            this.lblNormalStatus.Name = "lblNormalStatus";
            this.helpProvider.SetShowHelp(this.lblNormalStatus, ((bool)(resources.GetObject("lblNormalStatus.ShowHelp"))));
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            this.helpProvider.SetShowHelp(this.lblName, ((bool)(resources.GetObject("lblName.ShowHelp"))));
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            this.helpProvider.SetShowHelp(this.txtName, ((bool)(resources.GetObject("txtName.ShowHelp"))));
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // usrDeviceIO
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grpControl);
            resources.ApplyResources(this, "$this");
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "usrDeviceIO";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.grpControl.ResumeLayout(false);
            this.grpBasicInfo.ResumeLayout(false);
            this.grpBasicInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpControl;
        private usrButton btnOK;
        private System.Windows.Forms.GroupBox grpBasicInfo;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblNormalStatus;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.Label lblCurrentStatus;
        private System.Windows.Forms.ComboBox cmbActiveStatus;
        private System.Windows.Forms.Label lblActive;
        private System.Windows.Forms.Label lblInactive;
        private System.Windows.Forms.Label lblLow;
        private System.Windows.Forms.Label lblHigh;
        private System.Windows.Forms.Label lblGrounded;
        private System.Windows.Forms.Label lblOpen;
    }
}
