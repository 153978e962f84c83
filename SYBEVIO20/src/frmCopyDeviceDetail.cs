/*
 * Copies one camera's recording setup onto another camera chosen from a region tree. The source is
 * either a fixed DeviceDetail with the combo box locked, or a list of cameras built from region
 * device lists where the combo selection sets deviceDetail through hashDeviceDetail. On Load the
 * tree is generated once and the source camera is removed from it. Selecting a Video node stores
 * treeNode and enables OK. OK loads the parent region and runs Copyto, which overwrites holidays,
 * schedule periods, video parameters and alarm rules on the target and then notifies through
 * uniMap.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using UniBasic;
using TelvanorDB;
namespace SYBEVIO2._0
{
	/// <summary>
	/// Summary description for frmCopyDeviceDetail.
	/// </summary>
    public class frmCopyDeviceDetail : UniBasic.frmBasic
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Maps a combo box index to the DeviceDetail listed at that index; filled only by Init.
        /// </summary>
        private System.Collections.Hashtable hashDeviceDetail = new System.Collections.Hashtable();
        /// <summary>
        /// Source camera for the copy, set by the first overloaded constructor or by the combo
        /// selection; Detail_MapLoad and Copyto read its OID, and Copyto assumes it is not null.
        /// </summary>
        private DeviceDetail deviceDetail;
        private System.Windows.Forms.GroupBox grpCopyTo;
        private System.Windows.Forms.ComboBox cDeviceName;
        private System.Windows.Forms.Label lblDesDevice;
        private System.Windows.Forms.Label lblSourceDevice;
        /// <summary>
        /// Target camera node: its Tag holds the target DeviceDetail OID and its parent's Tag holds
        /// the region OID.
        /// </summary>
        private System.Windows.Forms.TreeNode treeNode;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.HelpProvider helpProvider;
        /// <summary>
        /// Map passed in by the caller and used only to send the schedule update notice; it is
        /// separate from trvRegionDetail, the tree shown on this form.
        /// </summary>
        private uniTree.Map uniMap;
        /// <summary>
        /// Tree created in InitializeComponent; its selection picks the copy target.
        /// </summary>
        private uniTree.Map trvRegionDetail;

        /// <summary>
        /// Region of the target camera, filled in only by btnOK_Click.
        /// </summary>
        public TelvanorDB.Region oRegion;

        private usrButton btnCancel;
        private usrButton btnOK;

        /// <summary>
        /// Leaves deviceDetail null and hashDeviceDetail empty, so Load removes no camera from the
        /// tree and Copyto cannot run.
        /// </summary>
        public frmCopyDeviceDetail()
		{
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
		}

        /// <summary>
        /// Single-source mode: the combo lists only the source camera and is disabled, so
        /// hashDeviceDetail is never filled here.
        /// </summary>
        public frmCopyDeviceDetail(TelvanorDB.DeviceDetail oDeviceDetail, uniTree.Map uniMap)
        {
            InitializeComponent();

            // OK stays off until trvRegionDetail_AfterSelect sees a Video node.
            this.btnOK.Enabled = false;
            this.cDeviceName.Enabled = false;
            this.cDeviceName.Items.Clear();
            this.cDeviceName.Items.Add(oDeviceDetail.DeviceName);
            this.cDeviceName.Text = oDeviceDetail.DeviceName;
            this.deviceDetail = oDeviceDetail;
            this.uniMap = uniMap;
        }

        /// <summary>
        /// Every value in the hashtable must be a RegionDeviceList, since Init casts each one in
        /// its foreach.
        /// </summary>
        public frmCopyDeviceDetail(Hashtable hashTable, uniTree.Map uniMap)
        {
            InitializeComponent();

            // OK stays off until a Video node is picked, as in the other constructor.
            this.btnOK.Enabled = false;
            Init(hashTable);
            // The first camera is the source until another is chosen (Load reads deviceDetail).
            if (this.cDeviceName.Items.Count > 0)
                this.cDeviceName.SelectedIndex = 0;
            this.uniMap = uniMap;
        }

        /// <summary>
        /// Must run only once per form: it clears the combo, so its indexes restart at 0, and
        /// Hashtable.Add would throw on the repeated keys.
        /// </summary>
        private void Init(Hashtable hash)
        {
            this.cDeviceName.Items.Clear();
            // Hashtable enumeration order is unspecified, so the combo order follows the hashtable
            // and not any region order.
            foreach (RegionDeviceList wrl in hash.Values)
            {
                for (int i = 0; i < wrl.Count; i++)
                {
                    // Loads a full DeviceDetail for each list entry from its DeviceDetailOID.
                    DeviceDetail wdd = new DeviceDetail(wrl.Item(i).DeviceDetailOID);
                    // The key is the index Items.Add returns, so it matches SelectedIndex; cameras
                    // with the same name still get separate entries.
                    int index = this.cDeviceName.Items.Add(wdd.DeviceName);
                    hashDeviceDetail.Add(index, wdd);
                }
            }
        }

        /// <summary>
        /// Removes the source camera from the target tree so it cannot be copied onto itself,
        /// stopping at the first top-level node where it is found. Reads deviceDetail.OID; when no
        /// source is set yet, nothing is removed.
        /// </summary>
        private void Detail_MapLoad()
        {
            // The tree is regenerated here with menu, picture box and video turned off.
            trvRegionDetail.ShowMenu = false;
            trvRegionDetail.ShowPictureBox = false;
            trvRegionDetail.ShowVideo = false;
			trvRegionDetail.GenRegionTree();

            // Searches one top-level node at a time for a "Video" node whose OID equals the
            // source's; the deviceDetail check ends the loop at once when there is no source.
            for (int i = 0; deviceDetail != null && i < trvRegionDetail.Nodes.Count; i++)
            {
                System.Windows.Forms.TreeNode wte=trvRegionDetail.FindNode(trvRegionDetail.Nodes[i],"Video",deviceDetail.OID);
                if (wte != null)
                {
                    wte.Remove();
					break;
                }
            }
        }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCopyDeviceDetail));
            this.grpCopyTo = new System.Windows.Forms.GroupBox();
            this.trvRegionDetail = new uniTree.Map();
            this.cDeviceName = new System.Windows.Forms.ComboBox();
            this.lblDesDevice = new System.Windows.Forms.Label();
            this.lblSourceDevice = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnOK = new SYBEVIO2._0.usrButton();
            this.btnCancel = new SYBEVIO2._0.usrButton();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.grpCopyTo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // grpCopyTo
            // 
            this.grpCopyTo.BackColor = System.Drawing.Color.Transparent;
            this.grpCopyTo.Controls.Add(this.trvRegionDetail);
            this.grpCopyTo.Controls.Add(this.cDeviceName);
            this.grpCopyTo.Controls.Add(this.lblDesDevice);
            this.grpCopyTo.Controls.Add(this.lblSourceDevice);
            resources.ApplyResources(this.grpCopyTo, "grpCopyTo");
            this.grpCopyTo.Name = "grpCopyTo";
            this.helpProvider.SetShowHelp(this.grpCopyTo, ((bool)(resources.GetObject("grpCopyTo.ShowHelp"))));
            this.grpCopyTo.TabStop = false;
            // 
            // trvRegionDetail
            // 
            this.trvRegionDetail.AllowDelete = false;
            this.trvRegionDetail.BackColor = System.Drawing.Color.White;
            this.trvRegionDetail.ControlMargionTop = 0;
            this.trvRegionDetail.DetailBackColor = System.Drawing.Color.White;
            this.trvRegionDetail.RennoNorOnly = true;
            this.trvRegionDetail.HeaderBackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.trvRegionDetail, "trvRegionDetail");
            this.trvRegionDetail.LogonPort = 8000;
            this.trvRegionDetail.LogonServer = "127.0.0.1";
            this.trvRegionDetail.Name = "trvRegionDetail";
            this.trvRegionDetail.RotationInterval = 3;
            this.trvRegionDetail.SelectedColor = System.Drawing.Color.Black;
            this.trvRegionDetail.SelectedNode = null;
            this.trvRegionDetail.SelectedTextColor = System.Drawing.Color.White;
            this.helpProvider.SetShowHelp(this.trvRegionDetail, ((bool)(resources.GetObject("trvRegionDetail.ShowHelp"))));
            this.trvRegionDetail.ShowMenu = false;
            this.trvRegionDetail.ShowPictureBox = false;
            this.trvRegionDetail.ShowVideo = false;
            this.trvRegionDetail.Click += new System.EventHandler(this.trvRegionDetail_Click);
            this.trvRegionDetail.AfterSelect += new uniTree.Map.AfterSelectHandler(this.trvRegionDetail_AfterSelect);
            // 
            // cDeviceName
            // 
            this.cDeviceName.FormattingEnabled = true;
            resources.ApplyResources(this.cDeviceName, "cDeviceName");
            this.cDeviceName.Name = "cDeviceName";
            this.helpProvider.SetShowHelp(this.cDeviceName, ((bool)(resources.GetObject("cDeviceName.ShowHelp"))));
            this.cDeviceName.SelectedIndexChanged += new System.EventHandler(this.cDeviceName_SelectedIndexChanged);
            // 
            // lblDesDevice
            // 
            resources.ApplyResources(this.lblDesDevice, "lblDesDevice");
            this.lblDesDevice.Name = "lblDesDevice";
            this.helpProvider.SetShowHelp(this.lblDesDevice, ((bool)(resources.GetObject("lblDesDevice.ShowHelp"))));
            // 
            // lblSourceDevice
            // 
            resources.ApplyResources(this.lblSourceDevice, "lblSourceDevice");
            this.lblSourceDevice.Name = "lblSourceDevice";
            this.helpProvider.SetShowHelp(this.lblSourceDevice, ((bool)(resources.GetObject("lblSourceDevice.ShowHelp"))));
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
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Image = global::SYBEVIO2._0.Properties.Resources.btnCancel_active;
            this.btnCancel.Name = "btnCancel";
            this.helpProvider.SetShowHelp(this.btnCancel, ((bool)(resources.GetObject("btnCancel.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmCopyDeviceDetail
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::SYBEVIO2._0.Properties.Resources.BG_S;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpCopyTo);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCopyDeviceDetail";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.frmCopyDeviceDetail_Load);
            this.grpCopyTo.ResumeLayout(false);
            this.grpCopyTo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion

        /// <summary>
        /// The tree is built only here, so the camera removed is whichever source was set when the
        /// form loaded.
        /// </summary>
        private void frmCopyDeviceDetail_Load(object sender, System.EventArgs e)
        {
            Detail_MapLoad();
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
             #region Simplify Chinese UI modify
            // treeNode is set only when a Video node is selected, so it stays null until then.
            if (treeNode == null)
            {
                // E007 is shown when no Video node has been picked yet.
                MessageBox.Show(UniMessage.ResourceManager.GetString("E007"),
                Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            #endregion
            // The parent node's Tag must hold a boxed int; the region is loaded into the public
            // oRegion field.
            oRegion = new TelvanorDB.Region((int)treeNode.Parent.Tag);
            // Runs after oRegion is set; any exception from Copyto leaves the form open.
            this.Copyto();
             #region Simplify Chinese UI modify

            // The form closes only when the information box returns OK.
            DialogResult wdr = MessageBox.Show(UniMessage.ResourceManager.GetString("I001"), Common.strTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);

            #endregion
            if (wdr == System.Windows.Forms.DialogResult.OK)
                this.Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void trvRegionDetail_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Only Video nodes enable OK. treeNode keeps the last Video node after another node is
            // picked, but OK is disabled then.
            if (trvRegionDetail.SelectedNode.ImageKey == "Video")
            {
                this.treeNode = trvRegionDetail.SelectedNode;
                btnOK.Enabled = true;
            }
            else
            {
                this.btnOK.Enabled = false;
            }
        }

        /// <summary>
        /// Copies holidays, schedule periods, recording settings and alarm rules from deviceDetail
        /// to the camera in treeNode. Each target list is cleared before the source rows are added,
        /// so the copy replaces rather than merges. treeNode.Tag must format as an integer or
        /// int.Parse throws. Nothing here rolls back earlier saves if a later step fails.
        /// </summary>
        public void Copyto()
        {
            #region To
            //目的地的記錄錄影資訊範例
            HolidayList targetHolidays = new HolidayList();
            // For a target whose Tag is 42, the filter is "DeviceDetailOID=42".
            targetHolidays.Filter = "DeviceDetailOID=" + int.Parse(treeNode.Tag.ToString());
            targetHolidays.Clear();
            #endregion
            #region from
            HolidayList sourceHolidays = new HolidayList();
            // Throws here if deviceDetail is null, after the target holidays have already been
            // cleared.
            sourceHolidays.Filter = "DeviceDetailOID=" + this.deviceDetail.OID;
            sourceHolidays.Execute();
            // Each source holiday becomes a new target row with only SMMDD and SRemark carried
            // over.
            for (int i = 0; i < sourceHolidays.Count; i++)
            {
                TelvanorDB.Holiday holiday = new Holiday();
                holiday.IntDeviceDetailOID = int.Parse(treeNode.Tag.ToString());
                holiday.SMMDD = sourceHolidays.Item(i).SMMDD;
                holiday.SRemark = sourceHolidays.Item(i).SRemark;
                holiday.Save();
            }
            #endregion
            #region 檔案記錄時間集合SchedulePeriod
            //目的地到的記錄錄影資訊範例
            //SchedulePeriod
            SchedulePeriodList targetPeriods = new SchedulePeriodList();
            // Same target filter as the holidays, for example "DeviceDetailOID=42".
            targetPeriods.Filter = "DeviceDetailOID=" + int.Parse(treeNode.Tag.ToString());
            targetPeriods.Clear();
            #endregion
            #region from
            SchedulePeriodList sourcePeriods = new SchedulePeriodList();
            sourcePeriods.Filter = "DeviceDetailOID=" + this.deviceDetail.OID;
            sourcePeriods.Execute();
            // Each period is copied with its weekday, start and end time under the target OID.
            for (int i = 0; i < sourcePeriods.Count; i++)
            {
                TelvanorDB.SchedulePeriod period = new SchedulePeriod();
                period.DeviceDetailOID = int.Parse(treeNode.Tag.ToString());
                period.EndTime = sourcePeriods.Item(i).EndTime;
                period.StartTime = sourcePeriods.Item(i).StartTime;
                period.WeekDay = sourcePeriods.Item(i).WeekDay;
                period.Save();
            }
            #endregion
            #region 檔案記錄參數ScheduleData
            //目的地記錄錄影參數
            DeviceVideo targetVideo = new DeviceVideo(int.Parse(this.treeNode.Tag.ToString()));
            #endregion
            #region from
            DeviceVideo sourceVideo = new DeviceVideo(this.deviceDetail.OID);

            // Only these five fields are copied: scheduled frame number, pre- and post-alarm
            // durations, and record method and type.
            targetVideo.SchdFrameNum = sourceVideo.SchdFrameNum;
            targetVideo.AlmPreDuration = sourceVideo.AlmPreDuration;
            targetVideo.AlmPostDuration = sourceVideo.AlmPostDuration;
            targetVideo.SchdRecordMethod = sourceVideo.SchdRecordMethod;
            targetVideo.SchdRecordType = sourceVideo.SchdRecordType;
            targetVideo.Save();
            #endregion

            #region to Alarm
            AlarmConfigList targetAlarms = new AlarmConfigList();
            // Alarm rules are keyed by TriggerOID, not DeviceDetailOID; a target Tag of 42 gives
            // "TriggerOID =42".
            targetAlarms.Filter = "TriggerOID =" + int.Parse(this.treeNode.Tag.ToString());
            targetAlarms.Execute();
            targetAlarms.Clear();
            #endregion

            #region from 
            AlarmConfigList sourceAlarms = new AlarmConfigList();
            sourceAlarms.Filter = "TriggerOID=" + this.deviceDetail.OID;
            sourceAlarms.Execute();

            // Every field listed below is copied from the source rule into a new AlarmConfig.
            for (int i = 0; i < sourceAlarms.Count; i++)
            {
                AlarmConfig ac = new AlarmConfig();
                // Each copy points at the target camera through TriggerOID; RelateOID is copied
                // unchanged, so it still names what the source rule referred to.
                ac.TriggerOID = int.Parse(this.treeNode.Tag.ToString());
                ac.ActionType = sourceAlarms.Item(i).ActionType;
                ac.AlarmContent = sourceAlarms.Item(i).AlarmContent;
                ac.AlarmID = sourceAlarms.Item(i).AlarmID;
                ac.AlarmType = sourceAlarms.Item(i).AlarmType;
                ac.ExecutionTime = sourceAlarms.Item(i).ExecutionTime;
                ac.RelateActionType = sourceAlarms.Item(i).RelateActionType;
                ac.RelateOID = sourceAlarms.Item(i).RelateOID;
                ac.ServiceID = sourceAlarms.Item(i).ServiceID;
                ac.Severity = sourceAlarms.Item(i).Severity;
                ac.ContentDesc = sourceAlarms.Item(i).ContentDesc;
                ac.Save();
            }
            #endregion
            //通知Service
            uniMap.SubmitMessage(treeNode.Tag.ToString(), "V", uniTree.Map.Dispatch_Notification.UPDATE_SCHEDULE);

        }

        private void cDeviceName_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // With no selection SelectedIndex is -1, which is not a key, so the Hashtable indexer
            // gives null and deviceDetail becomes null.
            this.deviceDetail = (DeviceDetail)hashDeviceDetail[this.cDeviceName.SelectedIndex];
        }

        private void trvRegionDetail_Click(object sender, System.EventArgs e)
        {

        }
    }
}
