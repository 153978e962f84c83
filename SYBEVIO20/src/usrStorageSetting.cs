/*
 * Edits the storage settings for recordings: five folder paths, a retention limit in days or
 * gigabytes for each of the alarm, manual and schedule record kinds, recycle flags, an alarm
 * on/off switch and the UI language. On Load, SetViewStatus fills the unit lists first, then
 * ReadData loads 21 SystemConfig entries into m_oSystemConfig and copies them into the controls.
 * View2Model later writes the controls back into the same array, saves each entry, stores the
 * language and notifies the parent form's tree map. Each edit handler sets isChanged and reports
 * it to the parent set through SetParent; btnOK_Click clears the flag after calling View2Model.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using UniBasic;
using UniRemoteHost;
using uniTree;
using UniXML;

namespace SYBEVIO2._0
{
    public partial class usrStorageSetting : UniBasic.usrBasic
    {
        /// <summary>
        /// Help text for this control, read once in the constructor from the help provider that
        /// InitializeComponent fills from the resources.
        /// </summary>
        public string HelpString
        {
            get { return helpString; }
        }

        /// <summary>
        /// One slot per stored setting, filled by ReadData: 0-4 alarm path and size (day, allocate,
        /// alarm, truncate), 5 database backup path, 6-10 manual (local) path and size, 11-15
        /// schedule path and size, 16 snapshot path, 17-19 recycle flags for alarm, manual and
        /// schedule, 20 alarm on/off. View2Model writes back by these same indexes, so the two
        /// methods must keep the mapping in step.
        /// </summary>
        TelvanorDB.SystemConfig[] m_oSystemConfig = new TelvanorDB.SystemConfig[21];
        string helpString = "";
        /// <summary>
        /// Drive of the folder last measured by setSpace; it is replaced on each call.
        /// </summary>
        System.IO.DriveInfo div;
        frmNewConfiguration oNewConfiguration;
        /// <summary>
        /// Unsaved-edits flag that the handlers raise and pass to the parent form; btnOK_Click
        /// lowers it.
        /// </summary>
        bool isChanged;
        public usrStorageSetting()
            : base()
        {
            InitializeComponent();
            // The help string must be read after InitializeComponent, because that call is what
            // registers it with helpProvider.
            this.helpString = helpProvider.GetHelpString(this);
        }

        /// <summary>
        /// Set the parent to this
        /// </summary>
        /// <param name="frm">frmNewConfiguration</param>
        public void SetParent(frmNewConfiguration frm)
        {
            // View2Model uses this parent directly to reach the tree map, so it must be set before
            // OK is pressed; the change handlers skip reporting while it is null.
            this.oNewConfiguration = frm;
        }
        /// <summary>
        /// Apply the values of the view and save them
        /// </summary>
        void View2Model()
        { 
            // All five folders are checked before anything else, and each missing one adds its own
            // label plus the E019 text and a line break, so one message box lists every bad path
            // at once.
            string strShow="";
            if (!System.IO.Directory.Exists(txtSchdPath.Text))
            {
                strShow = lblSchdPath.Text + UniMessage.ResourceManager.GetString( "E019" )+  "\r\n";
            }
            if (!System.IO.Directory.Exists(txtAlarmPath.Text))
            {
                strShow = strShow + lblAlarmPath.Text + UniMessage.ResourceManager.GetString( "E019" )+ "\r\n";
            }
            if (!System.IO.Directory.Exists(txtManualPath.Text))
            {
                strShow = strShow + lblManualPath.Text + UniMessage.ResourceManager.GetString( "E019" )+ "\r\n";
            }
            if (!System.IO.Directory.Exists(txtSnapshotPath.Text))
            {
                strShow = strShow + lblSnapshotPath.Text + UniMessage.ResourceManager.GetString( "E019" )+ "\r\n";
            }
            if (!System.IO.Directory.Exists(txtBackupPath.Text))
            {
                strShow = strShow + lblBackupPath.Text + UniMessage.ResourceManager.GetString( "E019" )+ "\r\n";
            }
            if (strShow != "")
            {
                MessageBox.Show(strShow,Common.strTitle , MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning here leaves every setting unsaved, since Save runs only in the loop at
                // the end.
                return;
            }
            // Values are placed into the array step by step, but nothing reaches Save until all
            // three size checks below have passed; a later failed check returns before the save
            // loop.
            m_oSystemConfig[0].Value = txtAlarmPath.Text;
            // A day count is refused with a dot too, as ReadData reads it back as a whole number.
            if (!IsPositiveNumber(cmbAlarmValue.Text) || (cmbAlarmUnit.Text == "Day" && cmbAlarmValue.Text.Contains(".")))
            {
                cmbAlarmValue.Focus();
                MessageBox.Show(UniMessage.ResourceManager.GetString("W023"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (cmbAlarmValue.Text == "") cmbAlarmValue.Text = "0";
            // A day count of 0 is what marks GB mode when ReadData loads, so the GB branch writes
            // "0" to the day slot, while the Day branch leaves the GB slots at their earlier
            // values.
            if (cmbAlarmUnit.Text == "Day")
            {
                m_oSystemConfig[1].Value = cmbAlarmValue.Text;
            }
            else//GB
            {
                m_oSystemConfig[1].Value = "0";
                m_oSystemConfig[2].Value = cmbAlarmValue.Text;
                // The two lower thresholds are 90% and 80% of the allocated size: for 100 the
                // slots get "100", "90" and "80"; for 5 they get "5", "4.5" and "4".
                m_oSystemConfig[3].Value = (float.Parse(cmbAlarmValue.Text) * 0.9).ToString();
                m_oSystemConfig[4].Value = (float.Parse(cmbAlarmValue.Text) * 0.8).ToString();
            }
            m_oSystemConfig[5].Value = txtBackupPath.Text;

            m_oSystemConfig[6].Value = txtManualPath.Text;
            if (!IsPositiveNumber(cmbManualValue.Text) || (cmbManualUnit.Text == "Day" && cmbManualValue.Text.Contains(".")))
            {
                cmbManualValue.Focus();
                MessageBox.Show(UniMessage.ResourceManager.GetString("W023"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (cmbManualUnit.Text == "Day")
            {
                m_oSystemConfig[7].Value = cmbManualValue.Text;
            }
            else//GB
            {
                m_oSystemConfig[7].Value = "0";
                m_oSystemConfig[8].Value = cmbManualValue.Text;
                m_oSystemConfig[9].Value = (float.Parse(cmbManualValue.Text) * 0.9).ToString();
                m_oSystemConfig[10].Value = (float.Parse(cmbManualValue.Text) * 0.8).ToString();
            }
            if (!IsPositiveNumber(cmbSchdValue.Text) || (cmbSchdUnit.Text == "Day" && cmbSchdValue.Text.Contains(".")))
            {
                cmbSchdValue.Focus();
                MessageBox.Show(UniMessage.ResourceManager.GetString("W023"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            m_oSystemConfig[11].Value = txtSchdPath.Text;
            if (cmbSchdUnit.Text == "Day")
            {
                m_oSystemConfig[12].Value = cmbSchdValue.Text;
            }
            else//GB
            {
                m_oSystemConfig[12].Value = "0";
                m_oSystemConfig[13].Value = cmbSchdValue.Text;
                m_oSystemConfig[14].Value = (float.Parse(cmbSchdValue.Text) * 0.9).ToString();
                m_oSystemConfig[15].Value = (float.Parse(cmbSchdValue.Text) * 0.8).ToString();
            }
            m_oSystemConfig[16].Value = txtSnapshotPath.Text;

            if (chkAlarmRecycle.Checked)
                m_oSystemConfig[17].Value = "Y";
            else
                m_oSystemConfig[17].Value = "N";
            if (chkManualRecycle.Checked)
                m_oSystemConfig[18].Value = "Y";
            else
                m_oSystemConfig[18].Value = "N";
            if (chkSchdRecycle.Checked)
                m_oSystemConfig[19].Value = "Y";
            else
                m_oSystemConfig[19].Value = "N";

            if (rdoAlarmOn.Checked)
                m_oSystemConfig[20].Value = "1";
            else
                m_oSystemConfig[20].Value = "0";

            // The null check covers slots ReadData has not filled; after a normal Load all 21 are
            // set and each is saved.
            for (int i = 0; i < m_oSystemConfig.Length; i++)
            {
                if (m_oSystemConfig[i] != null)
                {
                    m_oSystemConfig[i].Save();
                }
            }
            // The old language is kept so the restart notice (I024) is shown only when the choice
            // really changed.
            string strOldLanguage = global::SYBEVIO2._0.Properties.Settings.Default.DefaultLanguage;
            // Index 0, 1 and 2 map to en-US, zh-TW and zh-CN, the reverse of the switch in
            // ReadData; with no selection (-1) the stored language stays as it was.
            switch (cmbLanguage.SelectedIndex)
            { 
                case 0:
                    global::SYBEVIO2._0.Properties.Settings.Default.DefaultLanguage = "en-US";
                    break;
                case 1:
                    global::SYBEVIO2._0.Properties.Settings.Default.DefaultLanguage = "zh-TW";
                    break;
                case 2:
                    global::SYBEVIO2._0.Properties.Settings.Default.DefaultLanguage = "zh-CN";
                    break;
            }
            global::SYBEVIO2._0.Properties.Settings.Default.Save();
            // Beyond Settings.Save, the language is also written into the application
            // configuration file by WriteToConfig.
            WriteToConfig(global::SYBEVIO2._0.Properties.Settings.Default.DefaultLanguage);

            // After saving, the parent's map gets an auto-save notice and then a
            // configuration-list message whose body is <UniMSG><Keyword>Alarm</Keyword></UniMSG>.
            Map map = oNewConfiguration.GetTreeMap();
            map.SubmitMessage("0", "V", Map.Dispatch_Notification.Auto_Save);
            uXML uXML = new uXML("<UniMSG></UniMSG>");
            uNode uMSG = uXML.ChildNodes.Item(0);
            uMSG.AddNode("Keyword", "Alarm");
            map.SubmitMessage(Map.Dispatch_Notification.Configuration_List, uXML.xml);
            MessageBox.Show(UniMessage.ResourceManager.GetString("I001"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            if (strOldLanguage != global::SYBEVIO2._0.Properties.Settings.Default.DefaultLanguage)//語言
            {
                MessageBox.Show(UniMessage.ResourceManager.GetString("I024"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// The text is accepted only if it holds nothing but digits and dots, ends in a digit (or
        /// is a dot followed by digits), and has no second dot. For example "12" and ".5" pass,
        /// while "5.", "1.2.3", "-3" and the empty string fail. "0" also passes.
        /// </summary>
        public bool IsPositiveNumber(string strNumber)
        {
            Regex notNumberRegex = new Regex(@"[^0-9.]");
            Regex aNumberRegex = new Regex(@"^[.][0-9]+$|[0-9]*[.]*[0-9]+$");
            Regex twoDotRegex = new Regex(@"[0-9]*[.][0-9]*[.][0-9]*");

            return !notNumberRegex.IsMatch(strNumber) && aNumberRegex.IsMatch(strNumber) && !twoDotRegex.IsMatch(strNumber);
        }
        /// <summary>
        /// Returns the free space of the folder's drive in whole gigabytes as text. An empty path
        /// gives "" without a message; a path that is not an existing folder shows name with the
        /// E019 text and gives "0". Bytes are divided by 1024 three times with integer division, so
        /// 53,687,091,200 bytes gives "50" and 1.9 GB gives "1".
        /// </summary>
        private string setSpace(object sender, string name)
        {
            // Callers pass the path TextBox itself here, not an event sender.
            TextBox item = sender as TextBox;
            if (item.Text == "")
            {
                return "";
            }
            // The drive of the folder: its root (Mono takes only a mount point as a drive name).
            div = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(item.Text)));

            if (!System.IO.Directory.Exists(item.Text))
            {
                MessageBox.Show(name + UniMessage.ResourceManager.GetString("E019"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "0";
            }
            return (div.AvailableFreeSpace / 1024 / 1024 / 1024).ToString();
        }

        /// <summary>
        /// The free space is recomputed even when the dialog is cancelled, so the box then shows
        /// the figure for the path already there. The other four folder buttons follow the same
        /// pattern with their own boxes and names.
        /// </summary>
        private void btnSchdPath_Click(object sender, EventArgs e)
        {
            DialogResult ret = folderBrowserDialog.ShowDialog();
            if (ret == DialogResult.OK)
            {
                this.txtSchdPath.Text = folderBrowserDialog.SelectedPath;
            }
            // The name passed here is a fixed English word, while chkPath passes the label text
            // for the same message.
            txtSchdSpace.Text = setSpace(txtSchdPath, "Schedule");
        }

        private void btnAlarmPath_Click(object sender, EventArgs e)
        {
            DialogResult ret = folderBrowserDialog.ShowDialog();
            if (ret == DialogResult.OK)
            {
                this.txtAlarmPath.Text = folderBrowserDialog.SelectedPath;
            }
            txtAlarmSpace.Text = setSpace(txtAlarmPath, "Alarm");
        }

        private void btnManualPath_Click(object sender, EventArgs e)
        {
            DialogResult ret = folderBrowserDialog.ShowDialog();
            if (ret == DialogResult.OK)
            {
                this.txtManualPath.Text = folderBrowserDialog.SelectedPath;
            }
            txtManualSpace.Text = setSpace(txtManualPath, "Manual Record");
        }

        private void btnSnapshotPath_Click(object sender, EventArgs e)
        {
            DialogResult ret = folderBrowserDialog.ShowDialog();
            if (ret == DialogResult.OK)
            {
                this.txtSnapshotPath.Text = folderBrowserDialog.SelectedPath;
            }
            txtSnapshotSpace.Text = setSpace(txtSnapshotPath, "Snapshot");
        }

        private void btnBackupPath_Click(object sender, EventArgs e)
        {
            DialogResult ret = folderBrowserDialog.ShowDialog();
            if (ret == DialogResult.OK)
            {
                this.txtBackupPath.Text = folderBrowserDialog.SelectedPath;
            }
            txtBackupSpace.Text = setSpace(txtBackupPath, "Database Backup");
        }

        public void btnOK_Click(object sender, EventArgs e)
        {
            // View2Model returns nothing, so the flag below is cleared and sent to the parent once
            // it has returned.
            View2Model();
            this.isChanged = false;
            if (oNewConfiguration != null)
                oNewConfiguration.GetIsChanged(isChanged);
        }

        /// <summary>
        /// The order matters: SetViewStatus must add the "GB" and "Day" items first, since the unit
        /// lists are drop-down lists and ReadData selects a unit by setting its Text, which matches
        /// only an existing item.
        /// </summary>
        private void usrStorageSetting_Load(object sender, EventArgs e)
        {

            this.SetViewStatus();
            this.ReadData();

            // Both labels are hidden first and shown again only when a non-empty last-maintenance
            // date is found.
            this.lblReminder.Visible = false;
            this.lblDelDate.Visible = false;
            // The LastMaintain setting holds XML; its first element may carry a LastMaintain
            // child, and that child's text is shown as the date.
            TelvanorDB.SystemConfig sc = new TelvanorDB.SystemConfig("LastMaintain");
            uXML xml = new uXML();
            if (xml.LoadXML(sc.Value))
            {
                if (xml.ChildNodes.Item(0).ChildNodes.Item("LastMaintain") != null)
                {
                    string strDelDate = xml.ChildNodes.Item(0).ChildNodes.Item("LastMaintain").Text;
                    if (strDelDate != "")
                    {
                        this.lblReminder.Visible = true;
                        this.lblDelDate.Visible = true;

                        this.lblDelDate.Text = strDelDate;
                    }
                }
            }

        }
        /// <summary>
        /// 檢查Path 是否正確
        /// </summary>
        public void chkPath()
        {
            txtSchdSpace.Text = setSpace(txtSchdPath, lblSchdPath.Text);
            txtAlarmSpace.Text = setSpace(txtAlarmPath, lblAlarmPath.Text);
            txtManualSpace.Text = setSpace(txtManualPath, lblManualPath.Text);
            txtSnapshotSpace.Text = setSpace(txtSnapshotPath, lblSnapshotPath.Text);
            txtBackupSpace.Text = setSpace(txtBackupPath, lblBackupPath.Text);
        }

        /// <summary>
        /// Read the setting from the database
        /// </summary>
        void ReadData()
        {
            // Each SystemConfig is built by setting name and exposes its stored Value, which the
            // lines below copy into the controls.
            m_oSystemConfig[0] = new TelvanorDB.SystemConfig("AlmPath");
            m_oSystemConfig[1] = new TelvanorDB.SystemConfig("AlmSize_Day");
            m_oSystemConfig[2] = new TelvanorDB.SystemConfig("AlmSize_Allocate");
            m_oSystemConfig[3] = new TelvanorDB.SystemConfig("AlmSize_Alarm");
            m_oSystemConfig[4] = new TelvanorDB.SystemConfig("AlmSize_Truncate");


            m_oSystemConfig[5] = new TelvanorDB.SystemConfig("DBBackupPath");

            m_oSystemConfig[6] = new TelvanorDB.SystemConfig("LocalPath");
            m_oSystemConfig[7] = new TelvanorDB.SystemConfig("LocalSize_Day");
            m_oSystemConfig[8] = new TelvanorDB.SystemConfig("LocalSize_Allocate");
            m_oSystemConfig[9] = new TelvanorDB.SystemConfig("LocalSize_Alarm");
            m_oSystemConfig[10] = new TelvanorDB.SystemConfig("LocalSize_Truncate");


            m_oSystemConfig[11] = new TelvanorDB.SystemConfig("SchdPath");
            m_oSystemConfig[12] = new TelvanorDB.SystemConfig("SchdSize_Day");
            m_oSystemConfig[13] = new TelvanorDB.SystemConfig("SchdSize_Allocate");
            m_oSystemConfig[14] = new TelvanorDB.SystemConfig("SchdSize_Alarm");
            m_oSystemConfig[15] = new TelvanorDB.SystemConfig("SchdSize_Truncate");


            m_oSystemConfig[16] = new TelvanorDB.SystemConfig("SnapshotPath");
            m_oSystemConfig[17] = new TelvanorDB.SystemConfig("AlmSize_Recycle");
            m_oSystemConfig[18] = new TelvanorDB.SystemConfig("LocalSize_Recycle");
            m_oSystemConfig[19] = new TelvanorDB.SystemConfig("SchdSize_Recycle");
            m_oSystemConfig[20] = new TelvanorDB.SystemConfig("AlarmOnOff");

            this.txtAlarmPath.Text = m_oSystemConfig[0].Value;
            // A day value of 0 means the limit is in GB, so the allocated size is shown; any other
            // value is a day count. int.Parse throws if the stored day value is not a whole
            // number.
            if (int.Parse(m_oSystemConfig[1].Value) == 0)
            {
                // The unit is set before the value because selecting a unit fires its handler,
                // which clears the value list and may rewrite the value text; setting the value
                // afterwards keeps the stored figure. These handlers also set isChanged and report
                // it when a parent is set.
                cmbAlarmUnit.Text = "GB";
                cmbAlarmValue.Text = m_oSystemConfig[2].Value;
            }
            else
            {
                cmbAlarmUnit.Text = "Day";
                cmbAlarmValue.Text = m_oSystemConfig[1].Value;
            }

            this.txtBackupPath.Text = m_oSystemConfig[5].Value;

            this.txtManualPath.Text = m_oSystemConfig[6].Value;

            if (int.Parse(m_oSystemConfig[7].Value) == 0)
            {
                cmbManualUnit.Text = "GB";
                cmbManualValue.Text = m_oSystemConfig[8].Value;
            }
            else
            {
                cmbManualUnit.Text = "Day";
                cmbManualValue.Text = m_oSystemConfig[7].Value;
            }

            this.txtSchdPath.Text = m_oSystemConfig[11].Value;
            if (int.Parse(m_oSystemConfig[12].Value) == 0)
            {
                cmbSchdUnit.Text = "GB";
                cmbSchdValue.Text = m_oSystemConfig[13].Value;
            }
            else
            {
                cmbSchdUnit.Text = "Day";
                cmbSchdValue.Text = m_oSystemConfig[12].Value;
            }

            this.txtSnapshotPath.Text = m_oSystemConfig[16].Value;

            // The recycle flags are compared case-insensitively as "Y"; only true is set here, so
            // a box not set by this code keeps its current state.
            if (m_oSystemConfig[17].Value.ToUpper() == "Y")
                chkAlarmRecycle.Checked = true;
            if (m_oSystemConfig[18].Value.ToUpper() == "Y")
                chkManualRecycle.Checked = true;
            if (m_oSystemConfig[19].Value.ToUpper() == "Y")
                chkSchdRecycle.Checked = true;

            // Only "1" turns the alarm on; any other stored value selects the off button.
            if (m_oSystemConfig[20].Value == "1")
                rdoAlarmOn.Checked = true;
            else
                rdoAlarmOff.Checked = true;

            // A language other than the three known codes leaves the combo with no selection,
            // which View2Model then treats as no change.
            switch (global::SYBEVIO2._0.Properties.Settings.Default.DefaultLanguage)
            { 
                case "en-US":
                    cmbLanguage.SelectedIndex = 0;
                    break;
                case "zh-TW":
                    cmbLanguage.SelectedIndex = 1;
                    break;
                case "zh-CN":
                    cmbLanguage.SelectedIndex = 2;
                    break;
            }
        }
        /// <summary>
        /// Set the view to read only
        /// </summary>
        void SetViewStatus()
        {
            // Both the path boxes and the space boxes are read-only, so paths change only through
            // the folder dialog buttons and space only through setSpace.
            txtSchdSpace.ReadOnly = true;
            txtManualSpace.ReadOnly = true;
            txtAlarmSpace.ReadOnly = true;
            txtBackupSpace.ReadOnly = true;
            txtSnapshotSpace.ReadOnly = true;
            this.txtAlarmPath.ReadOnly = true;
            this.txtBackupPath.ReadOnly = true;
            this.txtManualPath.ReadOnly = true;
            this.txtSchdPath.ReadOnly = true;
            this.txtSnapshotPath.ReadOnly = true;

            // Clearing first keeps the lists at exactly these two items if this runs more than
            // once; the item text must match the "Day" and "GB" comparisons used elsewhere.
            cmbAlarmUnit.Items.Clear();
            cmbAlarmUnit.Items.Add("GB");
            cmbAlarmUnit.Items.Add("Day");

            cmbManualUnit.Items.Clear();
            cmbManualUnit.Items.Add("GB");
            cmbManualUnit.Items.Add("Day");

            cmbSchdUnit.Items.Clear();
            cmbSchdUnit.Items.Add("GB");
            cmbSchdUnit.Items.Add("Day");
        }

        /// <summary>
        /// Rebuilds the value suggestions for the chosen unit and flags a change; the alarm and
        /// manual handlers below do the same for their own boxes.
        /// </summary>
        private void cmbSchdUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbSchdValue.Items.Clear();

            if (cmbSchdUnit.Text == "Day")
            {

                // Day mode offers 1 to 10 as strings, but a typed whole number is kept up to 30:
                // "45" becomes "30", "12" stays, and text that is not a whole number, such as
                // "2.5" or "", becomes "1".
                for (int i = 1; i <= 10; i++)
                {
                    cmbSchdValue.Items.Add(i.ToString());
                }
                int iTemp;
                if (int.TryParse(cmbSchdValue.Text, out iTemp))
                {
                    if (iTemp > 30)
                    {
                        cmbSchdValue.Text = "30";
                    }

                }
                else
                {
                    cmbSchdValue.Text=cmbSchdValue.Items[0].ToString();
                }
            }
            else
            {
                // GB mode offers 1-5, then 10 to 60 in steps of 5, then 100 to 1000 in steps of
                // 100, for 26 items in all, added as numbers rather than strings; the current text
                // is not checked here.
                for (int i = 1; i <= 5; i++)
                {
                    cmbSchdValue.Items.Add(i);
                }
                for (int i = 2; i <= 12; i++)
                {
                    cmbSchdValue.Items.Add(i * 5);
                }
                for (int i = 1; i <= 10; i++)
                {
                    cmbSchdValue.Items.Add(i * 100);
                }
            }
            this.isChanged = true;
            if (oNewConfiguration != null)
                oNewConfiguration.GetIsChanged(isChanged);
        }

        private void cmbAlarmUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbAlarmValue.Items.Clear();
            if (cmbAlarmUnit.Text == "Day")
            {

                for (int i = 1; i <= 10; i++)
                {
                    cmbAlarmValue.Items.Add(i.ToString());
                }
                int iTemp;
                if (int.TryParse(cmbAlarmValue.Text, out iTemp))
                {
                    if (iTemp > 30)
                    {
                        cmbAlarmValue.Text = "30";
                    }

                }
                else
                {
                    cmbAlarmValue.Text = cmbAlarmValue.Items[0].ToString();
                }
            }
            else
            {
                for (int i = 1; i <= 5; i++)
                {
                    cmbAlarmValue.Items.Add(i);
                }
                for (int i = 2; i <= 12; i++)
                {
                    cmbAlarmValue.Items.Add(i * 5);
                }
                for (int i = 1; i <= 10; i++)
                {
                    cmbAlarmValue.Items.Add(i * 100);
                }
            }
            this.isChanged = true;
            if (oNewConfiguration != null)
                oNewConfiguration.GetIsChanged(isChanged);
        }

        private void cmbManualUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbManualValue.Items.Clear();
            if (cmbManualUnit.Text == "Day")
            {

                for (int i = 1; i <= 10; i++)
                {
                    cmbManualValue.Items.Add(i.ToString());
                }
                int iTemp;
                if (int.TryParse(cmbManualValue.Text, out iTemp))
                {
                    if (iTemp > 30)
                    {
                        cmbManualValue.Text = "30";
                    }

                }
                else
                {
                    cmbManualValue.Text = cmbManualValue.Items[0].ToString();
                }
            }
            else
            {
                for (int i = 1; i <= 5; i++)
                {
                    cmbManualValue.Items.Add(i);
                }
                for (int i = 2; i <= 12; i++)
                {
                    cmbManualValue.Items.Add(i * 5);
                }
                for (int i = 1; i <= 10; i++)
                {
                    cmbManualValue.Items.Add(i * 100);
                }
            }
            this.isChanged = true;
            if (oNewConfiguration != null)
            oNewConfiguration.GetIsChanged(isChanged);
        }

        /// <summary>
        /// Also handles the recycle check boxes, the alarm radio buttons and the language combo, so
        /// any of them marks the page as changed.
        /// </summary>
        private void txtSchdPath_TextChanged(object sender, EventArgs e)
        {
            this.isChanged = true;
            if (oNewConfiguration != null)
                oNewConfiguration.GetIsChanged(isChanged);
        }

        private void cmbSchdValue_SelectedValueChanged(object sender, EventArgs e)
        {
            this.isChanged = true;
            if (oNewConfiguration != null)
                oNewConfiguration.GetIsChanged(isChanged);
        }

        private void txtAlarmPath_TextChanged(object sender, EventArgs e)
        {
            this.isChanged = true;
            if (oNewConfiguration != null)
                oNewConfiguration.GetIsChanged(isChanged);
        }

        private void cmbAlarmValue_SelectedValueChanged(object sender, EventArgs e)
        {
            this.isChanged = true;
            if (oNewConfiguration != null)
                oNewConfiguration.GetIsChanged(isChanged);
        }

        private void txtManualPath_TextChanged(object sender, EventArgs e)
        {
            this.isChanged = true;
            if (oNewConfiguration != null)
                oNewConfiguration.GetIsChanged(isChanged);
        }

        private void cmbManualValue_SelectedValueChanged(object sender, EventArgs e)
        {
            this.isChanged = true;
            if (oNewConfiguration != null)
                oNewConfiguration.GetIsChanged(isChanged);
        }

        private void txtSnapshotPath_TextChanged(object sender, EventArgs e)
        {
            this.isChanged = true;
            if (oNewConfiguration != null)
                oNewConfiguration.GetIsChanged(isChanged);
        }

        private void txtBackupPath_TextChanged(object sender, EventArgs e)
        {
            this.isChanged = true;
            if (oNewConfiguration != null)
                oNewConfiguration.GetIsChanged(isChanged);
        }

        private void lblAlarmPath_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Write the language to the application configuration file
        /// </summary>
        /// <param name="strLanguage"></param>
        private void WriteToConfig(string strLanguage)
        {
            string execPath = System.AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            uXML xml = new uXML();

            xml.LoadFile(execPath);
            uNode pNode = xml.ChildNodes.Item("configuration/userSettings/SYBEVIO2._0.Properties.Settings");

            // Elements without a name attribute are skipped; the loop stops at the first match.
            for (int i = 0; i < pNode.ChildNodes.Count; i++)
            {
                if (pNode.ChildNodes.Item(i).Attributes.Item("name") != null
                     && pNode.ChildNodes.Item(i).Attributes.Item("name").Text == "DefaultLanguage")
                {
                    // 寫入Setting
                    pNode.ChildNodes.Item(i).ChildNodes.Item("value").Text = strLanguage;
                    break;
                }
            }
            xml.Save(execPath);
        }

        private void grpRecycleRecord_Enter(object sender, EventArgs e)
        {

        }
    }
}
