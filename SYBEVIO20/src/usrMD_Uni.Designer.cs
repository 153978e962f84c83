using UniBasic;

namespace SYBEVIO2._0
{
	partial class usrMD_Uni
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(usrMD_Uni));
			this.lblFrequencyText = new System.Windows.Forms.Label();
			this.lblSensitivityText = new System.Windows.Forms.Label();
			this.lblFrequency = new System.Windows.Forms.Label();
			this.lblSensitivity = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.btnNew = new usrButton();
			this.btnOK = new usrButton();
			this.lblTryAction = new System.Windows.Forms.Label();
			this.lblTryNum = new System.Windows.Forms.Label();
			this.vLine1 = new UniLine.vLine();
			this.panel1 = new System.Windows.Forms.Panel();
			this.axWisViewer1 = new AxWISVIEWERLib.AxWisViewer();
			this.trkSensitivity = new UniScrollBar.hBar();
			this.trkFrequency = new UniScrollBar.hBar();
			this.prgMDStatus = new UniProgress.imgProgress();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.timGetData = new System.Windows.Forms.Timer(this.components);
			this.timSetData = new System.Windows.Forms.Timer(this.components);
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.axWisViewer1)).BeginInit();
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
			// btnNew
			// 
			resources.ApplyResources(this.btnNew, "btnNew");
			this.btnNew.FlatAppearance.BorderSize = 0;
			this.btnNew.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
			this.btnNew.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnNew.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnNew.Image = global::SYBEVIO2._0.Properties.Resources.btnNew_active;
			this.btnNew.Name = "btnNew";
			this.helpProvider.SetShowHelp(this.btnNew, ((bool)(resources.GetObject("btnNew.ShowHelp"))));
			this.btnNew.Tag = "0";
			this.toolTip.SetToolTip(this.btnNew, resources.GetString("btnNew.ToolTip"));
			this.btnNew.UseVisualStyleBackColor = true;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.Transparent;
			this.btnOK.BackgroundImage = global::SYBEVIO2._0.Properties.Resources.btnOK_active;
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.FlatAppearance.BorderSize = 0;
			this.btnOK.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
			this.btnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnOK.Name = "btnOK";
			this.helpProvider.SetShowHelp(this.btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp"))));
			this.toolTip.SetToolTip(this.btnOK, resources.GetString("btnOK.ToolTip"));
			this.btnOK.UseVisualStyleBackColor = false;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// lblTryAction
			// 
			resources.ApplyResources(this.lblTryAction, "lblTryAction");
			this.lblTryAction.Name = "lblTryAction";
			this.helpProvider.SetShowHelp(this.lblTryAction, ((bool)(resources.GetObject("lblTryAction.ShowHelp"))));
			// 
			// lblTryNum
			// 
			resources.ApplyResources(this.lblTryNum, "lblTryNum");
			this.lblTryNum.Name = "lblTryNum";
			this.helpProvider.SetShowHelp(this.lblTryNum, ((bool)(resources.GetObject("lblTryNum.ShowHelp"))));
			// 
			// vLine1
			// 
			resources.ApplyResources(this.vLine1, "vLine1");
			this.vLine1.Name = "vLine1";
			this.helpProvider.SetShowHelp(this.vLine1, ((bool)(resources.GetObject("vLine1.ShowHelp"))));
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.axWisViewer1);
			this.panel1.Name = "panel1";
			this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
			// 
			// axWisViewer1
			// 
			resources.ApplyResources(this.axWisViewer1, "axWisViewer1");
			this.axWisViewer1.Name = "axWisViewer1";
			this.axWisViewer1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWisViewer1.OcxState")));
			this.helpProvider.SetShowHelp(this.axWisViewer1, ((bool)(resources.GetObject("axWisViewer1.ShowHelp"))));
			this.axWisViewer1.MDClick += new AxWISVIEWERLib._DWisViewerEvents_MDClickEventHandler(this.axWisViewer1_MDClick);
			// 
			// trkSensitivity
			// 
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
			this.trkSensitivity.value = 0;
			this.trkSensitivity.valChange += new UniScrollBar.hBar.valChangeEventHandler(this.trkSensitivity_valChange);
			// 
			// trkFrequency
			// 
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
			this.trkFrequency.value = 0;
			this.trkFrequency.valChange += new UniScrollBar.hBar.valChangeEventHandler(this.trkFrequency_valChange);
			// 
			// prgMDStatus
			// 
			this.prgMDStatus.FullBar = global::SYBEVIO2._0.Properties.Resources.fullbar;
			resources.ApplyResources(this.prgMDStatus, "prgMDStatus");
			this.prgMDStatus.Max = 100;
			this.prgMDStatus.Min = 0;
			this.prgMDStatus.Name = "prgMDStatus";
			this.prgMDStatus.NullBar = global::SYBEVIO2._0.Properties.Resources.nullbar;
			this.helpProvider.SetShowHelp(this.prgMDStatus, ((bool)(resources.GetObject("prgMDStatus.ShowHelp"))));
			this.prgMDStatus.value = 0;
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// timGetData
			// 
			this.timGetData.Interval = 1000;
			this.timGetData.Tick += new System.EventHandler(this.timGetData_Tick);
			// 
			// timSetData
			// 
			this.timSetData.Interval = 1000;
			this.timSetData.Tick += new System.EventHandler(this.timSetData_Tick);
			// 
			// usrMD_Uni
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.lblTryNum);
			this.Controls.Add(this.lblTryAction);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.vLine1);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.trkFrequency);
			this.Controls.Add(this.trkSensitivity);
			this.Controls.Add(this.prgMDStatus);
			this.Controls.Add(this.lblFrequencyText);
			this.Controls.Add(this.lblSensitivityText);
			this.Controls.Add(this.lblFrequency);
			this.Controls.Add(this.lblSensitivity);
			this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.Name = "usrMD_Uni";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			resources.ApplyResources(this, "$this");
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.axWisViewer1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label lblFrequencyText;
		private System.Windows.Forms.Label lblSensitivityText;
		private System.Windows.Forms.Label lblFrequency;
		private System.Windows.Forms.Label lblSensitivity;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.HelpProvider helpProvider;
		private UniProgress.imgProgress prgMDStatus;
		private UniScrollBar.hBar trkSensitivity;
		private UniScrollBar.hBar trkFrequency;
		private UniLine.vLine vLine1;
		private System.Windows.Forms.Panel panel1;
		private AxWISVIEWERLib.AxWisViewer axWisViewer1;
		private System.Windows.Forms.Timer timGetData;
		private System.Windows.Forms.Timer timSetData;
		private System.Windows.Forms.Label lblTryNum;
		private System.Windows.Forms.Label lblTryAction;
		private usrButton btnNew;
		private usrButton btnOK;
	}
}
