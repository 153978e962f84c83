/*
 * Shows a folder-picker dialog that builds a tree of this machine's drives and folders from
 * UniRemoteHost and loads subfolders only when they are needed. When the form is shown, it adds a
 * root node named after the machine, adds one child node per drive, reads folders ahead only under
 * fixed drives, and then opens the tree along Defaultpath. The chosen path is kept in
 * m_Selectedpath, which the AfterSelect handler, gotoDefaultDir and both buttons write. The caller
 * sets Defaultpath before showing the dialog and reads Selectedpath after it closes.
 */
#region

using System;
using System.Windows.Forms;

#endregion

namespace SYBEVIO2._0
{
    public partial class frmFolderSelect : UniBasic.frmBasic
    {
        /// <summary>
        /// Matched as a string prefix against node paths in gotoDefaultDir, and copied into the
        /// result when the user cancels.
        /// </summary>
        private string m_Defaultpath = "";
        private string m_Selectedpath = "";

        public frmFolderSelect()
        {
            InitializeComponent();
        }

        //設定路徑
        public string Selectedpath
        {
            // Read-only: the path of the chosen node with the machine-name root removed.
            get { return m_Selectedpath; }
        }

        //預設路徑
        public string Defaultpath
        {
            get { return m_Defaultpath; }
            set { m_Defaultpath = value; }
        }

        /// <summary>
        /// The loading control is turned on and DoEvents is called so it is drawn before the slow
        /// drive and folder listing starts.
        /// </summary>
        private void frmFolderSelect_Shown(object sender, EventArgs e)
        {
            uLoadingMain1.EnableLoad = true;
            uLoadingMain1.Visible = true;
            uLoadingMain1.BringToFront();
            Application.DoEvents();
            var vEnv = new UniRemoteHost.uEnvironment();
            Text = vEnv.uMachineName;

            var vDrive = new UniRemoteHost.uDriveInfo();
            var oDrives = vDrive.uGetDrives();

            treeView1.Nodes.Clear();
            var oNode = new TreeNode();
            oNode.Text = vEnv.uMachineName; //主機
            oNode.Name = vEnv.uMachineName;
            oNode.ImageKey = "Computer.ico";
            oNode.SelectedImageKey = oNode.ImageKey;
            treeView1.Nodes.Add(oNode);
            oNode.Expand();

            // Each drive has its own try, so one drive that fails shows a message and the
            // remaining drives are still added.
            foreach (var oDrive in oDrives)
            {
                try
                {
                    var oDiskNode = new TreeNode();
                    oDiskNode.Text = oDrive.Name;
                    oDiskNode.Name = oDrive.Name;
                    oNode.Nodes.Add(oDiskNode);

                    switch (oDrive.DriveType)
                    {
                        case System.IO.DriveType.Fixed:
                            oDiskNode.ImageKey = "HardDisk.ico";
                            oDiskNode.SelectedImageKey = oDiskNode.ImageKey;
                            // Folders are read ahead only under fixed drives. Other drive nodes
                            // stay empty until BeforeExpand calls getSubDir.
                            getSubDir(oDiskNode);
                            break;
                        case System.IO.DriveType.CDRom:
                            oDiskNode.ImageKey = "CDDisk.ico";
                            oDiskNode.SelectedImageKey = oDiskNode.ImageKey;
                            break;
                        case System.IO.DriveType.Network:
                            oDiskNode.ImageKey = "NetWorkDisk.ico";
                            oDiskNode.SelectedImageKey = oDiskNode.ImageKey;
                            break;
                        case System.IO.DriveType.Removable:
                            oDiskNode.ImageKey = "SoftDisk.ico";
                            oDiskNode.SelectedImageKey = oDiskNode.ImageKey;
                            break;
                    }
                }
                catch (Exception vE)
                {
                    MessageBox.Show(vE.Message);
                }
            }

            // Starts the walk toward the default path at the machine root node.
            gotoDefaultDir(treeView1.Nodes[0]);

            uLoadingMain1.EnableLoad = false;
            uLoadingMain1.Visible = false;
            uLoadingMain1.SendToBack();
            Application.DoEvents();
            Cursor = Cursors.Default;
            Refresh();
        }

        //點選節點時才展開其子目錄
        private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            getSubDir(e.Node);
        }

