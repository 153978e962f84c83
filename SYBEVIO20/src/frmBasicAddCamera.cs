/*
 * Builds a six-row form in code, fills the device-type list on Load, and prefills port, account
 * and password from the type chosen. Add checks the input, tests the login against the camera and
 * reads its MAC address. It then finds a target region node and adds the device through the tree
 * map. Afterwards the form clears only the name and IP and stays open for the next camera. The
 * tree map is the configuration window's tree when SetParent was given that window, or otherwise a
 * private tree built on the first Load, so SetParent must come before ShowDialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelvanorDB;
using UniBasic;
using UniXML;

namespace SYBEVIO2._0
{
    /// <summary>
    /// The add-camera wizard: device type, name, address, port, account and password. The login
    /// is checked and the MAC address read from the camera (WelviTra.Camera), then the camera is
    /// added to the region selected in the configuration tree (or the first region) through
    /// uniTree.Map.AddDevice, which also tells the control server. The callers rebuild their tree
    /// and live view afterwards.
    /// </summary>
    public class frmBasicAddCamera : frmBasic
    {
        /// <summary>
        /// Null until SetParent is called, which makes the wizard use its own tree.
        /// </summary>
        private Form oParent;
        /// <summary>
        /// Built at most once and kept across later loads of this instance.
        /// </summary>
        private uniTree.Map oOwnMap;
        private ComboBox cmbDeviceType;
        private TextBox txtName;
        private TextBox txtIP;
        private TextBox txtPort;
        private TextBox txtAccount;
        private TextBox txtPassword;
        private Label lblStatus;
        private usrButton btnOK;
        private usrButton btnCancel;

        public frmBasicAddCamera()
        {
            Name = "frmBasicAddCamera";
            Text = "Add Camera Wizard";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(400, 290);

            AddLabel("Device Type", 0);
            cmbDeviceType = new ComboBox();
            cmbDeviceType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDeviceType.SetBounds(130, 16, 250, 23);
            cmbDeviceType.SelectedIndexChanged += new EventHandler(cmbDeviceType_SelectedIndexChanged);
            Controls.Add(cmbDeviceType);
            txtName = AddText("Camera Name", 1);
            txtIP = AddText("IP Address", 2);
            txtPort = AddText("HTTP Port", 3);
            txtAccount = AddText("Account", 4);
            txtPassword = AddText("Password", 5);
            txtPassword.PasswordChar = '*';
            lblStatus = new Label();
            // The status label sits on a seventh row, at y = 16 + 6 * 32 = 208.
            lblStatus.SetBounds(16, 16 + 6 * 32, 370, 20);
            Controls.Add(lblStatus);
            btnOK = new usrButton();
            btnOK.Name = "btnOK";
            btnOK.Text = "Add";
            btnOK.SetBounds(194, 250, 90, 28);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel = new usrButton();
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Close";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(290, 250, 90, 28);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Load += new EventHandler(frmBasicAddCamera_Load);
        }

        /// <summary>
        /// Rows are 32 pixels apart, and each label sits 3 pixels below its box's top: row 2 puts
        /// the label at y 83 and the box at y 80.
        /// </summary>
        private void AddLabel(string Text, int Row)
        {
            Label lbl = new Label();
            lbl.Text = Text;
            lbl.SetBounds(16, 19 + Row * 32, 110, 20);
            Controls.Add(lbl);
        }

        /// <summary>
        /// The Text parameter hides the form's Text property inside this method; only the label
        /// receives it.
        /// </summary>
        private TextBox AddText(string Text, int Row)
        {
            AddLabel(Text, Row);
            TextBox txt = new TextBox();
            txt.SetBounds(130, 16 + Row * 32, 250, 23);
            Controls.Add(txt);
            return txt;
        }

        /// <summary>
        /// frmMain or frmNewConfiguration; with the configuration window the camera goes to the
        /// region selected in its tree.
        /// </summary>
        public void SetParent(Form frm)
        {
            oParent = frm;
        }

        private void frmBasicAddCamera_Load(object sender, EventArgs e)
        {
            // Clearing first keeps a repeated Load from listing each type twice.
            cmbDeviceType.Items.Clear();
            DeviceTypeList oList = new DeviceTypeList();
            // Only types with a non-blank DeviceMaker are offered.
            oList.Filter = "DeviceMaker <> ''";
            oList.Execute();
            for (int i = 0; i < oList.Count; i++)
            {
                cmbDeviceType.Items.Add(new TypeItem(oList.Item(i)));
            }
            if (cmbDeviceType.Items.Count > 0)
            {
                // Selecting index 0 raises SelectedIndexChanged, which fills port, account and
                // password for the first type. With no types nothing is selected, and Add reports
                // missing input.
                cmbDeviceType.SelectedIndex = 0;
            }
            txtName.Text = "";
            txtIP.Text = "";
            lblStatus.Text = "";
            // Without the configuration window the wizard reads the regions into a tree of its own.
            if (!(oParent is frmNewConfiguration) && oOwnMap == null)
            {
                oOwnMap = new uniTree.Map();
                oOwnMap.IsLocal = Common.Local;
                oOwnMap.LogonServer = Common.Server;
                oOwnMap.ShowMenu = false;
                oOwnMap.ShowVideo = false;
                oOwnMap.GenRegionTree(false);
            }
        }

        private void cmbDeviceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            DeviceType oType = ((TypeItem)cmbDeviceType.SelectedItem).Type;
            txtPort.Text = oType.NetworkPort.ToString();
            uXML oXML = new uXML();
            // When DetailXML does not load, the account and password of the type chosen before
            // stay in the boxes.
            if (oXML.LoadXML(oType.DetailXML))
            {
                // Both defaults are read under the first child of the parsed document.
                txtAccount.Text = oXML.ChildNodes.Item(0).ChildNodes.Item("User/DefaultAccount").Text;
                txtPassword.Text = oXML.ChildNodes.Item(0).ChildNodes.Item("User/DefaultPwd").Text;
            }
        }

        /// <summary>
        /// Read again on every use, so it always returns the configuration window's current tree.
        /// </summary>
        private uniTree.Map TreeMap
        {
            get
            {
                if (oParent is frmNewConfiguration)
                {
                    return ((frmNewConfiguration)oParent).GetTreeMap();
                }
                return oOwnMap;
            }
        }

        /// <summary>
        /// Walks up from the selection to the nearest region ancestor, so selecting a camera inside
        /// a region yields that region. Without such an ancestor, it searches each root in turn
        /// with FindNode and returns null when no root yields a region.
        /// </summary>
        private TreeNode RegionNode(uniTree.Map oMap)
        {
            TreeNode oNode = oMap.SelectedNode;
            while (oNode != null && oNode.ImageKey != "Region")
            {
                oNode = oNode.Parent;
            }
            if (oNode != null)
            {
                return oNode;
            }
            for (int i = 0; i < oMap.Nodes.Count; i++)
            {
                oNode = oMap.FindNode(oMap.Nodes[i], "Region", 1);
                if (oNode != null)
                {
                    return oNode;
                }
            }
            return null;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int nPort;
            System.Net.IPAddress oIP;
            // Name and account must be non-blank; the password may be empty.
            if (cmbDeviceType.SelectedItem == null || txtName.Text.Trim() == "" || txtAccount.Text.Trim() == "")
            {
                MessageBox.Show(UniMessage.ResourceManager.GetString("E014"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The port must lie between 1 and 65535, so "0" or "70000" is rejected before any
            // network call.
            if (!System.Net.IPAddress.TryParse(txtIP.Text.Trim(), out oIP) || !int.TryParse(txtPort.Text.Trim(), out nPort) || nPort <= 0 || nPort > 65535)
            {
                MessageBox.Show(UniMessage.ResourceManager.GetString("E013"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DeviceType oType = ((TypeItem)cmbDeviceType.SelectedItem).Type;
            string strIP = txtIP.Text.Trim();

            // The finally block restores the cursor on every return inside the try, including the
            // failure messages.
            Cursor = Cursors.WaitCursor;
            try
            {
                WelviTra.Camera oCamera = new WelviTra.Camera();
                uXML oResult = new uXML();
                oResult.LoadXML(oCamera.ChkIDPwd(oType.DeviceModel, strIP, nPort.ToString(), txtAccount.Text, txtPassword.Text));
                uNode oRoot = oResult.ChildNodes.Item(0);
                // The login counts as good only when the root holds a Result child whose text is
                // exactly "OK".
                if (oRoot.ChildNodes.Item("Result") == null || oRoot.ChildNodes.Item("Result").Text != "OK")
                {
                    lblStatus.Text = "";
                    MessageBox.Show(UniMessage.ResourceManager.GetString("E006"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                oResult.LoadXML(oCamera.GetCamMacAddress(strIP, nPort.ToString(), txtAccount.Text, txtPassword.Text, oType.DeviceKey));
                uNode oMac = oResult.ChildNodes.Item(0).ChildNodes.Item("MacAddr");
                // A missing MAC node, or one reading "Error", becomes an empty string, and the
                // camera is still added.
                string strMac = (oMac == null || oMac.Text == "Error") ? "" : oMac.Text;

                uniTree.Map oMap = TreeMap;
                TreeNode oRegionNode = RegionNode(oMap);
                // AddDevice receives whatever RegionNode returned, which may be null; a result of
                // zero or less is treated as failure.
                int nDeviceOID = oMap.AddDevice(oRegionNode, oType.DeviceMaker, oType.DeviceModel, strIP, txtName.Text.Trim(), strMac, txtAccount.Text, txtPassword.Text, nPort.ToString());
                if (nDeviceOID <= 0)
                {
                    MessageBox.Show(UniMessage.ResourceManager.GetString("E013"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                lblStatus.Text = txtName.Text.Trim() + " (" + strMac + ")";
                MessageBox.Show(UniMessage.ResourceManager.GetString("I018"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Type, port, account and password are kept, so further cameras of the same kind
                // need only a name and an IP.
                txtName.Text = "";
                txtIP.Text = "";
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Wraps a device type so the combo box shows "maker model" through ToString and hands back
        /// the type on selection.
        /// </summary>
        private class TypeItem
        {
            public DeviceType Type;
            public TypeItem(DeviceType Type)
            {
                this.Type = Type;
            }
            public override string ToString()
            {
                return Type.DeviceMaker + " " + Type.DeviceModel;
            }
        }
    }
}
