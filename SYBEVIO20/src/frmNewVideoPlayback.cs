/*
 * Lets a user search recorded video clips, page through the results, play them, and copy, move or
 * delete them. A query gathers clip references from the schedule, alarm and manual databases,
 * filtered by device and time range, into the XML held in oVideoData. ShowToGrid then turns one
 * page of those references into rows of dgvVideoData or thumbnails in lsvVideoData, reading each
 * clip's details back from its database. The paging buttons, the page-size combo and the view
 * radios all redraw through ShowToGrid, using the page fields it keeps up to date. Backup actions
 * read the file path, type and OID from the chosen rows, change the files on disk, remove the
 * database records and then rerun the query.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using TelvanorDB;
using Microsoft.Win32;
using System.Net;
using UniBasic;



namespace SYBEVIO2._0
{
    public partial class frmNewVideoPlayback : frmBasic
    {
        /// <summary>
        /// Page size used both to slice results and to count pages. Changing it moves every page
        /// boundary: row index = i + (page - 1) * 15.
        /// </summary>
        private const int m_intRowofPage = 15;
        /// <summary>
        /// Set by ShowToGrid from the result count and the cap, and set to 0 when there are no
        /// results. The next and last buttons compare against it.
        /// </summary>
        private int m_intTotalPages;
        /// <summary>
        /// The page ShowToGrid last drew, starting at 1, or 0 after an empty result. The paging
        /// buttons and the view radios redraw from it.
        /// </summary>
        private int m_intCurrentPage;
        /// <summary>
        /// Cap on how many results can be reached across all pages. It is 0 until cmbPageRecord or
        /// a query first sets it, and 0 means no cap. Page size stays m_intRowofPage either way.
        /// </summary>
        private int m_iShowRecord;
        /// <summary>
        /// Becomes true only after PlayFile opens its clip. It makes Load skip all query setup and
        /// makes btnClose_Click call ToLarge again.
        /// </summary>
        private bool bOnlyPlayFile;
        /// <summary>
        /// The merged result list. Its first child holds one "Line" node per clip, each with
        /// TypeDesc, Type (S, A or M) and OID. btnQuery_Click fills it, and ShowToGrid and
        /// GetShowRowCount read it.
        /// </summary>
        private UniXML.uXML oVideoData = new UniXML.uXML();
        /// <summary>
        /// Copy, move and delete are for administrators only.
        /// </summary>
        private bool m_bIsAdmin;

        /// <summary>
        /// IsAdmin gates the backup group here and again every time ShowToGrid finds results, so a
        /// redraw cannot switch it on for other users.
        /// </summary>
        public frmNewVideoPlayback(bool IsAdmin)
        {
            InitializeComponent();
            m_bIsAdmin = IsAdmin;
            grpBackup.Enabled = IsAdmin;
            // The player stays disabled until a clip is opened, either through PlayFile, browse or
            // a double-click.
            MediaPlayer.Enabled = false;
            // The cancel button is only for single-clip mode and is shown by PlayFile.
            btnCancel.Visible = false;
            bOnlyPlayFile = false;
        }

        /// <summary>
        /// Opens a single clip full-size in place of the query screen. StartTime and EndTime are
        /// not read here. bOnlyPlayFile is set only when the open succeeds. btnCancel is shown
        /// either way, so the form can still be closed after a failure.
        /// </summary>
        public void PlayFile(String CameraName, string strVideoFile, string StartTime, string EndTime)
        {
            // Docking first lets the player fill panel4 before ToLarge resizes it.
            MediaPlayer.Dock = DockStyle.Fill;
            MediaPlayer.Enabled = true;
            try
            {
                MediaPlayer.OpenFile(CameraName, strVideoFile);
                MediaPlayer.ToLarge();
                bOnlyPlayFile = true;
            }
            catch
            {
                MessageBox.Show(UniMessage.ResourceManager.GetString("W033"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            btnCancel.Visible = true;
        }

        /// <summary>
        /// Both guards compare with the stored page numbers. After an empty result both are 0, so
        /// the next and last buttons return at once.
        /// </summary>
        private void btnLastPage_Click(object sender, EventArgs e)
        {
            // Already on the last page. Redrawing would only repeat the same rows.
            if (m_intCurrentPage == m_intTotalPages)
                return;
            ShowToGrid(m_intTotalPages);
        }

        private void btnNextPage_Click(object sender, EventArgs e)
        {
            if (m_intCurrentPage == m_intTotalPages)
                return;
            // Can go past the last page only if m_intTotalPages is stale. ShowToGrid recomputes it
            // on every call.
            ShowToGrid(m_intCurrentPage + 1);
        }

        /// <summary>
        /// Page 1 is the lower bound. The first and previous buttons stop there.
        /// </summary>
        private void btnPreviousPage_Click(object sender, EventArgs e)
        {
            if (m_intCurrentPage == 1)
                return;
            ShowToGrid(m_intCurrentPage - 1);
        }

        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            if (m_intCurrentPage == 1)
                return;
            ShowToGrid(1);
        }

        /// <summary>
        /// Changing the cap resets the view to page 1, because the old page may no longer exist.
        /// Load setting index 0 also raises this event.
        /// </summary>
        private void cmbPageRecord_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For a numeric entry such as 30, m_iShowRecord becomes 30 and at most two pages of 15
            // can be reached.
            m_iShowRecord = GetShowRowCount();
            ShowToGrid(1);
            lblPageInfo.Text = m_intCurrentPage.ToString() + "/" + m_intTotalPages.ToString();
        }

        /// <summary>
        /// Plays any file picked from disk without a camera name, unlike the double-click handlers,
        /// which pass the device name from the row.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        { 
            DialogResult blnSelect = openFileDialog.ShowDialog();
            if (blnSelect == DialogResult.OK)
            {
                // chkFileSize rejects missing and zero-length files before the player is enabled.
                if (chkFileSize(openFileDialog.FileName))
                {
                    MediaPlayer.Enabled = true;
                    try
                    {
                        // A file the player cannot open is reported with W033, and the player
                        // stays enabled.
                        MediaPlayer.OpenFile(openFileDialog.FileName);
                    }
                    catch
                    {
                        MessageBox.Show(UniMessage.ResourceManager.GetString("W033"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
                else
                {
                    MessageBox.Show(UniMessage.ResourceManager.GetString("E019"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        /// <summary>
        /// cmbBackupType picks the action: index 0 copies, 1 moves, 2 deletes. The selection is
        /// read from the grid or the thumbnail list, whichever view is active. Nothing happens when
        /// no row or item is selected.
        /// </summary>
        private void btnBackup_Click(object sender, EventArgs e)
        {
            if(rdoListView.Checked)
            {
                if (dgvVideoData.SelectedRows.Count == 0)
                    return;
            }
            else
            {
                if (lsvVideoData.SelectedItems.Count == 0)
                    return;
            }
            string strDestination = "";
            string SourceFile = "";
            string[] VideosDir;
            string strOutputPath = "";

            // Any other index, including -1, matches no case and only resets the cursor and wait
            // label.
            switch (cmbBackupType.SelectedIndex)
            {
                case 0:
                    // SelectPath returns "" when the folder dialog is cancelled. Cancelling
                    // returns before the wait label is shown.
                    strDestination = SelectPath();
                    if(strDestination == "")
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    lblWait.Visible = true;
                    this.Cursor = Cursors.WaitCursor;
                    try
                    {
                        if (rdoListView.Checked)
                        {
                            // The grid allows only one selected row, so this loop runs at most
                            // once in list view.
                            for (int i = 0; i < dgvVideoData.SelectedRows.Count; i++)
                            {
                                // Cell 4 holds the full clip path written by ShowToGrid.
                                SourceFile = dgvVideoData.Rows[dgvVideoData.SelectedRows[i].Index].Cells[4].Value.ToString();
                                // The path is split on backslashes. The last two folder names are
                                // kept under the destination. Example: source C:\V\cam\day\a.dvf
                                // and destination E:\bk give E:\bk\cam\day\, so the file lands at
                                // E:\bk\cam\day\a.dvf. A path with fewer than three parts throws,
                                // and the catch below reports it.
                                VideosDir = SourceFile.Split(new Char[] { '\\' });
                                strOutputPath = strDestination +"\\"+ VideosDir[VideosDir.Length - 3] + "\\" + VideosDir[VideosDir.Length - 2] + "\\";
                                if (!Directory.Exists(strOutputPath))
                                    Directory.CreateDirectory(strOutputPath);
                                // Overwrite is true, so existing files at the destination are
                                // replaced. Any exception ends the loop with a message, and clips
                                // copied before it stay copied.
                                File.Copy(SourceFile, strOutputPath + VideosDir[VideosDir.Length - 1],true);
                                // Each clip has two companion files: the path with "h" appended
                                // and a thumbnail made by replacing every "dvf" in the path with
                                // "jpg". All three are copied together.
                                File.Copy(SourceFile + "h", strOutputPath + VideosDir[VideosDir.Length - 1] + "h", true);
                                File.Copy(SourceFile.Replace("dvf", "jpg"), strOutputPath + VideosDir[VideosDir.Length - 1].Replace("dvf", "jpg"), true);
                            }
                        }
                        else
                        {
                            for (int i = 0; i < lsvVideoData.SelectedItems.Count; i++)
                            {
                                // In thumbnail view, SubItems[1] holds the clip path. ShowToGrid
                                // adds it as the first sub-item.
                                SourceFile = lsvVideoData.SelectedItems[i].SubItems[1].Text;
                                VideosDir = SourceFile.Split(new Char[] { '\\' });
                                strOutputPath = strDestination + "\\" + VideosDir[VideosDir.Length - 3] + "\\" + VideosDir[VideosDir.Length - 2] + "\\";
                                if (!Directory.Exists(strOutputPath))
                                    Directory.CreateDirectory(strOutputPath);
                                File.Copy(SourceFile, strOutputPath + VideosDir[VideosDir.Length - 1], true);
                                File.Copy(SourceFile + "h", strOutputPath + VideosDir[VideosDir.Length - 1] + "h", true);
                                File.Copy(SourceFile.Replace("dvf", "jpg"), strOutputPath + VideosDir[VideosDir.Length - 1].Replace("dvf", "jpg"), true);
                            }
                        }
                    }
                    catch
                    {
                        // W025 is used for every copy failure. A literal \r\n in the resource text
                        // is turned into a real line break before it is shown.
                        MessageBox.Show(UniMessage.ResourceManager.GetString("W025").Replace("\\r\\n", "\r\n"), Properties.Settings.Default.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    break;
                case 1:
                    strDestination = SelectPath();
                    if (strDestination == "")
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }
                    lblWait.Visible = true;
                    this.Cursor = Cursors.WaitCursor;
                    try
                    {
                        // The player is closed first so a clip that is playing is not held open
                        // while it is moved.
                        MediaPlayer.CloseFile();
                        if (rdoListView.Checked)
                        {
                            for (int i = 0; i < dgvVideoData.SelectedRows.Count; i++)
                            {
                                SourceFile = dgvVideoData.Rows[dgvVideoData.SelectedRows[i].Index].Cells[4].Value.ToString();
                                VideosDir = SourceFile.Split(new Char[] { '\\' });
                                strOutputPath = strDestination  +"\\"+ VideosDir[VideosDir.Length - 3] + "\\" + VideosDir[VideosDir.Length - 2] + "\\";
                                if (!Directory.Exists(strOutputPath))
                                    Directory.CreateDirectory(strOutputPath);
                                //若備份目的路徑已有相同名稱檔案則刪除原始檔案
                                if (File.Exists(strOutputPath + "\\" + VideosDir[VideosDir.Length - 1]))
                                {
                                    // The source clip and both companions are removed, so the
                                    // record deletion below still matches the files.
                                    File.Delete(SourceFile);
                                    File.Delete(SourceFile.Replace("dvf", "jpg"));
                                    File.Delete(SourceFile + "h");
                                }
                                else
                                {
                                    // Here the move order is clip, thumbnail, then "h" file. The
                                    // thumbnail-view branch moves the "h" file before the
                                    // thumbnail. A failure stops at whichever move comes first.
                                    File.Move(SourceFile, strOutputPath + "\\" + VideosDir[VideosDir.Length - 1]);
                                    File.Move(SourceFile.Replace("dvf", "jpg"), strOutputPath + VideosDir[VideosDir.Length - 1].Replace("dvf", "jpg"));
                                    File.Move(SourceFile + "h", strOutputPath + "\\" + VideosDir[VideosDir.Length - 1] + "h");
                                }

                                // Cells 6 and 7 hold the type letter and record OID. They decide
                                // which database and row DeleteVideoRecord removes.
                                DeleteVideoRecord(dgvVideoData.Rows[dgvVideoData.SelectedRows[i].Index].Cells[6].Value.ToString(),dgvVideoData.Rows[dgvVideoData.SelectedRows[i].Index].Cells[7].Value.ToString());
                            }
                        }
                        else
                        {
                            for (int i = 0; i < lsvVideoData.SelectedItems.Count; i++)
                            {
                                SourceFile = lsvVideoData.SelectedItems[i].SubItems[1].Text;
                                VideosDir = SourceFile.Split(new Char[] { '\\' });
                                strOutputPath = strDestination + "\\" + VideosDir[VideosDir.Length - 3] + "\\" + VideosDir[VideosDir.Length - 2] + "\\";
                                if (!Directory.Exists(strOutputPath))
                                    Directory.CreateDirectory(strOutputPath);
                                //若備份目的路徑已有相同名稱檔案則刪除原始檔案
                                if (File.Exists(strOutputPath + VideosDir[VideosDir.Length - 1]))
                                {
                                    File.Delete(SourceFile);
                                    File.Delete(SourceFile.Replace("dvf", "jpg"));
                                    File.Delete(SourceFile + "h");
                                }
                                else
                                {
                                    File.Move(SourceFile, strOutputPath + VideosDir[VideosDir.Length - 1]);
                                    File.Move(SourceFile + "h", strOutputPath + VideosDir[VideosDir.Length - 1] + "h");
                                    File.Move(SourceFile.Replace("dvf", "jpg"), strOutputPath + VideosDir[VideosDir.Length - 1].Replace("dvf", "jpg"));
                                }
                                // SubItems[3] and [4] are the type letter and OID, in the same
                                // order ShowToGrid added them.
                                DeleteVideoRecord(lsvVideoData.SelectedItems[i].SubItems[3].Text, lsvVideoData.SelectedItems[i].SubItems[4].Text);
                            }
                        }
                        // The query is rerun so moved clips disappear from the results and the
                        // page count is recomputed.
                        btnQuery_Click(btnQuery, e);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(UniMessage.ResourceManager.GetString("W025").Replace("\\r\\n", "\r\n"), Properties.Settings.Default.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    break;
                case 2:
                    // Delete does not ask for a folder, so the wait state starts at once.
                    lblWait.Visible = true;
                    this.Cursor = Cursors.WaitCursor;
                    try
                    {
                        // The outer catch swallows a failure of CloseFile. Failures while deleting
                        // reach the inner catch and show W025.
                        MediaPlayer.CloseFile();
                        try
                        {
                            if(rdoListView.Checked)
                            {
                                for (int i = 0; i < dgvVideoData.SelectedRows.Count; i++)
                                {
                                    SourceFile = dgvVideoData.Rows[dgvVideoData.SelectedRows[i].Index].Cells[4].Value.ToString();
                                    // The clip and both companion files are deleted before its
                                    // database record.
                                    File.Delete(SourceFile);
                                    File.Delete(SourceFile + "h");
                                    File.Delete(SourceFile.Replace("dvf", "jpg"));
                                    DeleteVideoRecord(dgvVideoData.Rows[dgvVideoData.SelectedRows[i].Index].Cells[6].Value.ToString(), dgvVideoData.Rows[dgvVideoData.SelectedRows[i].Index].Cells[7].Value.ToString());
                                }
                            }
                            else
                            {
                                for (int i = 0; i < lsvVideoData.SelectedItems.Count; i++)
                                {
                                    SourceFile = lsvVideoData.SelectedItems[i].SubItems[1].Text;
                                    File.Delete(SourceFile);
                                    File.Delete(SourceFile.Replace("dvf", "jpg"));
                                    File.Delete(SourceFile + "h");
                                    DeleteVideoRecord(lsvVideoData.SelectedItems[i].SubItems[3].Text, lsvVideoData.SelectedItems[i].SubItems[4].Text);
                                }
                            }
                            // Refresh after deletion, as in the move case.
                            btnQuery_Click(btnQuery, e);
                        }
                        catch
                        {
                            MessageBox.Show(UniMessage.ResourceManager.GetString("W025").Replace("\\r\\n", "\r\n"), Properties.Settings.Default.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                    catch
                    {
                    }
                    break;
            }
            // Reached after every case that does not return early, so the wait label and cursor
            // are always reset after work was attempted.
            this.Cursor = Cursors.Default;
            lblWait.Visible = false;
        }

        /// <summary>
        /// Type chooses the database: S is schedule, A is alarm, M is manual. int.Parse throws on a
        /// non-numeric OID. An unknown letter removes nothing but still reruns the query.
        /// </summary>
        private void DeleteVideoRecord(string Type, string OID)
        {

            switch (Type)
            {
                case "S":
                    TelvanorDB.SchdVideoData oSchdVDO = new SchdVideoData(int.Parse(OID), Common.SchdDB);
                    oSchdVDO.Remove();
                    break;
                case "A":
                    TelvanorDB.AlmVideoData oAlmAVDO = new AlmVideoData(int.Parse(OID), Common.AlarmDB);
                    oAlmAVDO.Remove();
                    break;
                case "M":
                    TelvanorDB.ManualVideoData oManVMDO = new ManualVideoData(int.Parse(OID), Common.ManualDB);
                    oManVMDO.Remove();
                    break;
            }
            // btnQuery_Click runs with the form's current filters. Its validation messages can
            // appear here too if the filters changed since the last query.
            EventArgs en=new EventArgs();
            btnQuery_Click(btnQuery, en);
        }

        /// <summary>
        /// Returns the chosen folder, or "" when the dialog is cancelled. Callers treat "" as a
        /// cancelled action.
        /// </summary>
        private string SelectPath()
        {
            DialogResult blnSelect = folderBrowserDialog.ShowDialog();
            if (blnSelect == DialogResult.OK)
            {
                return folderBrowserDialog.SelectedPath;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Wired to both btnClose and btnCancel. DialogResult is set before Close, so a caller
        /// using ShowDialog sees OK.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            // The clip is released before closing. In single-clip mode ToLarge is then called
            // again, as PlayFile did.
            MediaPlayer.CloseFile();
            if (bOnlyPlayFile)
                MediaPlayer.ToLarge();
            this.Close();
        }

        /// <summary>
        /// Draws page intPage of the current results into the active view, then updates the page
        /// label, the page fields and the button states. Each shown row reads its clip record again
        /// from the database that its Type names.
        /// </summary>
        private void ShowToGrid(int intPage)
        {
            // Only one view is visible at a time. The hidden view's old contents stay until its
            // next redraw.
            if(rdoThumbnailView.Checked)
            {
                lsvVideoData.Visible = true;
                dgvVideoData.Visible = false;
                lsvVideoData.Items.Clear();
                // Images are cleared with the items, because each item's ImageIndex is its
                // position on this page.
                imglist.Images.Clear();
                lsvVideoData.View = View.LargeIcon;
                lsvVideoData.LargeImageList = imglist;
            }
            else
            {
                dgvVideoData.Visible = true;
                lsvVideoData.Visible = false;
                dgvVideoData.Rows.Clear();
            }

            UniXML.uNode oNode = oVideoData.ChildNodes.Item(0);
            // No results: the label shows 0/0 and backup is disabled. The paging buttons keep
            // whatever state they had.
            if (oNode.ChildNodes.Count == 0)
            {
                m_intCurrentPage = 0;
                m_intTotalPages = 0;
                lblPageInfo.Text = m_intCurrentPage.ToString() + "/" + m_intTotalPages.ToString();
                grpBackup.Enabled = false;
                return;
            }
            // Rows drawn per page are min(15, cap). With no cap (0) the page size is 15. A cap of
            // 10 draws at most 10 rows.
            int intShowRecord = m_intRowofPage;
            if (m_iShowRecord != 0)
            {
                if (m_iShowRecord < m_intRowofPage)
                {
                    intShowRecord = m_iShowRecord;
                }
                else
                    intShowRecord = m_intRowofPage;
            }

            for (int i = 0; i < intShowRecord; i++)
            {
                // Converts the page slot into an index into all results. Example: page 2, i = 0
                // gives 15.
                int intOID = i + (intPage - 1) * m_intRowofPage;
                // Stops at the end of the results or at the cap. Example: cap 20 on page 2 shows
                // results 15 to 19, which is 5 rows.
                if (intOID >= oNode.ChildNodes.Count
                        || (m_iShowRecord > 0 && intOID >= m_iShowRecord))
                    break;
                if (rdoThumbnailView.Checked)
                {
                    string strType = oNode.ChildNodes.Item(intOID).ChildNodes.Item("Type").Text;
                    int intskdOID = int.Parse(oNode.ChildNodes.Item(intOID).ChildNodes.Item("OID").Text);
                    string strVideoFileName = "";
                    // Sub-item order becomes [1] path, [2] device, [3] type, [4] OID, [5] path,
                    // [6] size. The backup and double-click handlers rely on these positions.
                    switch (oNode.ChildNodes.Item(intOID).ChildNodes.Item("Type").Text)
                    {
                        case "S":
                            TelvanorDB.SchdVideoData oSchdVDO = new SchdVideoData(intskdOID, Common.SchdDB);
                            // Each item is labelled with the start time as short date plus a
                            // 24-hour HH:mm:ss time.
                            lsvVideoData.Items.Add(oSchdVDO.StartTime.ToShortDateString() + " " + oSchdVDO.StartTime.ToString("HH:mm:ss"));
                            lsvVideoData.Items[i].SubItems.Add(oSchdVDO.VideoFileName);
                            lsvVideoData.Items[i].SubItems.Add(oSchdVDO.DeviceName);
                            lsvVideoData.Items[i].SubItems.Add("S");
                            lsvVideoData.Items[i].SubItems.Add(intskdOID.ToString());
                            lsvVideoData.Items[i].SubItems.Add(oSchdVDO.VideoFileName);
                            lsvVideoData.Items[i].SubItems.Add(oSchdVDO.VideoFileSize.ToString());
                            strVideoFileName = oSchdVDO.VideoFileName;
                            break;
                        case "A":
                            TelvanorDB.AlmVideoData oAlmAVDO = new AlmVideoData(intskdOID, Common.AlarmDB);
                            lsvVideoData.Items.Add(oAlmAVDO.StartTime.ToShortDateString() + " " + oAlmAVDO.StartTime.ToString("HH:mm:ss"));
                            lsvVideoData.Items[i].SubItems.Add(oAlmAVDO.VideoFileName);
                            lsvVideoData.Items[i].SubItems.Add(oAlmAVDO.DeviceName);
                            lsvVideoData.Items[i].SubItems.Add("A");
                            lsvVideoData.Items[i].SubItems.Add(intskdOID.ToString());
                            lsvVideoData.Items[i].SubItems.Add(oAlmAVDO.VideoFileName);
                            lsvVideoData.Items[i].SubItems.Add(oAlmAVDO.VideoFileSize.ToString());
                            strVideoFileName = oAlmAVDO.VideoFileName;
                            break;
                        case "M":
                            TelvanorDB.ManualVideoData oManVMDO = new ManualVideoData(intskdOID, Common.ManualDB);
                            lsvVideoData.Items.Add(oManVMDO.StartTime.ToShortDateString() + " " + oManVMDO.StartTime.ToString("HH:mm:ss"));
                            lsvVideoData.Items[i].SubItems.Add(oManVMDO.VideoFileName);
                            lsvVideoData.Items[i].SubItems.Add(oManVMDO.DeviceName);
                            lsvVideoData.Items[i].SubItems.Add("M");
                            lsvVideoData.Items[i].SubItems.Add(intskdOID.ToString());
                            lsvVideoData.Items[i].SubItems.Add(oManVMDO.VideoFileName);
                            lsvVideoData.Items[i].SubItems.Add(oManVMDO.VideoFileSize.ToString());
                            strVideoFileName = oManVMDO.VideoFileName;
                            break;
                    }

                    // On a local install the thumbnail is read from disk. Otherwise it is fetched
                    // over HTTP from Common.Server.
                    if (Common.Local == true)
                    {
                        FileInfo oFI = new FileInfo(strVideoFileName.Replace("dvf", "jpg"));
                        string strThumbnailImageFile = "";
                        // A missing or empty .jpg falls back to the default camera image in the
                        // Images folder beside the startup folder.
                        if (oFI.Exists && oFI.Length > 0)
                            strThumbnailImageFile = strVideoFileName.Replace("dvf", "jpg");
                        else
                            strThumbnailImageFile = Application.StartupPath + @"\..\Images\CCD.png";
                        try
                        {
                            // A copy is kept, so the .jpg is not held open and the clip can be
                            // moved or deleted.
                            using (Image oImg = Image.FromFile(strThumbnailImageFile.Replace('\\', Path.DirectorySeparatorChar)))
                            {
                                imglist.Images.Add(new Bitmap(oImg));
                            }
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        try
                        {
                            // The assembly location and filePath are computed, but only the
                            // clip-derived path below is used for the request.
                            string strThumbnailImageFile = System.Reflection.Assembly.GetExecutingAssembly().Location;
                            String filePath = System.IO.Path.GetDirectoryName(strThumbnailImageFile);
                            strThumbnailImageFile = strVideoFileName.Replace("dvf", "jpg");
                            int tempLocation;
                            // The web path is the part of the thumbnail path after the marker
                            // folder name plus a fixed offset, with backslashes turned into
                            // forward slashes under /DView2/.
                            tempLocation = strThumbnailImageFile.IndexOf("RennoNor D-ViewCam");
                            String tempFileName;
                            tempFileName = strThumbnailImageFile.Substring(tempLocation + 17);
                            tempFileName = tempFileName.Replace(@"\", @"/");

                            string z = "http://" + Common.Server + "/DView2/" + tempFileName;

                            HttpWebRequest myReq = (HttpWebRequest)HttpWebRequest.Create(z);
                            HttpWebResponse myResp = (HttpWebResponse)myReq.GetResponse();
                            Image oImg = Image.FromStream(myResp.GetResponseStream());

                            imglist.Images.Add(oImg);
                            myResp.Close();
                        }
                        catch
                        {
                            // If the clip's thumbnail cannot be fetched, the server's default
                            // camera image is tried. A second failure adds no image.
                            try
                            {
                                string m = "http://" + Common.Server + "/DView2/Images/CCD.png";

                                HttpWebRequest myReq1 = (HttpWebRequest)HttpWebRequest.Create(m);
                                HttpWebResponse myResp1 = (HttpWebResponse)myReq1.GetResponse();
                                Image oImg1 = Image.FromStream(myResp1.GetResponseStream());

                                imglist.Images.Add(oImg1);
                                myResp1.Close();
                            }
                            catch
                            {
                            }
                        }
                    }
                    // Relies on one image being added for each item, so the item's position and
                    // the image index match.
                    lsvVideoData.Items[i].ImageIndex = i;
                }
                else
                {
                    // CreateCells builds cells from the grid's eight columns, so Cells[0] to
                    // Cells[7] line up with clhTypeDesc through clhOID.
                    System.Windows.Forms.DataGridViewRow oRow = new DataGridViewRow();
                    oRow.CreateCells(dgvVideoData);

                    string strType = oNode.ChildNodes.Item(intOID).ChildNodes.Item("Type").Text;
                    int intskdOID = int.Parse(oNode.ChildNodes.Item(intOID).ChildNodes.Item("OID").Text);

                    // Cell layout: 0 type text, 1 start, 2 end, 3 device, 4 file path, 5 size, 6
                    // type letter, 7 OID. The backup and double-click handlers index these cells.
                    oRow.Cells[0].Value = oNode.ChildNodes.Item(intOID).ChildNodes.Item("TypeDesc").Text;
                    switch (oNode.ChildNodes.Item(intOID).ChildNodes.Item("Type").Text)
                    {
                        case "S":
                            TelvanorDB.SchdVideoData oSchdVDO = new SchdVideoData(intskdOID, Common.SchdDB);
                            oRow.Cells[1].Value = oSchdVDO.StartTime.ToShortDateString() + " " + oSchdVDO.StartTime.ToString("HH:mm:ss");
                            oRow.Cells[2].Value = oSchdVDO.EndTime.ToShortDateString() + " " + oSchdVDO.EndTime.ToString("HH:mm:ss");
                            oRow.Cells[3].Value = oSchdVDO.DeviceName;
                            oRow.Cells[4].Value = oSchdVDO.VideoFileName;
                            oRow.Cells[5].Value = oSchdVDO.VideoFileSize.ToString();
                            break;
                        case "A":
                            TelvanorDB.AlmVideoData oAlmAVDO = new AlmVideoData(intskdOID, Common.AlarmDB);
                            oRow.Cells[1].Value = oAlmAVDO.StartTime.ToShortDateString() + " " + oAlmAVDO.StartTime.ToString("HH:mm:ss");
                            oRow.Cells[2].Value = oAlmAVDO.EndTime.ToShortDateString() + " " + oAlmAVDO.EndTime.ToString("HH:mm:ss");
                            oRow.Cells[3].Value = oAlmAVDO.DeviceName;
                            oRow.Cells[4].Value = oAlmAVDO.VideoFileName;
                            oRow.Cells[5].Value = oAlmAVDO.VideoFileSize.ToString();
                            break;
                        case "M":
                            TelvanorDB.ManualVideoData oManVMDO = new ManualVideoData(intskdOID, Common.ManualDB);
                            oRow.Cells[1].Value = oManVMDO.StartTime.ToShortDateString() + " " + oManVMDO.StartTime.ToString("HH:mm:ss");
                            oRow.Cells[2].Value = oManVMDO.EndTime.ToShortDateString() + " " + oManVMDO.EndTime.ToString("HH:mm:ss");
                            oRow.Cells[3].Value = oManVMDO.DeviceName;
                            oRow.Cells[4].Value = oManVMDO.VideoFileName;
                            oRow.Cells[5].Value = oManVMDO.VideoFileSize.ToString();
                            break;
                    }
                    oRow.Cells[6].Value = strType;
                    oRow.Cells[7].Value = oNode.ChildNodes.Item(intOID).ChildNodes.Item("OID").Text;
                    dgvVideoData.Rows.Add(oRow);
                }
            }
            // Runs even in thumbnail view. Rows are resized after all rows are added.
            dgvVideoData.AutoResizeRows();
            // Selecting the first thumbnail gives the backup button a target without a click.
            if (lsvVideoData.Items.Count > 0)
                lsvVideoData.Items[0].Selected = true;
            m_intCurrentPage = intPage;
            double dblTotalPages = 0;
            // With no cap, pages = ceil(count / 15). Example: 31 results give 31 % 15 = 1, so 2 +
            // 1 = 3 pages.
            if (m_iShowRecord == 0)
            {
                if (oNode.ChildNodes.Count % m_intRowofPage == 0)
                    m_intTotalPages = (int)(oNode.ChildNodes.Count / m_intRowofPage);
                else
                    m_intTotalPages = (int)(oNode.ChildNodes.Count / m_intRowofPage) + 1;
            }
            else
            {
                // Cap not a multiple of 15: cap 20 with 31 results gives 20 / 15 + 1 = 2 pages.
                // Cap 20 with 10 results gives 10 / 15 + 1 = 1 page.
                if (m_iShowRecord % m_intRowofPage > 0)
                {
                    if (oNode.ChildNodes.Count < m_iShowRecord)
                        m_intTotalPages = (int)(oNode.ChildNodes.Count / m_intRowofPage) + 1;
                    else
                        m_intTotalPages = (int)(m_iShowRecord / m_intRowofPage) + 1;
                }
                else
                {

                    // Cap a multiple of 15: pages = ceil(min(cap, count) / 15). Cap 30 with 31
                    // results gives 2. Cap 30 with 10 results gives ceil(0.67) = 1.
                    dblTotalPages = Math.Min(m_iShowRecord, oNode.ChildNodes.Count) / (double)m_intRowofPage;
                    m_intTotalPages = (int)Math.Ceiling(dblTotalPages);
                }
            }
            lblPageInfo.Text = m_intCurrentPage.ToString() + "/" + m_intTotalPages.ToString();

            // Drawing any rows enables all paging controls. The checks below then switch off the
            // buttons that cannot move. A single page ends with all four disabled.
            if (dgvVideoData.Rows.Count > 0 || lsvVideoData.Items.Count > 0)
            {
                grpBackup.Enabled = m_bIsAdmin;
                cmbPageRecord.Enabled = true;
                rdoListView.Enabled = true;
                rdoThumbnailView.Enabled = true;

                btnFirstPage.Enabled = true;
                btnPreviousPage.Enabled = true;
                btnNextPage_P.Enabled = true;
                btnLastPage.Enabled = true;
            }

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
        /// Index 0 means all current results, counted at the moment of selection or query. Any
        /// other entry is parsed as a number and throws if the text is not numeric. btnQuery_Click
        /// calls this after each query, so All counts the new results.
        /// </summary>
        private int GetShowRowCount()
        {
            // Reads the result root, so a query must have loaded oVideoData before this is called.
            int intShowRecord = oVideoData.ChildNodes.Item(0).ChildNodes.Count;
            if (cmbPageRecord.SelectedIndex != 0)
            {
                intShowRecord = int.Parse(cmbPageRecord.Text);
            }
            return intShowRecord;
        }
        
        /// <summary>
        /// Checks run in a fixed order: video type, time range, device tree, then selected device.
        /// The first failure shows its message and stops. Results are built in a local document and
        /// copied into the field only after all queries finish, so a failure partway leaves the
        /// previous results in place.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            //check for select the media type
            if (chk_trvVideoType() == false)
            {
                MessageBox.Show(UniMessage.ResourceManager.GetString("E014"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            //check time period
            string strStartTime = cmbStartDate.Value.ToString("yyyy/MM/dd") + " " + cmbStartTime.Text + ":00";
            string strEndTime = "";
            // An hour of 24 is not a valid clock time, so "24:00" means the last second of the end
            // date.
            if (cmbEndTime.Text == "24:00") strEndTime = cmbEndDate.Value.ToString("yyyy/MM/dd") + " 23:59:59";
            else strEndTime = cmbEndDate.Value.ToString("yyyy/MM/dd") + " " + cmbEndTime.Text + ":00";

            // An empty or reversed range is rejected. Example: 08:00 to 08:00 on the same date
            // compares as 0 and shows E020.
            if (DateTime.Parse(strStartTime).CompareTo(DateTime.Parse(strEndTime)) >= 0)
            {
                MessageBox.Show(UniMessage.ResourceManager.GetString("E020"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                cmbStartDate.Focus();
                return;
            }

            if (trvDevice.Nodes.Count == 0)
            {
                MessageBox.Show(UniMessage.ResourceManager.GetString("W004"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            //check for selected node
            if (trvDevice.SelectedNode == null)
            {
                MessageBox.Show(UniMessage.ResourceManager.GetString("E007"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            //split the Query String
            UniXML.uXML oVideoData = new UniXML.uXML();
            string strDevice = "";
            // The node's ImageKey tells what its Tag OID refers to. Each case ends with a comma
            // list of device-detail OIDs for the SQL IN filter.
            switch (trvDevice.SelectedNode.ImageKey)
            {
                case "Video":
                    strDevice = trvDevice.SelectedNode.Tag.ToString();
                    break;
                case "Device":
                    TelvanorDB.DeviceDetailList oDDs = new DeviceDetailList();
                    // Only port 1 entries of the device are queried.
                    oDDs.Filter = "DeviceOID=" + trvDevice.SelectedNode.Tag.ToString();
                    oDDs.Filter += " AND DevicePort=1";
                    oDDs.Execute();
                    for (int i = 0; i < oDDs.Count; i++)
                    {
                        strDevice += oDDs.Item(i).OID + ",";
                    }
                    if (strDevice.Length == 0)
                    {
                        MessageBox.Show(UniMessage.ResourceManager.GetString("E007"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }    
                    // The trailing comma is dropped. Example: "5,7," becomes "5,7".
                    strDevice = strDevice.Substring(0, strDevice.Length - 1);
                    break;
                case "Region":
                    TelvanorDB.RegionDeviceList oRDLs = new RegionDeviceList();
                    oRDLs.Filter = "RegionOID=" + trvDevice.SelectedNode.Tag.ToString();
                    // Region entries with DeviceDetailOID 0 are skipped.
                    oRDLs.Filter += " AND DeviceDetailOID <> 0";
                    oRDLs.Execute();
                    for (int i = 0; i < oRDLs.Count; i++)
                    {
                        strDevice += oRDLs.Item(i).DeviceDetailOID + ",";
                    }
                    if (strDevice.Length == 0)
                    {
                        MessageBox.Show(UniMessage.ResourceManager.GetString("E007"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                    strDevice = strDevice.Substring(0, strDevice.Length - 1);
                    break;
            }

            Cursor = Cursors.WaitCursor;
            // Only the grid is cleared here. ShowToGrid clears both views when it redraws.
            dgvVideoData.Rows.Clear();
            // Each checked type appends its lines after the previous type's lines. The results are
            // therefore grouped as schedule, then event, then manual, and are not merged by time.
            if (trvVideoType.Nodes[0].Nodes["Schedule"].Checked)
                GetScheduleDataList(trvVideoType.Nodes[0].Nodes["Schedule"].Text,ref oVideoData,strDevice);
            if (trvVideoType.Nodes[0].Nodes["Event"].Checked)
                GetAlmDataList(trvVideoType.Nodes[0].Nodes["Event"].Text, ref oVideoData, strDevice);
            if (trvVideoType.Nodes[0].Nodes["Manual"].Checked)
                GetManualDataList(trvVideoType.Nodes[0].Nodes["Manual"].Text, ref oVideoData, strDevice);
            this.oVideoData.LoadXML(oVideoData.xml);
            // The cap is recomputed after the load, so the All entry counts the new result size.
            m_iShowRecord = GetShowRowCount();

            ShowToGrid(1);
            
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Appends one Line node per matching schedule clip to oXML's root. The row's TypeDesc is
        /// the tree node text and its OID is the first field of each returned row. The range is
        /// BETWEEN start and end, so both ends are included.
        /// </summary>
        private void GetScheduleDataList(string QueryType, ref UniXML.uXML oXML, string OIDs)
        {
            //query string	
            TelvanorDB.SchdVideoDataList oSchdVDLs = new SchdVideoDataList();
            oSchdVDLs.Filter = "DeviceDetailOID in (" + OIDs + ") AND ";
            oSchdVDLs.Filter += "StartTime BETWEEN '" + cmbStartDate.Value.ToString("yyyy/MM/dd") + " ";
            oSchdVDLs.Filter += cmbStartTime.Text + "' AND '";
            oSchdVDLs.Filter += cmbEndDate.Value.ToString("yyyy/MM/dd") + " ";
            if (cmbEndTime.Text == "24:00")
                oSchdVDLs.Filter += "23:59:59'";
            else
                oSchdVDLs.Filter += cmbEndTime.Text + "'";
            // Schedule clips must also be processed, online, not of ProcessType 2, and non-empty.
            oSchdVDLs.Filter += "AND ProcessStatus='Y' AND ProcessType <> '2' AND Online='T' AND VideoFileSize > 0";

            string strXML = oSchdVDLs.ExecuteWithNoItem(Common.SchdDB);

            UniXML.uXML oQXML = new UniXML.uXML();
            oQXML.LoadXML(strXML);

            for (int i = 0; i < oQXML.ChildNodes.Item(0).ChildNodes.Count; i++)
            {
                UniXML.uNode oNode = oXML.ChildNodes.Item(0).AddNode("Line");
                oNode.AddNode("TypeDesc", QueryType);
                oNode.AddNode("Type", "S");
                oNode.AddNode("OID", oQXML.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text);
            }
        }

        /// <summary>
        /// Same shape as GetScheduleDataList against the alarm database. Only the online and
        /// non-empty conditions are added.
        /// </summary>
        private void GetAlmDataList(string QueryType, ref UniXML.uXML oXML, string OIDs)
        {
            //query string	
            TelvanorDB.AlmVideoDataList oAlmAVDLs = new AlmVideoDataList();
            oAlmAVDLs.Filter = "DeviceDetailOID in (" + OIDs + ") AND StartTime BETWEEN '";
            oAlmAVDLs.Filter += cmbStartDate.Value.ToString("yyyy/MM/dd") + " ";
            oAlmAVDLs.Filter += cmbStartTime.Text + "' AND '";
            oAlmAVDLs.Filter += cmbEndDate.Value.ToString("yyyy/MM/dd") + " ";
            if (cmbEndTime.Text == "24:00")
                oAlmAVDLs.Filter += "23:59:59' AND Online='T' AND VideoFileSize > 0";
            else
                oAlmAVDLs.Filter += cmbEndTime.Text + "' AND Online='T'AND VideoFileSize > 0 ";

            string strXML = oAlmAVDLs.ExecuteWithNoItem(Common.AlarmDB);
            
            UniXML.uXML oQXML = new UniXML.uXML();
            oQXML.LoadXML(strXML);

            for (int i = 0; i < oQXML.ChildNodes.Item(0).ChildNodes.Count; i++)
            {
                UniXML.uNode oNode = oXML.ChildNodes.Item(0).AddNode("Line");
                oNode.AddNode("TypeDesc", QueryType);
                oNode.AddNode("Type", "A");
                oNode.AddNode("OID", oQXML.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text);
            }
        }

        /// <summary>
        /// Same shape against the manual database. Clips must be processed, online and non-empty.
        /// </summary>
        private void GetManualDataList(string QueryType, ref UniXML.uXML oXML, string OIDs)
        {
            //query string	
            TelvanorDB.ManualVideoDataList oManVDLs = new ManualVideoDataList();
            oManVDLs.Filter = "DeviceDetailOID in (" + OIDs + ") AND StartTime BETWEEN '";
            oManVDLs.Filter += cmbStartDate.Value.ToString("yyyy/MM/dd") + " ";
            oManVDLs.Filter += cmbStartTime.Text + "' AND '";
            oManVDLs.Filter += cmbEndDate.Value.ToString("yyyy/MM/dd") + " ";
            if (cmbEndTime.Text == "24:00")
                oManVDLs.Filter += "23:59:59' AND ProcessStatus='Y' AND Online='T' AND VideoFileSize > 0";
            else
                oManVDLs.Filter += cmbEndTime.Text + "' AND ProcessStatus='Y' AND Online='T' AND VideoFileSize > 0";

            string strXML = oManVDLs.ExecuteWithNoItem(Common.ManualDB);
            UniXML.uXML oQXML = new UniXML.uXML();
            oQXML.LoadXML(strXML);

            for (int i = 0; i < oQXML.ChildNodes.Item(0).ChildNodes.Count; i++)
            {
                UniXML.uNode oNode = oXML.ChildNodes.Item(0).AddNode("Line");
                oNode.AddNode("TypeDesc", QueryType);
                oNode.AddNode("Type", "M");
                oNode.AddNode("OID", oQXML.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item(0).Text);
            }
        }

        /// <summary>
        /// True when the root or any child type is checked. btnQuery_Click only queries the named
        /// Schedule, Event and Manual children.
        /// </summary>
        private bool chk_trvVideoType()
        {
            if (trvVideoType.Nodes[0].Checked)
                return true;
            for (int i = 0; i < trvVideoType.Nodes[0].Nodes.Count; i++)
            {
                if (trvVideoType.Nodes[0].Nodes[i].Checked == true)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// In single-clip mode nothing is set up, because PlayFile has already configured the
        /// player.
        /// </summary>
        private void frmNewVideoPlayback_Load(object sender, EventArgs e)
        {
            if (bOnlyPlayFile == true)
                return;
            trvDevice.GenRegionTree();
            MediaPlayer.Dock = DockStyle.Fill;
            trvVideoType.Nodes[0].Expand();

            // Existing results keep their state. The defaults below apply only to an empty form.
            if (dgvVideoData.Rows.Count > 0 || lsvVideoData.Items.Count > 0)
                return;

            grpBackup.Enabled = false;
            cmbPageRecord.Enabled = false;
            // Defaults are copy, the All page size, the first start time and the last end time, so
            // a full day is covered.
            cmbBackupType.SelectedIndex = 0;
            cmbPageRecord.SelectedIndex = 0;
            cmbStartTime.SelectedIndex = 0;
            cmbEndTime.SelectedIndex = cmbEndTime.Items.Count - 1;
            trvDeviceRefresh();

            rdoListView.Enabled = false;
            rdoThumbnailView.Enabled = false;

            btnFirstPage.Enabled = false;
            btnPreviousPage.Enabled = false;
            btnNextPage_P.Enabled = false;
            btnLastPage.Enabled = false;
            // The first tree root is pre-selected, so a query can run without picking a device.
            trvDevice.SelectedNode = trvDevice.Nodes[0];
        }

        /// <summary>
        /// Changes made in code arrive with Action Unknown. The guard means the Checked assignments
        /// below do not re-enter this logic.
        /// </summary>
        private void trvVideoType_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Action != TreeViewAction.Unknown)
            {
                // Checking or unchecking a node applies the same state to its children.
                for (int i = 0; i < e.Node.Nodes.Count; i++)
                    e.Node.Nodes[i].Checked = e.Node.Checked;

                if (e.Node.Checked == false)
                {
                    trvVideoType.Nodes[0].Checked = false;

                }
                // The root becomes checked once every child is checked. Example: with Schedule and
                // Manual checked, checking Event checks the root.
                bool bol = true;
                for (int i = 0; i < trvVideoType.Nodes[0].Nodes.Count; i++)
                {
                    if (trvVideoType.Nodes[0].Nodes[i].Checked == false)
                    {
                        bol = false;
                        break;
                    }
                }
                if (bol == true)
                {
                    trvVideoType.Nodes[0].Checked = true;
                }
            }
        }

        /// <summary>
        /// RowIndex is -1 for the header, so header double-clicks are ignored.
        /// </summary>
        private void dgvVideoData_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && chkFileSize(dgvVideoData.Rows[e.RowIndex].Cells[4].Value.ToString()))
            {
                MediaPlayer.Enabled = true;
                try
                {
                    // The single-select full-row grid makes the clicked row the selected row. Its
                    // cell 3 device name becomes the camera name and cell 4 the file.
                    MediaPlayer.OpenFile(dgvVideoData.Rows[dgvVideoData.SelectedRows[0].Index].Cells[3].Value.ToString(), dgvVideoData.Rows[e.RowIndex].Cells[4].Value.ToString());
                }
                catch
                {
                    MessageBox.Show(UniMessage.ResourceManager.GetString("W033"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        /// <summary>
        /// Shows each snapshot from the player in a modal dialog, which blocks the form until it
        /// closes.
        /// </summary>
        private void MediaPlayer_OnSnapshot(string CameraName, string SnapshotFile, string SnapshotTime)
        {
            frmSnapshot oSnapSho = new frmSnapshot();
            oSnapSho.init(CameraName, SnapshotFile, SnapshotTime);
            oSnapSho.ShowDialog();
        }

        private void MediaPlayer_OnPlayerSizeChange(int nPlayerSize)
        {
            // 1: Normal
            // 2: Big
            switch (nPlayerSize)
            {
                case 1:
                    this.panel4.Location = new System.Drawing.Point(500, 13);
                    this.panel4.Size = new System.Drawing.Size(420, 672);
                    break;
                case 2:
                    this.panel4.Location = new System.Drawing.Point(10, 6);
                    this.panel4.Size = new System.Drawing.Size(920, 724);
                    this.panel4.BringToFront();
                    break;
            }
        }

        /// <summary>
        /// Both radios raise CheckedChanged on a switch. The visibility check means only the newly
        /// chosen view redraws, and it stays on the current page.
        /// </summary>
        private void rdoThumbnailView_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoThumbnailView.Checked && lsvVideoData.Visible == false)
            {
                ShowToGrid(m_intCurrentPage);
            }
        }

        private void rdoListView_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoListView.Checked && dgvVideoData.Visible == false)
            {
                ShowToGrid(m_intCurrentPage);
            }
        }

        private void lsvVideoData_DoubleClick(object sender, EventArgs e)
        {
            // SubItems[1] is the clip path and SubItems[2] the device name, as added by
            // ShowToGrid.
            if (lsvVideoData.SelectedItems != null && chkFileSize(lsvVideoData.SelectedItems[0].SubItems[1].Text))
            {
                MediaPlayer.Enabled = true;
                try
                {
                    MediaPlayer.OpenFile(lsvVideoData.SelectedItems[0].SubItems[2].Text, lsvVideoData.SelectedItems[0].SubItems[1].Text);
                }
                catch
                {
                    MessageBox.Show(UniMessage.ResourceManager.GetString("W033"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        /// <summary>
        /// Clears the third level of the device tree: the children of each root's children.
        /// </summary>
        private void trvDeviceRefresh()
        {
            for (int i = 0; i < trvDevice.Nodes.Count; i++)
                for (int j = 0; j < trvDevice.Nodes[i].Nodes.Count; j++)
                    if (trvDevice.Nodes[i].Nodes[j].Nodes.Count > 0)
                        trvDevice.Nodes[i].Nodes[j].Nodes.Clear();
        }

        /// <summary>
        /// Shows E019 for a missing file and E033 for an empty one, and returns false in both
        /// cases. Callers only act on true.
        /// </summary>
        private bool chkFileSize(string FileName)
        {
            if (!File.Exists(FileName))
            {
                MessageBox.Show(UniMessage.ResourceManager.GetString("E019"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            FileInfo oFI = new FileInfo(FileName);
            if (oFI.Length == 0)
            {
                MessageBox.Show(UniMessage.ResourceManager.GetString("E033"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            return true;
        }
    }
}
