namespace SYBEVIO2._0
{
    partial class usrMapConfig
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(usrMapConfig));
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.Map = new global::UniMap.Control();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.btnUpload = new usrButton();
            this.btnRemoveMap = new usrButton();
            this.btnAddMap = new usrButton();
            this.btnAddDevice = new usrButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // Map
            // 
            this.Map.AllowDropImage = true;
            this.Map.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.Map.BackColor = System.Drawing.Color.Transparent;
            this.Map.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Map.CausesValidation = false;
            this.Map.DevicePictureHeight = 30;
            this.Map.DevicePictureWidth = 30;
            this.Map.DIPictureHeight = 20;
            this.Map.DIPictureWidth = 20;
            resources.ApplyResources(this.Map, "Map");
            this.Map.DOPictureHeight = 20;
            this.Map.DOPictureWidth = 20;
            this.Map.IsLocal = false;
            this.Map.Name = "Map";
            this.Map.RemoteServer = "127.0.0.1";
            this.helpProvider.SetShowHelp(this.Map, ((bool)(resources.GetObject("Map.ShowHelp"))));
            this.Map.ShowToolBar = true;
            this.Map.OnLinkDevice += new global::UniMap.Control.AfterClickedHandler(this.Map_OnLinkDevice);
            this.Map.AfterClicked += new global::UniMap.Control.AfterClickedHandler(this.Map_AfterClicked);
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
            // usrMapConfig
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.Map);
            this.Controls.Add(this.btnUpload);
            this.Controls.Add(this.btnRemoveMap);
            this.Controls.Add(this.btnAddMap);
            this.Controls.Add(this.btnAddDevice);
            resources.ApplyResources(this, "$this");
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "usrMapConfig";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.ToolTip toolTip;
        private global::UniMap.Control Map;
        private usrButton btnUpload;
        private usrButton btnRemoveMap;
        private usrButton btnAddMap;
        private usrButton btnAddDevice;
    }
}
