/*
 * A Windows Forms control for editing the alarm actions of either the system or one device detail.
 * init takes the alarm ID and detail OID, sets up the matching layout and loaded values, and
 * FillActionListView lists the stored AlarmConfig records, each row tagged with an ActionInfo.
 * Event buttons and Modify open a modal frmSetTrigger that works on the list view and returns it;
 * OK then saves the panel setting and the new or modified row, while Remove deletes queued rows at
 * once. Change state and data-change notices go to the parent form given to SetParent.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TelvanorDB;
using uniTree;
using UniBasic;

namespace SYBEVIO2._0
{
	///-------------------------------------------------------------------
		/// <summary>	定義區域設定之使用者控制項 </summary>
		///-------------------------------------------------------------------
	public class usrEventActions : UniBasic.usrBasic
	{
		#region 宣告變數

		private AlarmActionList alarmActionList = new AlarmActionList();
		/// <summary>
		/// Holds the "AlarmNotification" setting; save writes the dismissal mode into its Value and
		/// saves it, while init reads the setting through a separate local instance.
		/// </summary>
		private SystemConfig systemConfig = new SystemConfig("AlarmNotification");
		/// <summary>
		/// Type 0 matches none of the event types, so the placeholder carries no defined data until
		/// a button replaces it.
		/// </summary>
		private AlarmAction alarmAction = new AlarmAction(0);	//設stype為 0 -> 不是 1 ,2 ,3,4,使其任何所定義的資料
		/// <summary>
		/// Sound folder under the startup directory, with a trailing backslash so a bare file name
		/// can be appended; add and Modify copy new sound files here.
		/// </summary>
		private string SavePath = Application.StartupPath + @"\" + "Sound" + @"\";
		/// <summary>
		/// Actions waiting to be deleted, keyed by their queue position as a string;
		/// btnRemove_Click fills it and Remove drains it.
		/// </summary>
		private Hashtable listActionsShouldDel = new Hashtable();
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox grpEventNotify;
		private System.Windows.Forms.RadioButton rdoManualCancel;
		private System.Windows.Forms.RadioButton rdoAutoCancel;
		private System.Windows.Forms.Label lblCancelSec;
		private System.Windows.Forms.ComboBox cmbAutoCancel;
		private System.Windows.Forms.GroupBox grpEventActions;
		private System.Windows.Forms.ColumnHeader clhActionItem;
		private System.Windows.Forms.ColumnHeader clhAction;
		private System.Windows.Forms.ColumnHeader clhTarget;
		private System.Windows.Forms.ColumnHeader clhDelay;
		private System.Windows.Forms.ColumnHeader clhRemark;
		private System.Windows.Forms.GroupBox grpEventType;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.HelpProvider helpProvider;

		private System.Windows.Forms.ErrorProvider errorProvider;
		/// <summary>
		/// Public and replaced by the trigger form's list view after each dialog; every row's Tag
		/// holds the ActionInfo that add, Modify and Remove read back.
		/// </summary>
		public System.Windows.Forms.ListView lsvEventActions;
		/// <summary>
		/// Set by init; the value "System" selects the system layout, the system filter and trigger
		/// "0" notifications, and it is passed to the trigger form.
		/// </summary>
		private string AlarmAction_AlarmID = "";
		private System.Windows.Forms.Label lblNextEve;
		private System.Windows.Forms.Label lblAcceptSec;
		private System.Windows.Forms.ComboBox cmbNextETime;
		private ColumnHeader clhEventType;
		private GroupBox grpControl;
		private usrButton btnRemove;
		private usrButton btnModify;
		private usrButton btnOK;
		private usrButton btnDiskFull;
		private usrButton btnRecordPathE;
		private usrButton btnVideoLost;
		private usrButton btnSensorAD;
		private usrButton btnImageMD;
		private GroupBox grpSystemType;
		/// <summary>
		/// Change count passed to and read back from the trigger form, increased by each removal,
		/// and reset to 0 by WriteData after a successful save.
		/// </summary>
		private int ActionsChanged = 0;

		private string helpString = "";
		/// <summary>
		/// Set by init; used as the related OID, the video OID and, for non-"DI" types, the trigger
		/// OID of each new action.
		/// </summary>
		private int Device_DeviceDetailOID;
		/// <summary>
		/// Loaded by init for a nonzero OID; save writes the selected repeat interval back to it.
		/// </summary>
		private DeviceDetail deviceDetail;
		/// <summary>
		/// Every detail row of the same device as deviceDetail; init scans it for key 201, and
		/// FillActionListView uses its OIDs as the trigger filter.
		/// </summary>
		private DeviceDetailList oDeviceDetailList;
		/// <summary>
		/// Created on first use and kept across dialogs; init sets it to null so the next dialog is
		/// built for the new context.
		/// </summary>
		private frmSetTrigger ofrmSetTrigger;
		/// <summary>
		/// Parent form set through SetParent; it receives the change flag and supplies the
		/// "trvSysConfig" tree that add, Modify and Remove notify.
		/// </summary>
		private frmNewConfiguration oNewConfiguration;
		/// <summary>
		/// Unsaved-change flag sent to the parent through GetIsChanged whenever it is set or
		/// cleared.
		/// </summary>
		private bool isChanged;
		/// <summary>
		/// Set while a trigger dialog is open; the button handlers check it and return so no second
		/// dialog opens.
		/// </summary>
		private bool isProcess;

		#endregion

		#region 螢幕設計器 或 建構子
		///-------------------------------------------------------------------
		/// <summary>	建構子 </summary>
		///-------------------------------------------------------------------
		public usrEventActions()
		{
			//設計工具 Windows.Forms 表單設計工具的支援需要這個呼叫。
			InitializeComponent();

			//============================警鈴過多久可以再次觸發
			cmbNextETime.Items.Clear();
			// Fills the repeat-interval list with 1, 2, 3, 5, 10, 20, 30, 100 and 500, stored as
			// boxed ints.
			cmbNextETime.Items.Add(1);
			cmbNextETime.Items.Add(2);
			cmbNextETime.Items.Add(3);
			cmbNextETime.Items.Add(5);
			// Adds 10, 20 and 30 between 5 and 100.
			for (int i=1; i<=3; i++)
			{cmbNextETime.Items.Add(i*10);}
			cmbNextETime.Items.Add(100);
			cmbNextETime.Items.Add(500);
			//default value is 30 sec
			string setVal = "30";
					// Selects 30 seconds as the default; init replaces it with the device's stored
					// duration when it is in the list.
					for (int loop = 0; loop < cmbNextETime.Items.Count; loop++)
					{
						// Items are ints, so they are compared through ToString against the string
						// "30".
						if (setVal == cmbNextETime.Items[loop].ToString())
						{
							cmbNextETime.SelectedIndex = loop;
						}
					}
			//============================


			//============================自動撤銷警鈴設定
			cmbAutoCancel.Items.Clear();
			// Adds 30, 40, 50 and 60, followed by 120.
			for (int i=3; i<=6; i++)
			{cmbAutoCancel.Items.Add(i*10);}

			// The auto-dismiss list ends up as 30, 40, 50, 60 and 120.
			cmbAutoCancel.Items.Add(120);
			//default value is 30 sec
			string setValForACSec = "30";
					// Selects 30 in the auto-dismiss list by string comparison; init changes it
					// when a stored automatic setting names a listed value.
					for (int loop = 0; loop < cmbAutoCancel.Items.Count; loop++)
					{
						if (setValForACSec == cmbAutoCancel.Items[loop].ToString())
						{
							cmbAutoCancel.SelectedIndex = loop;
						}
					}
			//============================
		}

		#endregion		

		#region 程式碼之產生(螢幕設計器)
		/// <summary>
		/// 螢幕設計器 或 建構子_End.
		/// </summary>
		/// 警告: 這個區段中，螢幕設計器所需要的方法
		/// 不可以使用程式碼編輯器來設定方法

		#region 元件設計工具產生的程式碼

		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns the tooltip and error provider, so they are freed only when
			// disposing is true.
			if ( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer-generated: builds the controls, loads their text, layout, tooltips and help
		/// flags from resources, and wires the event handlers this class defines.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SYBEVIO2._0.usrEventActions));
            this.grpEventNotify = new System.Windows.Forms.GroupBox();
            this.rdoManualCancel = new System.Windows.Forms.RadioButton();
            this.rdoAutoCancel = new System.Windows.Forms.RadioButton();
            this.lblCancelSec = new System.Windows.Forms.Label();
            this.cmbAutoCancel = new System.Windows.Forms.ComboBox();
            this.grpEventActions = new System.Windows.Forms.GroupBox();
            this.lsvEventActions = new System.Windows.Forms.ListView();
            this.clhActionItem = new System.Windows.Forms.ColumnHeader();
            this.clhEventType = new System.Windows.Forms.ColumnHeader();
            this.clhAction = new System.Windows.Forms.ColumnHeader();
            this.clhTarget = new System.Windows.Forms.ColumnHeader();
            this.clhDelay = new System.Windows.Forms.ColumnHeader();
            this.clhRemark = new System.Windows.Forms.ColumnHeader();
            this.grpEventType = new System.Windows.Forms.GroupBox();
            this.btnVideoLost = new SYBEVIO2._0.usrButton();
            this.btnImageMD = new SYBEVIO2._0.usrButton();
            this.btnSensorAD = new SYBEVIO2._0.usrButton();
            this.grpSystemType = new System.Windows.Forms.GroupBox();
            this.btnDiskFull = new SYBEVIO2._0.usrButton();
            this.btnRecordPathE = new SYBEVIO2._0.usrButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnOK = new SYBEVIO2._0.usrButton();
            this.btnRemove = new SYBEVIO2._0.usrButton();
            this.btnModify = new SYBEVIO2._0.usrButton();
            this.lblAcceptSec = new System.Windows.Forms.Label();
            this.grpControl = new System.Windows.Forms.GroupBox();
            this.cmbNextETime = new System.Windows.Forms.ComboBox();
            this.lblNextEve = new System.Windows.Forms.Label();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.grpEventNotify.SuspendLayout();
            this.grpEventActions.SuspendLayout();
            this.grpEventType.SuspendLayout();
            this.grpSystemType.SuspendLayout();
            this.grpControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // grpEventNotify
            // 
            this.grpEventNotify.Controls.Add(this.rdoManualCancel);
            this.grpEventNotify.Controls.Add(this.rdoAutoCancel);
            this.grpEventNotify.Controls.Add(this.btnOK);
            this.grpEventNotify.Controls.Add(this.lblCancelSec);
            this.grpEventNotify.Controls.Add(this.cmbAutoCancel);
            resources.ApplyResources(this.grpEventNotify, "grpEventNotify");
            this.grpEventNotify.Name = "grpEventNotify";
            this.helpProvider.SetShowHelp(this.grpEventNotify, ((bool)(resources.GetObject("grpEventNotify.ShowHelp"))));
            this.grpEventNotify.TabStop = false;
            // 
            // rdoManualCancel
            // 
            resources.ApplyResources(this.rdoManualCancel, "rdoManualCancel");
            this.rdoManualCancel.Name = "rdoManualCancel";
            this.helpProvider.SetShowHelp(this.rdoManualCancel, ((bool)(resources.GetObject("rdoManualCancel.ShowHelp"))));
            this.rdoManualCancel.TabStop = true;
            this.rdoManualCancel.UseVisualStyleBackColor = true;
            this.rdoManualCancel.CheckedChanged += new System.EventHandler(this.rdoManualCancel_CheckedChanged);
            // 
            // rdoAutoCancel
            // 
            resources.ApplyResources(this.rdoAutoCancel, "rdoAutoCancel");
            this.rdoAutoCancel.BackColor = System.Drawing.Color.Transparent;
            this.rdoAutoCancel.Name = "rdoAutoCancel";
            this.helpProvider.SetShowHelp(this.rdoAutoCancel, ((bool)(resources.GetObject("rdoAutoCancel.ShowHelp"))));
            this.rdoAutoCancel.TabStop = true;
            this.rdoAutoCancel.UseVisualStyleBackColor = false;
            this.rdoAutoCancel.CheckedChanged += new System.EventHandler(this.rdoAutoCancel_CheckedChanged);
            // 
            // lblCancelSec
            // 
            resources.ApplyResources(this.lblCancelSec, "lblCancelSec");
            this.lblCancelSec.Name = "lblCancelSec";
            this.helpProvider.SetShowHelp(this.lblCancelSec, ((bool)(resources.GetObject("lblCancelSec.ShowHelp"))));
            // 
            // cmbAutoCancel
            // 
            this.cmbAutoCancel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAutoCancel.FormattingEnabled = true;
            resources.ApplyResources(this.cmbAutoCancel, "cmbAutoCancel");
            this.cmbAutoCancel.Name = "cmbAutoCancel";
            this.helpProvider.SetShowHelp(this.cmbAutoCancel, ((bool)(resources.GetObject("cmbAutoCancel.ShowHelp"))));
            this.cmbAutoCancel.SelectedIndexChanged += new System.EventHandler(this.cmbAutoCancel_SelectedValueChanged);
            // 
            // grpEventActions
            // 
            this.grpEventActions.Controls.Add(this.lsvEventActions);
            resources.ApplyResources(this.grpEventActions, "grpEventActions");
            this.grpEventActions.Name = "grpEventActions";
            this.helpProvider.SetShowHelp(this.grpEventActions, ((bool)(resources.GetObject("grpEventActions.ShowHelp"))));
            this.grpEventActions.TabStop = false;
            // 
            // lsvEventActions
            // 
            this.lsvEventActions.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lsvEventActions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clhActionItem,
            this.clhEventType,
            this.clhAction,
            this.clhTarget,
            this.clhDelay,
            this.clhRemark});
            this.lsvEventActions.FullRowSelect = true;
            this.lsvEventActions.GridLines = true;
            this.lsvEventActions.HideSelection = false;
            resources.ApplyResources(this.lsvEventActions, "lsvEventActions");
            this.lsvEventActions.MultiSelect = false;
            this.lsvEventActions.Name = "lsvEventActions";
            this.helpProvider.SetShowHelp(this.lsvEventActions, ((bool)(resources.GetObject("lsvEventActions.ShowHelp"))));
            this.lsvEventActions.UseCompatibleStateImageBehavior = false;
            this.lsvEventActions.View = System.Windows.Forms.View.Details;
            this.lsvEventActions.Click += new System.EventHandler(this.lsvEventActions_Click);
            // 
            // clhActionItem
            // 
            resources.ApplyResources(this.clhActionItem, "clhActionItem");
            // 
            // clhEventType
            // 
            resources.ApplyResources(this.clhEventType, "clhEventType");
            // 
            // clhAction
            // 
            resources.ApplyResources(this.clhAction, "clhAction");
            // 
            // clhTarget
            // 
            resources.ApplyResources(this.clhTarget, "clhTarget");
            // 
            // clhDelay
            // 
            resources.ApplyResources(this.clhDelay, "clhDelay");
            // 
            // clhRemark
            // 
            resources.ApplyResources(this.clhRemark, "clhRemark");
            // 
            // grpEventType
            // 
            this.grpEventType.Controls.Add(this.btnVideoLost);
            this.grpEventType.Controls.Add(this.btnImageMD);
            this.grpEventType.Controls.Add(this.btnSensorAD);
            resources.ApplyResources(this.grpEventType, "grpEventType");
            this.grpEventType.Name = "grpEventType";
            this.helpProvider.SetShowHelp(this.grpEventType, ((bool)(resources.GetObject("grpEventType.ShowHelp"))));
            this.grpEventType.TabStop = false;
            // 
            // btnVideoLost
            // 
            resources.ApplyResources(this.btnVideoLost, "btnVideoLost");
            this.btnVideoLost.FlatAppearance.BorderSize = 0;
            this.btnVideoLost.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnVideoLost.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnVideoLost.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnVideoLost.Name = "btnVideoLost";
            this.helpProvider.SetShowHelp(this.btnVideoLost, ((bool)(resources.GetObject("btnVideoLost.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnVideoLost, resources.GetString("btnVideoLost.ToolTip"));
            this.btnVideoLost.UseVisualStyleBackColor = false;
            this.btnVideoLost.Click += new System.EventHandler(this.btnVideoLost_Click);
            // 
            // btnImageMD
            // 
            resources.ApplyResources(this.btnImageMD, "btnImageMD");
            this.btnImageMD.FlatAppearance.BorderSize = 0;
            this.btnImageMD.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnImageMD.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnImageMD.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnImageMD.Name = "btnImageMD";
            this.helpProvider.SetShowHelp(this.btnImageMD, ((bool)(resources.GetObject("btnImageMD.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnImageMD, resources.GetString("btnImageMD.ToolTip"));
            this.btnImageMD.UseVisualStyleBackColor = false;
            this.btnImageMD.Click += new System.EventHandler(this.btnImageMD_Click);
            // 
            // btnSensorAD
            // 
            resources.ApplyResources(this.btnSensorAD, "btnSensorAD");
            this.btnSensorAD.FlatAppearance.BorderSize = 0;
            this.btnSensorAD.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnSensorAD.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSensorAD.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSensorAD.Name = "btnSensorAD";
            this.helpProvider.SetShowHelp(this.btnSensorAD, ((bool)(resources.GetObject("btnSensorAD.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnSensorAD, resources.GetString("btnSensorAD.ToolTip"));
            this.btnSensorAD.UseVisualStyleBackColor = false;
            this.btnSensorAD.Click += new System.EventHandler(this.btnSensorAD_Click);
            // 
            // grpSystemType
            // 
            this.grpSystemType.Controls.Add(this.btnDiskFull);
            this.grpSystemType.Controls.Add(this.btnRecordPathE);
            resources.ApplyResources(this.grpSystemType, "grpSystemType");
            this.grpSystemType.Name = "grpSystemType";
            this.helpProvider.SetShowHelp(this.grpSystemType, ((bool)(resources.GetObject("grpSystemType.ShowHelp"))));
            this.grpSystemType.TabStop = false;
            // 
            // btnDiskFull
            // 
            this.btnDiskFull.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnDiskFull, "btnDiskFull");
            this.btnDiskFull.FlatAppearance.BorderSize = 0;
            this.btnDiskFull.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDiskFull.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDiskFull.Name = "btnDiskFull";
            this.helpProvider.SetShowHelp(this.btnDiskFull, ((bool)(resources.GetObject("btnDiskFull.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnDiskFull, resources.GetString("btnDiskFull.ToolTip"));
            this.btnDiskFull.UseVisualStyleBackColor = true;
            this.btnDiskFull.Click += new System.EventHandler(this.btnDiskFull_Click);
            // 
            // btnRecordPathE
            // 
            this.btnRecordPathE.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnRecordPathE, "btnRecordPathE");
            this.btnRecordPathE.FlatAppearance.BorderSize = 0;
            this.btnRecordPathE.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRecordPathE.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRecordPathE.Name = "btnRecordPathE";
            this.helpProvider.SetShowHelp(this.btnRecordPathE, ((bool)(resources.GetObject("btnRecordPathE.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnRecordPathE, resources.GetString("btnRecordPathE.ToolTip"));
            this.btnRecordPathE.UseVisualStyleBackColor = false;
            this.btnRecordPathE.Click += new System.EventHandler(this.btnRecordPathE_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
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
            // btnRemove
            // 
            this.btnRemove.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.FlatAppearance.BorderSize = 0;
            this.btnRemove.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnRemove.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRemove.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRemove.Name = "btnRemove";
            this.helpProvider.SetShowHelp(this.btnRemove, ((bool)(resources.GetObject("btnRemove.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnRemove, resources.GetString("btnRemove.ToolTip"));
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnModify
            // 
            this.btnModify.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnModify, "btnModify");
            this.btnModify.FlatAppearance.BorderSize = 0;
            this.btnModify.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnModify.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnModify.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnModify.Name = "btnModify";
            this.helpProvider.SetShowHelp(this.btnModify, ((bool)(resources.GetObject("btnModify.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnModify, resources.GetString("btnModify.ToolTip"));
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // lblAcceptSec
            // 
            resources.ApplyResources(this.lblAcceptSec, "lblAcceptSec");
            this.lblAcceptSec.Name = "lblAcceptSec";
            this.helpProvider.SetShowHelp(this.lblAcceptSec, ((bool)(resources.GetObject("lblAcceptSec.ShowHelp"))));
            // 
            // grpControl
            // 
            this.grpControl.Controls.Add(this.grpSystemType);
            this.grpControl.Controls.Add(this.grpEventType);
            this.grpControl.Controls.Add(this.btnRemove);
            this.grpControl.Controls.Add(this.lblAcceptSec);
            this.grpControl.Controls.Add(this.btnModify);
            this.grpControl.Controls.Add(this.grpEventActions);
            this.grpControl.Controls.Add(this.cmbNextETime);
            this.grpControl.Controls.Add(this.lblNextEve);
            this.grpControl.Controls.Add(this.grpEventNotify);
            resources.ApplyResources(this.grpControl, "grpControl");
            this.grpControl.Name = "grpControl";
            this.helpProvider.SetShowHelp(this.grpControl, ((bool)(resources.GetObject("grpControl.ShowHelp"))));
            this.grpControl.TabStop = false;
            // 
            // cmbNextETime
            // 
            this.cmbNextETime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNextETime.FormattingEnabled = true;
            resources.ApplyResources(this.cmbNextETime, "cmbNextETime");
            this.cmbNextETime.Name = "cmbNextETime";
            this.helpProvider.SetShowHelp(this.cmbNextETime, ((bool)(resources.GetObject("cmbNextETime.ShowHelp"))));
            this.cmbNextETime.SelectedIndexChanged += new System.EventHandler(this.cmbNextETime_SelectedValueChanged);
            // 
            // lblNextEve
            // 
            resources.ApplyResources(this.lblNextEve, "lblNextEve");
            this.lblNextEve.BackColor = System.Drawing.Color.Transparent;
            this.lblNextEve.Name = "lblNextEve";
            this.helpProvider.SetShowHelp(this.lblNextEve, ((bool)(resources.GetObject("lblNextEve.ShowHelp"))));
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // usrEventActions
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grpControl);
            resources.ApplyResources(this, "$this");
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.Name = "usrEventActions";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.grpEventNotify.ResumeLayout(false);
            this.grpEventNotify.PerformLayout();
            this.grpEventActions.ResumeLayout(false);
            this.grpEventType.ResumeLayout(false);
            this.grpSystemType.ResumeLayout(false);
            this.grpControl.ResumeLayout(false);
            this.grpControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
		#endregion
		/// <summary>
		/// Holds the help text that init reads from the help provider; it is empty until init runs.
		/// </summary>
		public string HelpString
		{
			get { return helpString; }
		}

		public int NextETime
		{
			// Throws if nothing is selected, since the text is then empty.
			get { return int.Parse(cmbNextETime.Text); }
		}

		#region Method

		/// <summary>
		/// Each event-type button creates a new AlarmAction of its own type code, then hands
		/// control to btnRight_Click, which reads that field.
		/// </summary>
		public void btnDiskFull_Click(object sender, System.EventArgs e)
		{
			// isProcess is set by btnRight_Click and cleared after it returns, so a click that
			// arrives while the dialog is open is ignored.
			if (isProcess) return;
			alarmAction = new AlarmAction(18);
			this.btnRight_Click(sender, e);	
			// btnRight_Click sets the guard, and it is cleared here once the modal dialog has
			// closed.
			isProcess = false;
		}

		public void btnRecordPathE_Click(object sender, System.EventArgs e)
		{
			if (isProcess) return;
			// Same flow as btnDiskFull_Click, with a different type code.
			alarmAction = new AlarmAction(7);
			this.btnRight_Click(sender, e);	
			isProcess = false;
		}

		public void btnVideoLost_Click(object sender, System.EventArgs e)
		{
			if (isProcess) return;
			alarmAction = new AlarmAction(16);
			this.btnRight_Click(sender, e);
			isProcess = false;
		}

		public void btnImageMD_Click(object sender, System.EventArgs e)
		{
			if (isProcess) return;
			alarmAction = new AlarmAction(10);
			this.btnRight_Click(sender, e);
			isProcess = false;
		}

		public void btnSensorAD_Click(object sender, System.EventArgs e)
		{
			if (isProcess) return;
			alarmAction = new AlarmAction(1);
			this.btnRight_Click(sender, e);
			isProcess = false;
		}

		/// <summary>
		/// Must be called before the control is used. It stores the alarm ID and device detail,
		/// picks the layout, loads the stored settings into the lists, rebuilds the action list and
		/// leaves Modify and Remove disabled.
		/// </summary>
		public void init(string AlarmID, int DeviceDetailOID)
		{
			AlarmAction_AlarmID = AlarmID;
			Device_DeviceDetailOID = DeviceDetailOID;

			grpEventType.Visible = false;
			grpSystemType.Visible = false;
			// Read from the control's help provider, so HelpString is filled only after init.
			helpString = helpProvider.GetHelpString(this);

			// Makes the next dialog be created afresh for the new alarm ID and detail.
			ofrmSetTrigger = null;

			// The "System" ID switches the panel to system events: repeat interval hidden,
			// dismissal settings shown.
			if (AlarmAction_AlarmID == "System")
			{
				//===========這三個不使用
				lblNextEve.Visible = false;
				cmbNextETime.Visible = false;
				lblAcceptSec.Visible = false;
				//============
				grpSystemType.Visible = true;
				grpSystemType.BringToFront();
				grpControl.Location = new Point(200, 14);
				SystemConfig systemConfig = new SystemConfig("AlarmNotification");
				// An empty stored value falls through to manual dismissal.
				if (systemConfig.Value != "")
				{
					// Only this exact string means manual dismissal; any other non-empty value is
					// treated as automatic and parsed for its seconds, and if that value is not in
					// the list the previous selection stays.
					if (systemConfig.Value == "<UniMSG><Notify>M</Notify><Sec>0</Sec></UniMSG>")
					{
						//default value is 30 sec
						string setValForACSec = "30";
						for (int loop = 0; loop < cmbAutoCancel.Items.Count; loop++)
						{
							if (setValForACSec == cmbAutoCancel.Items[loop].ToString())
							{
								cmbAutoCancel.SelectedIndex = loop;
							}
						}
						// Checking a radio button runs its CheckedChanged handler, which sets
						// isChanged; the reset at the end of init clears it again.
						rdoManualCancel.Checked = true;		
					} 
					else
					{
						// Checking this button enables the seconds list through
						// rdoAutoCancel_CheckedChanged before the stored value is selected in it.
						rdoAutoCancel.Checked = true;
						for (int loop = 0; loop < cmbAutoCancel.Items.Count; loop++)
						{
							// The stored value has the form
							// "<UniMSG><Notify>A</Notify><Sec>N</Sec></UniMSG>"; the prefix up to
							// and including "<Sec>" is 31 characters, so the seconds text starts
							// at index 31. For "...<Sec>60</Sec>..." IndexOf("</Sec>") is 33 and
							// the substring is "60". Any other layout of the stored string breaks
							// this slice.
							if (systemConfig.Value.Substring(31,systemConfig.Value.IndexOf("</Sec>")-31) == cmbAutoCancel.Items[loop].ToString())
							{ 
								cmbAutoCancel.SelectedIndex = loop;
								break;
							}
						}
					}
				}
				else
				{rdoManualCancel.Checked = true;}
			}
			else
			{
				// The device layout hides the dismissal settings and shows the event-type buttons.
				grpEventNotify.Visible = false;
				grpEventType.Visible = true;
				grpControl.Location = new Point(2, 0);
				btnRemove.FlatStyle = FlatStyle.System;
				btnModify.FlatStyle = FlatStyle.System;

				// A zero OID skips loading the detail, so the repeat interval keeps the
				// constructor's default.
				if (Device_DeviceDetailOID != 0)
				{
					deviceDetail = new DeviceDetail(Device_DeviceDetailOID);
					for (int loop = 0; loop < cmbNextETime.Items.Count; loop++)
					{
						// A stored duration missing from the list leaves the default selected.
						if (deviceDetail.AlarmDuration.ToString() == cmbNextETime.Items[loop].ToString())
						{
							cmbNextETime.SelectedIndex = loop;
						}
					}
				}

				// Loads every detail row of the same device; FillActionListView builds its trigger
				// filter from these rows.
				oDeviceDetailList = new DeviceDetailList();
				// deviceDetail is only loaded when DeviceDetailOID is nonzero, so a zero OID for a
				// non-system alarm reaches this line with deviceDetail unset.
				oDeviceDetailList.Filter = "DeviceOID = " + deviceDetail.DeviceOID.ToString();
				oDeviceDetailList.Execute();

				// Disabled first so it is enabled only by a matching row found in the loop.
				btnSensorAD.Enabled = false;
				for (int i = 0; i < oDeviceDetailList.Count; i++)			
				{
					DeviceDetail oDeviceDetail = oDeviceDetailList.Item(i);
					// The sensor button is enabled only if one of the device's detail rows has
					// DeviceKey 201.
					if (oDeviceDetail.DeviceKey == 201)
						btnSensorAD.Enabled = true;
				}
			
			}

			// The rebuilt list has no selection, so Modify and Remove start disabled until a row
			// is clicked.
			btnModify.Enabled = false;
			btnRemove.Enabled = false;

			FillActionListView();
			// Cleared after loading so selections made while filling the controls do not count as
			// user changes.
			isChanged = false;

			if (oNewConfiguration != null)
			{
				oNewConfiguration.GetIsChanged(isChanged);
			}
		}

		/// <summary>
		/// Clears the list and rebuilds it from the database; system actions use AlarmID 'System',
		/// and device actions are any non-system config whose trigger is one of the device's detail
		/// rows.
		/// </summary>
		private void FillActionListView()
		{
            lsvEventActions.Items.Clear();
            AlarmConfigList alarmConfigList = new AlarmConfigList();
            if (AlarmAction_AlarmID == "System")
                alarmConfigList.Filter = "AlarmID = 'System'";
            else
            {
                // Builds a comma-separated OID list, for example "5,6," for details 5 and 6.
                string DeviceDetailOids = "";
                for (int i = 0; i < oDeviceDetailList.Count; i++)
                    DeviceDetailOids = DeviceDetailOids + oDeviceDetailList.Item(i).OID.ToString() + ",";
                // Drops the trailing comma, so "5,6," becomes "5,6". If the device has no detail
                // rows the string is empty and Substring throws.
                DeviceDetailOids = DeviceDetailOids.Substring(0, DeviceDetailOids.Length - 1);
                // With details 5 and 6 the filter reads "AlarmID <> 'System' and TriggerOID in
                // (5,6)".
                alarmConfigList.Filter = "AlarmID <> 'System' and TriggerOID in (" + DeviceDetailOids + ")";
            }

            alarmConfigList.Execute();

            for (int i = 0; i < alarmConfigList.Count; i++)
            {
                ActionInfo actionInfo = new ActionInfo();
                AlarmType alarmType = new AlarmType(alarmConfigList.Item(i).AlarmType);

                actionInfo.AlarmTypeDesc = alarmType.TypeDesc;


                // The stored record goes into the row's Tag so that Modify, add and Remove can
                // work on it later.
                actionInfo.AlarmConfig = alarmConfigList.Item(i);

                // Only sound actions ("X") have a sound record, referenced by the OID in
                // AlarmContent.
                if (alarmConfigList.Item(i).ActionType == "X")
                    actionInfo.AlarmSound = new AlarmSound(int.Parse(actionInfo.AlarmConfig.AlarmContent));

                // Row numbers start at 1 and follow load order.
                int tmpOrder = lsvEventActions.Items.Count + 1;
                // The row text is its 1-based position, followed by subitems in header order:
                // type, action, target, delay, remark.
                System.Windows.Forms.ListViewItem lstItem = lsvEventActions.Items.Add(tmpOrder.ToString(), 0);
                lstItem.Tag = actionInfo;

                lstItem.SubItems.Add(alarmType.TypeDesc);
                // The action column shows the description of the action type code.
                lstItem.SubItems.Add(new AlarmActionType(alarmConfigList.Item(i).ActionType).ActionDesc);
                // A sound action shows no target; other actions with a related OID show that
                // device's name.
                if (actionInfo.AlarmConfig.RelateOID != 0)
                {
                    if (alarmConfigList.Item(i).ActionType == "X")
                        lstItem.SubItems.Add("");
                    else
                    {
                        // A local that hides the deviceDetail field; it only supplies the target
                        // name for this row.
                        DeviceDetail deviceDetail = new DeviceDetail(actionInfo.AlarmConfig.RelateOID);
                        lstItem.SubItems.Add(deviceDetail.DeviceName);
                    }

                }
                else
                    lstItem.SubItems.Add("");

                // Delay column, taken from the action's ExecutionTime.
                lstItem.SubItems.Add(actionInfo.AlarmConfig.ExecutionTime.ToString());
                lstItem.SubItems.Add(actionInfo.AlarmConfig.ContentDesc);
            }
		}

		/// <summary>
		/// Starts an add. It builds an ActionInfo from the alarmAction set by the calling button,
		/// opens the trigger form in "Add" mode, then takes back the form's change count and list
		/// view. Callers clear isProcess afterwards.
		/// </summary>
		private void btnRight_Click(object sender, System.EventArgs e)
		{
			isProcess = true;
			// Clearing isModify makes the next OK save the last row as a new action.
			isModify = false;
			ActionInfo actionInfo = new ActionInfo();
			AlarmType alarmType = new AlarmType(alarmAction.AlarmType);
			AlarmActionType alarmActionTyoe = new AlarmActionType(alarmAction.ActionType);

			// A new action is related to and, for most types, triggered by the detail this panel
			// was opened for.
			actionInfo.AlarmConfig.RelateOID = Device_DeviceDetailOID;
			actionInfo.DeviceDetailOIDofVideo = Device_DeviceDetailOID;
			actionInfo.AlarmConfig.AlarmID = alarmAction.AlarmID;
			actionInfo.AlarmConfig.ActionType = alarmAction.ActionType;
			actionInfo.AlarmConfig.AlarmType = alarmAction.AlarmType;
			actionInfo.AlarmConfig.ServiceID = alarmAction.ServiceID;
			actionInfo.AlarmTypeDesc = alarmType.TypeDesc;

			// Overwrites the description taken from the alarm type with the caption of the clicked
			// button.
			actionInfo.AlarmTypeDesc = ((Button)sender).Text;
			// For "DI" alarms the trigger is left for the trigger form to set; every other type is
			// triggered by this device detail.
			if (actionInfo.AlarmConfig.AlarmType != "DI")
				actionInfo.AlarmConfig.TriggerOID = Device_DeviceDetailOID;

			// Reuses one trigger form per init; SetParent links the form to this control.
			if (ofrmSetTrigger == null) 
			{
				ofrmSetTrigger = new frmSetTrigger();
				ofrmSetTrigger.SetParent(this);
			}
			// The trigger form edits the list view passed in and hands it back, so the list shown
			// here is replaced by the form's version after the dialog closes.
			ofrmSetTrigger.init(AlarmAction_AlarmID, actionInfo, lsvEventActions, ActionsChanged, "Add");
			 ofrmSetTrigger.ShowDialog();     
			// The form's count replaces the local one, so changes made in the dialog are counted
			// toward the next save.
			ActionsChanged=  ofrmSetTrigger.HasChanged;
			lsvEventActions = ofrmSetTrigger.LsvActionsEvent;
		}

		private bool isModify;
		/// <summary>
		/// Opens the trigger form in "Modify" mode on the selected row's ActionInfo; the button is
		/// enabled only once lsvEventActions_Click sees a selection.
		/// </summary>
		private void btnModify_Click(object sender, System.EventArgs e)
		{
			if (isProcess) return;
			isProcess = true;

			if (ofrmSetTrigger == null) 
			{
				ofrmSetTrigger = new frmSetTrigger();
				ofrmSetTrigger.SetParent(this);
			}
			// Kept set until the next save, so OK then saves the selected row through Modify
			// rather than add.
			isModify = true;
			ofrmSetTrigger.init(AlarmAction_AlarmID, (ActionInfo)lsvEventActions.SelectedItems[0].Tag,lsvEventActions, ActionsChanged, "Modify");
			 ofrmSetTrigger.ShowDialog();
			ActionsChanged = ofrmSetTrigger.HasChanged;
			lsvEventActions = ofrmSetTrigger.LsvActionsEvent;

			// The parent is told that nothing is pending after the dialog closes.
			isChanged = false;
			if (oNewConfiguration != null)
			{
				oNewConfiguration.GetIsChanged(isChanged);
			}
			isProcess = false;
		}

		/// <summary>
		/// Saves through WriteData, then clears the change flag and tells the parent; the flag is
		/// cleared whether or not the save succeeded.
		/// </summary>
		public void btnOK_Click(object sender, System.EventArgs e)
		{
			WriteData();
			isChanged = false;
			if (oNewConfiguration != null)
			{
				oNewConfiguration.GetIsChanged(isChanged);
			}
		}

		/// <summary>
		/// Enables Modify and Remove only when a row is selected; a click that selects nothing
		/// leaves them as they were.
		/// </summary>
		private void lsvEventActions_Click(object sender, System.EventArgs e)
		{
			if (lsvEventActions.SelectedItems.Count !=0)
			{
				btnModify.Enabled =true;
				btnRemove.Enabled =true;
			}
		}

		/// <summary>
		/// Deletes the selected action at once: it queues the row's ActionInfo, takes the row off
		/// the list, runs Remove to delete queued records and notify the tree, then counts the
		/// change.
		/// </summary>
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			//Remove
			if (lsvEventActions.SelectedItems.Count > 0 )
			{
				// Keys are the running count as strings, "0", "1", ..., because Remove looks
				// entries up by loop index.
				int ix = listActionsShouldDel.Count;				
				ActionInfo actionInfo = (ActionInfo)lsvEventActions.SelectedItems[0].Tag;
				listActionsShouldDel.Add(ix.ToString(), actionInfo);
				// The row leaves the list before the database delete, so it is gone from view even
				// if Remove fails.
				lsvEventActions.SelectedItems[0].Remove();

				if (listActionsShouldDel.Count != 0)
					Remove();
				ActionsChanged++;	
				// The removed row was the only selection allowed, so the buttons are normally
				// disabled here.
				if (lsvEventActions.SelectedItems.Count == 0)
				{
					btnRemove.Enabled = false;
					btnModify.Enabled = false;
				}

				isChanged = false;
				if (oNewConfiguration != null)
				{
					oNewConfiguration.GetIsChanged(isChanged);
				}
			}
		}

		/// <summary>
		/// Runs save and, only on success, resets the change count, shows the I001 message and
		/// disables the buttons when no row is selected.
		/// </summary>
		private void WriteData()
		{
			// The success message and reset of ActionsChanged happen only when every save step
			// succeeds.
			if(!save())
				return ;

			ActionsChanged = 0;
             System.Windows.Forms.MessageBox.Show(UniMessage.ResourceManager.GetString("I001"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			 if (lsvEventActions.SelectedItems.Count == 0)
			 {
				 btnModify.Enabled = false;
				 btnRemove.Enabled = false;
			 }

		}

		/// <summary>
		/// Saves in two steps: first the panel setting (the device's repeat interval or the system
		/// dismissal mode), then the pending action row through Modify or add. It returns false at
		/// the first failure.
		/// </summary>
		private bool save()
		{
			if (AlarmAction_AlarmID != "System")
			{
				// With no interval selected the detail is not saved and the method goes on to the
				// action row.
				if (cmbNextETime.Text != "")
				{
					// Throws if the text is not a number; the list only holds integers, so the
					// selected text always parses.
					deviceDetail.AlarmDuration = int.Parse(cmbNextETime.Text);
					try
					{
						deviceDetail.Save();
					}
					catch (Exception es)
					{ 
						System.Windows.Forms.MessageBox.Show(UniMessage.ResourceManager.GetString("E029").Replace(@"\n","\n") + es.Message, Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error); 
						return false;
					}
				}
			}
			else
			{
				// Picking auto with 60 seconds stores
				// "<UniMSG><Notify>A</Notify><Sec>60</Sec></UniMSG>", which init reads back
				// through its Substring at index 31.
				if (rdoAutoCancel.Checked)
				{	
					if (cmbAutoCancel.Text != "")		
					systemConfig.Value = "<UniMSG><Notify>A</Notify><Sec>" + cmbAutoCancel.Text + "</Sec></UniMSG>";	
					else
					{
                        // Automatic dismissal with no seconds chosen stops the save with message
                        // E025.
                        MessageBox.Show(UniMessage.ResourceManager.GetString("E025"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
				}
				else
				{systemConfig.Value = "<UniMSG><Notify>M</Notify><Sec>0</Sec></UniMSG>";}

				try
				{
					// Errors are shown with message E029 followed by the exception text, and the
					// save stops.
					systemConfig.Save();
				}
				catch (Exception es)
				{ 
					System.Windows.Forms.MessageBox.Show(UniMessage.ResourceManager.GetString("E029").Replace(@"\n","\n") + es.Message, Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error); 
					return false;
				}
			}

			// isModify stays set from a modify until OK saves it; an add clears it (btnRight_Click).
			bool bModify = isModify;
			isModify = false;
			if (bModify)
				return Modify();
			else
				return add();

		}
		/// <summary>
		/// Saves the newest action: for a sound action it first copies a new sound file and creates
		/// its record, then saves the AlarmConfig and notifies the parent's tree. It returns false
		/// after showing the error of the first step that fails.
		/// </summary>
		private bool add()
		{
			ActionInfo actionInfo = null;
			AlarmConfig alarmConfig = null;

			// An empty list has nothing to add and counts as success.
			if (lsvEventActions.Items.Count == 0)
				return true;

			// Only the last row of the list is saved, which is where the trigger form places a
			// newly added action.
			actionInfo = (ActionInfo)lsvEventActions.Items[lsvEventActions.Items.Count -1].Tag;		
			alarmConfig = actionInfo.AlarmConfig;

			if (alarmConfig.ActionType == "X")
			{
				// For a new sound, FileName holds the source path; "C:\a\b.wav" gives the name
				// "b.wav".
				string sourcePath = actionInfo.AlarmSound.FileName;
				// Keeps only the file name after the last backslash; the whole path is returned if
				// there is none.
				string soundFileName = sourcePath.Substring(sourcePath.LastIndexOf('\\') + 1);

				// The new sound record stores only the bare file name, which is relative to the
				// Sound folder.
				AlarmSound alarmSound = new AlarmSound();	
				alarmSound.FileName = soundFileName;
				alarmSound.Description = soundFileName;

				// A sound with OID 0 is new: the file is copied into the Sound folder and a sound
				// record created before the action points at its OID. File.Copy fails if a file of
				// that name already exists there.
				if (actionInfo.AlarmSound.OID == 0)
				{	
					try
					{		
						File.Copy(sourcePath, SavePath + soundFileName);
					}
					catch(Exception es)
					{
						System.Windows.Forms.MessageBox.Show(UniMessage.ResourceManager.GetString("E026").Replace(@"\n","\n") + es.Message, Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error); 
						return false;
					}
					try
					{
						alarmSound.Save();
					}
					catch(Exception es)
					{ 					
						System.Windows.Forms.MessageBox.Show(UniMessage.ResourceManager.GetString("E029").Replace(@"\n","\n") + es.Message, Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error); 
						return false;
					}

					// The action stores the sound's OID as text; FillActionListView parses it back
					// with int.Parse for "X" actions.
					alarmConfig.AlarmContent = alarmSound.OID.ToString();								
							
				}
				else
				{
					// An existing sound record is reused by its OID, with no file copy.
					alarmConfig.AlarmContent = actionInfo.AlarmSound.OID.ToString();			
				}

				try
				{
					// The action is saved only after its sound reference is set, so AlarmContent
					// names a sound record that exists.
					alarmConfig.Save();
				}
				catch (Exception es) 	
				{ 				
					System.Windows.Forms.MessageBox.Show(UniMessage.ResourceManager.GetString("E029").Replace(@"\n","\n") + es.Message, Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error); 
					return false;				
				}
			}
			else
			{
				try
				{
					alarmConfig.Save();
				}			
				catch (Exception es) 	
				{ 					
					System.Windows.Forms.MessageBox.Show(UniMessage.ResourceManager.GetString("E029").Replace(@"\n","\n") + es.Message, Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error); 
					return false;				
				}
			}

			if (AlarmAction_AlarmID == "System")
			{
				// Requires SetParent to have been called and the parent form to hold a control
				// named "trvSysConfig".
				uniTree.Map trvSystem = (uniTree.Map)oNewConfiguration.Controls["trvSysConfig"];
				// System actions notify with trigger "0"; device actions pass the trigger OID of
				// the saved action.
				trvSystem.SubmitMessage("0", "V", Map.Dispatch_Notification.SYSTEM_DATA_CHANGED);
			}
			else
			{
				uniTree.Map trvSystem = (uniTree.Map)oNewConfiguration.Controls["trvSysConfig"];
				trvSystem.SubmitMessage(System.Convert.ToString(alarmConfig.TriggerOID), "V", Map.Dispatch_Notification.SYSTEM_DATA_CHANGED);
			}
			// Reaching here means the record was saved and the tree was notified.
			return true;
		}
		/// <summary>
		/// Same steps as add, but on the selected row's ActionInfo instead of the last row.
		/// </summary>
		private bool Modify()
		{
			ActionInfo actionInfo = null;
			AlarmConfig alarmConfig = null;

			// Saves the selected row, so a row must still be selected when OK is pressed after a
			// modify.
			actionInfo = (ActionInfo)lsvEventActions.SelectedItems[0].Tag;	
			alarmConfig = actionInfo.AlarmConfig;

			if (alarmConfig.ActionType == "X")
			{
				string sourcePath = actionInfo.AlarmSound.FileName;
				string soundFileName = sourcePath.Substring(sourcePath.LastIndexOf('\\') + 1);

				AlarmSound alarmSound = new AlarmSound();	
				alarmSound.FileName = soundFileName;
				alarmSound.Description = soundFileName;

				// A sound left at OID 0 by the dialog is copied and recorded like a new one;
				// otherwise its existing OID is kept.
				if (actionInfo.AlarmSound.OID == 0)
				{	
					try
					{		
						File.Copy(sourcePath, SavePath + soundFileName);
					}
					catch(Exception es)
					{
						System.Windows.Forms.MessageBox.Show(UniMessage.ResourceManager.GetString("E026").Replace(@"\n","\n") + es.Message, Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error); 
						return false;
					}
					try
					{
						alarmSound.Save();
					}
					catch(Exception es)
					{ 					
						System.Windows.Forms.MessageBox.Show(UniMessage.ResourceManager.GetString("E029").Replace(@"\n","\n") + es.Message, Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error); 
						return false;
					}

					alarmConfig.AlarmContent = alarmSound.OID.ToString();								
							
				}
				else
				{
					alarmConfig.AlarmContent = actionInfo.AlarmSound.OID.ToString();			
				}

				try
				{
					// A failure here leaves any sound file and sound record from the earlier steps
					// in place.
					alarmConfig.Save();
				}
				catch (Exception es) 	
				{ 				
					System.Windows.Forms.MessageBox.Show(UniMessage.ResourceManager.GetString("E029").Replace(@"\n","\n") + es.Message, Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error); 
					return false;				
				}
			}
			else
			{
				try
				{
					alarmConfig.Save();
				}			
				catch (Exception es) 	
				{ 					
					System.Windows.Forms.MessageBox.Show(UniMessage.ResourceManager.GetString("E029").Replace(@"\n","\n") + es.Message, Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error); 
					return false;				
				}
			}

			// Notifies the tree in the same way as add, using the modified action's trigger OID.
			if (AlarmAction_AlarmID == "System")
			{
				uniTree.Map trvSystem = (uniTree.Map)oNewConfiguration.Controls["trvSysConfig"];
				trvSystem.SubmitMessage("0", "V", Map.Dispatch_Notification.SYSTEM_DATA_CHANGED);
			}
			else
			{
				uniTree.Map trvSystem = (uniTree.Map)oNewConfiguration.Controls["trvSysConfig"];
				trvSystem.SubmitMessage(System.Convert.ToString(alarmConfig.TriggerOID), "V", Map.Dispatch_Notification.SYSTEM_DATA_CHANGED);
			}
			return true;
		}

		/// <summary>
		/// Deletes each queued action in key order "0", "1", ..., which matches how btnRemove_Click
		/// assigns keys, and notifies the tree for each one; the queue is cleared only when every
		/// entry has been handled.
		/// </summary>
		private void Remove()
		{
			ActionInfo actionInfo = null;
			for (int loop =0; loop < listActionsShouldDel.Count; loop++)
			{

				// Looks the entry up by the loop index turned into a string, so the keys must run
				// from "0" with no gaps.
				actionInfo = (ActionInfo)listActionsShouldDel[loop.ToString()];

				// Read before the record is removed so the notification can still name the
				// trigger.
				int AlarmConfig_TriggerOID = actionInfo.AlarmConfig.TriggerOID ;

				try {
					// Rows never saved have OID 0 and are only dropped from the list.
					if (actionInfo.AlarmConfig.OID != 0)
						actionInfo.AlarmConfig.Remove();

					if (AlarmAction_AlarmID == "System")
					{
						uniTree.Map trvSystem = (uniTree.Map)oNewConfiguration.Controls["trvSysConfig"];
						trvSystem.SubmitMessage("0", "V", Map.Dispatch_Notification.SYSTEM_DATA_CHANGED);
					}
					else
					{
						uniTree.Map trvSystem = (uniTree.Map)oNewConfiguration.Controls["trvSysConfig"];
						trvSystem.SubmitMessage(System.Convert.ToString(AlarmConfig_TriggerOID), "V", Map.Dispatch_Notification.SYSTEM_DATA_CHANGED);
					}
				}
				catch (Exception es) 	{ 
					System.Windows.Forms.MessageBox.Show(UniMessage.ResourceManager.GetString("E029").Replace(@"\n","\n") + es.Message, Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error); 
					// On a failure the remaining entries stay queued and the queue is not cleared,
					// so they are retried on the next removal.
					return;		
				}
			}
			// Reached only when every entry succeeded, so the next removal starts numbering from
			// "0".
			listActionsShouldDel.Clear();

		}

		

		#endregion	

		/// <summary>
		/// Enables the seconds list only for automatic dismissal, re-enables OK and reports a
		/// pending change.
		/// </summary>
		private void rdoAutoCancel_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rdoAutoCancel.Checked)
				cmbAutoCancel.Enabled = true;
			else
				cmbAutoCancel.Enabled = false;
			btnOK.Enabled = true;
			isChanged = true;
			if (oNewConfiguration != null)
			{
				oNewConfiguration.GetIsChanged(isChanged);
			}
		}

		/// <summary>
		/// Also runs when init or the constructor select an item in code, which is why init clears
		/// isChanged afterwards.
		/// </summary>
		private void cmbNextETime_SelectedValueChanged(object sender, System.EventArgs e)
		{
			isChanged = true;
			if (oNewConfiguration != null)
			{
				oNewConfiguration.GetIsChanged(isChanged);
			}
		}

		/// <summary>
		/// Like cmbNextETime_SelectedValueChanged, this also runs on selections made in code.
		/// </summary>
		private void cmbAutoCancel_SelectedValueChanged(object sender, System.EventArgs e)
		{
			isChanged = true;
			if (oNewConfiguration != null)
			{
				oNewConfiguration.GetIsChanged(isChanged);
			}
		}

		/// <summary>
		/// Re-enables OK and reports a pending change; the seconds list is enabled or disabled by
		/// rdoAutoCancel_CheckedChanged, which runs for the same switch.
		/// </summary>
		private void rdoManualCancel_CheckedChanged(object sender, System.EventArgs e)
		{
			btnOK.Enabled = true;
			isChanged = true;
			if (oNewConfiguration != null)
			{
				oNewConfiguration.GetIsChanged(isChanged);
			}
		}

		/// <summary>
		/// Until this is called, change notices are skipped, and add, Modify and Remove cannot
		/// reach the parent's tree.
		/// </summary>
		public void SetParent(frmNewConfiguration frm)
		{
			oNewConfiguration = frm;
		}

	}
}
