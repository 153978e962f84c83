/*
 * Runs the configuration screen: a region and device tree on one side and, for the selected node,
 * a settings user control docked into pnlControlArea with its help text in lblInstructions. Each
 * selection goes through trvSysConfig_AfterSelect. That handler first calls GetBeforeSelectNode,
 * which hides the previous node's button panel and, when isChanged is set, offers to save the
 * previous control by invoking its save handlers. The owning main form is read from Tag the first
 * time it is needed, and its device status event is hooked then, so Tag must hold a frmMain before
 * init or Load runs. isProcessing blocks nested selections and device buttons while a node is
 * loading, and closing the form resets the per-showing state.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using UniBasic;
using TelvanorDB;
using uniTree;
using VideoControl;
using System.Resources;
using System.Threading;
using UniXML;

namespace SYBEVIO2._0
{
    public partial class frmNewConfiguration : frmBasic
    {
        /// <summary>
        /// Device detail OID given to init; zero means the screen was opened without a target
        /// device, otherwise Shown preselects that device's node. Reset to 0 on close.
        /// </summary>
        private int DeviceDetailOID;
        /// <summary>
        /// Settings controls shown in pnlControlArea. Most are built on first use and reused on
        /// later selections, with SetParent(this) so they can call back into this form;
        /// oUsrMapConfig is rebuilt on every Region selection, and oUsrUserConfig is only assigned
        /// while saving, from the control in the panel.
        /// </summary>
        private usrUserConfig oUsrUserConfig;
        private usrDeviceConfig oUsrDeviceConfig;
        private usrEventActions oUsrEventAction;
        private usrDatabaseBackup oDatabaseBackup;
        private usrStorageSetting oUsrStorageSetting;
        private usrEmail email;
        private usrDeviceIO oDeviceIO;
        private usrMapConfig oUsrMapConfig;
        /// <summary>
        /// Maps the selected region's OID to its device list for usrMapConfig; replaced on each
        /// Region selection and cleared on close.
        /// </summary>
        private System.Collections.Hashtable hashTable;
        /// <summary>
        /// OID of the most recently selected region; the upload and remove-map buttons act on it.
        /// </summary>
        private int RegionOID;
        /// <summary>
        /// Unsaved-changes flag, set from outside through GetIsChanged; when true, leaving the node
        /// prompts to save.
        /// </summary>
        private bool isChanged;
        /// <summary>
        /// Node whose selection is being or was last handled; AfterSelect ignores a repeat event
        /// for the same node.
        /// </summary>
        private TreeNode currentNode;
        /// <summary>
        /// Node whose control is on screen, recorded only when AfterSelect finishes;
        /// GetBeforeSelectNode uses it to choose the panel to hide and the save handlers to run.
        /// </summary>
        private TreeNode lastNode;
        /// <summary>
        /// True while AfterSelect loads a node; the tree handler and the remove and copy buttons
        /// return at once while it is set.
        /// </summary>
        private bool isProcessing;
        /// <summary>
        /// Owning main form taken from Tag. Load, getPTZMode, chkConnectStatus and VideoRefresh
        /// subscribe to its status event only when this is still null, so the handler is hooked
        /// once per instance; DeleteCam and CameraReconnect reassign it without subscribing.
        /// </summary>
        private frmMain ofrmMain;
        private frmBasicAddCamera oAddCamera;
        private frmSysSetting oSystBackUp;
        private frmCopyDeviceDetail ofrmCopyDeviceDetail;
        private frmAddMap ofrmAddMap;
        private frmRemoveMap ofrmRemoveMap;

        public frmNewConfiguration()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Prepares a showing: hides both button panels, points the tree at Common.Local and
        /// Common.Server, rebuilds the region tree, stores the target OID for Shown, and syncs
        /// Video node enablement with the players' states.
        /// </summary>
        public void init(bool ShowMenu, int DeviceDetailOID)
        {
            pnlMapConfig.Visible = false;
            pnlDeviceConfig.Visible = false;

            trvSysConfig.IsLocal = Common.Local;
            trvSysConfig.LogonServer = Common.Server;
            trvSysConfig.ShowMenu = ShowMenu;
            trvSysConfig.ShowVideo = false;
            trvSysConfig.SelectedNode = null;
 
            // With the menu hidden the tree is built through the GenRegionTree(false) overload.
            if (ShowMenu)
            {
                trvSysConfig.GenRegionTree();

            }
            else
            {
                trvSysConfig.GenRegionTree(false);
            }
            this.DeviceDetailOID = DeviceDetailOID;
            // chkConnectStatus casts Tag to frmMain, so Tag must already be set when init is
            // called.
            chkConnectStatus();
        }

        public Map GetTreeMap()
        {
            return trvSysConfig;
        }

        public void SetHelpString(string help)
        {
            lblInstructions.Text = help;
        }

        /// <summary>
        /// Sets, rather than reads, the flag that GetBeforeSelectNode checks.
        /// </summary>
        public void GetIsChanged(bool chang)
        {
            isChanged = chang;
        }

        /// <summary>
        /// Lets child controls see whether a node is still being loaded.
        /// </summary>
        public bool GetIsProcessing()
        {
            return isProcessing;
        }

        /// <summary>
        /// Forwards to the main form; ofrmMain must already be assigned, which Load does.
        /// </summary>
        public void ChangeMainValue(int DeviceDetailOID, string CameraName, string AudioOn)
        {
            ofrmMain.changeValue(DeviceDetailOID, CameraName, AudioOn);
        }

        public Player GetPlayer(int DeviceDetailOID)
        {
            return ofrmMain.GetPlayer(DeviceDetailOID);
        }

        /// <summary>
        /// Main form status handler: a status of 1 disables the matching Video node and any other
        /// value enables it.
        /// </summary>
        private void OnDeviceStatusChanged(int DeviceDetailOID, short DeviceStatus)
        {
            if (DeviceStatus == (short)1)
            {
                trvSysConfig.SetNodeDisable("Video", DeviceDetailOID, true);
            }
            else
            {
                trvSysConfig.SetNodeDisable("Video", DeviceDetailOID, false);
            }
        }

        /// <summary>
        /// Removes the camera in the main form, then clears both flags so the next selection is
        /// neither blocked nor prompted to save.
        /// </summary>
        public void DeleteCam(int DeviceDetailOID)
        {
            ofrmMain = (frmMain)Tag;
            ofrmMain.DeleteCam(DeviceDetailOID);

            isChanged = false;
            isProcessing = false;
        }
        /// <summary>
        /// Tags are boxed ints, so the match is made on their string forms; only the currently
        /// selected device's preview is reconnected in the tree before the main form reconnects it.
        /// </summary>
        public void CameraReconnect(int DeviceDetailOID)
        {
            if (trvSysConfig.SelectedNode.Tag != null && trvSysConfig.SelectedNode.Tag.ToString() == DeviceDetailOID.ToString())
            {
                trvSysConfig.SetPlayerReconnect();
            }
            ofrmMain = (frmMain)Tag;
            ofrmMain.CameraReconnect(DeviceDetailOID);
        }
        /// <summary>
        /// Hooks the main form's status event on the first load of this instance; the null check
        /// keeps later loads from subscribing again.
        /// </summary>
        private void FrmNewConfiguration_Load(object sender, EventArgs e)
        {
            if (ofrmMain == null)
            {
                ofrmMain = (frmMain)Tag;
                ofrmMain.OnDeviceStatusChanged += new frmMain.OnDeviveStatusChangeHandler(OnDeviceStatusChanged);
            }
        }

        /// <summary>
        /// Setting SelectedNode here raises AfterSelect, which builds the matching control.
        /// </summary>
        private void frmNewConfiguration_Shown(object sender, EventArgs e)
        {

            // No target device: the wizard button and separator are shown and the first root node
            // is selected.
            if (DeviceDetailOID == 0)
            {
                btnWizardMode.Visible = true;
                vLine1.Visible = true;
                trvSysConfig.SelectedNode = trvSysConfig.Nodes[0];
            }
            else
            {
                btnWizardMode.Visible = false;
                vLine1.Visible = false;
                trvSysConfig.ShowVideo = true;
                DeviceDetail deviceDetail = new DeviceDetail(DeviceDetailOID);
                // Keys 100 and 104 select a Video node, 201 a DI node and 203 a DO node; 202 and
                // any other key leave the selection unchanged.
                switch (deviceDetail.DeviceKey)
                {
                    case 100:
                    case 104:
                        trvSysConfig.SetSelectNode("Video", DeviceDetailOID, true);
                        break;
                    case 201:
                        trvSysConfig.SetSelectNode("DI", DeviceDetailOID, true);
                        break;
                    case 202:
                        break;
                    case 203:
                        trvSysConfig.SetSelectNode("DO", DeviceDetailOID, true);
                        break;
                }
            }
        }

        /// <summary>
        /// Central selection handler: saves or discards the previous node's edits, clears the
        /// panel, then shows the control for the new node, chosen first by node Name for menu
        /// entries and then by ImageKey for data nodes.
        /// </summary>
        private void trvSysConfig_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The handler opens dialogs and rebuilds the tree, which can raise AfterSelect again;
            // isProcessing makes those nested events return.
            if (isProcessing)
                return;
            if (e.Node == null)
                return;
            // For code-driven selections (Action Unknown) with the menu shown, the event is
            // ignored while the current node is a Region directly under the "Map" root, which
            // keeps the map view in place.
            if (trvSysConfig.ShowMenu && e.Action == TreeViewAction.Unknown)
            {
                if (currentNode != null && currentNode.ImageKey == "Region")
                {
                    for (int i = 0; i < trvSysConfig.Nodes["Map"].Nodes.Count; i++)
                    {
                        if (trvSysConfig.Nodes["Map"].Nodes[i] == currentNode)
                        {
                            return;
                        }
                    }
                }

            }

            if (currentNode == trvSysConfig.SelectedNode)
                return;

            // GetBeforeSelectNode must run before the panel is cleared, since its save path reads
            // the old control from pnlControlArea.Controls[0].
            isProcessing = true;
            Cursor = Cursors.WaitCursor;

            currentNode = trvSysConfig.SelectedNode;
            GetBeforeSelectNode();

            pnlControlArea.Controls.Clear();
            isChanged = false;
            TreeNode node;
            usrUserConfig ctrl;
            // Only shown when the menu is on; both this switch and the ImageKey switch below can
            // act on the same node.
            if (trvSysConfig.ShowMenu)
            {
                switch (e.Node.Name)
                {
                    // Modal add-camera dialog; afterwards the tree is rebuilt, the main form's
                    // split view refreshed and node enablement resynced.
                    case "AddCamera":
                        trvSysConfig.ShowVideo = false;
                        if (oAddCamera == null)
                        {
                            oAddCamera = new frmBasicAddCamera();
                            oAddCamera.SetParent(this);
                        }
                        oAddCamera.ShowDialog();
                        trvSysConfig.GenRegionTree();
                        VideoRefresh();
                        chkConnectStatus();
                        break;
                    // A new settings dialog is created and shown modally on every selection;
                    // nothing is placed in the panel.
                    case "SysBackup":
                        trvSysConfig.ShowVideo = false;
                        oSystBackUp = new frmSysSetting();
                        oSystBackUp.ShowDialog();
                        break;
                    case "EventAction":
                        trvSysConfig.ShowVideo = false;
                        if (oUsrEventAction == null)
                        {
                            oUsrEventAction = new usrEventActions();
                            oUsrEventAction.SetParent(this);
                        }
                        oUsrEventAction.init("System", 0);
                        pnlControlArea.Controls.Clear();
                        pnlControlArea.Controls.Add(oUsrEventAction);
                        // Help strings hold literal backslash-r-backslash-n sequences, which are
                        // turned into real line breaks here and for every control below.
                        lblInstructions.Text = oUsrEventAction.HelpString.Replace("\\r\\n", "\r\n");
                        oUsrEventAction.Dock = DockStyle.Fill;
                        oUsrEventAction.Show();
                        break;
                    case "StorageSetting":
                        trvSysConfig.ShowVideo = false;
                        if (oUsrStorageSetting == null)
                        {
                            oUsrStorageSetting = new usrStorageSetting();
                            oUsrStorageSetting.SetParent(this);
                        }
                        pnlControlArea.Controls.Clear();
                        pnlControlArea.Controls.Add(oUsrStorageSetting);
                        oUsrStorageSetting.Dock = DockStyle.Fill;
                        lblInstructions.Text = oUsrStorageSetting.HelpString.Replace("\\r\\n", "\r\n");
                        oUsrStorageSetting.Show();
                        oUsrStorageSetting.chkPath();
                        break;
                    case "EMailServerSetting":
                        trvSysConfig.ShowVideo = false;
                        if (email == null)
                        {
                            email = new usrEmail();
                            email.SetParent(this);
                        }
                        lblInstructions.Text = email.HelpString.Replace("\\r\\n", "\r\n");
                        pnlControlArea.Controls.Clear();
                        pnlControlArea.Controls.Add(email);
                        email.Dock = DockStyle.Fill;
                        email.Show();
                        break;
                    case "DataBaseBackup":
                        trvSysConfig.ShowVideo = false;
                        if (oDatabaseBackup == null)
                        {
                            oDatabaseBackup = new usrDatabaseBackup();
                            oDatabaseBackup.SetParent(this);
                        }
                        lblInstructions.Text = oDatabaseBackup.HelpString.Replace("\\r\\n", "\r\n");
                        pnlControlArea.Controls.Clear();
                        pnlControlArea.Controls.Add(oDatabaseBackup);
                        oDatabaseBackup.Dock = DockStyle.Fill;
                        oDatabaseBackup.Show();
                        break;
                    // Any other named node that is neither a Region nor a Video shows the logo and
                    // the tree's general help; a User node then has this replaced in the next
                    // switch.
                    default:
                        if (!(e.Node.ImageKey == "Region" || e.Node.ImageKey == "Video"))
                        {
                            trvSysConfig.ShowVideo = false;
                            pnlControlArea.Controls.Add(picLogo);
                            lblInstructions.Text = helpProvider.GetHelpString(trvSysConfig);
                        }
                        break;
                }
            }

            switch (e.Node.ImageKey)
            {
                case "User":
                case "UserAdmin":
                    node = trvSysConfig.SelectedNode;
                    // A user node without a Tag has no OID to load, so the handler releases the
                    // busy flag and cursor and returns without recording lastNode.
                    if (node.Tag == null)
                    {
                        isProcessing = false;
                        Cursor = Cursors.Default;
                        return;
                    }
                    trvSysConfig.ShowVideo = false;
                    User user = new User((int)node.Tag);
                    ctrl = new usrUserConfig((int)node.Tag, trvSysConfig);
                    ctrl.SetParent(this);
                    // Admin nodes show the control's HelpString; other user nodes show text stored
                    // in the control's Tag.
                    if (trvSysConfig.SelectedNode.ImageKey == "UserAdmin")
                    {
                        lblInstructions.Text = ctrl.HelpString.Replace("\\r\\n", "\r\n");
                    }
                    else
                    {
                        lblInstructions.Text = ctrl.Tag.ToString().Replace("\\r\\n", "\r\n");
                    }
                    pnlControlArea.Controls.Clear();
                    pnlControlArea.Controls.Add(ctrl);
                    ctrl.Dock = DockStyle.Fill;
                    ctrl.Show();
                    break;
                case "Region":
                    pnlMapConfig.Visible = true;
                    trvSysConfig.ShowVideo = true;
                    TelvanorDB.Region rg = new TelvanorDB.Region((int)trvSysConfig.SelectedNode.Tag);

                    // The region with OID 1 keeps the remove-map button disabled; every other
                    // region enables it.
                    if (rg.OID == 1)
                    {
                        btnRemoveMap.Enabled = false;
                    }
                    else
                    {
                        btnRemoveMap.Enabled = true;
                    }

                    // The device list is filtered only on DeviceDetailOID <> 0, not by region, and
                    // stored under this region's OID.
                    hashTable = new System.Collections.Hashtable();
                    RegionDeviceList dbList = new TelvanorDB.RegionDeviceList();
                    dbList.Filter = "DeviceDetailOID <> 0";
                    dbList.Execute();
                    RegionOID = rg.OID;
                    hashTable.Add(rg.OID, dbList);
                    oUsrMapConfig = new usrMapConfig(hashTable, trvSysConfig);
                    lblInstructions.Text = oUsrMapConfig.HelpString.Replace("\\r\\n", "\r\n");
                    oUsrMapConfig.SetParent(this);

                    if (currentNode == null)
                        return;

                    if (currentNode.ImageKey == "Region")
                    {
                        pnlControlArea.Controls.Clear();
                        pnlControlArea.Controls.Add(oUsrMapConfig);
                        oUsrMapConfig.Dock = DockStyle.Fill;
                        oUsrMapConfig.Show();
                    }
                    break;
                case "Device":
                    trvSysConfig.ShowVideo = true;
                    break;
                // Init receives the OID before the control is docked; Model2View runs only after
                // it is in the panel and shown.
                case "Video":
                    int nDeviceDetailOID = (int)trvSysConfig.SelectedNode.Tag;
                    pnlDeviceConfig.Visible = true;
                    trvSysConfig.ShowVideo = true;
                    if (oUsrDeviceConfig == null)
                    {
                        oUsrDeviceConfig = new usrDeviceConfig();
                        oUsrDeviceConfig.SetParent(this);
                    }
                    

                    lblInstructions.Text = oUsrDeviceConfig.HelpString.Replace("\\r\\n", "\r\n");

                    oUsrDeviceConfig.Init(nDeviceDetailOID);
                    pnlControlArea.Controls.Clear();
                    pnlControlArea.Controls.Add(oUsrDeviceConfig);
                    oUsrDeviceConfig.Dock = DockStyle.Fill;
                    oUsrDeviceConfig.Show();
                    oUsrDeviceConfig.Model2View();
    
                    break;
                // DI and DO nodes share one control, reinitialised with the node's OID each time.
                case "DI":
                case "DO":
                    trvSysConfig.ShowVideo = false;
                    if (oDeviceIO == null)
                    {
                        oDeviceIO = new usrDeviceIO();
                        oDeviceIO.SetParent(this);
                    }
                    lblInstructions.Text = oDeviceIO.HelpString.Replace("\\r\\n", "\r\n");
                    oDeviceIO.Init((int)trvSysConfig.SelectedNode.Tag);
                    pnlControlArea.Controls.Clear();
                    pnlControlArea.Controls.Add(oDeviceIO);
                    oDeviceIO.Dock = DockStyle.Fill;
                    oDeviceIO.Show();
                    break;
            }
            // Normal completion: clears the changed flag, releases the busy state and records
            // lastNode for the next GetBeforeSelectNode.
            GetIsChanged(false);
            isProcessing = false;
            Cursor = Cursors.Default;
            lastNode = trvSysConfig.SelectedNode;
        }

        /// <summary>
        /// Runs when leaving a node and before closing. Hides the previous node's button panel and,
        /// if isChanged is set, asks with message W003: OK calls the save handlers of the control
        /// still in the panel, Cancel skips them, and either way the flag is cleared.
        /// </summary>
        private void GetBeforeSelectNode()
        {
            if (lastNode != null)
            {
                switch (lastNode.ImageKey)
                {
                    case "Region":
                        pnlMapConfig.Visible = false;
                        break;
                    case "Video":
                        pnlDeviceConfig.Visible = false;
                        break;
                }

                if (isChanged == true)
                {
                    DialogResult resultOfQues;
                    resultOfQues = MessageBox.Show(UniMessage.ResourceManager.GetString("W003"), Common.strTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                    if (resultOfQues == DialogResult.OK)
                    {
                        switch (lastNode.ImageKey)
                        {
                            case "User":
                            case "UserAdmin":
                                // The user control is taken from the panel because only that
                                // instance holds the edits.
                                oUsrUserConfig = (usrUserConfig)pnlControlArea.Controls[0];
                                oUsrUserConfig.btnOK_Click(null, null);
                                break;
                            // Each save handler runs in turn; the schedule is saved only when
                            // bLoadRecoding is set and the mds handler only when mds exists, then
                            // a single I001 message is shown.
                            case "Video":
                                oUsrDeviceConfig.btnInfoSave_Click(null, null);
                                oUsrDeviceConfig.btnSavePreset_Click(null, null);
                                oUsrDeviceConfig.btnSavePeriodcally_Click(null, null);
                                if (oUsrDeviceConfig.bLoadRecoding)
                                {
                                    oUsrDeviceConfig.btnSaveSchedule_Click(null, null);
                                }
                                oUsrDeviceConfig.btnSaveScheduleSetting_Click(null, null);
                                oUsrDeviceConfig.btnHolidaySave_Click(null, null);
                                if (oUsrDeviceConfig.mds != null)
                                {
                                    oUsrDeviceConfig.mds.btnOK_Click(null, null);
                                }
                                MessageBox.Show(UniMessage.ResourceManager.GetString("I001"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            case "DI":
                            case "DO":
                                oDeviceIO.btnOK_Click(null, null);
                                break;
                        }
                        // Menu entries are matched by Name, not ImageKey, so this switch handles
                        // them separately.
                        switch (lastNode.Name)
                        {
                            case "EventAction":
                                oUsrEventAction = (usrEventActions)pnlControlArea.Controls[0];
                                oUsrEventAction.btnOK_Click(null, null);
                                break;
                            case "StorageSetting":
                                oUsrStorageSetting = (usrStorageSetting)pnlControlArea.Controls[0];
                                oUsrStorageSetting.btnOK_Click(null, null);
                                break;
                            case "EMailServerSetting":
                                email = (usrEmail)pnlControlArea.Controls[0];
                                email.btnOK_Click(null, null);
                                break;
                            case "DataBaseBackup":
                                oDatabaseBackup = (usrDatabaseBackup)pnlControlArea.Controls[0];
                                oDatabaseBackup.btnOK_Click(null, null);
                                break;
                        }

                    }
                    GetIsChanged(false);
                }
            }
        }

        /// <summary>
        /// Saves or discards pending edits, then closes with Ignore, which the caller can tell
        /// apart from the OK result of btnClose.
        /// </summary>
        private void btnWizardMode_Click(object sender, EventArgs e)
        {
            GetBeforeSelectNode();
            DialogResult = DialogResult.Ignore;
            Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            GetBeforeSelectNode();

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Only left-button drags of Video, DI or DO nodes start drag-and-drop, carrying the
        /// TreeNode and allowing copy or move.
        /// </summary>
        private void trvSysConfig_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                TreeNode item = (TreeNode)e.Item;
                if (item.ImageKey == "Video" || item.ImageKey == "DI" || item.ImageKey == "DO")
                {
                    DoDragDrop(e.Item, DragDropEffects.Copy | DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// After confirmation (W015) the device OID is resolved from the selected detail; only if
        /// the tree's DelDevice succeeds is the camera removed from the main form, the device
        /// control unloaded and the node removed. The cursor is reset in both outcomes.
        /// </summary>
        private void btnRemoveDevice_Click(object sender, EventArgs e)
        {
            if (isProcessing)
            {
                return;
            }

            DialogResult resultOfQues;
            resultOfQues = MessageBox.Show(UniMessage.ResourceManager.GetString("W015"), Common.strTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
            if (resultOfQues != DialogResult.OK)
            {
                return;
            }

            Cursor = Cursors.WaitCursor;
            int nDeviceDetailOID = int.Parse(trvSysConfig.SelectedNode.Tag.ToString());
            DeviceDetail deviceDetail = new DeviceDetail(nDeviceDetailOID);
            int nDeviceOID = deviceDetail.DeviceOID;
            deviceDetail = null;
            if (trvSysConfig.DelDevice(nDeviceOID) == true)
            {
                DeleteCam(nDeviceDetailOID);
                oUsrDeviceConfig.UnLoad();
                trvSysConfig.SelectedNode.Remove();
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Opens the copy dialog for the selected device detail together with the tree.
        /// </summary>
        private void btnCopyTo_Click(object sender, EventArgs e)
        {
            if (isProcessing)
            {
                return;
            }

            DeviceDetail deviceDetail = new DeviceDetail(int.Parse(trvSysConfig.SelectedNode.Tag.ToString()));
            ofrmCopyDeviceDetail = new frmCopyDeviceDetail(deviceDetail, this.trvSysConfig);
            ofrmCopyDeviceDetail.ShowDialog();
        }

        /// <summary>
        /// Remembers the selected node before the tree is rebuilt, expands the "Map" root and its
        /// first child (or the first root when there is no "Map"), then reselects a node of the
        /// same kind and OID.
        /// </summary>
        private void btnAddDevice_Click(object sender, EventArgs e)
        {
            oAddCamera = new frmBasicAddCamera();
            oAddCamera.SetParent(this);
            oAddCamera.ShowDialog();

            TreeNode node = trvSysConfig.SelectedNode;
            trvSysConfig.GenRegionTree();
            if (trvSysConfig.Nodes["Map"] == null)
            {
                trvSysConfig.Nodes[0].Expand();
            }
            else
            {
                trvSysConfig.Nodes["Map"].Expand();
                trvSysConfig.Nodes["Map"].Nodes[0].Expand();
            }
            if (node != null)
            {
                trvSysConfig.SetSelectNode(node.ImageKey, (int)node.Tag, false);
            }
        }

        /// <summary>
        /// Opens the map dialog in "Add" mode with a new empty region.
        /// </summary>
        private void btnAddMap_Click(object sender, EventArgs e)
        {
            TelvanorDB.Region rgMap = new TelvanorDB.Region();
            ofrmAddMap = new frmAddMap(rgMap, trvSysConfig, "Add");
            ofrmAddMap.ShowDialog();

        }

        /// <summary>
        /// The button sits on pnlMapConfig, which only a Region selection makes visible, so
        /// RegionOID and oUsrMapConfig are set; after the "Modify" dialog it waits 1000 ms before
        /// refreshing the map.
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            TelvanorDB.Region rgMap = new TelvanorDB.Region(RegionOID);
            ofrmAddMap = new frmAddMap(rgMap, trvSysConfig, "Modify");
            ofrmAddMap.ShowDialog();
            Thread.Sleep(1000);
            oUsrMapConfig.RefleshRegionMap();
        }

        /// <summary>
        /// Removes the map of the last selected region.
        /// </summary>
        private void btnRemoveMap_Click(object sender, EventArgs e)
        {
            ofrmRemoveMap = new frmRemoveMap(RegionOID, this.trvSysConfig);
            ofrmRemoveMap.ShowDialog();
        }
        /// <summary>
        /// Looks up the main form's player by device detail OID; a null entry gives false and an
        /// IsPTZMode of 1 gives true.
        /// </summary>
        public bool getPTZMode(int DeviceDetailOID)
        {
            if (ofrmMain == null)
            {
                ofrmMain = (frmMain)Tag;
                ofrmMain.OnDeviceStatusChanged += new frmMain.OnDeviveStatusChangeHandler(OnDeviceStatusChanged);
            }

            Player player = (Player)ofrmMain.split.AllVideoPlayers[DeviceDetailOID];
            if (player == null)
                return false;

            if (player.IsPTZMode == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Forwards a notification command and its XML to the tree.
        /// </summary>
        public void SubmitMessage(Map.Dispatch_Notification Cmd, string XML)
        {
            trvSysConfig.SubmitMessage(Cmd, XML);
        }

        /// <summary>
        /// Walks the main form's players by index: a RUNNING player enables its Video node, any
        /// other status disables it.
        /// </summary>
        private void chkConnectStatus()
        {
            if (ofrmMain == null)
            {
                ofrmMain = (frmMain)Tag;
                ofrmMain.OnDeviceStatusChanged += new frmMain.OnDeviveStatusChangeHandler(OnDeviceStatusChanged);
            }

            for (int i = 0; i < ofrmMain.split.AllVideoPlayers.Count; i++)
            {
                Player player = ((Player)ofrmMain.split.AllVideoPlayers.GetByIndex(i));

                if (player.Status == Player.DeviceStatus.RUNNING)
                {
                    trvSysConfig.SetNodeDisable("Video", player.DeviceDetailOID, false);
                }
                else
                {
                    trvSysConfig.SetNodeDisable("Video", player.DeviceDetailOID, true);
                }
            }

        }

        /// <summary>
        /// Asks the main form's split view to refresh, hooking the status event first if the main
        /// form was not read yet.
        /// </summary>
        private void VideoRefresh()
        {
            if (ofrmMain == null)
            {
                ofrmMain = (frmMain)Tag;
                ofrmMain.OnDeviceStatusChanged += new frmMain.OnDeviveStatusChangeHandler(OnDeviceStatusChanged);
            }

            ofrmMain.split.SplitRefresh();
        }
        //在Close時將所以資料歸零
        private void frmNewConfiguration_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Resets per-showing state; lazily built controls and ofrmMain stay on the instance.
            if (hashTable != null)
            {
                hashTable.Clear();
                hashTable = null;
            }
            if (currentNode != null)
            {
                // A Video node leaves the device control loaded, so it is unloaded here.
                if (currentNode.ImageKey == "Video")
                {
                    oUsrDeviceConfig.UnLoad();
                }
            }
            // With both nodes null, the next showing treats every selection as new and
            // GetBeforeSelectNode skips the save prompt.
            currentNode = null;
            lastNode = null;

            DeviceDetailOID = 0;
            // Disconnects the tree's preview player and clears the selection.
            trvSysConfig.SetPlayerDisconnect();
            trvSysConfig.SelectedNode = null;
            
        }
    }
}
