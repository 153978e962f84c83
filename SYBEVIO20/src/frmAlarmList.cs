/*
 * Lists the alarm actions of one alarm event in a read-only grid and plays a recorded alarm video
 * from a chosen row. Init stores the event OID and the source and type text, then ShowAlarmList
 * queries the event database and, for each alarm list entry, resolves an action description, a
 * device name, an optional preset name and a status from its detail rows. The refresh button
 * reruns that query. Double-clicking a qualifying row loads a video record and opens it in the
 * media player, whose events either open a snapshot dialog or move and resize the player panel.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Security.Permissions;

using TelvanorDB;

using UniXML;
using UniBasic;
using UniMap;
using WelviTra;

using MediaControl;
namespace SYBEVIO2._0
{
    public partial class frmAlarmList : UniBasic.frmBasic
    {
        /// <summary>
        /// Set only by Init. Zero, the default, means no event is chosen, and ShowAlarmList then
        /// returns at once, so a refresh before Init leaves the grid empty.
        /// </summary>
        private int m_AlarmEvnetOID;
        public frmAlarmList()
        {
            InitializeComponent();
        }
        private void frmAlarmList_Load(object sender, EventArgs e)
        {
            // Docking fills panel4, so moving and resizing panel4 in
            // MediaPlayer_OnPlayerSizeChange also moves and resizes the player. It stays disabled
            // until a video row is opened.
            this.MediaPlayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MediaPlayer.Enabled = false;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            MediaPlayer.CloseFile();
            this.Close();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            ShowAlarmList();
        }

        private void dgvAlarmDetail_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the column header gives RowIndex -1, and Rows[-1] would throw.
            if (e.RowIndex < 0)
                return;

            // Cells 6, 7 and 8 hold the raw list status, action type and list data written by
            // ShowAlarmList. Only status "3", shown as "Process success..", with action "V" opens
            // a video. Cell 8 must parse as an int or int.Parse throws. Cell 2, the device name,
            // is the first argument to OpenFile.
            if (dgvAlarmDetail.Rows[e.RowIndex].Cells[6].Value.ToString() == "3" && dgvAlarmDetail.Rows[e.RowIndex].Cells[7].Value.ToString() == "V")
            {                

                AlmVideoData objAlmVid = new AlmVideoData(int.Parse(dgvAlarmDetail.Rows[e.RowIndex].Cells[8].Value.ToString()),Common.AlarmDB);
                MediaPlayer.Enabled = true;
                MediaPlayer.OpenFile(dgvAlarmDetail.Rows[e.RowIndex].Cells[2].Value.ToString(), objAlmVid.VideoFileName);
            }

        }
        /// <summary>
        /// Call this after construction. The OID must be stored before ShowAlarmList runs, because
        /// ShowAlarmList reads it.
        /// </summary>
        public void Init(int AlarmEventOID, string Source, string TypeDesc)
        {
            txtEventSource.Text = Source;
            txtEventType.Text = TypeDesc;
            m_AlarmEvnetOID = AlarmEventOID;
            ShowAlarmList();
        }
        /// <summary>
        /// Rebuilds the grid from scratch. rNo counts only rows actually added, so an entry with no
        /// detail rows uses no number. For example, with three entries where the second has no
        /// details, the rows are numbered 1 and 2.
        /// </summary>
        private void ShowAlarmList()
        {
            if (m_AlarmEvnetOID == 0)
                return;

            int rNo = 1;
            this.dgvAlarmDetail.Rows.Clear();
            AlarmListList objAlarmList = new AlarmListList();
            objAlarmList.Filter = "AlarmEventOID=" + m_AlarmEvnetOID.ToString();
            objAlarmList.Execute(Common.EventDB);
            for (int k = 0; k < objAlarmList.Count; k++)
            {

                // The action description and the device are looked up once per entry, not once per
                // detail row.
                AlarmActionType objAlmActType = new AlarmActionType(objAlarmList.Item(k).ActionType);

                DeviceDetail objDevice = new DeviceDetail(objAlarmList.Item(k).RelateOID);
                
                AlarmListDetailList objAlarmListDetailList = new AlarmListDetailList();
                objAlarmListDetailList.SelectClause = "Select *";
                objAlarmListDetailList.Filter = "AlarmListOID=" + objAlarmList.Item(k).OID.ToString() + " ORDER BY OID DESC ";
                objAlarmListDetailList.Execute(Common.EventDB);

                // The list keeps its items sorted by OID, ascending, whatever the ORDER BY says. It
                // is walked from its end, so the first item visited is the highest (newest) OID.
                for (int j = objAlarmListDetailList.Count - 1; j > -1; j--)
                {                    
                    DataGridViewRow view1 = new DataGridViewRow();
                    view1.CreateCells(this.dgvAlarmDetail);
                    view1.Cells[0].Value = rNo.ToString();
                    view1.Cells[1].Value = objAlmActType.ActionDesc;
                    // A RelateOID of 0 leaves the device cell blank, even though a DeviceDetail
                    // was still built from 0.
                    if (objAlarmList.Item(k).RelateOID == 0)
                    {
                        view1.Cells[2].Value = "";
                    }
                    else
                    {
                        view1.Cells[2].Value = objDevice.DeviceName;
                    }
                    // For action "P", AlarmContent is used as a preset number and matched against
                    // that device's preset configs. With no match, the cell stays blank. Any other
                    // action shows AlarmContent as it is.
                    if (objAlarmList.Item(k).ActionType == "P")
                    {
                        PresetConfigList objPreset = new PresetConfigList();
                        objPreset.Filter = "DeviceDetailOID=" + objAlarmList.Item(k).RelateOID + " AND PresetNo=" + objAlarmList.Item(k).AlarmContent;
                        objPreset.Execute();
                        if (objPreset.Count == 0)
                        {
                            view1.Cells[3].Value = "";
                        }
                        else
                        {
                            view1.Cells[3].Value = objPreset.Item(0).PresetName;
                        }
                    }
                    else
                        view1.Cells[3].Value = objAlarmList.Item(k).AlarmContent;

                    // A status outside "0" to "4" leaves cell 4 empty, but cell 6 still keeps the
                    // raw code.
                    switch (objAlarmListDetailList.Item(j).ListStatus)
                    {
                        case "0":
                            view1.Cells[4].Value = "Device Not Ready";
                            break;
                        case "1":
                            view1.Cells[4].Value = "not Process yet..";
                            break;
                        case "2":
                            view1.Cells[4].Value = "Processing ..";
                            break;
                        case "3":
                            view1.Cells[4].Value = "Process success..";
                            break;
                        case "4":
                            view1.Cells[4].Value = "Process fail..";
                            break;

                    }
                    view1.Cells[5].Value = objAlarmList.Item(k).ContentDesc;
                    // These raw values are not for display. The double-click handler reads them
                    // back by index, so their positions must match that handler.
                    view1.Cells[6].Value = objAlarmListDetailList.Item(j).ListStatus;
                    view1.Cells[7].Value = objAlarmList.Item(k).ActionType;
                    view1.Cells[8].Value = objAlarmListDetailList.Item(j).ListData;
                    this.dgvAlarmDetail.Rows.Add(view1);
                    rNo++;

                    // This break ends the inner loop after one pass. Each alarm list entry
                    // therefore adds at most one grid row, taken from the last item of the
                    // list, which is the highest detail OID, the newest status. An entry with no
                    // detail rows adds nothing.
                    break;
                }
                
                
                
            }
        }

        /// <summary>
        /// The snapshot dialog is modal, so this form waits until it closes.
        /// </summary>
        private void MediaPlayer_OnSnapshot(string CameraName, string SnapshotFile, string SnapshotTime)
        {

            frmSnapshot frm = new frmSnapshot();
            frm.init(CameraName, SnapshotFile, SnapshotTime);
            frm.ShowDialog();
        }

        private void MediaPlayer_OnPlayerSizeChange(int nPlayerSize)
        {
            // Only sizes 1 and 2 change the layout, and any other value is ignored. Size 2 grows
            // panel4 to 834 by 744 at the corner and brings it to the front over the grids. Size 1
            // puts it back at (415, 60) with a size of 420 by 620.
            switch (nPlayerSize)
            {
                case 1:
                    panel4.Location = new System.Drawing.Point(415, 60);                    
                    panel4.Size = new System.Drawing.Size(420, 620);
                    break;
                case 2:
                    panel4.Location = new System.Drawing.Point(6, 6);                    
                    panel4.Size = new System.Drawing.Size(834, 744);
                    panel4.BringToFront();
                    break;
            }
        }

        
    }
    #region "DataInfo Class"
    /// <summary>
    /// A plain holder for a file path, two flags, a camera OID and a From/To time range. From and
    /// To both start at the moment the object is created.
    /// </summary>
    class DataInfo
    {
        int m_intOIDofCamera;
        string m_strfilePath = "";
        bool m_bolSaveSysDB;
        bool m_bolDeleteSrc;
        DateTime m_timFrom = DateTime.Now;
        DateTime m_timTo = DateTime.Now;
        public DataInfo() { }
        public DataInfo(string filePath, bool SaveSysDB)
        {
            this.filePath = filePath;
            this.SaveSysDB = SaveSysDB;
        }
        public string filePath
        {
            get { return m_strfilePath; }
            set { m_strfilePath = value; }
        }
        public bool SaveSysDB
        {
            get { return m_bolSaveSysDB; }
            set { m_bolSaveSysDB = value; }
        }
        public bool DeleteSrc
        {
            get { return m_bolDeleteSrc; }
            set { m_bolDeleteSrc = value; }
        }

        public DateTime From
        {
            get { return m_timFrom; }
            set { m_timFrom = value; }
        }
        public DateTime To
        {
            get { return m_timTo; }
            set { m_timTo = value; }
        }

        public int OIDofCamera
        {
            get { return m_intOIDofCamera; }
            set { m_intOIDofCamera = value; }
        }

    }
    #endregion
    #region "Common Class"
    /// <summary>
    /// Static values shared across the process. AlarmDB and EventDB are the database names passed
    /// to the alarm video and alarm list queries above.
    /// </summary>
    static public class Common
    {
        static public bool Local = true;
        static public string Server = "127.0.0.1";
        static public string Port = "8002";

        static public string strTitle = SYBEVIO2._0.Properties.Settings.Default.ProductName;
        static public bool CallWDSvc = false;
        /// <summary>
        /// Stored as short, with values 1 through 9.
        /// </summary>
        public enum PTZCommands : short
        {
            Pan = 1,
            Tilt = 2,
            Zoom = 3,
            Move = 4,
            Cruise = 5,
            Patrol = 6,
            Stop = 7,
            Focus = 8,
            Iris = 9
        }
        static public string SchdDB = "D-ViewCamSchd.sdf";
        static public string ManualDB = "D-ViewCamManual.sdf";
        static public string AlarmDB = "D-ViewCamAlm.sdf";
        static public string EventDB = "D-ViewCamEvent.sdf";

    }
    #endregion
}
