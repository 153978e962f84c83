/*
 * Builds a fixed-size dialog in code and fills its action list from the AlarmActionList rows that
 * match the alarm ID and alarm type. The chosen action then decides which target and content
 * fields are enabled and which devices the target list holds. Choosing a target for a preset
 * action reloads the content list with that device's preset names. init must run before the dialog
 * is shown, because the handlers read oActionInfo. On OK the form writes the choices into that
 * ActionInfo, adds or rewrites a row of the caller's ListView, and raises the change count that
 * the caller reads back through HasChanged.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using TelvanorDB;
using UniBasic;

namespace SYBEVIO2._0
{
    /// <summary>
    /// Edits one action of an event for usrEventActions: the action type (from the actions the
    /// alarm type offers), its target device, its content (a preset, a sound file, a mail
    /// address), the delay and a remark. "Add" appends a row to the list, "Modify" rewrites the
    /// selected row; each row's Tag is the ActionInfo that usrEventActions saves.
    /// </summary>
    public class frmSetTrigger : frmBasic
    {
        private usrEventActions oEventActions;
        private ListView lsvActionsEvent;
        /// <summary>
        /// The ActionInfo being edited. OK writes into its AlarmConfig and AlarmSound and stores it
        /// as the list row's Tag.
        /// </summary>
        private ActionInfo oActionInfo;
        /// <summary>
        /// "Add" appends a new row. Any other value rewrites the row selected in the list.
        /// </summary>
        private string m_strMode = "Add";
        private string m_strAlarmID = "";
        /// <summary>
        /// Starts from the count passed to init and rises by one for each accepted OK.
        /// </summary>
        private int m_intHasChanged;

        private Label lblEvent;
        private ComboBox cmbAction;
        private ComboBox cmbTarget;
        private ComboBox cmbContent;
        private Button btnBrowse;
        private NumericUpDown numDelay;
        private TextBox txtRemark;
        private usrButton btnOK;
        private usrButton btnCancel;

        public frmSetTrigger()
        {
            Text = "Set Action";
            Name = "frmSetTrigger";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(420, 250);

            // Each row is 32 pixels below the last, starting at 40. Labels sit at left 12 and
            // fields at left 110.
            lblEvent = new Label();
            lblEvent.SetBounds(12, 12, 396, 20);
            Controls.Add(lblEvent);
            cmbAction = AddCombo("Action", 40);
            cmbAction.DropDownStyle = ComboBoxStyle.DropDownList;
            // This handler also fires when init sets SelectedIndex, so the target list and the
            // enabled fields are rebuilt during init.
            cmbAction.SelectedIndexChanged += new EventHandler(cmbAction_SelectedIndexChanged);
            cmbTarget = AddCombo("Target", 72);
            cmbTarget.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTarget.SelectedIndexChanged += new EventHandler(cmbTarget_SelectedIndexChanged);
            cmbContent = AddCombo("Content", 104);
            // The content box is narrowed to 200 so that it ends at 310 and leaves room for the
            // browse button at 316.
            cmbContent.Width = 200;
            btnBrowse = new Button();
            btnBrowse.Text = "...";
            btnBrowse.SetBounds(316, 103, 40, 23);
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            Controls.Add(btnBrowse);
            AddLabel("Delay (sec)", 136);
            numDelay = new NumericUpDown();
            numDelay.SetBounds(110, 136, 80, 23);
            numDelay.Maximum = 3600;
            Controls.Add(numDelay);
            AddLabel("Remark", 168);
            txtRemark = new TextBox();
            txtRemark.SetBounds(110, 168, 246, 23);
            Controls.Add(txtRemark);

            btnOK = new usrButton();
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.SetBounds(220, 212, 90, 28);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel = new usrButton();
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            // Cancel closes the dialog without writing anything. OK sets DialogResult itself, and
            // only after its checks pass.
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(318, 212, 90, 28);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void AddLabel(string Text, int Top)
        {
            Label lbl = new Label();
            lbl.Text = Text;
            // The label sits 3 pixels lower than its field's top so that the texts line up.
            lbl.SetBounds(12, Top + 3, 96, 20);
            Controls.Add(lbl);
        }

        private ComboBox AddCombo(string Text, int Top)
        {
            AddLabel(Text, Top);
            ComboBox cmb = new ComboBox();
            cmb.SetBounds(110, Top, 246, 23);
            Controls.Add(cmb);
            return cmb;
        }

        public void SetParent(usrEventActions usr)
        {
            oEventActions = usr;
        }

        /// <summary>
        /// The caller reads this after the dialog closes to learn how many edits were accepted,
        /// including those counted before init.
        /// </summary>
        public int HasChanged
        {
            get { return m_intHasChanged; }
        }

        /// <summary>
        /// Returns the same ListView that was passed to init, with any row OK added or changed.
        /// </summary>
        public ListView LsvActionsEvent
        {
            get { return lsvActionsEvent; }
        }

        /// <summary>
        /// The actions offered are those of the action table for this alarm ID ("System" or
        /// "Device") and alarm type; the one the page's button chose is preselected.
        /// </summary>
        public void init(string AlarmID, ActionInfo actionInfo, ListView lsvActions, int ChangedCount, string Mode)
        {
            // These fields must be set before any combo selection changes, because
            // cmbAction_SelectedIndexChanged reads oActionInfo.
            m_strAlarmID = AlarmID;
            oActionInfo = actionInfo;
            lsvActionsEvent = lsvActions;
            m_intHasChanged = ChangedCount;
            m_strMode = Mode;
            AlarmConfig ac = actionInfo.AlarmConfig;
            lblEvent.Text = actionInfo.AlarmTypeDesc;

            cmbAction.Items.Clear();
            AlarmActionList oList = new AlarmActionList();
            // Any alarm ID other than "System" queries the "Device" rows. The alarm type is placed
            // between quotes exactly as stored.
            oList.Filter = "AlarmID = '" + (AlarmID == "System" ? "System" : "Device") + "' and AlarmType = '" + ac.AlarmType + "'";
            oList.Execute();
            for (int i = 0; i < oList.Count; i++)
            {
                AlarmAction oAction = oList.Item(i);
                // Each item carries its AlarmAction as Value, and shows the action description
                // through ComboItem.ToString.
                cmbAction.Items.Add(new ComboItem(new AlarmActionType(oAction.ActionType).ActionDesc, oAction));
                // If several rows share the stored action type, the last one stays selected,
                // because each match overwrites the selection.
                if (oAction.ActionType == ac.ActionType)
                {
                    cmbAction.SelectedIndex = i;
                }
            }
            // When the stored action type is not offered, the first action is chosen. If there are
            // no actions, nothing is selected and OK refuses.
            if (cmbAction.SelectedIndex < 0 && cmbAction.Items.Count > 0)
            {
                cmbAction.SelectedIndex = 0;
            }
            // Runs after the handler has filled the targets. If the stored OID is not listed, the
            // first target is chosen.
            SelectTarget(ac.RelateOID);
            // A sound action ("X") shows the file name of its AlarmSound. Every other action shows
            // AlarmContent.
            cmbContent.Text = ac.ActionType == "X" ? actionInfo.AlarmSound.FileName : ac.AlarmContent;
            // The value is clamped to 0..3600 to match the control's range, because NumericUpDown
            // rejects a Value outside Minimum and Maximum.
            numDelay.Value = Math.Max(0, Math.Min(3600, ac.ExecutionTime));
            txtRemark.Text = ac.ContentDesc;
        }

        private string ActionType
        {
            get
            {
                // Returns "" when no action is selected, which matches no case of the switch
                // below.
                if (cmbAction.SelectedItem == null) return "";
                return ((AlarmAction)((ComboItem)cmbAction.SelectedItem).Value).ActionType;
            }
        }

        /// <summary>
        /// Recording and presets act on a camera, a relay action on a DO; mail and sound have no
        /// target.
        /// </summary>
        private void cmbAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the current target, or the stored RelateOID on the first fill, so the same
            // device stays chosen after the list is rebuilt. For example, with OID 7 chosen under
            // "V", switching to "P" reselects 7 if it is still listed.
            int nSelected = cmbTarget.SelectedItem == null ? oActionInfo.AlarmConfig.RelateOID : (int)((ComboItem)cmbTarget.SelectedItem).Value;
            cmbTarget.Items.Clear();
            string strFilter = "";
            // "V" and "P" share one DeviceKey filter and "O" has its own. Every other action
            // leaves the filter empty, so the target list stays empty and disabled.
            switch (ActionType)
            {
                case "V":
                case "P":
                    strFilter = "DeviceKey in (100,104)";
                    break;
                case "O":
                    strFilter = "DeviceKey = 203";
                    break;
            }
            cmbTarget.Enabled = strFilter != "";
            // The browse button serves only the sound action. The content box takes typed text
            // only for "P", "X" and "M".
            btnBrowse.Enabled = ActionType == "X";
            cmbContent.Enabled = ActionType == "P" || ActionType == "X" || ActionType == "M";
            if (strFilter != "")
            {
                DeviceDetailList oList = new DeviceDetailList();
                oList.Filter = strFilter;
                oList.Execute();
                for (int i = 0; i < oList.Count; i++)
                {
                    cmbTarget.Items.Add(new ComboItem(oList.Item(i).DeviceName, oList.Item(i).OID));
                }
            }
            // A new target selection fires cmbTarget_SelectedIndexChanged, which reloads presets
            // when the action is "P".
            SelectTarget(nSelected);
        }

        /// <summary>
        /// Selects the item whose OID equals the argument, or the first item if there is none. An
        /// empty list is left with no selection.
        /// </summary>
        private void SelectTarget(int OID)
        {
            for (int i = 0; i < cmbTarget.Items.Count; i++)
            {
                if ((int)((ComboItem)cmbTarget.Items[i]).Value == OID)
                {
                    cmbTarget.SelectedIndex = i;
                    return;
                }
            }
            if (cmbTarget.Items.Count > 0)
            {
                cmbTarget.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// A preset action offers the presets stored for the chosen camera.
        /// </summary>
        private void cmbTarget_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a preset action with a chosen target rebuilds the content list. Other actions
            // keep their content unchanged.
            if (ActionType != "P" || cmbTarget.SelectedItem == null) return;
            // The typed text is saved and put back so that the reload keeps the stored preset
            // name, even when that name is not among the presets.
            string strText = cmbContent.Text;
            cmbContent.Items.Clear();
            PresetConfigList oList = new PresetConfigList();
            // Preset rows are matched to the chosen device through its OID.
            oList.Filter = "DeviceDetailOID = " + ((ComboItem)cmbTarget.SelectedItem).Value.ToString();
            oList.Execute();
            for (int i = 0; i < oList.Count; i++)
            {
                cmbContent.Items.Add(oList.Item(i).PresetName);
            }
            cmbContent.Text = strText;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            // *.wav is the first filter, so it is the one the dialog shows by default.
            dlg.Filter = "Sound (*.wav)|*.wav|All files (*.*)|*.*";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                cmbContent.Text = dlg.FileName;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // OK requires an action, a target when the target box is enabled, and non-blank
            // content when content is enabled. Otherwise it shows the E014 message and the dialog
            // stays open.
            if (cmbAction.SelectedItem == null || (cmbTarget.Enabled && cmbTarget.SelectedItem == null) || (cmbContent.Enabled && cmbContent.Text.Trim() == ""))
            {
                MessageBox.Show(UniMessage.ResourceManager.GetString("E014"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            AlarmAction oAction = (AlarmAction)((ComboItem)cmbAction.SelectedItem).Value;
            AlarmConfig ac = oActionInfo.AlarmConfig;
            ac.ActionType = oAction.ActionType;
            ac.ServiceID = oAction.ServiceID;
            // When the target box is disabled, RelateOID keeps its previous value.
            if (cmbTarget.Enabled)
            {
                ac.RelateOID = (int)((ComboItem)cmbTarget.SelectedItem).Value;
            }
            ac.ExecutionTime = (int)numDelay.Value;
            ac.ContentDesc = txtRemark.Text;
            // For a sound action the content goes into AlarmSound and AlarmContent is left
            // untouched. An unchanged file name keeps the existing sound record.
            if (ac.ActionType == "X")
            {
                // A new file gets a new sound record when the page saves (OID 0).
                if (oActionInfo.AlarmSound.FileName != cmbContent.Text)
                {
                    oActionInfo.AlarmSound = new AlarmSound();
                    oActionInfo.AlarmSound.FileName = cmbContent.Text;
                }
            }
            else
            {
                // Actions without content store "", and typed content is trimmed.
                ac.AlarmContent = cmbContent.Enabled ? cmbContent.Text.Trim() : "";
            }

            ListViewItem lstItem;
            if (m_strMode == "Add")
            {
                // A new row is numbered one past the current count, so with 3 rows it shows "4",
                // and it uses image index 0. Five empty subitems are added so that indexes 1 to 5
                // below exist.
                lstItem = lsvActionsEvent.Items.Add((lsvActionsEvent.Items.Count + 1).ToString(), 0);
                for (int i = 0; i < 5; i++) lstItem.SubItems.Add("");
            }
            else
            {
                // Modify mode needs a row selected in the list.
                lstItem = lsvActionsEvent.SelectedItems[0];
            }
            lstItem.Tag = oActionInfo;
            lstItem.SubItems[1].Text = oActionInfo.AlarmTypeDesc;
            lstItem.SubItems[2].Text = new AlarmActionType(ac.ActionType).ActionDesc;
            // The target column is blank for sound actions, for a disabled target and for
            // RelateOID 0. Otherwise the device name is looked up by OID.
            lstItem.SubItems[3].Text = (ac.RelateOID != 0 && ac.ActionType != "X" && cmbTarget.Enabled) ? new DeviceDetail(ac.RelateOID).DeviceName : "";
            lstItem.SubItems[4].Text = ac.ExecutionTime.ToString();
            lstItem.SubItems[5].Text = ac.ContentDesc;
            m_intHasChanged++;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Pairs the text shown in a combo box with its value, which is an AlarmAction in the
        /// action list and a device OID in the target list.
        /// </summary>
        private class ComboItem
        {
            public string Text;
            public object Value;
            public ComboItem(string Text, object Value)
            {
                this.Text = Text;
                this.Value = Value;
            }
            public override string ToString()
            {
                return Text;
            }
        }
    }
}
