namespace SYBEVIO2._0
{
    partial class usrMD_S
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public VideoControl.Player playerVideoMQ;
        private System.Windows.Forms.Label lblFrequencyText;
        private System.Windows.Forms.Label lblSensitivityText;
        private System.Windows.Forms.Label lblFrequency;
        private System.Windows.Forms.Label lblSensitivity;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.ToolTip toolTip;
        private UniScrollBar.hBar trkSensitivity;
        private UniScrollBar.hBar trkFrequency;
        private usrButton btnOK;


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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(usrMD_S));
            this.lblFrequencyText = new System.Windows.Forms.Label();
            this.lblSensitivityText = new System.Windows.Forms.Label();
            this.playerVideoMQ = new VideoControl.Player();
            this.lblFrequency = new System.Windows.Forms.Label();
            this.lblSensitivity = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnOK = new usrButton();
            this.trkSensitivity = new UniScrollBar.hBar();
            this.trkFrequency = new UniScrollBar.hBar();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFrequencyText
            // 
            resources.ApplyResources(this.lblFrequencyText, "lblFrequencyText");
            this.lblFrequencyText.Name = "lblFrequencyText";
            this.helpProvider.SetShowHelp(this.lblFrequencyText, ((bool)(resources.GetObject("lblFrequencyText.ShowHelp"))));
            // 
            // lblSensitivityText
            // 
            resources.ApplyResources(this.lblSensitivityText, "lblSensitivityText");
            this.lblSensitivityText.Name = "lblSensitivityText";
            this.helpProvider.SetShowHelp(this.lblSensitivityText, ((bool)(resources.GetObject("lblSensitivityText.ShowHelp"))));
            // 
            // playerVideoMQ
            // 
            this.playerVideoMQ.AlarmStatus = ((short)(1));
            this.playerVideoMQ.AllowConfig = false;
            this.playerVideoMQ.AllowDrag = false;
            this.playerVideoMQ.AllowGetPTZMode = false;
            this.playerVideoMQ.AllowSetQuality = false;
            this.playerVideoMQ.AudioEnabled = false;
            this.playerVideoMQ.AudioOn = false;
            this.playerVideoMQ.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.playerVideoMQ.BackColor = System.Drawing.Color.Black;
            this.playerVideoMQ.BorderColor = System.Drawing.Color.Black;
            this.playerVideoMQ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.playerVideoMQ.BorderWitdth = 0;
            this.playerVideoMQ.Brightness = ((short)(128));
            this.playerVideoMQ.CameraName = "Camera Name";
            this.playerVideoMQ.CameraStatus = ((short)(1));
            this.playerVideoMQ.Compression = ((short)(3));
            this.playerVideoMQ.Contrast = ((short)(71));
            this.playerVideoMQ.Decode = true;
            this.playerVideoMQ.DisplayCameraName = false;
            this.playerVideoMQ.DisplayConnectTime = false;
            this.playerVideoMQ.DisplayLogo = false;
            this.playerVideoMQ.DisplayRecordTime = false;
            this.playerVideoMQ.EnableMotion = false;
            resources.ApplyResources(this.playerVideoMQ, "playerVideoMQ");
            this.playerVideoMQ.Hue = ((short)(0));
            this.playerVideoMQ.IsFocus = false;
            this.playerVideoMQ.IsLocal = true;
            this.playerVideoMQ.LocalPath = "";
            this.playerVideoMQ.LogonPort = 8000;
            this.playerVideoMQ.LogonServer = "127.0.0.1";
            this.playerVideoMQ.Name = "playerVideoMQ";
            this.playerVideoMQ.Pause = false;
            this.playerVideoMQ.Play = false;
            this.playerVideoMQ.RotationChannelNo = 0;
            this.playerVideoMQ.RotationDataOID = 0;
            this.playerVideoMQ.Saturation = ((short)(64));
            this.playerVideoMQ.ShowBorder = false;
            this.helpProvider.SetShowHelp(this.playerVideoMQ, ((bool)(resources.GetObject("playerVideoMQ.ShowHelp"))));
            this.playerVideoMQ.ShowTools = false;
            this.playerVideoMQ.ToolsBackColor = System.Drawing.SystemColors.Control;
            this.playerVideoMQ.ToolsBackgroundImage = null;
            this.playerVideoMQ.OnMotionClicked += new VideoControl.Player.MotionClickedHandler(this.playerVideoMQ_OnMotionClicked);
            // 
            // lblFrequency
            // 
            resources.ApplyResources(this.lblFrequency, "lblFrequency");
            this.lblFrequency.Name = "lblFrequency";
            this.helpProvider.SetShowHelp(this.lblFrequency, ((bool)(resources.GetObject("lblFrequency.ShowHelp"))));
            // 
            // lblSensitivity
            // 
            resources.ApplyResources(this.lblSensitivity, "lblSensitivity");
            this.lblSensitivity.Name = "lblSensitivity";
            this.helpProvider.SetShowHelp(this.lblSensitivity, ((bool)(resources.GetObject("lblSensitivity.ShowHelp"))));
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOK.Image = global::SYBEVIO2._0.Properties.Resources.btnOK_active;
            this.btnOK.Name = "btnOK";
            this.helpProvider.SetShowHelp(this.btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnOK, resources.GetString("btnOK.ToolTip"));
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // trkSensitivity
            // 
            this.trkSensitivity.AllowValue = null;
            this.trkSensitivity.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.trkSensitivity, "trkSensitivity");
            this.trkSensitivity.barImage = global::SYBEVIO2._0.Properties.Resources.draw_bar;
            this.trkSensitivity.cueIn = 0;
            this.trkSensitivity.cueInImage = null;
            this.trkSensitivity.cueInVisible = false;
            this.trkSensitivity.cueOut = 100;
            this.trkSensitivity.cueOutImage = null;
            this.trkSensitivity.cueOutVisible = false;
            this.trkSensitivity.cursorImage = global::SYBEVIO2._0.Properties.Resources.draw_bar_ball;
            this.trkSensitivity.Max = 100;
            this.trkSensitivity.Min = 0;
            this.trkSensitivity.Name = "trkSensitivity";
            this.helpProvider.SetShowHelp(this.trkSensitivity, ((bool)(resources.GetObject("trkSensitivity.ShowHelp"))));
            this.trkSensitivity.Step = 1;
            this.trkSensitivity.value = 0;
            this.trkSensitivity.valChange += new UniScrollBar.hBar.valChangeEventHandler(this.trkSensitivity_valChange);
            // 
            // trkFrequency
            // 
            this.trkFrequency.AllowValue = null;
            this.trkFrequency.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.trkFrequency, "trkFrequency");
            this.trkFrequency.barImage = global::SYBEVIO2._0.Properties.Resources.draw_bar;
            this.trkFrequency.cueIn = 0;
            this.trkFrequency.cueInImage = null;
            this.trkFrequency.cueInVisible = false;
            this.trkFrequency.cueOut = 100;
            this.trkFrequency.cueOutImage = null;
            this.trkFrequency.cueOutVisible = false;
            this.trkFrequency.cursorImage = global::SYBEVIO2._0.Properties.Resources.draw_bar_ball;
            this.trkFrequency.Max = 100;
            this.trkFrequency.Min = 0;
            this.trkFrequency.Name = "trkFrequency";
            this.helpProvider.SetShowHelp(this.trkFrequency, ((bool)(resources.GetObject("trkFrequency.ShowHelp"))));
            this.trkFrequency.Step = 1;
            this.trkFrequency.value = 0;
            this.trkFrequency.valChange += new UniScrollBar.hBar.valChangeEventHandler(this.trkFrequency_valChange);
            // 
            // usrMD_S
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.trkFrequency);
            this.Controls.Add(this.trkSensitivity);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblFrequencyText);
            this.Controls.Add(this.lblSensitivityText);
            this.Controls.Add(this.playerVideoMQ);
            this.Controls.Add(this.lblFrequency);
            this.Controls.Add(this.lblSensitivity);
            resources.ApplyResources(this, "$this");
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "usrMD_S";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.usrMD_S_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
