using System;
using System.Windows.Forms;
using TelvanorDB;
using UniXML;
using VideoControl;

namespace SYBEVIO2._0
{
    /// <summary>
    /// Main window of the workstation: the camera tree (uniTree.Map) and the live view
    /// (VideoSplit.Split) of the cameras in the database, the layouts (rotation groups) and
    /// rotation, the snapshot of a tile (its right-click menu), and the buttons that open
    /// configuration, recordings, the event log and the details of one of the newest alarm events.
    /// </summary>
    public partial class frmMain : UniBasic.frmBasic
    {
        /// <summary>
        /// Set by Program before the window is shown: from the login, or the saved flag on an
        /// automatic restart.
        /// </summary>
        public bool m_bIsAdmin;

        public delegate void OnDeviveStatusChangeHandler(int DeviceDetailOID, short DeviceStatus);
        /// <summary>
        /// Raised with the status of a live tile whenever it changes.
        /// </summary>
        public event OnDeviveStatusChangeHandler OnDeviceStatusChanged;

        /// <summary>
        /// How many of the newest alarm events are listed.
        /// </summary>
        private const int AlarmEventCount = 20;

        /// <summary>
        /// The numbers of tiles VideoSplit.Split lays out; rotation groups of other sizes are not
        /// offered as layouts.
        /// </summary>
        private static readonly int[] SplitLayouts = { 4, 6, 9, 10, 16, 32 };

        public frmMain()
        {
            InitializeComponent();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            trvMap.IsLocal = Common.Local;
            trvMap.LogonServer = Common.Server;
            trvMap.ShowMenu = false;
            trvMap.ShowVideo = false;
            trvMap.GenRegionTree();

            split.AllowDrop = true;
            btnConfig.Enabled = m_bIsAdmin;

            RotationGroupList oGroups = new RotationGroupList();
            oGroups.Execute();
            for (int i = 0; i < oGroups.Count; i++)
            {
                if (Array.IndexOf(SplitLayouts, oGroups.Item(i).ChannelNumber) >= 0)
                {
                    cmbLayout.Items.Add(new LayoutItem(oGroups.Item(i)));
                }
            }
            if (cmbLayout.Items.Count > 0)
            {
                cmbLayout.SelectedIndex = 0;
            }
            ShowAlarmEvents();
            // The daily backup of the Basic database, at the time stored when the workstation starts.
            new usrDatabaseBackup().doDataBaseBackup();
        }

        #region Members the configuration screens call

        /// <summary>
        /// A camera's name or audio setting changed in the configuration: its tile follows.
        /// </summary>
        public void changeValue(int DeviceDetailOID, string CameraName, string AudioOn)
        {
            Player oPlayer = GetPlayer(DeviceDetailOID);
            if (oPlayer == null)
            {
                return;
            }
            oPlayer.CameraName = CameraName;
            oPlayer.AudioEnabled = (AudioOn == "Y");
        }

        public Player GetPlayer(int DeviceDetailOID)
        {
            return (Player)split.AllVideoPlayers[DeviceDetailOID];
        }

        /// <summary>
        /// A camera was removed: its player is closed and the tree and grid are rebuilt.
        /// </summary>
        public void DeleteCam(int DeviceDetailOID)
        {
            split.DeleteCamera(DeviceDetailOID);
            trvMap.GenRegionTree();
            split.SplitRefresh();
        }

        public void CameraReconnect(int DeviceDetailOID)
        {
            split.CameraReconnect(DeviceDetailOID);
        }

        #endregion

        #region Tree and live view

