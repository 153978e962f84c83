/*
 * Lets the user pick one of four quick recording presets for every device with DevicePort 0 or 1.
 * Hovering over or focusing a radio button shows its help string in the instruction box. Clicking
 * a radio button asks for confirmation. On OK the handler calls DeleteSchedulePeriod, writes
 * weekly SchedulePeriod rows for the office and off-hours presets, and then calls
 * SaveScheduleData. SaveScheduleData stamps two schedule codes onto each device's DeviceVideo
 * record and sends an UPDATE_SCHEDULE notification through TreeMapAuto, so that notification goes
 * out after the period rows are written. Nothing is written when the user cancels.
 */
namespace SYBEVIO2._0
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;
    using UniBasic;
    using TelvanorDB;

    public class frmQuickSetting : frmBasic
    {
        /// <summary>
        /// Office-hour bounds as hours of the day; the schedule handlers pad them to two digits, so
        /// 8 becomes "08" and 18 stays "18".
        /// </summary>
        private const int m_OfficeHourStart = 8;
        private const int m_OfficeHourEnd = 18;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpInstructions;
        private usrInstruction rtbInstructions;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.GroupBox grpSelectArea;
        private System.Windows.Forms.RadioButton rdoOffRecord;
        private System.Windows.Forms.RadioButton rdoOfficeRecord;
        private System.Windows.Forms.RadioButton rdoEventRecord;
        private System.Windows.Forms.RadioButton rdoAlwaysRecord;
        private usrButton btnCancel;
        private usrButton btnClose;
        /// <summary>
        /// Used only to send the schedule update notification from SaveScheduleData; its menu,
        /// picture box and video are switched off in InitializeComponent.
        /// </summary>
        private uniTree.Map TreeMapAuto;
        /// <summary>
        /// Reassigned for each device in SaveScheduleData, so after a call it holds the last
        /// device's record.
        /// </summary>
        private TelvanorDB.DeviceVideo oDeviceVideo;

        /// <summary>
        /// Disposes the components container, which owns the tooltip and error provider created
        /// with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from resources. All four radio buttons sit in grpSelectArea, so only
        /// one can be checked, and rdoOffRecord starts checked. Each radio button's Click event,
        /// not CheckedChanged, runs its *_CheckedChanged handler, so clicking the option that is
        /// already selected prompts again.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmQuickSetting));
            this.grpInstructions = new System.Windows.Forms.GroupBox();
            this.rtbInstructions = new SYBEVIO2._0.usrInstruction();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.rdoAlwaysRecord = new System.Windows.Forms.RadioButton();
            this.rdoEventRecord = new System.Windows.Forms.RadioButton();
            this.rdoOfficeRecord = new System.Windows.Forms.RadioButton();
            this.rdoOffRecord = new System.Windows.Forms.RadioButton();
            this.btnClose = new SYBEVIO2._0.usrButton();
            this.btnCancel = new SYBEVIO2._0.usrButton();
            this.grpSelectArea = new System.Windows.Forms.GroupBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.TreeMapAuto = new uniTree.Map();
            this.grpInstructions.SuspendLayout();
            this.grpSelectArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // grpInstructions
            // 
            this.grpInstructions.BackColor = System.Drawing.Color.Transparent;
            this.grpInstructions.Controls.Add(this.rtbInstructions);
            resources.ApplyResources(this.grpInstructions, "grpInstructions");
            this.grpInstructions.Name = "grpInstructions";
            this.helpProvider.SetShowHelp(this.grpInstructions, ((bool)(resources.GetObject("grpInstructions.ShowHelp"))));
            this.grpInstructions.TabStop = false;
            // 
            // rtbInstructions
            // 
            this.rtbInstructions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.rtbInstructions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.rtbInstructions, "rtbInstructions");
            this.rtbInstructions.CausesValidation = false;
            this.rtbInstructions.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.rtbInstructions.DetectUrls = false;
            this.rtbInstructions.Name = "rtbInstructions";
            this.rtbInstructions.ReadOnly = true;
            this.rtbInstructions.ShortcutsEnabled = false;
            this.helpProvider.SetShowHelp(this.rtbInstructions, ((bool)(resources.GetObject("rtbInstructions.ShowHelp"))));
            this.rtbInstructions.TabStop = false;
            // 
            // rdoAlwaysRecord
            // 
            resources.ApplyResources(this.rdoAlwaysRecord, "rdoAlwaysRecord");
            this.helpProvider.SetHelpKeyword(this.rdoAlwaysRecord, resources.GetString("rdoAlwaysRecord.HelpKeyword"));
            this.helpProvider.SetHelpString(this.rdoAlwaysRecord, resources.GetString("rdoAlwaysRecord.HelpString"));
            this.rdoAlwaysRecord.Name = "rdoAlwaysRecord";
            this.helpProvider.SetShowHelp(this.rdoAlwaysRecord, ((bool)(resources.GetObject("rdoAlwaysRecord.ShowHelp"))));
            this.rdoAlwaysRecord.Tag = "";
            this.toolTip.SetToolTip(this.rdoAlwaysRecord, resources.GetString("rdoAlwaysRecord.ToolTip"));
            this.rdoAlwaysRecord.MouseEnter += new System.EventHandler(this.rdoAlwaysRecord_MouseEnter);
            this.rdoAlwaysRecord.Click += new System.EventHandler(this.rdoAlwaysRecord_CheckedChanged);
            this.rdoAlwaysRecord.Enter += new System.EventHandler(this.rdoAlwaysRecord_Enter);
            // 
            // rdoEventRecord
            // 
            resources.ApplyResources(this.rdoEventRecord, "rdoEventRecord");
            this.helpProvider.SetHelpKeyword(this.rdoEventRecord, resources.GetString("rdoEventRecord.HelpKeyword"));
            this.helpProvider.SetHelpString(this.rdoEventRecord, resources.GetString("rdoEventRecord.HelpString"));
            this.rdoEventRecord.Name = "rdoEventRecord";
            this.helpProvider.SetShowHelp(this.rdoEventRecord, ((bool)(resources.GetObject("rdoEventRecord.ShowHelp"))));
            this.rdoEventRecord.Tag = "";
            this.toolTip.SetToolTip(this.rdoEventRecord, resources.GetString("rdoEventRecord.ToolTip"));
            this.rdoEventRecord.MouseEnter += new System.EventHandler(this.rdoEventRecord_MouseEnter);
            this.rdoEventRecord.Click += new System.EventHandler(this.rdoEventRecord_CheckedChanged);
            this.rdoEventRecord.Enter += new System.EventHandler(this.rdoEventRecord_Enter);
            // 
            // rdoOfficeRecord
            // 
            resources.ApplyResources(this.rdoOfficeRecord, "rdoOfficeRecord");
            this.helpProvider.SetHelpKeyword(this.rdoOfficeRecord, resources.GetString("rdoOfficeRecord.HelpKeyword"));
            this.helpProvider.SetHelpString(this.rdoOfficeRecord, resources.GetString("rdoOfficeRecord.HelpString"));
            this.rdoOfficeRecord.Name = "rdoOfficeRecord";
            this.helpProvider.SetShowHelp(this.rdoOfficeRecord, ((bool)(resources.GetObject("rdoOfficeRecord.ShowHelp"))));
            this.rdoOfficeRecord.Tag = "";
            this.toolTip.SetToolTip(this.rdoOfficeRecord, resources.GetString("rdoOfficeRecord.ToolTip"));
            this.rdoOfficeRecord.MouseEnter += new System.EventHandler(this.rdoOfficeRecord_MouseEnter);
            this.rdoOfficeRecord.Click += new System.EventHandler(this.rdoOfficeRecord_CheckedChanged);
            this.rdoOfficeRecord.Enter += new System.EventHandler(this.rdoOfficeRecord_Enter);
            // 
            // rdoOffRecord
            // 
            resources.ApplyResources(this.rdoOffRecord, "rdoOffRecord");
            this.rdoOffRecord.Checked = true;
            this.helpProvider.SetHelpKeyword(this.rdoOffRecord, resources.GetString("rdoOffRecord.HelpKeyword"));
            this.helpProvider.SetHelpString(this.rdoOffRecord, resources.GetString("rdoOffRecord.HelpString"));
            this.rdoOffRecord.Name = "rdoOffRecord";
            this.helpProvider.SetShowHelp(this.rdoOffRecord, ((bool)(resources.GetObject("rdoOffRecord.ShowHelp"))));
            this.rdoOffRecord.TabStop = true;
            this.rdoOffRecord.Tag = "";
            this.toolTip.SetToolTip(this.rdoOffRecord, resources.GetString("rdoOffRecord.ToolTip"));
            this.rdoOffRecord.MouseEnter += new System.EventHandler(this.rdoOffRecord_MouseEnter);
            this.rdoOffRecord.Click += new System.EventHandler(this.rdoOffRecord_CheckedChanged);
            this.rdoOffRecord.Enter += new System.EventHandler(this.rdoOffRecord_Enter);
            // 
            // btnClose
            // 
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
            // btnCancel
            // 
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
            // grpSelectArea
            // 
            this.grpSelectArea.BackColor = System.Drawing.Color.Transparent;
            this.grpSelectArea.Controls.Add(this.rdoOffRecord);
            this.grpSelectArea.Controls.Add(this.rdoOfficeRecord);
            this.grpSelectArea.Controls.Add(this.rdoEventRecord);
            this.grpSelectArea.Controls.Add(this.rdoAlwaysRecord);
            resources.ApplyResources(this.grpSelectArea, "grpSelectArea");
            this.grpSelectArea.Name = "grpSelectArea";
            this.helpProvider.SetShowHelp(this.grpSelectArea, ((bool)(resources.GetObject("grpSelectArea.ShowHelp"))));
            this.grpSelectArea.TabStop = false;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // TreeMapAuto
            // 
            this.TreeMapAuto.AlarmDBConnString = "";
            this.TreeMapAuto.AllowDelete = false;
            this.TreeMapAuto.AllowDrop = true;
            this.TreeMapAuto.BackColor = System.Drawing.Color.Black;
            this.TreeMapAuto.ControlMargionTop = 0;
            this.TreeMapAuto.DetailBackColor = System.Drawing.Color.Silver;
            this.TreeMapAuto.DisabledColor = System.Drawing.Color.Gray;
            this.TreeMapAuto.RennoNorOnly = true;
            this.TreeMapAuto.EventDBConnString = "";
            resources.ApplyResources(this.TreeMapAuto, "TreeMapAuto");
            this.TreeMapAuto.HeaderBackColor = System.Drawing.Color.DarkGray;
            this.TreeMapAuto.IsLocal = true;
            this.TreeMapAuto.LogonPort = 8000;
            this.TreeMapAuto.LogonServer = "127.0.0.1";
            this.TreeMapAuto.ManualDBConnString = "";
            this.TreeMapAuto.Name = "TreeMapAuto";
            this.TreeMapAuto.RotationInterval = 3;
            this.TreeMapAuto.SchdDBConnString = "";
            this.TreeMapAuto.SelectedColor = System.Drawing.Color.Black;
            this.TreeMapAuto.SelectedNode = null;
            this.TreeMapAuto.SelectedTextColor = System.Drawing.Color.White;
            this.helpProvider.SetShowHelp(this.TreeMapAuto, ((bool)(resources.GetObject("TreeMapAuto.ShowHelp"))));
            this.TreeMapAuto.ShowMenu = false;
            this.TreeMapAuto.ShowPictureBox = false;
            this.TreeMapAuto.ShowVideo = false;
            this.TreeMapAuto.TextColor = System.Drawing.Color.Black;
            // 
            // This
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::SYBEVIO2._0.Properties.Resources.BG_S;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.TreeMapAuto);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.grpInstructions);
            this.Controls.Add(this.grpSelectArea);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "frmQuickSetting";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.frmQuickSetting_Load);
            this.grpInstructions.ResumeLayout(false);
            this.grpSelectArea.ResumeLayout(false);
            this.grpSelectArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Must run after InitializeComponent, because that call loads the instruction text from
        /// resources with literal backslash-r backslash-n pairs still in it.
        /// </summary>
        public frmQuickSetting()
        {
            InitializeComponent();
            //將'\r\n'轉成換行
            this.rtbInstructions.Text = this.rtbInstructions.Text.Replace("\\r\\n", "\r\n");
        }

        private void frmQuickSetting_Load(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Shows this option's help string in the instruction box with escaped line breaks
        /// expanded; rdoAlwaysRecord_Enter reuses it, so keyboard focus shows the same text.
        /// </summary>
        private void rdoAlwaysRecord_MouseEnter(object sender, System.EventArgs e)
        {
            this.rtbInstructions.Text = this.helpProvider.GetHelpString(this.rdoAlwaysRecord).Replace("\\r\\n", "\r\n");
        }

        private void rdoAlwaysRecord_Enter(object sender, System.EventArgs e)
        {
            this.rdoAlwaysRecord_MouseEnter(sender, e);
        }

        /// <summary>
        /// Forwards to rdoEventRecord_Enter; for the event, office and off options, Enter holds the
        /// logic and MouseEnter calls it.
        /// </summary>
        private void rdoEventRecord_MouseEnter(object sender, System.EventArgs e)
        {
            this.rdoEventRecord_Enter(sender, e);
        }

        private void rdoEventRecord_Enter(object sender, System.EventArgs e)
        {
            this.rtbInstructions.Text = this.helpProvider.GetHelpString(this.rdoEventRecord).Replace("\\r\\n", "\r\n");
        }

        private void rdoOfficeRecord_Enter(object sender, System.EventArgs e)
        {
            this.rtbInstructions.Text = this.helpProvider.GetHelpString(this.rdoOfficeRecord).Replace("\\r\\n", "\r\n");
        }

        private void rdoOfficeRecord_MouseEnter(object sender, System.EventArgs e)
        {
            this.rdoOfficeRecord_Enter(sender, e);
        }
        private void rdoOffRecord_Enter(object sender, System.EventArgs e)
        {
            this.rtbInstructions.Text = this.helpProvider.GetHelpString(this.rdoOffRecord).Replace("\\r\\n", "\r\n");
        }

        private void rdoOffRecord_MouseEnter(object sender, System.EventArgs e)
        {
            this.rdoOffRecord_Enter(sender, e);
        }

        /// <summary>
        /// Cancel and close both just close the form; any preset already confirmed stays saved.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Asks for confirmation first; the wait cursor is set whatever the answer and reset at the
        /// end. On OK, existing periods are cleared and no new ones are written, then every device
        /// gets codes "1" and "0".
        /// </summary>
        private void rdoAlwaysRecord_CheckedChanged(object sender, System.EventArgs e)
        {
            System.Windows.Forms.DialogResult oDlgResult;
            oDlgResult = System.Windows.Forms.MessageBox.Show(UniMessage.ResourceManager.GetString("I020").Replace("\\r\\n", "\r\n"), Common.strTitle, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Information);
            this.Cursor = Cursors.WaitCursor;
            if (oDlgResult.Equals(System.Windows.Forms.DialogResult.OK))
            {
                DeleteSchedulePeriod();
                SaveScheduleData("1", "0");
                System.Windows.Forms.MessageBox.Show(UniMessage.ResourceManager.GetString("I001"), Common.strTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Same flow as the always option, but devices get codes "1" and "1".
        /// </summary>
        private void rdoEventRecord_CheckedChanged(object sender, System.EventArgs e)
        {
            System.Windows.Forms.DialogResult oDlgResult;
            oDlgResult = System.Windows.Forms.MessageBox.Show(UniMessage.ResourceManager.GetString("I020").Replace("\\r\\n", "\r\n"), SYBEVIO2._0.Properties.Settings.Default.ProductName, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Information);
            this.Cursor = Cursors.WaitCursor;
            if (oDlgResult.Equals(System.Windows.Forms.DialogResult.OK))
            {
                DeleteSchedulePeriod();
                SaveScheduleData("1", "1");
                System.Windows.Forms.MessageBox.Show(UniMessage.ResourceManager.GetString("I001"), Common.strTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// On OK, writes one period per device for each of weekdays "1" to "5", from
        /// m_OfficeHourStart to m_OfficeHourEnd, so each device gets five rows running from
        /// 08:00:00 to 18:00:00. Weekdays "6" and "7" get no rows.
        /// </summary>
        private void rdoOfficeRecord_CheckedChanged(object sender, System.EventArgs e)
        {
            System.Windows.Forms.DialogResult oDlgResult;
            oDlgResult = System.Windows.Forms.MessageBox.Show(UniMessage.ResourceManager.GetString("I020").Replace("\\r\\n", "\r\n"), SYBEVIO2._0.Properties.Settings.Default.ProductName, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Information);
            this.Cursor = Cursors.WaitCursor;
            if (oDlgResult.Equals(System.Windows.Forms.DialogResult.OK))
            {
                DeleteSchedulePeriod();
                // Same device filter as SaveScheduleData; if it finds no devices, no periods are
                // written, but the codes and notification still go out.
                DeviceDetailList oDeviceDetailList = new DeviceDetailList();
                oDeviceDetailList.Filter = "DevicePort=0 or DevicePort=1";
                oDeviceDetailList.Execute();
                if (oDeviceDetailList.Count > 0)
                {
                    string strStartHour = "00";
                    string strEndHour = "00";
                    // Pads single-digit hours so the times read HH:00:00.
                    strStartHour = m_OfficeHourStart.ToString();
                    if (strStartHour.Length < 2)
                    {
                        strStartHour = "0" + strStartHour;
                    }
                    strEndHour = m_OfficeHourEnd.ToString();
                    if (strEndHour.Length < 2)
                    {
                        strEndHour = "0" + strEndHour;
                    }
                    for (int iDevice = 0 ; iDevice < oDeviceDetailList.Count ; iDevice++)
                    {
                        for (int iWeekDay = 0 ; iWeekDay < 5 ; iWeekDay++)
                        {
                            SchedulePeriod oSchedulePeriod = new SchedulePeriod();
                            oSchedulePeriod.DeviceDetailOID = oDeviceDetailList.Item(iDevice).OID;
                            oSchedulePeriod.StartTime = strStartHour + ":00:00";
                            oSchedulePeriod.EndTime = strEndHour + ":00:00";
                            // Loop indexes 0 to 4 are stored as weekday strings "1" to "5".
                            oSchedulePeriod.WeekDay = (iWeekDay + 1).ToString();
                            oSchedulePeriod.Save();
                        }
                    }
                }
                // Codes "2" and "1" are shared with the off-hours preset; only the period rows
                // differ.
                SaveScheduleData("2", "1");
                System.Windows.Forms.MessageBox.Show(UniMessage.ResourceManager.GetString("I001"), Common.strTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Writes the complement of office hours. For each device it adds 00:00:00 to 08:00:00 and
        /// 18:00:00 to 24:00:00 on weekdays "1" to "5", plus 00:00:00 to 24:00:00 on "6" and "7",
        /// giving twelve rows per device.
        /// </summary>
        private void rdoOffRecord_CheckedChanged(object sender, System.EventArgs e)
        {
            System.Windows.Forms.DialogResult oDlgResult;
            oDlgResult = System.Windows.Forms.MessageBox.Show(UniMessage.ResourceManager.GetString("I020").Replace("\\r\\n", "\r\n"), SYBEVIO2._0.Properties.Settings.Default.ProductName, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Information);
            this.Cursor = Cursors.WaitCursor;
            if (oDlgResult.Equals(System.Windows.Forms.DialogResult.OK))
            {
                DeleteSchedulePeriod();
                DeviceDetailList oDeviceDetailList = new DeviceDetailList();
                oDeviceDetailList.Filter = "DevicePort=0 or DevicePort=1";
                oDeviceDetailList.Execute();
                if (oDeviceDetailList.Count > 0)
                {
                    string strStartTime = "00";
                    string strEndTime = "00";
                    for (int iDevice = 0 ; iDevice < oDeviceDetailList.Count ; iDevice++)
                    {
                        // Reset for every device, because strStartTime is changed to the evening
                        // start later in this iteration.
                        strStartTime = "00";
                        strEndTime = Convert.ToString(m_OfficeHourStart);
                        if (strEndTime.Length < 2)
                        {
                            strEndTime = "0" + strEndTime;
                        }
                        for (int iWeekDay = 0 ; iWeekDay < 5 ; iWeekDay++)
                        {
                            SchedulePeriod oSchedulePeriod = new SchedulePeriod();
                            oSchedulePeriod.DeviceDetailOID = oDeviceDetailList.Item(iDevice).OID;
                            oSchedulePeriod.StartTime = strStartTime + ":00:00";
                            oSchedulePeriod.EndTime = strEndTime + ":00:00";
                            oSchedulePeriod.WeekDay = (iWeekDay + 1).ToString();
                            oSchedulePeriod.Save();
                        }
                        strStartTime = Convert.ToString(m_OfficeHourEnd);
                        if (strStartTime.Length < 2)
                        {
                            strStartTime = "0" + strStartTime;
                        }
                        // End of day is written as 24:00:00 rather than as 00:00:00 of the next
                        // day.
                        strEndTime = "24";
                        for (int iWeekDay = 0 ; iWeekDay < 5 ; iWeekDay++)
                        {
                            SchedulePeriod oSchedulePeriod = new SchedulePeriod();
                            oSchedulePeriod.DeviceDetailOID = oDeviceDetailList.Item(iDevice).OID;
                            oSchedulePeriod.StartTime = strStartTime + ":00:00";
                            oSchedulePeriod.EndTime = strEndTime + ":00:00";
                            oSchedulePeriod.WeekDay = (iWeekDay + 1).ToString();
                            oSchedulePeriod.Save();
                        }
                        // Indexes 5 and 6 become weekdays "6" and "7", which are covered all day.
                        for (int iWeekDay = 5 ; iWeekDay < 7 ; iWeekDay++)
                        {
                            SchedulePeriod oSchedulePeriod = new SchedulePeriod();
                            oSchedulePeriod.DeviceDetailOID = oDeviceDetailList.Item(iDevice).OID;
                            oSchedulePeriod.StartTime = "00:00:00";
                            oSchedulePeriod.EndTime = "24:00:00";
                            oSchedulePeriod.WeekDay = (iWeekDay + 1).ToString();
                            oSchedulePeriod.Save();
                        }
                    }
                }
                SaveScheduleData("2", "1");
                System.Windows.Forms.MessageBox.Show(UniMessage.ResourceManager.GetString("I001"), Common.strTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Builds a schedule period list and calls Clear on it; every confirmed handler runs this
        /// before writing new periods or device codes.
        /// </summary>
        public void DeleteSchedulePeriod()
        {
            TelvanorDB.SchedulePeriodList oSchedulePeriodList = new SchedulePeriodList();
            oSchedulePeriodList.Filter = "";
            oSchedulePeriodList.Clear();
        }

        /// <summary>
        /// Re-queries the devices with DevicePort 0 or 1, loads each device's DeviceVideo by OID,
        /// sets the method and type codes and saves it. The notification is sent once after the
        /// loop, even when no devices matched, so it goes out only after every device record is
        /// saved.
        /// </summary>
        public void SaveScheduleData(string strSchdRecordMethod, string strSchdRecordType)
        {
            DeviceDetailList oDeviceDetailList = new DeviceDetailList();
            oDeviceDetailList.Filter = "DevicePort=0 or DevicePort=1";
            oDeviceDetailList.Execute();
            for(int i=0;i<oDeviceDetailList.Count;i++)
            {
                oDeviceVideo = new DeviceVideo(oDeviceDetailList.Item(i).OID);
                oDeviceVideo.SchdRecordMethod = strSchdRecordMethod;
                oDeviceVideo.SchdRecordType = strSchdRecordType;
                oDeviceVideo.Save();
            }
            this.TreeMapAuto.SubmitMessage("0","V", uniTree.Map.Dispatch_Notification.UPDATE_SCHEDULE);
        }
    }
}
