/*
 * Drives an event-log search window: the user ticks event types in a checkbox tree, picks a
 * region, device or channel in the device tree and a date-time range, and btnQuery_Click turns
 * these into an AlarmEventList filter whose XML result is kept in oAlarmEventXML. ShowToGrid pages
 * through that XML ten events at a time, loading each event and its alarm-list entries from the
 * event database and expanding them into grid rows. Alarm type and action codes are shown as text
 * through two lookup tables filled when the form loads. The paging buttons, the page-record choice
 * and the export all reread the same stored XML, so their output reflects the most recent query.
 * Double-clicking a row whose action type is V opens the recorded clip in a modal player, and
 * btnExport_Click writes the capped result as a column-aligned UTF-16 text file to the path chosen
 * in btnBrowse_Click.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using UniBasic;


namespace SYBEVIO2._0
{
    public partial class frmLogPlayback : UniBasic.frmBasic 
    {
        /// <summary>
        /// const
        /// </summary>
        private const int m_intRowofPage = 10;

        /// <summary>
        /// m_intTotalPages
        /// </summary>
        private int m_intTotalPages;

        /// <summary>
        /// m_intCurrentPage
        /// </summary>
        private int m_intCurrentPage;

        /// <summary>
        /// Overall cap on events across all pages. It stays 0 (no cap) until cmbPageRecord first
        /// changes. btnQuery_Click recomputes it from the current choice after each query.
        /// </summary>
        private int m_iShowRecord = 0;

        /// <summary>
        /// Holds the most recently opened playback window; each double-click on a video row
        /// replaces it with a new instance.
        /// </summary>
        private frmNewVideoPlayback ofrmNewVideoPlayback;

        /// <summary>
        /// Comma-separated Tag values of the checked event-type nodes, rebuilt by
        /// GettrvEventTypeSelectNode on every query and spliced as-is into the SQL IN list, so each
        /// Tag must already be a valid list item.
        /// </summary>
        private string m_strSelectEvent = "";

        /// <summary>
        /// Result of the last query; its first child holds one node per event, and each event
        /// node's first child holds the event OID. ShowToGrid, GetShowRowCount and btnExport_Click
        /// all read it.
        /// </summary>
        private UniXML.uXML oAlarmEventXML = new UniXML.uXML();

        /// <summary>
        /// Maps alarm type code to description text. The non-generic SortedList indexer returns
        /// null for an unknown key, so an unknown type gives an empty cell instead of an exception.
        /// </summary>
        private System.Collections.SortedList m_AlarmTypeList = new SortedList();
        /// <summary>
        /// Maps action type code to description text, filled in frmLogPlayback_Load and read by
        /// ShowToGrid and the export.
        /// </summary>
        private System.Collections.SortedList m_AlarmActionList = new SortedList();

        /// <summary>
        /// init
        /// </summary>
        public frmLogPlayback()
        {
            InitializeComponent();
        }
        /// <summary>
        /// btnClose_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // The handler reports OK even though the designer gives btnClose a Cancel
            // DialogResult; setting it here decides what the caller sees.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// frmLogList_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmLogPlayback_Load(object sender, EventArgs e)
        {
            // Expands only the root of the event-type tree; GettrvEventTypeSelectNode and
            // btnQuery_Click later rely on this root being Nodes[0].
            trvEventType.Nodes[0].Expand();
            // Builds the device tree before selecting its first node, so the query has a selection
            // by default.
            trvDevice.GenRegionTree();
            trvDevice.SelectedNode = trvDevice.Nodes[0];
            cmbStartTime.SelectedIndex = 0;
            // Defaults the range to the whole day: first start-time item and last end-time item.
            cmbEndTime.SelectedIndex = cmbEndTime.Items.Count - 1;
            cmbPageRecord.SelectedIndex = 0;
            // Export stays disabled until btnBrowse_Click supplies a path, and the page-record
            // choice stays disabled until ShowToGrid has shown at least one row.
            btnExport.Enabled = false;
            cmbPageRecord.Enabled = false;
            //m_AlarmTypeList
            TelvanorDB.AlarmTypeList oAlarmType = new TelvanorDB.AlarmTypeList();
            // Both lookup tables are rebuilt from the database on each load. SortedList.Add throws
            // ArgumentException on a duplicate key, so each code must be unique in its list.
            oAlarmType.Execute();
            m_AlarmTypeList.Clear();
            for (int iType = 0; iType < oAlarmType.Count; iType++)
            {
                m_AlarmTypeList.Add(oAlarmType.Item(iType).alarmType, oAlarmType.Item(iType).TypeDesc);
            }
           
            //m_AlarmActionList
            m_AlarmActionList.Clear();
            TelvanorDB.AlarmActionTypeList AlarmAction = new TelvanorDB.AlarmActionTypeList();
            AlarmAction.Execute();
            for (int iAction = 0; iAction < AlarmAction.Count; iAction++)
            {
                m_AlarmActionList.Add(AlarmAction.Item(iAction).ActionType, AlarmAction.Item(iAction).ActionDesc);
            }
        }

        /// <summary>
        /// trvEventType_AfterCheck
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trvEventType_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Checking a node in code raises AfterCheck again with Action Unknown; skipping those
            // calls stops the cascading updates below from re-entering this handler.
            if (e.Action != TreeViewAction.Unknown)
            {
                if (e.Node.Nodes.Count > 0)
                {
                    // Checking or unchecking a parent pushes the same state to every descendant.
                    this.CheckAllChildNodes(e.Node, e.Node.Checked);
                }
                if (e.Node.Parent != null)
                {
                    if (e.Node.Checked == false)
                    {
                        // Unchecking a node also clears its parent and grandparent, since they no
                        // longer cover all their children; only two levels up are cleared.
                        e.Node.Parent.Checked = false;
                        if (e.Node.Parent.Parent != null)
                        {
                            e.Node.Parent.Parent.Checked = false;
                        }
                    }
                    else
                    {
                        // The parent is checked only when every sibling is checked. The
                        // grandparent is not rechecked here.
                        bool IsAllChecked = true;
                        foreach (TreeNode rn in e.Node.Parent.Nodes)
                        {
                            if (rn.Checked == false)
                            {
                                IsAllChecked = false;
                            }
                        }
                        if (IsAllChecked == true)
                        {
                            e.Node.Parent.Checked = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// CheckAllChildNodes
        /// </summary>
        /// <param name="treeNode"></param>
        /// <param name="nodeChecked"></param>
        private void CheckAllChildNodes(TreeNode treeNode, bool nodeChecked)
        {
            // Recurses through the whole subtree; each assignment raises AfterCheck with Action
            // Unknown, which trvEventType_AfterCheck ignores.
            foreach (TreeNode node in treeNode.Nodes)
            {
                node.Checked = nodeChecked;
                if (node.Nodes.Count > 0)
                {
                    // If the current node has child nodes, call the CheckAllChildsNodes method recursively.
                    this.CheckAllChildNodes(node, nodeChecked);
                }
            }
        }
        /// <summary>
        /// btnQuery_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            #region Check Condition
            // Reset before walking the tree, because GettrvEventTypeSelectNode only appends.
            m_strSelectEvent = "";
            GettrvEventTypeSelectNode(trvEventType.Nodes[0]);
            if (m_strSelectEvent == "")
            {
                MessageBox.Show(UniMessage.ResourceManager.GetString("E011"), Common.strTitle,
                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (trvDevice.SelectedNode == null)
            {
                MessageBox.Show(UniMessage.ResourceManager.GetString("E007"), Common.strTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Builds "date time:00", for example "08:30" becomes "08:30:00", so the two ends can
            // be parsed and compared.
            string strStart = dtpStartDate.Value.ToString("yyyy/MM/dd") + " " + cmbStartTime.Text + ":00";
            string strEnd;
            // DateTime hours run 0 to 23, so a 24:00 choice is turned into 23:59:59 of the same
            // end date.
            if (cmbEndTime.Text == "24:00")
            {
                strEnd = dtpEndDate.Value.ToString("yyyy/MM/dd") + " 23:59:59";
            }
            else
            {
                strEnd = dtpEndDate.Value.ToString("yyyy/MM/dd") + " " + cmbEndTime.Text + ":00";
            }
            // Rejects a start that equals or follows the end, so the range always has positive
            // length.
            if (DateTime.Parse(strStart).CompareTo(DateTime.Parse(strEnd)) >= 0)
            {
                MessageBox.Show(UniMessage.ResourceManager.GetString("E020"), Common.strTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                dtpStartDate.Focus();
                return;
            }
            #endregion

            dgvResult.Rows.Clear();
            this.Cursor = Cursors.WaitCursor;

            UniXML.uXML oDeviceXML = new UniXML.uXML();

            string strDeviceOID = "";
            // The node's ImageKey decides how the device list is built; a Video, DI or DO node
            // carries a single OID in its Tag.
            switch (trvDevice.SelectedNode.ImageKey)
            {
                case "Video":
                case "DI":
                case "DO":
                    strDeviceOID = trvDevice.SelectedNode.Tag.ToString();
                    break;

                case "Device":
                    // For a device node, collects the OIDs of its detail rows with DevicePort=1;
                    // the ordering clause rides on the end of the filter text.
                    TelvanorDB.DeviceDetailList odevicelist = new TelvanorDB.DeviceDetailList();
                    odevicelist.Filter = "DeviceOID=" + trvDevice.SelectedNode.Tag.ToString();
                    odevicelist.Filter += " AND DevicePort=1" + " order by DeviceOID Desc";
                    odevicelist.Execute();
                    for (int i = 0; i < odevicelist.Count; i++)
                    {
                        strDeviceOID += odevicelist.Item(i).OID + ",";
                    }
                    if (strDeviceOID.Length == 0)
                    {
                        MessageBox.Show(UniMessage.ResourceManager.GetString("E007"), Common.strTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // Drops the trailing comma, for example "12,15," becomes "12,15". The empty
                    // check above guarantees there is a comma to remove.
                    strDeviceOID = strDeviceOID.Substring(0, strDeviceOID.Length - 1);
                    break;
                //-----------------------
                case "Region":
                    // For a region node, collects every DeviceDetailOID linked to the region,
                    // skipping rows whose DeviceDetailOID is 0.
                    TelvanorDB.RegionDeviceList rdevice = new TelvanorDB.RegionDeviceList();
                    rdevice.Filter = "RegionOID=" + trvDevice.SelectedNode.Tag.ToString();
                    rdevice.Filter += " AND DeviceDetailOID <> 0 ";
                    rdevice.Execute();
                    for (int i = 0; i < rdevice.Count; i++)
                    {
                        strDeviceOID += rdevice.Item(i).DeviceDetailOID + ",";
                    }
                    if (strDeviceOID.Length == 0)
                    {
                        MessageBox.Show(UniMessage.ResourceManager.GetString("E007"), Common.strTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    strDeviceOID = strDeviceOID.Substring(0, strDeviceOID.Length - 1);
                    break;
                // Other node types leave strDeviceOID empty; only the step below can then give it
                // a value.
                default:
                    break;
            }
            // Strips the trailing comma left by GettrvEventTypeSelectNode; m_strSelectEvent is
            // known to be non-empty here.
            if (m_strSelectEvent.Substring(m_strSelectEvent.Length - 1, 1) == ",")
            {
                m_strSelectEvent = m_strSelectEvent.Substring(0, m_strSelectEvent.Length - 1);
            }
            // Requires the third child of the root to have nodes keyed "RP" and "DF". Those types
            // and VL can be raised with TriggerOID 0, so OID 0 is added to the list, for example
            // "12,15" becomes "0,12,15".
            if (trvEventType.Nodes[0].Nodes[2].Nodes["RP"].Checked == true
                || trvEventType.Nodes[0].Nodes[2].Nodes["DF"].Checked == true || m_strSelectEvent.IndexOf("VL") >= 0)
            {
                if (strDeviceOID == "")
                {
                    strDeviceOID = "0";
                }
                else
                {
                    strDeviceOID = "0," + strDeviceOID;
                }
            }


            TelvanorDB.AlarmEventList oAlarmEvnet = new TelvanorDB.AlarmEventList();

            // Every clause is joined with AND, so an event must match the type list, the device
            // rule and the time window.
            oAlarmEvnet.Filter = "AlarmType in (" + m_strSelectEvent + ") AND ";
            if (m_strSelectEvent.IndexOf("VL") >= 0)
            {
                // In this branch a VL event must match the device list on EventData as well as
                // on TriggerOID.
                oAlarmEvnet.Filter += "(TriggerOID in (" + strDeviceOID + ") AND (AlarmType <> 'VL' OR ";
                oAlarmEvnet.Filter += " EventData in (" + strDeviceOID + ")))";
            }
            else
            {
                oAlarmEvnet.Filter += "TriggerOID in (" + strDeviceOID + ")";
            }
            // The start bound uses the combo text without seconds; the end bound uses 23:59:59 for
            // 24:00, as in the check above.
            oAlarmEvnet.Filter += " AND InsertTime BETWEEN '";
            oAlarmEvnet.Filter += dtpStartDate.Value.ToString("yyyy/MM/dd") + " ";
            oAlarmEvnet.Filter += cmbStartTime.Text + "' AND '";
            oAlarmEvnet.Filter += dtpEndDate.Value.ToString("yyyy/MM/dd") + " ";
            if (cmbEndTime.Text == "24:00")
            {
                oAlarmEvnet.Filter += "23:59:59'";
            }
            else
            {
                oAlarmEvnet.Filter += cmbEndTime.Text + "'";
            }
            // Descending OID order puts the highest OIDs on page 1; paging and export both count
            // events in this order.
            oAlarmEvnet.Filter += " Order By OID Desc";
            //alarmEventList.XML
            string alarmEventListXML = oAlarmEvnet.ExecuteWithNoItem(Common.EventDB);
            // Replaces the previous result; all later paging and export read this XML until the
            // next query.
            oAlarmEventXML.LoadXML(alarmEventListXML);
            // Refreshes the cap only once a page-record choice has been made, so the "all" choice
            // picks up the new result size.
            if (m_iShowRecord != 0) m_iShowRecord = GetShowRowCount();
            // Every new query starts on page 1.
            ShowToGrid(1);
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// btnLastPage_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLastPage_Click(object sender, EventArgs e)
        {
            // Already on the last page, nothing to reload.
            if (m_intCurrentPage == m_intTotalPages)
            {
                return;
            }
            ShowToGrid(m_intTotalPages);
        }
        /// <summary>
        /// btnNextPage_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNextPage_Click(object sender, EventArgs e)
        {
            // The Next button is also disabled on the last page by ShowToGrid; this check covers
            // the same case.
            if (m_intCurrentPage == m_intTotalPages)
            {
                return;
            }
            ShowToGrid(m_intCurrentPage + 1);
        }
        /// <summary>
        /// btnPreviousPage_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPreviousPage_Click(object sender, EventArgs e)
        {
            // Page 1 has no previous page.
            if (m_intCurrentPage == 1)
            {
                return;
            }
            ShowToGrid(m_intCurrentPage - 1);
        }
        /// <summary>
        /// btnFirstPage_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            // Already on page 1, nothing to reload.
            if (m_intCurrentPage == 1)
            {
                return;
            }
            ShowToGrid(1);
        }
        /// <summary>
        /// GettrvEventTypeSelectNode
        /// </summary>
        /// <param name="treeNode"></param>
        private void GettrvEventTypeSelectNode(TreeNode treeNode)
        {
            // A checked node contributes its own Tag and its subtree is not visited; only
            // unchecked nodes are descended into, so a fully checked group is represented by the
            // group's Tag alone.
            foreach (TreeNode node in treeNode.Nodes)
            {
                if (node.Checked == true)
                {
                    m_strSelectEvent += node.Tag.ToString() + ",";
                }
                else
                {
                    if (node.Nodes.Count > 0)
                    {
                        this.GettrvEventTypeSelectNode(node);
                    }
                }
            }
        }
        /// <summary>
        /// ShowToGrid
        /// </summary>
        /// <param name="intPage"></param>
        private void ShowToGrid(int intPage)
        {
            // The grid is rebuilt for each page.
            dgvResult.Rows.Clear();
            UniXML.uNode xnParent;
            xnParent = oAlarmEventXML.ChildNodes.Item(0);

            // An empty result shows "0/0" and disables export; the navigation buttons keep their
            // previous state.
            if (xnParent.ChildNodes.Count == 0)
            {
                m_intCurrentPage = 0;
                m_intTotalPages = 0;
                lblPageInfo.Text = m_intCurrentPage.ToString() + "/" + m_intTotalPages.ToString();
                btnExport.Enabled = false;
                return;
            }

            // Events per page: 10, or fewer when a cap below 10 is set, for example a cap of 5
            // shows 5 events.
            int i = m_intRowofPage;
            if (m_iShowRecord != 0)//有選顯示全部，下拉式選單顯示全部，取得數值會是0
            {
                if (m_iShowRecord < m_intRowofPage)
                    i = m_iShowRecord;
                else
                    i = m_intRowofPage;
            }

            // Counts events, not grid rows: one event can add several rows, one per alarm-list
            // entry.
            for (int iRow = 0; iRow < i; iRow++)
            {
                // Absolute index of the event in the result, for example page 3, row 4 gives 4 + 2
                // × 10 = 24.
                int intxnevent = iRow + (intPage - 1) * m_intRowofPage;
                if (intxnevent >= xnParent.ChildNodes.Count)
                {
                    break;
                }
                
                // Stops at the overall cap, for example with a cap of 25 page 3 shows only events
                // 20 to 24.
                if ((m_iShowRecord > 0) && (intxnevent >= m_iShowRecord))
                {
                    break;
                }

                // The first child of each event node holds its OID, which is then used to load the
                // full event record.
                string strOID = xnParent.ChildNodes.Item(intxnevent).ChildNodes.Item(0).Text;
                TelvanorDB.AlarmEvent oAlarm = new TelvanorDB.AlarmEvent(int.Parse(strOID), Common.EventDB);

                TelvanorDB.AlarmListList oAlarmList = new TelvanorDB.AlarmListList();
                oAlarmList.Filter = "AlarmEventOID = " + strOID;
                oAlarmList.Execute(Common.EventDB);

                // An event with no alarm-list entries still gets one row, with OID 0 and empty
                // action columns, so double-click never opens video for it.
                if (oAlarmList.Count == 0)
                {
                    DataGridViewRow dgvrow = new DataGridViewRow();
                    dgvrow.CreateCells(dgvResult);
                    dgvrow.Cells[0].Value = 0;
                    dgvrow.Cells[1].Value = oAlarm.InsertTime.ToShortDateString() + " " + oAlarm.InsertTime.ToString("HH:mm:ss");
                    // A VL event with TriggerOID 0 names its source through the device OID kept in
                    // EventData.
                    if (oAlarm.AlarmType == "VL" && oAlarm.TriggerOID == 0)
                    {
                        TelvanorDB.Device oDevice;
                        oDevice = new TelvanorDB.Device(oAlarm.EventData);
                        dgvrow.Cells[2].Value = oDevice.DeviceName;
                    }
                    else if (oAlarm.AlarmType == "DF" || oAlarm.AlarmType == "RP")
                    {
                        // For DF and RP the source is a label chosen by EventData; values other
                        // than 0, 1 and 2 leave the cell empty.
                        switch (oAlarm.EventData)
                        {
                            case 0://Scheduled Recording
                                dgvrow.Cells[2].Value = lblSchdRecording.Text;
                                break;
                            case 1://Alarm
                                dgvrow.Cells[2].Value = lblAlarm.Text;
                                break;
                            case 2://Manual
                                dgvrow.Cells[2].Value = lblManual.Text;
                                break;
                        }
                    }
                    else
                    {
                        // All other events name the source through the DeviceDetail of TriggerOID.
                        TelvanorDB.DeviceDetail oDeviceDetail = new TelvanorDB.DeviceDetail(oAlarm.TriggerOID);
                        dgvrow.Cells[2].Value = oDeviceDetail.DeviceName;
                    }
                    dgvrow.Cells[3].Value = m_AlarmTypeList[oAlarm.AlarmType];
                    dgvrow.Cells[4].Value = "";
                    dgvrow.Cells[5].Value = "";
                    dgvrow.Cells[6].Value = "";
                    dgvrow.Cells[7].Value = "";
                    dgvResult.Rows.Add(dgvrow);
                }
                else
                {
                    // One grid row per alarm-list entry, each repeating the event's time, source
                    // and type.
                    for (int k = 0; k < oAlarmList.Count; k++)
                    {
                        DataGridViewRow dgvrow = new DataGridViewRow();
                        dgvrow.CreateCells(dgvResult);
                        TelvanorDB.DeviceDetail dt = null;
                        // Cell 0 carries the alarm-list OID, which dgvResult_CellDoubleClick uses
                        // to find the recording.
                        dgvrow.Cells[0].Value = oAlarmList.Item(k).OID;
                        dgvrow.Cells[1].Value = oAlarm.InsertTime.ToShortDateString() + " " + oAlarm.InsertTime.ToString("HH:mm:ss");
                        if (oAlarm.AlarmType == "VL" && oAlarm.TriggerOID == 0)
                        {
                            TelvanorDB.Device oDevice;
                            oDevice = new TelvanorDB.Device(oAlarm.EventData);
                            dgvrow.Cells[2].Value = oDevice.DeviceName;
                        }
                        else if (oAlarm.AlarmType == "DF" || oAlarm.AlarmType == "RP")
                        {
                            switch (oAlarm.EventData)
                            {
                                case 0://Scheduled Recording
                                    dgvrow.Cells[2].Value = lblSchdRecording.Text;
                                    break;
                                case 1://Alarm
                                    dgvrow.Cells[2].Value = lblAlarm.Text;
                                    break;
                                case 2://Manual
                                    dgvrow.Cells[2].Value = lblManual.Text;
                                    break;
                            }
                        }
                        else
                        {
                            TelvanorDB.DeviceDetail oDeviceDetail = new TelvanorDB.DeviceDetail(oAlarm.TriggerOID);
                            dgvrow.Cells[2].Value = oDeviceDetail.DeviceName;
                        }
                        dgvrow.Cells[3].Value = m_AlarmTypeList[oAlarm.AlarmType];
                        dgvrow.Cells[4].Value = m_AlarmActionList[oAlarmList.Item(k).ActionType];

                        // The raw action code is kept in cell 5 next to its description;
                        // dgvResult_CellDoubleClick tests it for "V".
                        dgvrow.Cells[5].Value = oAlarmList.Item(k).ActionType;
                        dt = new TelvanorDB.DeviceDetail(oAlarmList.Item(k).RelateOID);
                        dgvrow.Cells[6].Value = dt.DeviceName;
                        
                        // For type P the content is a preset number, shown as the name of the
                        // matching preset on the related device, or empty if none matches.
                        if (oAlarm.AlarmType == "P")
                        {
                            TelvanorDB.PresetConfigList pcl = new TelvanorDB.PresetConfigList();
                            pcl.Filter = "DeviceDetailOID=" + oAlarmList.Item(k).RelateOID + " AND PresetNo=" + oAlarmList.Item(k).AlarmContent;
                            pcl.Execute();
                            if (pcl.Count == 0)
                            {
                                dgvrow.Cells[7].Value = "";
                            }
                            else
                            {
                                dgvrow.Cells[7].Value = pcl.Item(0).PresetName;
                            }
                        }
                        else
                        {
                            dgvrow.Cells[7].Value = oAlarmList.Item(k).AlarmContent;
                        }
                        dgvResult.Rows.Add(dgvrow);
                    }
                }
            }

            dgvResult.AutoResizeRows();
            // The page number is stored only after the rows are built.
            m_intCurrentPage = intPage;
            
            double dTotalPage = 0;
            // With no cap the page count is the ceiling of events over 10, for example 23 events
            // give 3 pages and 20 give 2.
            if (m_iShowRecord == 0)//沒有選定顯示數量
            {
                if (xnParent.ChildNodes.Count % m_intRowofPage == 0)
                {
                    m_intTotalPages = xnParent.ChildNodes.Count / m_intRowofPage;
                }
                else
                {
                    m_intTotalPages = xnParent.ChildNodes.Count / m_intRowofPage + 1;
                }
            }
            else
            {

                // When the cap is not a multiple of 10, the count uses integer division plus one,
                // for example a cap of 25 with 40 events gives 25 / 10 + 1 = 3.
                if (m_iShowRecord % m_intRowofPage > 0)
                {
                    if (xnParent.ChildNodes.Count < m_iShowRecord)
                    {
                        m_intTotalPages = xnParent.ChildNodes.Count / m_intRowofPage + 1;
                    }
                    else
                    {
                        m_intTotalPages = m_iShowRecord / m_intRowofPage + 1;
                    }
                }
                else
                {
                    // For a cap that is a multiple of 10, rounds up the smaller of cap and result
                    // size, for example cap 50 with 23 events gives ceiling(2.3) = 3.
                    dTotalPage = (Math.Min(m_iShowRecord, xnParent.ChildNodes.Count) / (double)m_intRowofPage);
                    m_intTotalPages = (int)Math.Ceiling(dTotalPage);
                }
            }
            
            lblPageInfo.Text = m_intCurrentPage.ToString() + "/" + m_intTotalPages.ToString();

            // Any shown row re-enables the page-record choice and all four navigation buttons
            // before the page-specific disabling below.
            if (dgvResult.Rows.Count > 0)
            {
                cmbPageRecord.Enabled = true;
                btnFirstPage.Enabled = true;
                btnLastPage.Enabled = true;
                btnNextPage_P.Enabled = true;
                btnPreviousPage.Enabled = true;
            }
            // Page 1 disables First and Previous, and the last page disables Next and Last; a
            // single-page result disables all four.
            if (intPage == 1)
            {
                btnFirstPage.Enabled = false;
                btnPreviousPage.Enabled = false;
            }
            if (intPage == m_intTotalPages)
            {
                btnNextPage_P.Enabled = false;
                btnLastPage.Enabled = false;
            }
        }
        /// <summary>
        /// dgvResult_CellDoubleClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvResult_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header double-click has RowIndex -1 and is ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            // Only rows whose action code is V open video; rows with no entries hold "" here and
            // fall through.
            if (dgvResult.Rows[e.RowIndex].Cells[5].Value.ToString() == "V")
            {
                TelvanorDB.AlarmListDetailList oAlarmListDetail = new TelvanorDB.AlarmListDetailList();
                oAlarmListDetail.Filter = "AlarmListOID=" + dgvResult.Rows[e.RowIndex].Cells[0].Value.ToString();
                // Only detail records with ListStatus 3 are used, and only the first match is
                // opened.
                oAlarmListDetail.Filter = oAlarmListDetail.Filter + " AND ListStatus = 3";
                oAlarmListDetail.Execute(Common.EventDB);
                if (oAlarmListDetail.Count > 0)
                {
                    // ListData of the detail record is the key of the video record in the alarm
                    // database.
                    TelvanorDB.AlmVideoData oAlmData = new TelvanorDB.AlmVideoData(oAlarmListDetail.Item(0).ListData, Common.AlarmDB);
                    // The player opens only if the recorded file exists on disk; otherwise a
                    // warning is shown.
                    if (System.IO.File.Exists(oAlmData.VideoFileName))
                    {

                        ofrmNewVideoPlayback = new frmNewVideoPlayback(SYBEVIO2._0.Properties.Settings.Default.isAdmin);
                        // Passes the row's source name, the file and its start and end times
                        // formatted as "yyyy MM dd HH mm ss"; ShowDialog blocks until the player
                        // closes.
                        ofrmNewVideoPlayback.PlayFile(dgvResult.Rows[e.RowIndex].Cells[2].Value.ToString(), oAlmData.VideoFileName,
                                                                oAlmData.StartTime.ToString("yyyy MM dd HH mm ss"), oAlmData.EndTime.ToString("yyyy MM dd HH mm ss"));
                        ofrmNewVideoPlayback.ShowDialog();
                    }
                    else
                    {
                        // The resource text holds literal backslash-r-backslash-n sequences, which
                        // are turned into real line breaks before display.
                        MessageBox.Show(UniMessage.ResourceManager.GetString("W004").Replace(@"\r\n", "\r\n"), SYBEVIO2._0.Properties.Settings.Default.ProductName,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }
        /// <summary>
        /// cmbPageRecord_SelectedIndexChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbPageRecord_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Storing the cap from the choice and redrawing from page 1 keeps the page count
            // consistent with the new cap.
            m_iShowRecord = GetShowRowCount(); //包涵了選全部的情況
            ShowToGrid(1);
        }

        /// <summary>
        /// With 37 events in the result, index 0 returns 37, while any other item returns its own
        /// number even when larger than the result.
        /// </summary>
        private int GetShowRowCount()
        {
            // Index 0 ("all") stores the size of the current result rather than 0. That choice is
            // refreshed by btnQuery_Click after each query. Every other item must parse
            // as an int.
            int iShowCount = oAlarmEventXML.ChildNodes.Item(0).ChildNodes.Count;
            if (cmbPageRecord.SelectedIndex != 0)
            {
                iShowCount = int.Parse(cmbPageRecord.Text);
            }
            return iShowCount;
        }

        /// <summary>
        /// btnExport_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Column width comes from GetTextLength, so each ideograph counts as two columns.
            this.Cursor = Cursors.WaitCursor;
            string strContent = "";
            string strElem = "";
            string strSpace = "";

            // Every field is padded to 30 display columns; a wider device name, type, action or
            // content gets no padding. Sixteen CJK characters already measure 32.
            int intElemLen = 30;
            string strOtherName = "";

            // FileMode.Create overwrites any existing file at the chosen path; the writer uses
            // UTF-16 (Encoding.Unicode).
            FileStream fileStream = System.IO.File.Open(txtExportPath.Text, FileMode.Create);
            StreamWriter oWriter = new StreamWriter(fileStream, Encoding.Unicode);

            // The header line uses only visible grid columns, each padded to 30 columns and
            // followed by a tab.
            for (int iColm = 0; iColm < dgvResult.Columns.Count; iColm++)
            {
                if (dgvResult.Columns[iColm].Visible)
                {
                    strSpace = "";
                    strSpace = new string(' ', intElemLen - GetTextLength(dgvResult.Columns[iColm].HeaderText));
                    strElem = strElem + dgvResult.Columns[iColm].HeaderText + strSpace + "\t";
                }
            }
            oWriter.WriteLine(strElem);
            // The underline is as long as the header measure, with each tab counted as one column.
            strSpace = new string('=', GetTextLength(strElem));
            oWriter.WriteLine(strSpace);

            UniXML.uNode xnParent;
            xnParent = oAlarmEventXML.ChildNodes.Item(0);

            // Exports from the first event of the whole result, not the current page, up to the
            // cap; for example a cap of 25 with 40 events exports 25 events.
            int intRowCount = Math.Min(GetShowRowCount(), xnParent.ChildNodes.Count);

            for (int iRow = 0; iRow < intRowCount; iRow++)
            {
                string strOID = xnParent.ChildNodes.Item(iRow).ChildNodes.Item(0).Text;
                TelvanorDB.AlarmEvent oAlarm = new TelvanorDB.AlarmEvent(int.Parse(strOID), Common.EventDB);

                TelvanorDB.AlarmListList oAlarmList = new TelvanorDB.AlarmListList();
                oAlarmList.Filter = "AlarmEventOID = " + strOID;
                oAlarmList.Execute(Common.EventDB);
                // Writes one line per alarm-list entry, so events with no entries add no line,
                // unlike the grid.
                for (int k = 0; k < oAlarmList.Count; k++)
                {
                    // The time field is padded first, for example a 19-character time string gets
                    // 11 spaces.
                    strElem = oAlarm.InsertTime.ToShortDateString() + " " + oAlarm.InsertTime.ToString("HH:mm:ss");
                    strSpace = "";
                    strSpace = new string(' ', intElemLen - GetTextLength(strElem));
                    strElem = strElem + strSpace + "\t";

                    // For DF and RP the source is the label chosen by EventData; otherwise it is
                    // the DeviceDetail name of TriggerOID.
                    if (oAlarm.AlarmType == "DF" || oAlarm.AlarmType == "RP")
                    {
                        switch (oAlarm.EventData)
                        {
                            case 0://Scheduled Recording
                                strOtherName = lblSchdRecording.Text;
                                break;
                            case 1://Alarm
                                strOtherName = lblAlarm.Text;
                                break;
                            case 2://Manual
                                strOtherName = lblManual.Text;
                                break;
                        }
                        strSpace = new string(' ', intElemLen - GetTextLength(strOtherName));
                        strElem = strElem + strOtherName + strSpace + "\t";
                    }
                    else
                    {
                        TelvanorDB.DeviceDetail di = new TelvanorDB.DeviceDetail(oAlarm.TriggerOID);
                        strSpace = new string(' ', Math.Max(0, intElemLen - GetTextLength(di.DeviceName)));
                        strElem = strElem + di.DeviceName + strSpace + "\t";
                    }
                    // Type and action codes go through the same lookup tables as the grid;
                    // Convert.ToString turns a null lookup into "" so the length is still
                    // measured.
                    strSpace = new string(' ', Math.Max(0, intElemLen - GetTextLength(Convert.ToString(m_AlarmTypeList[oAlarm.AlarmType]))));
                    strElem = strElem + m_AlarmTypeList[oAlarm.AlarmType] + strSpace + "\t";

                    strSpace = new string(' ', Math.Max(0, intElemLen - GetTextLength(Convert.ToString(m_AlarmActionList[oAlarmList.Item(k).ActionType]))));
                    strElem = strElem + m_AlarmActionList[oAlarmList.Item(k).ActionType] + strSpace + "\t";

                    // Writes ContentDesc and then AlarmContent as the last two fields of the line.
                    strSpace = new string(' ', Math.Max(0, intElemLen - GetTextLength(oAlarmList.Item(k).ContentDesc)));
                    strElem = strElem + oAlarmList.Item(k).ContentDesc + strSpace + "\t";

                    strSpace = new string(' ', Math.Max(0, intElemLen - GetTextLength(oAlarmList.Item(k).AlarmContent)));
                    strElem = strElem + oAlarmList.Item(k).AlarmContent + strSpace + "\t";

                    oWriter.WriteLine(strElem);
                    strElem = "";
                    
                }
            }
            // Closing the writer flushes the text and releases the file before the completion
            // message appears.
            oWriter.Close();
            this.Cursor = Cursors.Default;
            MessageBox.Show(UniMessage.ResourceManager.GetString("I014"), Common.strTitle,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #region GetTextLength
        /// <summary>
        /// GetTextLength
        /// </summary>
        /// <param name="inputString"></param>
        /// <returns></returns>
        public static int GetTextLength(string inputString) 
        { 
            int iTotalLength = 0; 
            int iCount = inputString.Length;
            for (int i = 0; i < iCount; i++)
            {
                // Characters from U+3000 to U+9FFF count as two columns and all others as one, for
                // example two ASCII letters and two ideographs give 6. A null string throws
                // NullReferenceException.
                if ((inputString[i] >= 0x3000) && (inputString[i] <= 0x9FFF))//中文情况
                {
                    iTotalLength += 2;
                }
                else//非中文情况
                {
                    iTotalLength += 1;
                }
            }
            return iTotalLength; 
        } 

        #endregion

        /// <summary>
        /// Names the snapshot after the source cell of the first selected row, so a row must be
        /// selected, and shows it in a modal window.
        /// </summary>
        private void MediaPlayer_OnSnapshot(string SnapshotFile, string SnapshotTime)
        {
            frmSnapshot f = new frmSnapshot();
            f.init(dgvResult.Rows[dgvResult.SelectedRows[0].Index].Cells[2].Value.ToString(), SnapshotFile, SnapshotTime);
            f.ShowDialog();
        }

        /// <summary>
        /// trvDeviceRefresh
        /// </summary>
        private void trvDeviceRefresh()
        {
            // Rebuilds the device tree, then clears every node at the third level, leaving roots
            // and their direct children.
            trvDevice.GenRegionTree();
            // Walks only roots and their direct children; deeper levels are reached through Clear.
            for (int i = 0; i < trvDevice.Nodes.Count; i++)
            {
                for (int j = 0; j < trvDevice.Nodes[i].Nodes.Count; j++)
                {
                    if (trvDevice.Nodes[i].Nodes[j].Nodes.Count > 0)
                    {
                        trvDevice.Nodes[i].Nodes[j].Nodes.Clear();
                    }
                }
            }
        }

        private void MediaPlayer_OnPlayerSizeChange(int nPlayerSize)
        {
            switch (nPlayerSize)
            {
                case 1:
                    break;
                case 2:
                    break;
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Export is enabled exactly when the dialog's FileName is non-empty; btnExport_Click
            // writes to that path.
            saveFileDialog.ShowDialog();
            txtExportPath.Text = saveFileDialog.FileName;
            if (txtExportPath.Text != "")
            {
                btnExport.Enabled = true;
            }
            else
            {
                btnExport.Enabled = false;
            }
        }
    }
}
