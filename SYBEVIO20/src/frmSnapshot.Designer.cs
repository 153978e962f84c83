namespace SYBEVIO2._0
{
    partial class frmSnapshot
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSnapshot));
            this.lblSaveURL = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnSave = new usrButton();
            this.btnClose = new usrButton();
            this.btnOSDColor = new usrButton();
            this.btnBrowse = new usrButton();
            this.btnPrint = new usrButton();
            this.grpSelectArea = new System.Windows.Forms.GroupBox();
            this.chkCameraName = new System.Windows.Forms.CheckBox();
            this.chkDateTime = new System.Windows.Forms.CheckBox();
            this.txtSanpshotURL = new System.Windows.Forms.TextBox();
            this.picVideo = new System.Windows.Forms.PictureBox();
            this.rdoOriginalSize = new System.Windows.Forms.RadioButton();
            this.rdoFitPage = new System.Windows.Forms.RadioButton();
            this.grpPrint = new System.Windows.Forms.GroupBox();
            this.grpOrientation = new System.Windows.Forms.GroupBox();
            this.rdoLandscape = new System.Windows.Forms.RadioButton();
            this.rdoPortrait = new System.Windows.Forms.RadioButton();
            this.grpImage = new System.Windows.Forms.GroupBox();
            this.rdoCentered = new System.Windows.Forms.RadioButton();
            this.rdoTop = new System.Windows.Forms.RadioButton();
            this.chkPrint = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.grpSelectArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picVideo)).BeginInit();
            this.grpPrint.SuspendLayout();
            this.grpOrientation.SuspendLayout();
            this.grpImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSaveURL
            // 
            this.lblSaveURL.AccessibleDescription = null;
            this.lblSaveURL.AccessibleName = null;
            resources.ApplyResources(this.lblSaveURL, "lblSaveURL");
            this.lblSaveURL.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetError(this.lblSaveURL, resources.GetString("lblSaveURL.Error"));
            this.lblSaveURL.Font = null;
            this.helpProvider.SetHelpKeyword(this.lblSaveURL, null);
            this.helpProvider.SetHelpString(this.lblSaveURL, null);
            this.lblSaveURL.Name = "lblSaveURL";
            this.helpProvider.SetShowHelp(this.lblSaveURL, ((bool)(resources.GetObject("lblSaveURL.ShowHelp"))));
            this.toolTip.SetToolTip(this.lblSaveURL, resources.GetString("lblSaveURL.ToolTip"));
            // 
            // btnSave
            // 
            this.btnSave.AccessibleDescription = null;
            this.btnSave.AccessibleName = null;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.BackgroundImage = null;
            this.errorProvider.SetError(this.btnSave, resources.GetString("btnSave.Error"));
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSave.Font = null;
            this.helpProvider.SetHelpKeyword(this.btnSave, null);
            this.helpProvider.SetHelpString(this.btnSave, null);
            this.btnSave.Image = global::SYBEVIO2._0.Properties.Resources.btnSave_active;
            this.btnSave.Name = "btnSave";
            this.helpProvider.SetShowHelp(this.btnSave, ((bool)(resources.GetObject("btnSave.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnSave, resources.GetString("btnSave.ToolTip"));
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.AccessibleDescription = null;
            this.btnClose.AccessibleName = null;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = null;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.errorProvider.SetError(this.btnClose, resources.GetString("btnClose.Error"));
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnClose.Font = null;
            this.helpProvider.SetHelpKeyword(this.btnClose, null);
            this.helpProvider.SetHelpString(this.btnClose, null);
            this.btnClose.Image = global::SYBEVIO2._0.Properties.Resources.btnClose_active;
            this.btnClose.Name = "btnClose";
            this.helpProvider.SetShowHelp(this.btnClose, ((bool)(resources.GetObject("btnClose.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnClose, resources.GetString("btnClose.ToolTip"));
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOSDColor
            // 
            this.btnOSDColor.AccessibleDescription = null;
            this.btnOSDColor.AccessibleName = null;
            resources.ApplyResources(this.btnOSDColor, "btnOSDColor");
            this.btnOSDColor.BackColor = System.Drawing.Color.Transparent;
            this.btnOSDColor.BackgroundImage = null;
            this.errorProvider.SetError(this.btnOSDColor, resources.GetString("btnOSDColor.Error"));
            this.btnOSDColor.FlatAppearance.BorderSize = 0;
            this.btnOSDColor.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOSDColor.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOSDColor.Font = null;
            this.helpProvider.SetHelpKeyword(this.btnOSDColor, null);
            this.helpProvider.SetHelpString(this.btnOSDColor, null);
            this.btnOSDColor.Name = "btnOSDColor";
            this.helpProvider.SetShowHelp(this.btnOSDColor, ((bool)(resources.GetObject("btnOSDColor.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnOSDColor, resources.GetString("btnOSDColor.ToolTip"));
            this.btnOSDColor.UseVisualStyleBackColor = false;
            this.btnOSDColor.Click += new System.EventHandler(this.btnOSDColor_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.AccessibleDescription = null;
            this.btnBrowse.AccessibleName = null;
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.BackColor = System.Drawing.Color.Transparent;
            this.btnBrowse.BackgroundImage = null;
            this.errorProvider.SetError(this.btnBrowse, resources.GetString("btnBrowse.Error"));
            this.btnBrowse.FlatAppearance.BorderSize = 0;
            this.btnBrowse.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBrowse.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBrowse.Font = null;
            this.helpProvider.SetHelpKeyword(this.btnBrowse, null);
            this.helpProvider.SetHelpString(this.btnBrowse, null);
            this.btnBrowse.Name = "btnBrowse";
            this.helpProvider.SetShowHelp(this.btnBrowse, ((bool)(resources.GetObject("btnBrowse.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnBrowse, resources.GetString("btnBrowse.ToolTip"));
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.AccessibleDescription = null;
            this.btnPrint.AccessibleName = null;
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.BackColor = System.Drawing.Color.Transparent;
            this.btnPrint.BackgroundImage = null;
            this.errorProvider.SetError(this.btnPrint, resources.GetString("btnPrint.Error"));
            this.btnPrint.FlatAppearance.BorderSize = 0;
            this.btnPrint.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnPrint.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPrint.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPrint.Font = null;
            this.helpProvider.SetHelpKeyword(this.btnPrint, null);
            this.helpProvider.SetHelpString(this.btnPrint, null);
            this.btnPrint.Image = global::SYBEVIO2._0.Properties.Resources.btnPrint_active;
            this.btnPrint.Name = "btnPrint";
            this.helpProvider.SetShowHelp(this.btnPrint, ((bool)(resources.GetObject("btnPrint.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnPrint, resources.GetString("btnPrint.ToolTip"));
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // grpSelectArea
            // 
            this.grpSelectArea.AccessibleDescription = null;
            this.grpSelectArea.AccessibleName = null;
            resources.ApplyResources(this.grpSelectArea, "grpSelectArea");
            this.grpSelectArea.BackColor = System.Drawing.Color.Transparent;
            this.grpSelectArea.BackgroundImage = null;
            this.grpSelectArea.Controls.Add(this.btnOSDColor);
            this.grpSelectArea.Controls.Add(this.chkCameraName);
            this.grpSelectArea.Controls.Add(this.chkDateTime);
            this.errorProvider.SetError(this.grpSelectArea, resources.GetString("grpSelectArea.Error"));
            this.grpSelectArea.Font = null;
            this.helpProvider.SetHelpKeyword(this.grpSelectArea, null);
            this.helpProvider.SetHelpString(this.grpSelectArea, null);
            this.grpSelectArea.Name = "grpSelectArea";
            this.helpProvider.SetShowHelp(this.grpSelectArea, ((bool)(resources.GetObject("grpSelectArea.ShowHelp"))));
            this.grpSelectArea.TabStop = false;
            this.toolTip.SetToolTip(this.grpSelectArea, resources.GetString("grpSelectArea.ToolTip"));
            // 
            // chkCameraName
            // 
            this.chkCameraName.AccessibleDescription = null;
            this.chkCameraName.AccessibleName = null;
            resources.ApplyResources(this.chkCameraName, "chkCameraName");
            this.chkCameraName.BackgroundImage = null;
            this.errorProvider.SetError(this.chkCameraName, resources.GetString("chkCameraName.Error"));
            this.chkCameraName.Font = null;
            this.helpProvider.SetHelpKeyword(this.chkCameraName, null);
            this.helpProvider.SetHelpString(this.chkCameraName, null);
            this.chkCameraName.Name = "chkCameraName";
            this.helpProvider.SetShowHelp(this.chkCameraName, ((bool)(resources.GetObject("chkCameraName.ShowHelp"))));
            this.toolTip.SetToolTip(this.chkCameraName, resources.GetString("chkCameraName.ToolTip"));
            this.chkCameraName.UseVisualStyleBackColor = true;
            this.chkCameraName.CheckedChanged += new System.EventHandler(this.chkCameraName_CheckedChanged);
            // 
            // chkDateTime
            // 
            this.chkDateTime.AccessibleDescription = null;
            this.chkDateTime.AccessibleName = null;
            resources.ApplyResources(this.chkDateTime, "chkDateTime");
            this.chkDateTime.BackgroundImage = null;
            this.errorProvider.SetError(this.chkDateTime, resources.GetString("chkDateTime.Error"));
            this.chkDateTime.Font = null;
            this.helpProvider.SetHelpKeyword(this.chkDateTime, null);
            this.helpProvider.SetHelpString(this.chkDateTime, null);
            this.chkDateTime.Name = "chkDateTime";
            this.helpProvider.SetShowHelp(this.chkDateTime, ((bool)(resources.GetObject("chkDateTime.ShowHelp"))));
            this.toolTip.SetToolTip(this.chkDateTime, resources.GetString("chkDateTime.ToolTip"));
            this.chkDateTime.UseVisualStyleBackColor = true;
            this.chkDateTime.CheckedChanged += new System.EventHandler(this.chkDateTime_CheckedChanged);
            // 
            // txtSanpshotURL
            // 
            this.txtSanpshotURL.AccessibleDescription = null;
            this.txtSanpshotURL.AccessibleName = null;
            resources.ApplyResources(this.txtSanpshotURL, "txtSanpshotURL");
            this.txtSanpshotURL.BackgroundImage = null;
            this.errorProvider.SetError(this.txtSanpshotURL, resources.GetString("txtSanpshotURL.Error"));
            this.txtSanpshotURL.Font = null;
            this.helpProvider.SetHelpKeyword(this.txtSanpshotURL, null);
            this.helpProvider.SetHelpString(this.txtSanpshotURL, null);
            this.txtSanpshotURL.Name = "txtSanpshotURL";
            this.txtSanpshotURL.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.txtSanpshotURL, ((bool)(resources.GetObject("txtSanpshotURL.ShowHelp"))));
            this.txtSanpshotURL.TabStop = false;
            this.toolTip.SetToolTip(this.txtSanpshotURL, resources.GetString("txtSanpshotURL.ToolTip"));
            // 
            // picVideo
            // 
            this.picVideo.AccessibleDescription = null;
            this.picVideo.AccessibleName = null;
            resources.ApplyResources(this.picVideo, "picVideo");
            this.picVideo.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.picVideo.BackgroundImage = null;
            this.errorProvider.SetError(this.picVideo, resources.GetString("picVideo.Error"));
            this.picVideo.Font = null;
            this.helpProvider.SetHelpKeyword(this.picVideo, null);
            this.helpProvider.SetHelpString(this.picVideo, null);
            this.picVideo.ImageLocation = null;
            this.picVideo.Name = "picVideo";
            this.helpProvider.SetShowHelp(this.picVideo, ((bool)(resources.GetObject("picVideo.ShowHelp"))));
            this.picVideo.TabStop = false;
            this.toolTip.SetToolTip(this.picVideo, resources.GetString("picVideo.ToolTip"));
            // 
            // rdoOriginalSize
            // 
            this.rdoOriginalSize.AccessibleDescription = null;
            this.rdoOriginalSize.AccessibleName = null;
            resources.ApplyResources(this.rdoOriginalSize, "rdoOriginalSize");
            this.rdoOriginalSize.BackgroundImage = null;
            this.errorProvider.SetError(this.rdoOriginalSize, resources.GetString("rdoOriginalSize.Error"));
            this.rdoOriginalSize.Font = null;
            this.helpProvider.SetHelpKeyword(this.rdoOriginalSize, null);
            this.helpProvider.SetHelpString(this.rdoOriginalSize, null);
            this.rdoOriginalSize.Name = "rdoOriginalSize";
            this.helpProvider.SetShowHelp(this.rdoOriginalSize, ((bool)(resources.GetObject("rdoOriginalSize.ShowHelp"))));
            this.rdoOriginalSize.TabStop = true;
            this.toolTip.SetToolTip(this.rdoOriginalSize, resources.GetString("rdoOriginalSize.ToolTip"));
            this.rdoOriginalSize.UseVisualStyleBackColor = true;
            // 
            // rdoFitPage
            // 
            this.rdoFitPage.AccessibleDescription = null;
            this.rdoFitPage.AccessibleName = null;
            resources.ApplyResources(this.rdoFitPage, "rdoFitPage");
            this.rdoFitPage.BackgroundImage = null;
            this.rdoFitPage.Checked = true;
            this.errorProvider.SetError(this.rdoFitPage, resources.GetString("rdoFitPage.Error"));
            this.rdoFitPage.Font = null;
            this.helpProvider.SetHelpKeyword(this.rdoFitPage, null);
            this.helpProvider.SetHelpString(this.rdoFitPage, null);
            this.rdoFitPage.Name = "rdoFitPage";
            this.helpProvider.SetShowHelp(this.rdoFitPage, ((bool)(resources.GetObject("rdoFitPage.ShowHelp"))));
            this.rdoFitPage.TabStop = true;
            this.toolTip.SetToolTip(this.rdoFitPage, resources.GetString("rdoFitPage.ToolTip"));
            this.rdoFitPage.UseVisualStyleBackColor = true;
            // 
            // grpPrint
            // 
            this.grpPrint.AccessibleDescription = null;
            this.grpPrint.AccessibleName = null;
            resources.ApplyResources(this.grpPrint, "grpPrint");
            this.grpPrint.BackColor = System.Drawing.Color.Transparent;
            this.grpPrint.BackgroundImage = null;
            this.grpPrint.Controls.Add(this.grpOrientation);
            this.grpPrint.Controls.Add(this.rdoOriginalSize);
            this.grpPrint.Controls.Add(this.rdoFitPage);
            this.grpPrint.Controls.Add(this.grpImage);
            this.errorProvider.SetError(this.grpPrint, resources.GetString("grpPrint.Error"));
            this.grpPrint.Font = null;
            this.helpProvider.SetHelpKeyword(this.grpPrint, null);
            this.helpProvider.SetHelpString(this.grpPrint, null);
            this.grpPrint.Name = "grpPrint";
            this.helpProvider.SetShowHelp(this.grpPrint, ((bool)(resources.GetObject("grpPrint.ShowHelp"))));
            this.grpPrint.TabStop = false;
            this.toolTip.SetToolTip(this.grpPrint, resources.GetString("grpPrint.ToolTip"));
            // 
            // grpOrientation
            // 
            this.grpOrientation.AccessibleDescription = null;
            this.grpOrientation.AccessibleName = null;
            resources.ApplyResources(this.grpOrientation, "grpOrientation");
            this.grpOrientation.BackgroundImage = null;
            this.grpOrientation.Controls.Add(this.rdoLandscape);
            this.grpOrientation.Controls.Add(this.rdoPortrait);
            this.errorProvider.SetError(this.grpOrientation, resources.GetString("grpOrientation.Error"));
            this.grpOrientation.Font = null;
            this.helpProvider.SetHelpKeyword(this.grpOrientation, null);
            this.helpProvider.SetHelpString(this.grpOrientation, null);
            this.grpOrientation.Name = "grpOrientation";
            this.helpProvider.SetShowHelp(this.grpOrientation, ((bool)(resources.GetObject("grpOrientation.ShowHelp"))));
            this.grpOrientation.TabStop = false;
            this.toolTip.SetToolTip(this.grpOrientation, resources.GetString("grpOrientation.ToolTip"));
            // 
            // rdoLandscape
            // 
            this.rdoLandscape.AccessibleDescription = null;
            this.rdoLandscape.AccessibleName = null;
            resources.ApplyResources(this.rdoLandscape, "rdoLandscape");
            this.rdoLandscape.BackgroundImage = null;
            this.errorProvider.SetError(this.rdoLandscape, resources.GetString("rdoLandscape.Error"));
            this.rdoLandscape.Font = null;
            this.helpProvider.SetHelpKeyword(this.rdoLandscape, null);
            this.helpProvider.SetHelpString(this.rdoLandscape, null);
            this.rdoLandscape.Name = "rdoLandscape";
            this.helpProvider.SetShowHelp(this.rdoLandscape, ((bool)(resources.GetObject("rdoLandscape.ShowHelp"))));
            this.toolTip.SetToolTip(this.rdoLandscape, resources.GetString("rdoLandscape.ToolTip"));
            this.rdoLandscape.UseVisualStyleBackColor = true;
            // 
            // rdoPortrait
            // 
            this.rdoPortrait.AccessibleDescription = null;
            this.rdoPortrait.AccessibleName = null;
            resources.ApplyResources(this.rdoPortrait, "rdoPortrait");
            this.rdoPortrait.BackgroundImage = null;
            this.rdoPortrait.Checked = true;
            this.errorProvider.SetError(this.rdoPortrait, resources.GetString("rdoPortrait.Error"));
            this.rdoPortrait.Font = null;
            this.helpProvider.SetHelpKeyword(this.rdoPortrait, null);
            this.helpProvider.SetHelpString(this.rdoPortrait, null);
            this.rdoPortrait.Name = "rdoPortrait";
            this.helpProvider.SetShowHelp(this.rdoPortrait, ((bool)(resources.GetObject("rdoPortrait.ShowHelp"))));
            this.rdoPortrait.TabStop = true;
            this.toolTip.SetToolTip(this.rdoPortrait, resources.GetString("rdoPortrait.ToolTip"));
            this.rdoPortrait.UseVisualStyleBackColor = true;
            // 
            // grpImage
            // 
            this.grpImage.AccessibleDescription = null;
            this.grpImage.AccessibleName = null;
            resources.ApplyResources(this.grpImage, "grpImage");
            this.grpImage.BackgroundImage = null;
            this.grpImage.Controls.Add(this.rdoCentered);
            this.grpImage.Controls.Add(this.rdoTop);
            this.errorProvider.SetError(this.grpImage, resources.GetString("grpImage.Error"));
            this.grpImage.Font = null;
            this.helpProvider.SetHelpKeyword(this.grpImage, null);
            this.helpProvider.SetHelpString(this.grpImage, null);
            this.grpImage.Name = "grpImage";
            this.helpProvider.SetShowHelp(this.grpImage, ((bool)(resources.GetObject("grpImage.ShowHelp"))));
            this.grpImage.TabStop = false;
            this.toolTip.SetToolTip(this.grpImage, resources.GetString("grpImage.ToolTip"));
            // 
            // rdoCentered
            // 
            this.rdoCentered.AccessibleDescription = null;
            this.rdoCentered.AccessibleName = null;
            resources.ApplyResources(this.rdoCentered, "rdoCentered");
            this.rdoCentered.BackgroundImage = null;
            this.errorProvider.SetError(this.rdoCentered, resources.GetString("rdoCentered.Error"));
            this.rdoCentered.Font = null;
            this.helpProvider.SetHelpKeyword(this.rdoCentered, null);
            this.helpProvider.SetHelpString(this.rdoCentered, null);
            this.rdoCentered.Name = "rdoCentered";
            this.helpProvider.SetShowHelp(this.rdoCentered, ((bool)(resources.GetObject("rdoCentered.ShowHelp"))));
            this.rdoCentered.TabStop = true;
            this.toolTip.SetToolTip(this.rdoCentered, resources.GetString("rdoCentered.ToolTip"));
            this.rdoCentered.UseVisualStyleBackColor = true;
            // 
            // rdoTop
            // 
            this.rdoTop.AccessibleDescription = null;
            this.rdoTop.AccessibleName = null;
            resources.ApplyResources(this.rdoTop, "rdoTop");
            this.rdoTop.BackgroundImage = null;
            this.rdoTop.Checked = true;
            this.errorProvider.SetError(this.rdoTop, resources.GetString("rdoTop.Error"));
            this.rdoTop.Font = null;
            this.helpProvider.SetHelpKeyword(this.rdoTop, null);
            this.helpProvider.SetHelpString(this.rdoTop, null);
            this.rdoTop.Name = "rdoTop";
            this.helpProvider.SetShowHelp(this.rdoTop, ((bool)(resources.GetObject("rdoTop.ShowHelp"))));
            this.rdoTop.TabStop = true;
            this.toolTip.SetToolTip(this.rdoTop, resources.GetString("rdoTop.ToolTip"));
            this.rdoTop.UseVisualStyleBackColor = true;
            // 
            // chkPrint
            // 
            this.chkPrint.AccessibleDescription = null;
            this.chkPrint.AccessibleName = null;
            resources.ApplyResources(this.chkPrint, "chkPrint");
            this.chkPrint.BackColor = System.Drawing.Color.Transparent;
            this.chkPrint.BackgroundImage = null;
            this.errorProvider.SetError(this.chkPrint, resources.GetString("chkPrint.Error"));
            this.chkPrint.Font = null;
            this.helpProvider.SetHelpKeyword(this.chkPrint, null);
            this.helpProvider.SetHelpString(this.chkPrint, null);
            this.chkPrint.Name = "chkPrint";
            this.helpProvider.SetShowHelp(this.chkPrint, ((bool)(resources.GetObject("chkPrint.ShowHelp"))));
            this.toolTip.SetToolTip(this.chkPrint, resources.GetString("chkPrint.ToolTip"));
            this.chkPrint.UseVisualStyleBackColor = false;
            this.chkPrint.CheckedChanged += new System.EventHandler(this.chkPrint_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.label1.Font = null;
            this.helpProvider.SetHelpKeyword(this.label1, null);
            this.helpProvider.SetHelpString(this.label1, null);
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // txtFileName
            // 
            this.txtFileName.AccessibleDescription = null;
            this.txtFileName.AccessibleName = null;
            resources.ApplyResources(this.txtFileName, "txtFileName");
            this.txtFileName.BackgroundImage = null;
            this.errorProvider.SetError(this.txtFileName, resources.GetString("txtFileName.Error"));
            this.txtFileName.Font = null;
            this.helpProvider.SetHelpKeyword(this.txtFileName, null);
            this.helpProvider.SetHelpString(this.txtFileName, null);
            this.txtFileName.Name = "txtFileName";
            this.helpProvider.SetShowHelp(this.txtFileName, ((bool)(resources.GetObject("txtFileName.ShowHelp"))));
            this.toolTip.SetToolTip(this.txtFileName, resources.GetString("txtFileName.ToolTip"));
            // 
            // colorDialog
            // 
            this.colorDialog.Color = System.Drawing.Color.White;
            this.colorDialog.SolidColorOnly = true;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // helpProvider
            // 
            this.helpProvider.HelpNamespace = null;
            // 
            // folderBrowserDialog
            // 
            resources.ApplyResources(this.folderBrowserDialog, "folderBrowserDialog");
            // 
            // frmSnapshot
            // 
            this.AcceptButton = this.btnSave;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = this.TransparencyKey;
            this.BackgroundImage = global::SYBEVIO2._0.Properties.Resources.BG_S;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.grpPrint);
            this.Controls.Add(this.txtSanpshotURL);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.grpSelectArea);
            this.Controls.Add(this.picVideo);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblSaveURL);
            this.Controls.Add(this.chkPrint);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.helpProvider.SetHelpKeyword(this, null);
            this.helpProvider.SetHelpString(this, null);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSnapshot";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.frmSnapshot_Load);
            this.grpSelectArea.ResumeLayout(false);
            this.grpSelectArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picVideo)).EndInit();
            this.grpPrint.ResumeLayout(false);
            this.grpPrint.PerformLayout();
            this.grpOrientation.ResumeLayout(false);
            this.grpOrientation.PerformLayout();
            this.grpImage.ResumeLayout(false);
            this.grpImage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblSaveURL;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.PictureBox picVideo;
        private System.Windows.Forms.GroupBox grpSelectArea;
        private System.Windows.Forms.CheckBox chkCameraName;
        private System.Windows.Forms.CheckBox chkDateTime;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.TextBox txtSanpshotURL;
        private System.Windows.Forms.CheckBox chkPrint;
        private System.Windows.Forms.GroupBox grpPrint;
        private System.Windows.Forms.RadioButton rdoOriginalSize;
        private System.Windows.Forms.RadioButton rdoFitPage;
        private System.Windows.Forms.GroupBox grpImage;
        private System.Windows.Forms.RadioButton rdoCentered;
        private System.Windows.Forms.RadioButton rdoTop;
        private System.Windows.Forms.GroupBox grpOrientation;
        private System.Windows.Forms.RadioButton rdoLandscape;
        private System.Windows.Forms.RadioButton rdoPortrait;
        private usrButton btnSave;
        private usrButton btnClose;
        private usrButton btnOSDColor;
        private usrButton btnBrowse;
        private usrButton btnPrint;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.Label label1;
    }
}