        private void trvMap_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null && e.Node.ImageKey == "Video")
            {
                split.SetSelectedPlayer(int.Parse(e.Node.Tag.ToString()));
            }
        }

        /// <summary>
        /// A camera node dragged from the tree is dropped on a tile of the grid, which then shows
        /// that camera (Split saves it in the layout).
        /// </summary>
        private void trvMap_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Button == MouseButtons.Left && ((TreeNode)e.Item).ImageKey == "Video")
            {
                DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }

        private void cmbLayout_SelectedIndexChanged(object sender, EventArgs e)
        {
            LayoutItem oItem = (LayoutItem)cmbLayout.SelectedItem;
            if (oItem == null)
            {
                return;
            }
            split.ShowSplitPlayer(oItem.OID, 0);
            chkRotation.Checked = split.Rotation;
        }

        private void chkRotation_Click(object sender, EventArgs e)
        {
            split.Rotation = chkRotation.Checked;
            chkRotation.Checked = split.Rotation;
        }

        private void split_OnDeviceStatus(int DeviceDetailOID, short DeviceStatus)
        {
            if (OnDeviceStatusChanged != null)
            {
                OnDeviceStatusChanged(DeviceDetailOID, DeviceStatus);
            }
        }

        private void split_OnConfigClick(int DeviceDetailOID)
        {
            if (m_bIsAdmin)
            {
                OpenConfiguration(DeviceDetailOID);
            }
        }

        /// <summary>
        /// The tile whose menu is open.
        /// </summary>
        private Player m_oMenuPlayer;

        /// <summary>
        /// A right click on a tile that shows a camera offers a snapshot of it.
        /// </summary>
        private void split_OnMouseRightClick(object sender, EventArgs e)
        {
            m_oMenuPlayer = sender as Player;
            if (m_oMenuPlayer != null && m_oMenuPlayer.DeviceDetailOID != 0)
            {
                cmsTile.Show(Cursor.Position);
            }
        }

        private void tsmSnapshot_Click(object sender, EventArgs e)
        {
            m_oMenuPlayer.SnapShot();
        }

        private void split_OnSnapshot(string CameraName, string SnapshotFile, string SnapshotTime)
        {
            frmSnapshot frm = new frmSnapshot();
            frm.init(CameraName, SnapshotFile, SnapshotTime);
            frm.ShowDialog();
        }

        /// <summary>
        /// After a screen that may change cameras or regions: the tree and grid are rebuilt.
        /// </summary>
        private void RefreshView()
        {
            trvMap.GenRegionTree();
            split.SplitRefresh();
        }

        #endregion

        #region Screens

        private void btnConfig_Click(object sender, EventArgs e)
        {
            OpenConfiguration(0);
        }

        private void btnPlayback_Click(object sender, EventArgs e)
        {
            OpenPlayback();
        }

        private void btnEventLog_Click(object sender, EventArgs e)
        {
            OpenEventLog();
        }

        private void btnAlarm_Click(object sender, EventArgs e)
        {
            if (lsvAlarmEvents.Items.Count == 0)
            {
                ShowAlarmEvents();
            }
            if (lsvAlarmEvents.Items.Count == 0)
            {
                return;
            }
            ListViewItem oItem = lsvAlarmEvents.SelectedItems.Count > 0 ? lsvAlarmEvents.SelectedItems[0] : lsvAlarmEvents.Items[0];
            OpenAlarmDetails((int)oItem.Tag, oItem.SubItems[1].Text, oItem.SubItems[2].Text);
        }

        // Each screen is opened by one method below. A screen that is not in the build yet (see the
        // csproj) is joined by defining its symbol there: CONFIGURATION_SCREENS for frmBasicConfig
        // and frmNewConfiguration, ALARM_DETAILS_SCREEN for frmAlarmList.

        /// <summary>
        /// Basic configuration (ConfigMode 0) or expert configuration (ConfigMode 1). The basic
        /// screen returns Abort to switch to expert mode, the expert screen Ignore to switch back.
        /// </summary>
        private void OpenConfiguration(int DeviceDetailOID)
        {
#if CONFIGURATION_SCREENS
            bool bSwitch = true;
            while (bSwitch)
            {
                bSwitch = false;
                if (Properties.Settings.Default.ConfigMode == 1)
                {
                    frmNewConfiguration ofrmNewConfiguration = new frmNewConfiguration();
                    ofrmNewConfiguration.Tag = this;
                    ofrmNewConfiguration.init(true, DeviceDetailOID);
                    if (ofrmNewConfiguration.ShowDialog() == DialogResult.Ignore)
                    {
                        Properties.Settings.Default.ConfigMode = 0;
                        bSwitch = true;
                    }
                }
                else
                {
                    frmBasicConfig ofrmBasicConfig = new frmBasicConfig();
                    ofrmBasicConfig.setParent(this);
                    if (ofrmBasicConfig.ShowDialog() == DialogResult.Abort)
                    {
                        bSwitch = true;
                    }
                }
                Properties.Settings.Default.Save();
                RefreshView();
            }
#endif
        }

        private void OpenPlayback()
        {
            frmNewVideoPlayback ofrmNewVideoPlayback = new frmNewVideoPlayback(m_bIsAdmin);
            ofrmNewVideoPlayback.ShowDialog();
        }

        private void OpenEventLog()
        {
            frmLogPlayback ofrmLogPlayback = new frmLogPlayback();
            ofrmLogPlayback.ShowDialog();
        }

        private void OpenAlarmDetails(int AlarmEventOID, string Source, string TypeDesc)
        {
#if ALARM_DETAILS_SCREEN
            frmAlarmList ofrmAlarmList = new frmAlarmList();
            ofrmAlarmList.Init(AlarmEventOID, Source, TypeDesc);
            ofrmAlarmList.ShowDialog();
#endif
        }

        #endregion

        /// <summary>
        /// Lists the newest alarm events of the event database, newest first, with their source
        /// device and type.
        /// </summary>
        private void ShowAlarmEvents()
        {
            lsvAlarmEvents.Items.Clear();
            AlarmEventList oAlarmEventList = new AlarmEventList();
            oAlarmEventList.Filter = "OID > 0 Order By OID Desc";
            uXML oOIDs = new uXML();
            oOIDs.LoadXML(oAlarmEventList.ExecuteWithNoItem(Common.EventDB));
            uNode oRows = oOIDs.ChildNodes.Item(0);
            for (int i = 0; i < oRows.ChildNodes.Count && i < AlarmEventCount; i++)
            {
                AlarmEvent oEvent = new AlarmEvent(int.Parse(oRows.ChildNodes.Item(i).ChildNodes.Item(0).Text), Common.EventDB);
                string strSource;
                if (oEvent.AlarmType == "VL" && oEvent.TriggerOID == 0)
                {
                    strSource = new Device(oEvent.EventData).DeviceName;
                }
                else
                {
                    strSource = new DeviceDetail(oEvent.TriggerOID).DeviceName;
                }
                ListViewItem oItem = new ListViewItem(oEvent.InsertTime.ToString("yyyy/MM/dd HH:mm:ss"));
                oItem.SubItems.Add(strSource);
                oItem.SubItems.Add(new AlarmType(oEvent.AlarmType).TypeDesc);
                oItem.Tag = oEvent.OID;
                lsvAlarmEvents.Items.Add(oItem);
            }
        }

        /// <summary>
        /// One entry of the layout list: a rotation group and its number of tiles.
        /// </summary>
        private class LayoutItem
        {
            public int OID;
            private string m_strText;

            public LayoutItem(RotationGroup oGroup)
            {
                OID = oGroup.OID;
                m_strText = oGroup.GroupName + " (" + oGroup.ChannelNumber.ToString() + ")";
            }

            public override string ToString()
            {
                return m_strText;
            }
        }
    }
}
