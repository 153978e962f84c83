/*
 * Checks the old password against the stored user before it compares the two new entries, and
 * saves only after both pass. Any failed check shows a message, focuses the field to retype and
 * keeps the dialog open. SetUserID must run after construction because it writes into the text box
 * that InitializeComponent creates. The read-only box only displays the ID; m_strUserID is what
 * the check actually loads.
 */
using System;
using System.Windows.Forms;
using TelvanorDB;

namespace SYBEVIO2._0
{
    /// <summary>
    /// Changes one user's password from the login screen: the old password, then the new one
    /// twice. The caller names the user with SetUserID before ShowDialog.
    /// </summary>
    public class frmChangePwd : UniBasic.frmBasic
    {
        private System.Windows.Forms.Label lblUserID;
        private System.Windows.Forms.Label lblOldPwd;
        private System.Windows.Forms.Label lblNewPwd;
        private System.Windows.Forms.Label lblConfirmPwd;
        private System.Windows.Forms.TextBox txtUserID;
        private System.Windows.Forms.TextBox txtOldPwd;
        private System.Windows.Forms.TextBox txtNewPwd;
        private System.Windows.Forms.TextBox txtConfirmPwd;
        private usrButton btnOK;
        private usrButton btnCancel;

        private string m_strUserID = "";

        public frmChangePwd()
        {
            InitializeComponent();
        }

        public void SetUserID(string UserID)
        {
            m_strUserID = UserID;
            txtUserID.Text = UserID;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Loaded fresh on every click, so each attempt checks against the stored record.
            User user = new User(m_strUserID);
            if (!user.CheckPassword(txtOldPwd.Text))
            {
                MessageBox.Show(UniMessage.ResourceManager.GetString("E016"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);	//Old password wrong.
                txtOldPwd.Focus();
                return;
            }
            if (txtNewPwd.Text != txtConfirmPwd.Text)
            {
                MessageBox.Show(UniMessage.ResourceManager.GetString("E018"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);	//The two new passwords differ.
                txtNewPwd.Focus();
                return;
            }
            // The new password is stored exactly as typed, without trimming, and Save writes it.
            user.Pwd = txtNewPwd.Text;
            user.Save();
            MessageBox.Show(UniMessage.ResourceManager.GetString("I014"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);	//Password changed.
            // The caller sees OK only after a successful save.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.lblUserID = new System.Windows.Forms.Label();
            this.lblOldPwd = new System.Windows.Forms.Label();
            this.lblNewPwd = new System.Windows.Forms.Label();
            this.lblConfirmPwd = new System.Windows.Forms.Label();
            this.txtUserID = new System.Windows.Forms.TextBox();
            this.txtOldPwd = new System.Windows.Forms.TextBox();
            this.txtNewPwd = new System.Windows.Forms.TextBox();
            this.txtConfirmPwd = new System.Windows.Forms.TextBox();
            this.btnOK = new usrButton();
            this.btnCancel = new usrButton();
            this.SuspendLayout();
            // 
            // lblUserID
            // 
            this.lblUserID.BackColor = System.Drawing.Color.Transparent;
            this.lblUserID.Location = new System.Drawing.Point(15, 18);
            this.lblUserID.Name = "lblUserID";
            this.lblUserID.Size = new System.Drawing.Size(130, 20);
            this.lblUserID.Text = "User ID";
            // 
            // txtUserID
            // 
            this.txtUserID.Location = new System.Drawing.Point(150, 15);
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.ReadOnly = true;
            this.txtUserID.Size = new System.Drawing.Size(170, 20);
            this.txtUserID.TabStop = false;
            // 
            // lblOldPwd
            // 
            this.lblOldPwd.BackColor = System.Drawing.Color.Transparent;
            this.lblOldPwd.Location = new System.Drawing.Point(15, 48);
            this.lblOldPwd.Name = "lblOldPwd";
            this.lblOldPwd.Size = new System.Drawing.Size(130, 20);
            this.lblOldPwd.Text = "Old Password";
            // 
            // txtOldPwd
            // 
            this.txtOldPwd.Location = new System.Drawing.Point(150, 45);
            this.txtOldPwd.Name = "txtOldPwd";
            this.txtOldPwd.PasswordChar = '*';
            this.txtOldPwd.Size = new System.Drawing.Size(170, 20);
            this.txtOldPwd.TabIndex = 0;
            // 
            // lblNewPwd
            // 
            this.lblNewPwd.BackColor = System.Drawing.Color.Transparent;
            this.lblNewPwd.Location = new System.Drawing.Point(15, 78);
            this.lblNewPwd.Name = "lblNewPwd";
            this.lblNewPwd.Size = new System.Drawing.Size(130, 20);
            this.lblNewPwd.Text = "New Password";
            // 
            // txtNewPwd
            // 
            this.txtNewPwd.Location = new System.Drawing.Point(150, 75);
            this.txtNewPwd.Name = "txtNewPwd";
            this.txtNewPwd.PasswordChar = '*';
            this.txtNewPwd.Size = new System.Drawing.Size(170, 20);
            this.txtNewPwd.TabIndex = 1;
            // 
            // lblConfirmPwd
            // 
            this.lblConfirmPwd.BackColor = System.Drawing.Color.Transparent;
            this.lblConfirmPwd.Location = new System.Drawing.Point(15, 108);
            this.lblConfirmPwd.Name = "lblConfirmPwd";
            this.lblConfirmPwd.Size = new System.Drawing.Size(130, 20);
            this.lblConfirmPwd.Text = "Confirm Password";
            // 
            // txtConfirmPwd
            // 
            this.txtConfirmPwd.Location = new System.Drawing.Point(150, 105);
            this.txtConfirmPwd.Name = "txtConfirmPwd";
            this.txtConfirmPwd.PasswordChar = '*';
            this.txtConfirmPwd.Size = new System.Drawing.Size(170, 20);
            this.txtConfirmPwd.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Image = global::SYBEVIO2._0.Properties.Resources.btnOK_active;
            this.btnOK.Location = new System.Drawing.Point(155, 142);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 28);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Image = global::SYBEVIO2._0.Properties.Resources.btnCancel_active;
            this.btnCancel.Location = new System.Drawing.Point(240, 142);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmChangePwd
            // 
            this.AcceptButton = this.btnOK;
            this.BackgroundImage = global::SYBEVIO2._0.Properties.Resources.BG_S;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(340, 185);
            this.Controls.Add(this.lblUserID);
            this.Controls.Add(this.txtUserID);
            this.Controls.Add(this.lblOldPwd);
            this.Controls.Add(this.txtOldPwd);
            this.Controls.Add(this.lblNewPwd);
            this.Controls.Add(this.txtNewPwd);
            this.Controls.Add(this.lblConfirmPwd);
            this.Controls.Add(this.txtConfirmPwd);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChangePwd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Change Password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
