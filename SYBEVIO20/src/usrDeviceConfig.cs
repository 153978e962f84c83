/*
 * Edits one camera's stored settings on a set of tabs beside a live video tile, and after each
 * save tells the configuration window's tree map so the control side picks up the change. Init
 * reads the camera's detail, device and video rows and starts the tile, and then Model2View copies
 * those rows into the controls. Each tab writes only its own fields back through its own Save
 * button. Any edit raises a shared changed flag that is passed to the parent configuration window.
 * The schedule, image and motion tabs are filled lazily when the user selects them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelvanorDB;
using UniBasic;
using uniTree;
using VideoControl;

namespace SYBEVIO2._0
{
    public partial class usrDeviceConfig : usrBasic
    {
		/// <summary>
		/// Signature for marshalling a player error message onto the UI thread.
		/// </summary>
		private delegate void InvokeShowPlayerErrorMessage(string CameraName, string MessageCode, string Message);

		/// <summary>
		/// Lets a state refresh be invoked from non-UI threads.
		/// </summary>
		private delegate void InvokeUpdateState();

		/// <summary>
		/// Parent window; stays null until SetParent is called, and while it is null, changes are
		/// not reported and no notifications are sent.
		/// </summary>
		private frmNewConfiguration oNewConfiguration;
		/// <summary>
		/// Key of the edited camera; it is 0 before Init and after UnLoad, and the tab-switch
		/// handler does nothing while it is 0.
		/// </summary>
		private int m_intDeviceDetailOID;
		/// <summary>
		/// The three rows that the save handlers write back. The device row is found through the
		/// detail row's DeviceOID, and the video row is found by the same detail key.
		/// </summary>
		private DeviceDetail m_oDeviceDetail;
		private Device m_oDevice;
		private DeviceVideo m_oDeviceVideo;
		private string helpString = "The camera's settings: information, presets, periodical pan and patrol, recording schedule and settings, holidays, image quality and motion detection. Each tab saves with its own Save button.";

		/// <summary>
		/// True once the recording schedule of the camera has been loaded into its tab, so that
		/// leaving the page saves the schedule only then.
		/// </summary>
		public bool bLoadRecoding;
		/// <summary>
		/// The motion page of the camera.
		/// </summary>
		public usrMD_S mds;

		private Player plrLive;
		private Label lblStatus;
		private TabControl tabConfig;
		private TabPage tabSchedule;
		private TabPage tabMotion;
		private TabPage tabImage;
		private TrackBar trkBrightness;
		private TrackBar trkContrast;
		private TrackBar trkSaturation;
		private TrackBar trkHue;
		private TextBox txtName;
		private TextBox txtIP;
		private TextBox txtPort;
		private TextBox txtAccount;
		private TextBox txtPassword;
		private TextBox txtMac;
		private CheckBox chkAudio;
		private DataGridView dgvPreset;
		private CheckBox chkAutoPan;
		private NumericUpDown numAutoPan;
		private CheckBox chkAutoPatrol;
		private NumericUpDown numAutoPatrol;
		private UniSchedule.UniSchedule uniSchedule;
		private ComboBox cmbRecordMethod;
		private ComboBox cmbRecordType;
		private NumericUpDown numSchdFrame;
		private NumericUpDown numAlmFrame;
		private NumericUpDown numAlmPre;
		private NumericUpDown numAlmPost;
		private CheckBox chkApplyHoliday;
		private DateTimePicker dtpHoliday;
		private TextBox txtHolidayRemark;
		private ListView lsvHoliday;

		public usrDeviceConfig()
		{
			Name = "usrDeviceConfig";
			Size = new Size(736, 520);
			// OnMessage and OnError share one handler, so errors also show in the status label.
			plrLive = new Player();
			plrLive.SetBounds(8, 8, 240, 180);
			plrLive.OnMessage += new Player.MessageHandler(plrLive_OnMessage);
			plrLive.OnError += new Player.MessageHandler(plrLive_OnMessage);
			plrLive.OnDeviceStatus += new EventHandler(plrLive_OnDeviceStatus);
			lblStatus = new Label();
			lblStatus.SetBounds(256, 8, 460, 40);
			tabConfig = new TabControl();
			tabConfig.SetBounds(8, 196, 720, 316);
			tabConfig.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
			// The handler compares the selected page with tabSchedule, tabImage and tabMotion,
			// which is why those three pages are kept in fields.
			tabConfig.SelectedIndexChanged += new EventHandler(tabConfig_SelectedIndexChanged);
			Controls.Add(plrLive);
			Controls.Add(lblStatus);
			Controls.Add(tabConfig);

			TabPage tab = AddTab("Information");
			txtName = AddText(tab, "Camera Name", 0);
			txtIP = AddText(tab, "IP Address", 1);
			txtPort = AddText(tab, "HTTP Port", 2);
			txtAccount = AddText(tab, "Account", 3);
			txtPassword = AddText(tab, "Password", 4);
			txtPassword.PasswordChar = '*';
			txtMac = AddText(tab, "MAC Address", 5);
			txtMac.ReadOnly = true;
			chkAudio = AddCheck(tab, "Audio", 6);
			AddSave(tab, "btnInfoSave", new EventHandler(btnInfoSave_Click));

			tab = AddTab("Preset");
			dgvPreset = new DataGridView();
			dgvPreset.SetBounds(8, 8, 400, 236);
			dgvPreset.Columns.Add("PresetNo", "No");
			dgvPreset.Columns.Add("PresetName", "Name");
			dgvPreset.Columns[1].Width = 240;
			dgvPreset.CellValueChanged += new DataGridViewCellEventHandler(Field_Changed);
			tab.Controls.Add(dgvPreset);
			AddButton(tab, "btnSetPreset", "Set", 420, 8, new EventHandler(btnSetPreset_Click));
			AddButton(tab, "btnGoPreset", "Go", 420, 44, new EventHandler(btnGoPreset_Click));
			AddSave(tab, "btnSavePreset", new EventHandler(btnSavePreset_Click));

			tab = AddTab("Periodical");
			chkAutoPan = AddCheck(tab, "Auto pan every (sec)", 0);
			numAutoPan = AddNumber(tab, 0, 3600);
			chkAutoPatrol = AddCheck(tab, "Auto patrol every (sec)", 1);
			numAutoPatrol = AddNumber(tab, 1, 3600);
			AddSave(tab, "btnSavePeriodcally", new EventHandler(btnSavePeriodcally_Click));

			tabSchedule = AddTab("Schedule");
			uniSchedule = new UniSchedule.UniSchedule();
			uniSchedule.Location = new Point(8, 8);
			uniSchedule.SchdColor = Color.SteelBlue;
			uniSchedule.MouseUp += new MouseEventHandler(Field_Changed);
			tabSchedule.Controls.Add(uniSchedule);
			tabSchedule.AutoScroll = true;
			AddButton(tabSchedule, "btnSetAll", "Set All", 610, 8, new EventHandler(btnSetAll_Click));
			AddButton(tabSchedule, "btnClear", "Clear", 610, 44, new EventHandler(btnClear_Click));
			AddSave(tabSchedule, "btnSaveSchedule", new EventHandler(btnSaveSchedule_Click));

			tab = AddTab("Recording");
			cmbRecordMethod = AddCombo(tab, "Record", 0, new string[] { "0 - Off", "1 - Always", "2 - By schedule" });
			cmbRecordType = AddCombo(tab, "Record type", 1, new string[] { "0 - Continuous", "1 - Event" });
			numSchdFrame = AddNumber(tab, "Schedule frames/sec", 2, 30);
			numAlmFrame = AddNumber(tab, "Alarm frames/sec", 3, 30);
			numAlmPre = AddNumber(tab, "Pre-alarm (sec)", 4, 60);
			numAlmPost = AddNumber(tab, "Post-alarm (sec)", 5, 600);
			AddSave(tab, "btnSaveScheduleSetting", new EventHandler(btnSaveScheduleSetting_Click));

			tab = AddTab("Holiday");
			chkApplyHoliday = AddCheck(tab, "Apply holidays", 0);
			dtpHoliday = new DateTimePicker();
			dtpHoliday.Format = DateTimePickerFormat.Custom;
			dtpHoliday.CustomFormat = "MM/dd";
			dtpHoliday.SetBounds(8, 40, 100, 23);
			txtHolidayRemark = new TextBox();
			txtHolidayRemark.SetBounds(116, 40, 200, 23);
			tab.Controls.Add(dtpHoliday);
			tab.Controls.Add(txtHolidayRemark);
			AddButton(tab, "btnHolidayAdd", "Add", 324, 38, new EventHandler(btnHolidayAdd_Click));
			AddButton(tab, "btnHolidayRemove", "Remove", 420, 38, new EventHandler(btnHolidayRemove_Click));
			lsvHoliday = new ListView();
			lsvHoliday.View = View.Details;
			lsvHoliday.FullRowSelect = true;
			lsvHoliday.Columns.Add("Date", 80);
			lsvHoliday.Columns.Add("Remark", 220);
			lsvHoliday.SetBounds(8, 72, 400, 160);
			tab.Controls.Add(lsvHoliday);
			AddSave(tab, "btnHolidaySave", new EventHandler(btnHolidaySave_Click));

			tabImage = AddTab("Image");
			trkBrightness = AddSlider(tabImage, "Brightness", 0);
			trkContrast = AddSlider(tabImage, "Contrast", 1);
			trkSaturation = AddSlider(tabImage, "Saturation", 2);
			trkHue = AddSlider(tabImage, "Hue", 3);
			AddSave(tabImage, "btnSaveImage", new EventHandler(btnSaveImage_Click));

			tabMotion = AddTab("Motion");
			mds = new usrMD_S();
			// Gives the motion page this control so it can call the methods in the motion region
			// below.
			mds.SetParent(this);
			mds.Dock = DockStyle.Fill;
			tabMotion.Controls.Add(mds);
		}

		private TabPage AddTab(string Text)
		{
			TabPage tab = new TabPage(Text);
			tabConfig.TabPages.Add(tab);
			return tab;
		}

		private void AddLabel(TabPage tab, string Text, int Row)
		{
			Label lbl = new Label();
			lbl.Text = Text;
			// Labels sit 3 pixels below the control on the same row, so they line up with its
			// text. For example, row 2 puts the label at 71 and its text box at 68.
			lbl.SetBounds(8, 11 + Row * 30, 150, 20);
			tab.Controls.Add(lbl);
		}

		private TextBox AddText(TabPage tab, string Text, int Row)
		{
			AddLabel(tab, Text, Row);
			TextBox txt = new TextBox();
			txt.SetBounds(160, 8 + Row * 30, 240, 23);
			txt.TextChanged += new EventHandler(Field_Changed);
			tab.Controls.Add(txt);
			return txt;
		}

		private CheckBox AddCheck(TabPage tab, string Text, int Row)
		{
			CheckBox chk = new CheckBox();
			chk.Text = Text;
			chk.SetBounds(8, 8 + Row * 30, 180, 23);
			chk.CheckedChanged += new EventHandler(Field_Changed);
			tab.Controls.Add(chk);
			return chk;
		}

		/// <summary>
		/// The control is placed at x 190, just past a 180-wide check box at x 8, so a check box
		/// and its number share a row. Its minimum stays at the default 0.
		/// </summary>
		private NumericUpDown AddNumber(TabPage tab, int Row, int Maximum)
		{
			NumericUpDown num = new NumericUpDown();
			num.SetBounds(190, 8 + Row * 30, 80, 23);
			num.Maximum = Maximum;
			num.ValueChanged += new EventHandler(Field_Changed);
			tab.Controls.Add(num);
			return num;
		}

		private NumericUpDown AddNumber(TabPage tab, string Text, int Row, int Maximum)
		{
			AddLabel(tab, Text, Row);
			NumericUpDown num = AddNumber(tab, Row, Maximum);
			// A labelled number moves left to 160 so it lines up with the text boxes.
			num.Left = 160;
			return num;
		}

		private ComboBox AddCombo(TabPage tab, string Text, int Row, string[] Items)
		{
			AddLabel(tab, Text, Row);
			ComboBox cmb = new ComboBox();
			cmb.DropDownStyle = ComboBoxStyle.DropDownList;
			cmb.Items.AddRange(Items);
			cmb.SetBounds(160, 8 + Row * 30, 200, 23);
			cmb.SelectedIndexChanged += new EventHandler(Field_Changed);
			tab.Controls.Add(cmb);
			return cmb;
		}

		private TrackBar AddSlider(TabPage tab, string Text, int Row)
		{
			// Sliders use 60-pixel rows, so the label row is doubled to match. For example, slider
			// 3 has its label at 11 + 6*30 = 191 and the slider at 188.
			AddLabel(tab, Text, Row * 2);
			TrackBar trk = new TrackBar();
			trk.SetBounds(160, 8 + Row * 60, 400, 45);
			// The range is 0 to 255, and LoadQuality clamps the camera's values into it.
			trk.Maximum = 255;
			trk.TickFrequency = 16;
			// Scroll is raised by user moves and not by setting Value in code, so loading values
			// does not mark the page changed.
			trk.Scroll += new EventHandler(trkQuality_Scroll);
			tab.Controls.Add(trk);
			return trk;
		}

		private void AddButton(TabPage tab, string Name, string Text, int Left, int Top, EventHandler Click)
		{
			usrButton btn = new usrButton();
			btn.Name = Name;
			btn.Text = Text;
			btn.SetBounds(Left, Top, 90, 28);
			btn.Click += Click;
			tab.Controls.Add(btn);
		}

		private void AddSave(TabPage tab, string Name, EventHandler Click)
		{
			AddButton(tab, Name, "Save", 610, 250, Click);
		}

		public string HelpString
		{
			get { return helpString; }
		}

		public void SetParent(frmNewConfiguration frm)
		{
			// Call this before Init so that edits and saves reach the parent. The motion page gets
			// the same window.
			oNewConfiguration = frm;
			mds.SetParent2(frm);
		}

		/// <summary>
		/// Loads the camera's rows and starts its live tile; Model2View fills the tabs.
		/// </summary>
		public void Init(int DeviceDetailOID)
		{
			// Model2View must run after this, because it reads these three rows.
			m_intDeviceDetailOID = DeviceDetailOID;
			m_oDeviceDetail = new DeviceDetail(DeviceDetailOID);
			m_oDevice = new Device(m_oDeviceDetail.DeviceOID);
			m_oDeviceVideo = new DeviceVideo(DeviceDetailOID);
			// Resetting the flag makes the schedule of the newly chosen camera load again the next
			// time its tab is shown.
			bLoadRecoding = false;
			lblStatus.Text = "";
			plrLive.IsLocal = Common.Local;
			plrLive.LogonServer = Common.Server;
			// Clears the tile's camera list before adding this camera, so the tile plays only the
			// edited camera.
			plrLive.DeleteCamList();
			plrLive.AddCam(DeviceDetailOID);
			plrLive.Play = true;
		}

		public void Model2View()
		{
			txtName.Text = m_oDeviceDetail.DeviceName;
			txtIP.Text = m_oDevice.NetworkIP;
			txtPort.Text = m_oDevice.NetworkPort.ToString();
			txtAccount.Text = m_oDevice.DeviceAccount;
			txtPassword.Text = m_oDevice.DevicePassword;
			txtMac.Text = m_oDevice.MacAddress;
			chkAudio.Checked = m_oDeviceVideo.AudioOn == "Y";

			// Setting each control below raises its change handler, so SetChanged(false) at the
			// end clears the flag that filling the controls raised.
			dgvPreset.Rows.Clear();
			PresetConfigList oPresets = new PresetConfigList();
			oPresets.Filter = "DeviceDetailOID = " + m_intDeviceDetailOID.ToString();
			oPresets.Execute();
			for (int i = 0; i < oPresets.Count; i++)
			{
				dgvPreset.Rows.Add(oPresets.Item(i).PresetNo, oPresets.Item(i).PresetName);
			}

			chkAutoPan.Checked = m_oDeviceVideo.AutoPanPerFlag == "T";
			// The stored value is clamped into the control's range, because a NumericUpDown throws
			// on an out-of-range Value. For example, 5000 shows as 3600 and -1 shows as 0.
			numAutoPan.Value = Math.Min(numAutoPan.Maximum, Math.Max(0, m_oDeviceVideo.AutoPanPeriod));
			chkAutoPatrol.Checked = m_oDeviceVideo.AutoPatrolPerFlag == "T";
			numAutoPatrol.Value = Math.Min(numAutoPatrol.Maximum, Math.Max(0, m_oDeviceVideo.AutoPatrolPeriod));

			SelectCode(cmbRecordMethod, m_oDeviceVideo.SchdRecordMethod);
			SelectCode(cmbRecordType, m_oDeviceVideo.SchdRecordType);
			// The frame counts are clamped to 0..30, the Maximum these controls were built with,
			// and then cast to decimal for the control.
			numSchdFrame.Value = (decimal)Math.Min(30, Math.Max(0, m_oDeviceVideo.SchdFrameNum));
			numAlmFrame.Value = (decimal)Math.Min(30, Math.Max(0, m_oDeviceVideo.AlmFrameNum));
			numAlmPre.Value = Math.Min(numAlmPre.Maximum, Math.Max(0, m_oDeviceVideo.AlmPreDuration));
			numAlmPost.Value = Math.Min(numAlmPost.Maximum, Math.Max(0, m_oDeviceVideo.AlmPostDuration));

			chkApplyHoliday.Checked = m_oDeviceDetail.ApplyHoliday == "Y";
			lsvHoliday.Items.Clear();
			HolidayList oHolidays = new HolidayList();
			oHolidays.Filter = "DeviceDetailOID = " + m_intDeviceDetailOID.ToString();
			oHolidays.Execute();
			for (int i = 0; i < oHolidays.Count; i++)
			{
				lsvHoliday.Items.Add(oHolidays.Item(i).SMMDD).SubItems.Add(oHolidays.Item(i).SRemark);
			}

			// The schedule is read here only when its tab is already open; otherwise it waits for
			// the tab switch.
			if (tabConfig.SelectedTab == tabSchedule)
			{
				LoadSchedule();
			}
			// Passing the key to the motion page hands it the camera whose settings it shows.
			mds.deviceDetailOID = m_intDeviceDetailOID;
			SetChanged(false);
		}

		private static void SelectCode(ComboBox cmb, string Code)
		{
			// Picks the item whose text starts with the code and a space. For example, code "2"
			// selects "2 - By schedule". When no item matches, nothing stays selected. The loop
			// keeps the last match.
			cmb.SelectedIndex = -1;
			for (int i = 0; i < cmb.Items.Count; i++)
			{
				if (cmb.Items[i].ToString().StartsWith(Code + " "))
				{
					cmb.SelectedIndex = i;
				}
			}
		}

		private void LoadSchedule()
		{
			uniSchedule.PeriodLoad(m_intDeviceDetailOID, UniSchedule.UniSchedule.usrType.SchedulePeriod);
			// Recording that the schedule is loaded lets btnSaveSchedule_Click skip a second load.
			bLoadRecoding = true;
		}

		private void tabConfig_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (tabConfig.SelectedTab == tabSchedule && !bLoadRecoding && m_intDeviceDetailOID != 0)
			{
				// The flag is read before the load and put back after it, so opening the tab
				// leaves the changed state as it was, whatever the load raises.
				bool bChanged = isChanged;
				LoadSchedule();
				SetChanged(bChanged);
			}
			else if (tabConfig.SelectedTab == tabImage && m_intDeviceDetailOID != 0)
			{
				// The image values are read from the tile each time the tab is shown, not from the
				// stored row.
				LoadQuality();
			}
			else if (tabConfig.SelectedTab == tabMotion && m_intDeviceDetailOID != 0)
			{
				// The motion page saves the video row it read: it reads it again, so that it keeps
				// what the other tabs saved since.
				bool bChanged = isChanged;
				mds.deviceDetailOID = m_intDeviceDetailOID;
				SetChanged(bChanged);
			}
		}

		/// <summary>
		/// The sliders show the camera's image quality as the live tile reads it; they are off when
		/// the camera gave none.
		/// </summary>
		private void LoadQuality()
		{
			plrLive.getQuality();
			TrackBar[] trks = { trkBrightness, trkContrast, trkSaturation, trkHue };
			short[] values = { plrLive.Brightness, plrLive.Contrast, plrLive.Saturation, plrLive.Hue };
			for (int i = 0; i < trks.Length; i++)
			{
				// Each value is clamped into 0..255 before it is assigned, because an out-of-range
				// Value would throw.
				trks[i].Value = Math.Min(trks[i].Maximum, Math.Max(0, (int)values[i]));
				trks[i].Enabled = plrLive.IsGetQuality;
			}
		}

		/// <summary>
		/// A slider moved by the user sets the live tile's value, which sends it to the camera.
		/// </summary>
		private void trkQuality_Scroll(object sender, EventArgs e)
		{
			// The cast to short holds any slider value up to 255. The final else branch covers
			// trkHue, the fourth slider wired to this handler.
			short value = (short)((TrackBar)sender).Value;
			if (sender == trkBrightness) plrLive.Brightness = value;
			else if (sender == trkContrast) plrLive.Contrast = value;
			else if (sender == trkSaturation) plrLive.Saturation = value;
			else plrLive.Hue = value;
			SetChanged(true);
		}

		/// <summary>
		/// Stops the live tiles when the page is left or the camera removed.
		/// </summary>
		public void UnLoad()
		{
			// The tile stops before its list is emptied, and the key goes to 0 so later tab
			// switches load nothing.
			plrLive.Play = false;
			plrLive.DeleteCamList();
			m_intDeviceDetailOID = 0;
		}

		/// <summary>
		/// Unsaved-edits flag for the whole page. It is written only through SetChanged, so the
		/// parent always hears the same value.
		/// </summary>
		private bool isChanged;
		private void SetChanged(bool Changed)
		{
			isChanged = Changed;
			if (oNewConfiguration != null)
			{
				oNewConfiguration.GetIsChanged(isChanged);
			}
		}

		private void Field_Changed(object sender, EventArgs e)
		{
			SetChanged(true);
		}

		/// <summary>
		/// Called with a null EventArgs by the configuration window's save question: then no
		/// message is shown.
		/// </summary>
		private void Saved(EventArgs e)
		{
			// A button click passes real event args, so only clicks show the saved message.
			if (e != null)
			{
				MessageBox.Show(UniMessage.ResourceManager.GetString("I001"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			SetChanged(false);
		}

		private void Submit(string ServiceID, Map.Dispatch_Notification Cmd)
		{
			if (oNewConfiguration != null)
			{
				// Sends the camera key as text, with a service code ("V" here, or "A" for the
				// periodical settings) and the kind of update.
				oNewConfiguration.GetTreeMap().SubmitMessage(m_intDeviceDetailOID.ToString(), ServiceID, Cmd);
			}
		}

		public void btnInfoSave_Click(object sender, EventArgs e)
		{
			int nPort;
			// A blank name or a port that is not a whole number from 1 to 65535 is rejected before
			// anything is written. For example, "0", "70000" and "abc" all fail. The IP text is
			// not checked.
			if (txtName.Text.Trim() == "" || !int.TryParse(txtPort.Text.Trim(), out nPort) || nPort <= 0 || nPort > 65535)
			{
				MessageBox.Show(UniMessage.ResourceManager.GetString("E013"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// All three rows are saved before the single notification, so the update it announces
			// covers every field on this tab.
			m_oDeviceDetail.DeviceName = txtName.Text.Trim();
			m_oDeviceDetail.Save();
			m_oDevice.NetworkIP = txtIP.Text.Trim();
			m_oDevice.NetworkPort = nPort;
			m_oDevice.DeviceAccount = txtAccount.Text;
			m_oDevice.DevicePassword = txtPassword.Text;
			m_oDevice.Save();
			m_oDeviceVideo.AudioOn = chkAudio.Checked ? "Y" : "N";
			m_oDeviceVideo.Save();
			Submit("V", Map.Dispatch_Notification.DISPATCH_UPDATE_VIDEO);
			if (oNewConfiguration != null)
			{
				TreeNode oNode = oNewConfiguration.GetTreeMap().SelectedNode;
				// Renames the tree entry only when the selected node is a Video node for this
				// camera, matched by its Tag.
				if (oNode != null && oNode.ImageKey == "Video" && oNode.Tag != null && oNode.Tag.ToString() == m_intDeviceDetailOID.ToString())
				{
					oNode.Text = m_oDeviceDetail.DeviceName;
				}
				if (oNewConfiguration.Tag is frmMain)
				{
					// Passes the new name and audio setting on only when the parent window's Tag
					// is the main form.
					oNewConfiguration.ChangeMainValue(m_intDeviceDetailOID, m_oDeviceDetail.DeviceName, m_oDeviceVideo.AudioOn);
				}
			}
			Saved(e);
		}

		private string SelectedPresetName
		{
			get
			{
				// Returns "" when no row is current or its name cell is empty, and the Set and Go
				// buttons then do nothing.
				if (dgvPreset.CurrentRow == null || dgvPreset.CurrentRow.Cells[1].Value == null) return "";
				return dgvPreset.CurrentRow.Cells[1].Value.ToString();
			}
		}

		private void btnSetPreset_Click(object sender, EventArgs e)
		{
			if (SelectedPresetName != "") plrLive.SetPreset(SelectedPresetName);
		}

		private void btnGoPreset_Click(object sender, EventArgs e)
		{
			if (SelectedPresetName != "") plrLive.GoPreset(SelectedPresetName);
		}

		public void btnSavePreset_Click(object sender, EventArgs e)
		{
			// Deletes every stored preset of the camera and then writes the grid again, so rows
			// removed from the grid disappear from storage.
			PresetConfigList oPresets = new PresetConfigList();
			oPresets.Filter = "DeviceDetailOID = " + m_intDeviceDetailOID.ToString();
			oPresets.Execute();
			for (int i = 0; i < oPresets.Count; i++)
			{
				oPresets.Item(i).Remove();
			}
			for (int i = 0; i < dgvPreset.Rows.Count; i++)
			{
				DataGridViewRow oRow = dgvPreset.Rows[i];
				// Skips the new-row placeholder and any row with a blank name.
				if (oRow.IsNewRow || oRow.Cells[1].Value == null || oRow.Cells[1].Value.ToString().Trim() == "") continue;
				PresetConfig oPreset = new PresetConfig();
				oPreset.DeviceDetailOID = m_intDeviceDetailOID;
				// A row without a number takes its grid position. For example, the third row
				// becomes "3". SerialNo also counts grid positions, so a skipped row leaves a gap
				// in the serial numbers.
				oPreset.PresetNo = oRow.Cells[0].Value == null ? (i + 1).ToString() : oRow.Cells[0].Value.ToString();
				oPreset.PresetName = oRow.Cells[1].Value.ToString().Trim();
				oPreset.SerialNo = (i + 1).ToString();
				oPreset.Save();
			}
			Submit("V", Map.Dispatch_Notification.DISPATCH_UPDATE_VIDEO);
			Saved(e);
		}

		public void btnSavePeriodcally_Click(object sender, EventArgs e)
		{
			// The periodical flags are stored as "T" or "F", the values Model2View tests with "T".
			m_oDeviceVideo.AutoPanPerFlag = chkAutoPan.Checked ? "T" : "F";
			m_oDeviceVideo.AutoPanPeriod = (int)numAutoPan.Value;
			m_oDeviceVideo.AutoPatrolPerFlag = chkAutoPatrol.Checked ? "T" : "F";
			m_oDeviceVideo.AutoPatrolPeriod = (int)numAutoPatrol.Value;
			m_oDeviceVideo.Save();
			Submit("A", Map.Dispatch_Notification.DISPATCH_UPDATE_PERIODPAN);
			Saved(e);
		}

		private void btnSetAll_Click(object sender, EventArgs e)
		{
			uniSchedule.SetAll(UniSchedule.UniSchedule.usrType.SchedulePeriod);
			SetChanged(true);
		}

		private void btnClear_Click(object sender, EventArgs e)
		{
			uniSchedule.Clear(UniSchedule.UniSchedule.usrType.SchedulePeriod);
			SetChanged(true);
		}

		public void btnSaveSchedule_Click(object sender, EventArgs e)
		{
			// When the schedule tab was never opened, the camera's schedule is loaded first so the
			// save starts from it.
			if (!bLoadRecoding) LoadSchedule();
			uniSchedule.Save(UniSchedule.UniSchedule.usrType.SchedulePeriod);
			Submit("V", Map.Dispatch_Notification.UPDATE_SCHEDULE);
			Saved(e);
		}

		public void btnSaveScheduleSetting_Click(object sender, EventArgs e)
		{
			if (cmbRecordMethod.SelectedItem != null)
				m_oDeviceVideo.SchdRecordMethod = cmbRecordMethod.SelectedItem.ToString().Substring(0, 1);
			if (cmbRecordType.SelectedItem != null)
				m_oDeviceVideo.SchdRecordType = cmbRecordType.SelectedItem.ToString().Substring(0, 1);
			// The frame counts are stored as float, and the alarm durations are stored as whole
			// seconds.
			m_oDeviceVideo.SchdFrameNum = (float)numSchdFrame.Value;
			m_oDeviceVideo.AlmFrameNum = (float)numAlmFrame.Value;
			m_oDeviceVideo.AlmPreDuration = (int)numAlmPre.Value;
			m_oDeviceVideo.AlmPostDuration = (int)numAlmPost.Value;
			m_oDeviceVideo.Save();
			Submit("V", Map.Dispatch_Notification.UPDATE_SCHEDULE);
			Saved(e);
		}

		private void btnSaveImage_Click(object sender, EventArgs e)
		{
			// Stores the slider positions, which scrolling has already sent to the camera through
			// the tile.
			m_oDeviceVideo.Brightness = trkBrightness.Value;
			m_oDeviceVideo.Contrast = trkContrast.Value;
			m_oDeviceVideo.Saturation = trkSaturation.Value;
			m_oDeviceVideo.Hue = trkHue.Value;
			m_oDeviceVideo.Save();
			Submit("V", Map.Dispatch_Notification.DISPATCH_UPDATE_VIDEO);
			Saved(e);
		}

		private void btnHolidayAdd_Click(object sender, EventArgs e)
		{
			// Holidays are keyed by month and day with no separator. For example, March 5 becomes
			// "0305", even though the picker shows "03/05".
			string strMMDD = dtpHoliday.Value.ToString("MMdd");
			foreach (ListViewItem oItem in lsvHoliday.Items)
			{
				if (oItem.Text == strMMDD)
				{
					// A date already in the list is refused with a warning, so each day is listed
					// at most once.
					MessageBox.Show(UniMessage.ResourceManager.GetString("W003"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
			lsvHoliday.Items.Add(strMMDD).SubItems.Add(txtHolidayRemark.Text);
			SetChanged(true);
		}

		private void btnHolidayRemove_Click(object sender, EventArgs e)
		{
			if (lsvHoliday.SelectedItems.Count == 0) return;
			// Removes only the first selected row.
			lsvHoliday.SelectedItems[0].Remove();
			SetChanged(true);
		}

		public void btnHolidaySave_Click(object sender, EventArgs e)
		{
			HolidayList oHolidays = new HolidayList();
			// The list is filtered to this camera before Clear, and then every row of the list
			// view is written again.
			oHolidays.Filter = "DeviceDetailOID = " + m_intDeviceDetailOID.ToString();
			oHolidays.Clear();
			foreach (ListViewItem oItem in lsvHoliday.Items)
			{
				Holiday oHoliday = new Holiday();
				oHoliday.IntDeviceDetailOID = m_intDeviceDetailOID;
				oHoliday.SMMDD = oItem.Text;
				oHoliday.SRemark = oItem.SubItems[1].Text;
				oHoliday.Save();
			}
			// The apply-holidays flag goes on the detail row as "Y" or "N", and it is saved after
			// the holiday rows.
			m_oDeviceDetail.ApplyHoliday = chkApplyHoliday.Checked ? "Y" : "N";
			m_oDeviceDetail.Save();
			Submit("V", Map.Dispatch_Notification.UPDATE_SCHEDULE);
			Saved(e);
		}

		#region Called by the motion page (usrMD_S)

		public void setMotionSen(int Value)
		{
			// Only the in-memory row changes here. The motion page saves the row, and then
			// UpdateToControl reads it again.
			m_oDeviceVideo.MotionSen = Value;
		}

		public void setMontionFre(int Value)
		{
			m_oDeviceVideo.MotionFreq = Value;
		}

		public void SetViewStatus()
		{
			// Lets the motion page mark the whole page as changed.
			SetChanged(true);
		}

		/// <summary>
		/// The motion page saved the camera's video row: the copy here is read again, so a later
		/// save of another tab keeps the new motion settings, and the control server is told.
		/// </summary>
		public void UpdateToControl()
		{
			m_oDeviceVideo = new DeviceVideo(m_intDeviceDetailOID);
			Submit("V", Map.Dispatch_Notification.DISPATCH_UPDATE_VIDEO);
		}

		#endregion

		#region Live tile messages

		private void plrLive_OnMessage(string CameraName, string MessageCode, string Message)
		{
			if (InvokeRequired)
			{
				// Player events may come from other threads. BeginInvoke queues the update onto
				// the UI thread without waiting, and on the UI thread the label is set directly.
				BeginInvoke(new InvokeShowPlayerErrorMessage(ShowPlayerMessage), CameraName, MessageCode, Message);
			}
			else
			{
				ShowPlayerMessage(CameraName, MessageCode, Message);
			}
		}

		private void ShowPlayerMessage(string CameraName, string MessageCode, string Message)
		{
			// Builds text such as "Camera: code message". Each new message replaces the previous
			// one.
			lblStatus.Text = CameraName + ": " + MessageCode + " " + Message;
		}

		private void plrLive_OnDeviceStatus(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				// The device status is handled the same way: it is queued to the UI thread when
				// the call comes from another thread.
				BeginInvoke(new InvokeUpdateState(UpdateState));
			}
			else
			{
				UpdateState();
			}
		}

		private void UpdateState()
		{
			// Shows the tile's current camera name and status, read at the moment the update runs.
			lblStatus.Text = plrLive.CameraName + ": " + plrLive.Status.ToString();
		}

		#endregion
	}
}

