/*
 * Builds its controls in code in the constructor and does all of its work in the OK handler. The
 * handler checks the name and the file and copies the image into a RegionMap folder one level
 * above the startup folder. It then stores the bare file name on the region and saves it. In Add
 * mode it also fills in the parent, order and node key, and hangs a new node in the tree. In any
 * other mode only the database record changes and the tree is left as it is.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using UniBasic;

namespace SYBEVIO2._0
{
    /// <summary>
    /// "Add": a new sub-region of the region selected in the tree, with its name and map image.
    /// "Modify": a new map image for the given region. The image is copied to the RegionMap
    /// folder beside the program, where UniMap.Control reads maps by the region's MapURL.
    /// </summary>
    public class frmAddMap : frmBasic
    {
        private TelvanorDB.Region oRegion;
        private uniTree.Map uniMap;
        /// <summary>
        /// Any value other than "Add" behaves as Modify: the name box is disabled, and no parent or
        /// tree node is set.
        /// </summary>
        private string m_strMode;
        private TextBox txtName;
        private TextBox txtMapFile;
        private Button btnBrowse;
        private usrButton btnOK;
        private usrButton btnCancel;

        public frmAddMap(TelvanorDB.Region oRegion, uniTree.Map uniMap, string Mode)
        {
            this.oRegion = oRegion;
            this.uniMap = uniMap;
            m_strMode = Mode;
            Name = "frmAddMap";
            Text = Mode == "Add" ? "Add Map" : "Change Map";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(420, 120);

            Label lblName = new Label();
            lblName.Text = "Map Name";
            lblName.SetBounds(12, 15, 90, 20);
            txtName = new TextBox();
            txtName.SetBounds(104, 12, 300, 23);
            // A region whose OID is 0 starts with an empty name; any other region shows its stored
            // Location, which Modify then submits unchanged.
            txtName.Text = oRegion.OID == 0 ? "" : oRegion.Location;
            txtName.Enabled = Mode == "Add";
            Label lblFile = new Label();
            lblFile.Text = "Map Image";
            lblFile.SetBounds(12, 47, 90, 20);
            txtMapFile = new TextBox();
            txtMapFile.SetBounds(104, 44, 256, 23);
            btnBrowse = new Button();
            btnBrowse.Text = "...";
            btnBrowse.SetBounds(364, 43, 40, 25);
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            btnOK = new usrButton();
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.SetBounds(216, 82, 90, 28);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel = new usrButton();
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(314, 82, 90, 28);
            Controls.AddRange(new Control[] { lblName, txtName, lblFile, txtMapFile, btnBrowse, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Images (*.jpg;*.bmp;*.gif;*.png)|*.jpg;*.bmp;*.gif;*.png";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtMapFile.Text = dlg.FileName;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Both modes need a non-blank name and an existing file. In Modify the disabled box
            // still holds the region's Location, so this passes unless that Location is blank.
            if (txtName.Text.Trim() == "" || !File.Exists(txtMapFile.Text))
            {
                MessageBox.Show(UniMessage.ResourceManager.GetString("E014"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string strFileName = Path.GetFileName(txtMapFile.Text);
            // Resolves one level above Application.StartupPath: a startup folder of C:\App\bin
            // gives C:\App\RegionMap.
            string strMapFolder = Path.Combine(Application.StartupPath, Path.Combine("..", "RegionMap"));
            try
            {
                // CreateDirectory does nothing when the folder already exists. The copy overwrites
                // a file of the same name, so two images with one file name end up sharing a
                // single stored map.
                Directory.CreateDirectory(strMapFolder);
                File.Copy(txtMapFile.Text, Path.Combine(strMapFolder, strFileName), true);
            }
            catch (Exception es)
            {
                // On a failed copy the dialog stays open and the region's fields are still
                // untouched.
                MessageBox.Show(UniMessage.ResourceManager.GetString("E013") + "\r\n" + es.Message, Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Only the file name, not the source path, goes into both fields.
            oRegion.MapURL = strFileName;
            oRegion.MapName = strFileName;

            TreeNode oParentNode = null;
            if (m_strMode == "Add")
            {
                // The new region goes under the region selected in the tree, or under the first one.
                oParentNode = uniMap.SelectedNode;
                // A selection that is not a region node is ignored. The fallback takes the first
                // child of the node keyed "Map", or the tree's first root when that key is absent;
                // either collection must hold at least one node.
                if (oParentNode == null || oParentNode.ImageKey != "Region")
                {
                    TreeNode oMap = uniMap.Nodes["Map"];
                    oParentNode = oMap != null ? oMap.Nodes[0] : uniMap.Nodes[0];
                }
                // The node's Tag holds the region OID, which is reloaded here to get the parent's
                // OID and NodeKey.
                TelvanorDB.Region oParent = new TelvanorDB.Region((int)oParentNode.Tag);
                oRegion.ParentOID = oParent.OID;
                oRegion.Location = txtName.Text.Trim();
                // Places the new region after the parent's existing children: a parent with 3
                // child nodes gives SeqNo 4.
                oRegion.SeqNo = oParentNode.Nodes.Count + 1;
                // Appends a timestamp to the second, in the form yyMMddHHmmss, to the parent's
                // key; a parent key R1 becomes R1- followed by twelve digits. Two regions added
                // under one parent within the same second get the same key.
                oRegion.NodeKey = oParent.NodeKey + "-" + DateTime.Now.ToString("yyMMddHHmmss");
                oRegion.ImagePercent = 100;
            }
            // Save runs in both modes; the new node's Tag below reads oRegion.OID after this call.
            oRegion.Save();

            // oParentNode is set only in Add mode, so Modify adds no node.
            if (oParentNode != null)
            {
                TreeNode oNode = new TreeNode(oRegion.Location);
                // Name, Tag and ImageKey follow the same layout the code above reads: Tag is
                // parsed as the OID, and "Region" lets this node later be picked as a parent.
                oNode.Name = oRegion.NodeKey;
                oNode.Tag = oRegion.OID;
                oNode.ImageKey = "Region";
                oNode.SelectedImageKey = "Region";
                oParentNode.Nodes.Add(oNode);
                oParentNode.Expand();
            }
            // Setting DialogResult closes the modal dialog; the earlier returns leave it open for
            // another try.
            DialogResult = DialogResult.OK;
        }
    }
}