        /// <summary>
        /// Loads two levels: the node's own subfolders, if it has none yet, and then the subfolders
        /// of each child that has none. This gives children an expand mark before they are opened.
        /// The Count == 0 checks stop nodes from being added twice when a node is expanded again.
        /// </summary>
        private void getSubDir(TreeNode oNode)
        {
            try
            {
                if (oNode.Nodes.Count == 0)
                {
                    var vEnv = new UniRemoteHost.uEnvironment();
                    string vPath;
                    // Removes the "machine\" root from FullPath. With machine "PC01", folder Data
                    // under drive "C:\" gives FullPath "PC01\C:\\Data", and Substring(5) leaves
                    // "C:\\Data". The doubled separator appears because the drive name already
                    // ends in a backslash.
                    vPath = oNode.FullPath.Substring(vEnv.uMachineName.Length + 1);

                    var vDrive = new UniRemoteHost.uDriveInfo();
                    var oDir = vDrive.uDirectoryInfo(vPath);
                    foreach (var objSubdir in oDir.GetDirectories())
                    {
                        var oSubNode = new TreeNode();
                        oSubNode.Text = objSubdir.Name;
                        oSubNode.Name = objSubdir.Name;
                        oSubNode.ImageKey = "FolderClosed.ico";
                        oSubNode.SelectedImageKey = "FolderClosed.ico";
                        oSubNode.Tag = "Folder";
                        oNode.Nodes.Add(oSubNode);
                        Application.DoEvents();
                    }
                }

                //再找下一層資料夾...
                foreach (TreeNode oFirstNode in oNode.Nodes)
                {
                    if (oFirstNode.Nodes.Count == 0)
                    {
                        var vEnv = new UniRemoteHost.uEnvironment();
                        string vPath;
                        vPath = oFirstNode.FullPath.Substring(vEnv.uMachineName.Length + 1);

                        var vDrive = new UniRemoteHost.uDriveInfo();
                        var oDir = vDrive.uDirectoryInfo(vPath);
                        // Errors while listing one child's folders are swallowed, so the other
                        // children are still filled.
                        try
                        {
                            foreach (var objSubdir in oDir.GetDirectories())
                            {
                                var oSubNode = new TreeNode();
                                oSubNode.Text = objSubdir.Name;
                                oSubNode.Name = objSubdir.Name;
                                oSubNode.ImageKey = "FolderClosed.ico";
                                oSubNode.SelectedImageKey = "FolderClosed.ico";
                                oSubNode.Tag = "Folder";
                                oFirstNode.Nodes.Add(oSubNode);
                                Application.DoEvents();
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception vE)
            {
                MessageBox.Show(vE.Message);
            }
        }

        //前往預設路徑
        private void gotoDefaultDir(TreeNode oNode)
        {
            // Walks down recursively. Any child whose cleaned-up path begins m_Defaultpath has its
            // folders loaded, is expanded, and is searched in turn. An exact match selects that
            // node and stops the loop at this level only; the calling levels go on through their
            // remaining siblings.
            try
            {
                var vEnv = new UniRemoteHost.uEnvironment();
                string vPath;
                foreach (TreeNode oLoopNode in oNode.Nodes)
                {
                    vPath = oLoopNode.FullPath.Substring(vEnv.uMachineName.Length + 1);
                    vPath = vPath.Replace(@"\\", @"\");
                    if (m_Defaultpath.IndexOf(vPath) == 0)
                    {
                        if (m_Defaultpath == vPath)
                        {
                            // Setting SelectedNode raises AfterSelect, which stores the raw path
                            // with doubled separators. The next line then replaces it with the
                            // cleaned-up path, so this order matters.
                            treeView1.SelectedNode = oLoopNode;
                            m_Selectedpath = vPath;
                            break;
                        }
                        getSubDir(oLoopNode);
                        oLoopNode.Expand();
                        gotoDefaultDir(oLoopNode);
                    }
                    Application.DoEvents();
                }
            }
            catch (Exception vE)
            {
                MessageBox.Show(vE.Message);
            }
        }

        //選擇資料夾樹狀圖:開啟資料夾,並判斷是否已讀取下層子目錄
        private void treeView1_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // Selecting the node that was just expanded raises AfterSelect, which updates the
            // stored path and the Select button.
            treeView1.SelectedNode = e.Node;
            NodeImg(e);
        }

        //選擇資料夾樹狀圖:關閉資料夾
        private void treeView1_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // Same as on expand: the collapsed node becomes the selection, so the path and the
            // button follow it.
            treeView1.SelectedNode = e.Node;
            NodeImg(e);
        }

        //選擇資料夾樹狀圖:選取
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            NodeImg(e);
            try
            {
                var vEnv = new UniRemoteHost.uEnvironment();
                // The path is kept in raw form and cleaned up only in btnSelect_Click. For the
                // root node the start index is past the end of the string, so Substring throws,
                // and the empty catch leaves both the path and the button unchanged.
                m_Selectedpath = e.Node.FullPath.Substring(vEnv.uMachineName.Length + 1);
                // Only folder nodes carry the "Folder" tag. Drive nodes have no tag, so selecting
                // a drive turns Select off.
                if (Convert.ToString(e.Node.Tag) == "Folder")
                {
                    btnSelect.Enabled = true;
                }
                else
                {
                    btnSelect.Enabled = false;
                }
            }
            catch
            {
            }
        }

        //判別目錄圖標,處理顯示屬性
        private void NodeImg(TreeViewEventArgs e)
        {
            // Only folder nodes change icon. An open icon needs the node to be expanded and to
            // have at least one child; an empty or collapsed folder shows the closed icon.
            var oImageString = "";
            if (Convert.ToString(e.Node.Tag) == "Folder")
            {
                if (e.Node.IsExpanded)
                {
                    if (e.Node.Nodes.Count == 0)
                    {
                        oImageString = "FolderClosed.ico";
                    }
                    else
                    {
                        oImageString = "FolderOpened.ico";
                    }
                }
                else
                {
                    oImageString = "FolderClosed.ico";
                }
                e.Node.ImageKey = oImageString;
                e.Node.SelectedImageKey = e.Node.ImageKey;
            }
        }

        //取消
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Resets the result to the default path, so a caller reading Selectedpath gets back
            // the value it passed in.
            m_Selectedpath = m_Defaultpath;
            Close();
        }

        //選擇
        private void btnSelect_Click(object sender, EventArgs e)
        {
            // Turns "C:\\Data" into "C:\Data" before closing.
            m_Selectedpath = m_Selectedpath.Replace(@"\\", @"\");
            Close();
        }
    }
}
