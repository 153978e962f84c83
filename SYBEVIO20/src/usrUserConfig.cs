/*
 * Loads a User by OID into text boxes and check boxes, fills the group list from every group, and
 * locks the ID and group for the user whose ID is "Admin". Every edit marks the page as changed
 * and reports it to the parent window through GetIsChanged, and a successful OK clears that flag
 * again. OK checks the required fields, the matching passwords and that a changed ID is free. It
 * then saves the user, replaces the group membership when another group was chosen, and renames
 * the selected tree node if that node stands for this user. Without SetParent, change reports are
 * skipped.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelvanorDB;
using UniBasic;

namespace SYBEVIO2._0
{
    /// <summary>
    /// The user page of the expert configuration: the user's row of the user table, a new
    /// password (typed twice) and the group. Tag holds the help text shown for ordinary users;
    /// HelpString the one for the administrator, whose ID and group stay fixed.
    /// </summary>
    public class usrUserConfig : usrBasic
    {
        private User oUser;
        private uniTree.Map uniMap;
        private frmNewConfiguration oNewConfiguration;
        /// <summary>
        /// Set by any edit and cleared after ReadData and after a successful save.
        /// </summary>
        private bool isChanged;
        private string helpString = "The administrator's account: name, password and contact details can be changed; the ID and the group stay.";

        private TextBox txtUserID;
        private TextBox txtFullName;
        private TextBox txtDescription;
        private TextBox txtPwd;
        private TextBox txtConfirmPwd;
        private TextBox txtEmail;
        private TextBox txtTelNo;
        private TextBox txtDepartment;
        private ComboBox cmbGroup;
        private CheckBox chkNeedChangePwd;
        private CheckBox chkCanChangePwd;
        private usrButton btnOK;

        public usrUserConfig(int UserOID, uniTree.Map uniMap)
        {
            this.uniMap = uniMap;
            Name = "usrUserConfig";
            Size = new Size(520, 400);
            Tag = "Edit the user's details, password and group, then click OK.";

            txtUserID = AddText("User ID", 0);
            txtFullName = AddText("Full Name", 1);
            txtDescription = AddText("Description", 2);
            txtPwd = AddText("Password", 3);
            txtPwd.PasswordChar = '*';
            txtConfirmPwd = AddText("Confirm Password", 4);
            txtConfirmPwd.PasswordChar = '*';
            txtEmail = AddText("E-mail", 5);
            txtTelNo = AddText("Tel No", 6);
            txtDepartment = AddText("Department", 7);
            AddLabel("Group", 8);
            cmbGroup = new ComboBox();
            cmbGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            // Rows are 30 pixels apart starting at 20, so the group list on row 8 sits at 260.
            cmbGroup.SetBounds(150, 20 + 8 * 30, 240, 23);
            // Changing the group counts as an edit, just like typing in a text box.
            cmbGroup.SelectedIndexChanged += new EventHandler(Field_Changed);
            Controls.Add(cmbGroup);
            chkNeedChangePwd = new CheckBox();
            chkNeedChangePwd.Text = "Must change password at next login";
            chkNeedChangePwd.SetBounds(150, 20 + 9 * 30, 300, 23);
            chkCanChangePwd = new CheckBox();
            chkCanChangePwd.Text = "Can change password";
            chkCanChangePwd.SetBounds(150, 20 + 10 * 30, 300, 23);
            Controls.Add(chkNeedChangePwd);
            Controls.Add(chkCanChangePwd);
            btnOK = new usrButton();
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.SetBounds(300, 20 + 11 * 30 + 8, 90, 28);
            btnOK.Click += new EventHandler(btnOK_Click);
            Controls.Add(btnOK);

            // The groups are listed before ReadData runs, because ReadData selects the user's
            // group by its ID string.
            GroupList oGroups = new GroupList();
            oGroups.Execute();
            for (int i = 0; i < oGroups.Count; i++)
            {
                cmbGroup.Items.Add(oGroups.Item(i).StrGroupID);
            }
            ReadData(UserOID);
        }

        private void AddLabel(string Text, int Row)
        {
            Label lbl = new Label();
            lbl.Text = Text;
            lbl.SetBounds(16, 23 + Row * 30, 130, 20);
            Controls.Add(lbl);
        }

        private TextBox AddText(string Text, int Row)
        {
            AddLabel(Text, Row);
            TextBox txt = new TextBox();
            txt.SetBounds(150, 20 + Row * 30, 240, 23);
            // ReadData's own assignments fire this handler too. That is why ReadData resets
            // isChanged at its end.
            txt.TextChanged += new EventHandler(Field_Changed);
            Controls.Add(txt);
            return txt;
        }

        public string HelpString
        {
            get { return helpString; }
        }

        public void SetParent(frmNewConfiguration frm)
        {
            oNewConfiguration = frm;
        }

        private void ReadData(int UserOID)
        {
            oUser = new User(UserOID);
            txtUserID.Text = oUser.UserID;
            txtFullName.Text = oUser.FullName;
            txtDescription.Text = oUser.Description;
            txtEmail.Text = oUser.Email;
            txtTelNo.Text = oUser.TelNo;
            txtDepartment.Text = oUser.StrDepartment;
            // Only "Y" checks a box. Any other stored value leaves it unchecked.
            chkNeedChangePwd.Checked = oUser.NeedChangePwd == "Y";
            chkCanChangePwd.Checked = oUser.CanChangePwd == "Y";
            UserGroups oGroups = new UserGroups(oUser);
            // Only the user's first group is shown. A user with no group leaves the list without a
            // selection.
            if (oGroups.Count > 0)
            {
                cmbGroup.SelectedItem = oGroups.Item(0).StrGroupID;
            }
            // The match is exact, so only the ID "Admin" locks the ID and group fields.
            bool bAdmin = oUser.UserID == "Admin";
            txtUserID.Enabled = !bAdmin;
            cmbGroup.Enabled = !bAdmin;
            isChanged = false;
        }

        private void Field_Changed(object sender, EventArgs e)
        {
            isChanged = true;
            // In the constructor SetParent has not run yet, so the edits made by ReadData report
            // nothing.
            if (oNewConfiguration != null)
            {
                oNewConfiguration.GetIsChanged(isChanged);
            }
        }

        /// <summary>
        /// Passing null for e saves without the success message.
        /// </summary>
        public void btnOK_Click(object sender, EventArgs e)
        {
            if (txtUserID.Text.Trim() == "" || txtFullName.Text.Trim() == "")
            {
                MessageBox.Show(UniMessage.ResourceManager.GetString("E014"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The passwords are compared untrimmed. Two empty boxes pass and keep the stored
            // password, as the check below shows.
            if (txtPwd.Text != txtConfirmPwd.Text)
            {
                MessageBox.Show(UniMessage.ResourceManager.GetString("E018"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The ID is checked only when it differs from the loaded one. A User loaded by that ID
            // with a nonzero IntOID means the ID is taken, and E015 is shown.
            if (txtUserID.Text.Trim() != oUser.UserID && new User(txtUserID.Text.Trim()).IntOID != 0)
            {
                MessageBox.Show(UniMessage.ResourceManager.GetString("E015"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            oUser.UserID = txtUserID.Text.Trim();
            oUser.FullName = txtFullName.Text.Trim();
            oUser.Description = txtDescription.Text;
            oUser.Email = txtEmail.Text;
            oUser.TelNo = txtTelNo.Text;
            oUser.StrDepartment = txtDepartment.Text;
            oUser.NeedChangePwd = chkNeedChangePwd.Checked ? "Y" : "N";
            oUser.CanChangePwd = chkCanChangePwd.Checked ? "Y" : "N";
            if (txtPwd.Text != "")
            {
                oUser.Pwd = txtPwd.Text;
            }
            oUser.Save();

            // Membership is read again after the save. It is replaced only when the chosen group
            // is not already among the user's groups, and the result is exactly one group.
            UserGroups oGroups = new UserGroups(oUser);
            if (cmbGroup.SelectedItem != null && oGroups.Item(cmbGroup.SelectedItem.ToString()) == null)
            {
                oGroups.RemoveAll();
                oGroups.AppendChild(cmbGroup.SelectedItem.ToString());
            }
            // Clearing the password boxes fires Field_Changed. The flag is therefore reset only
            // afterwards, at the end of the method.
            txtPwd.Text = "";
            txtConfirmPwd.Text = "";
            // Tree nodes carry the user's OID as an int in their Tag. Only a node for this user is
            // renamed.
            if (uniMap.SelectedNode != null && uniMap.SelectedNode.Tag != null && (int)uniMap.SelectedNode.Tag == oUser.IntOID)
            {
                uniMap.SelectedNode.Text = oUser.FullName;
            }
            if (e != null)
            {
                MessageBox.Show(UniMessage.ResourceManager.GetString("I018"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            isChanged = false;
            if (oNewConfiguration != null)
            {
                oNewConfiguration.GetIsChanged(isChanged);
            }
        }
    }
}
