/*
 * A settings panel for outgoing mail loads a stored "Email" configuration string into text boxes,
 * lets the user edit the server, credentials, sender and subject text, and saves the result back
 * as a tagged string. ReadData splits the stored string with GetEmailValue, and View2Model
 * rebuilds it in the same tag layout, saves it and passes it to the parent configuration form.
 * Edits to the five settings boxes set isChanged and report it to the parent given through
 * SetParent, and saving clears the flag. A separate test box sends a trial message over SMTP using
 * the values currently typed, without saving them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using UniBasic;
using System.Drawing.Drawing2D;
using TelvanorDB;
using System.Text.RegularExpressions;
using System.Net.Mail;
using System.Net;


namespace SYBEVIO2._0
{
    public class usrEmail : usrBasic
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.GroupBox grpControl;
        private System.Windows.Forms.GroupBox grpTest;
        private System.Windows.Forms.Label lblSendTo;
        private System.Windows.Forms.TextBox txtMail;
        private usrButton btnTest;
        private usrButton btnOK;
        private System.Windows.Forms.GroupBox grpSMTP;
        private System.Windows.Forms.Label lblServerIP;
        private System.Windows.Forms.TextBox txtServerIP;
        private System.Windows.Forms.Label lblUserID;
        private System.Windows.Forms.TextBox txtMessage;
        private System.Windows.Forms.TextBox txtUserID;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtSenderAddr;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblSenderAddr;
        /// <summary>
        /// Rebuilt from the "Email" key on every read and save, so it carries no state between
        /// calls.
        /// </summary>
        private SystemConfig m_oSystemConfig;
        /// <summary>
        /// Parent form given through SetParent, which receives the change flag and the saved
        /// configuration string; it stays null until SetParent is called.
        /// </summary>
        private frmNewConfiguration oNewConfiguration;
        /// <summary>
        /// True after any edit to a settings box since the last load or save; the recipient box
        /// txtMail does not affect it.
        /// </summary>
        private bool isChanged;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree: grpSMTP holds the settings boxes, grpTest holds the recipient
        /// box and test button, and grpControl wraps both with the OK button. Layout and text come
        /// from the resources, and the settings boxes' TextChanged events are wired to change
        /// tracking.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(usrEmail));
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.grpControl = new System.Windows.Forms.GroupBox();
            this.grpSMTP = new System.Windows.Forms.GroupBox();
            this.lblServerIP = new System.Windows.Forms.Label();
            this.txtServerIP = new System.Windows.Forms.TextBox();
            this.lblUserID = new System.Windows.Forms.Label();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.txtUserID = new System.Windows.Forms.TextBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtSenderAddr = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblSenderAddr = new System.Windows.Forms.Label();
            this.grpTest = new System.Windows.Forms.GroupBox();
            this.lblSendTo = new System.Windows.Forms.Label();
            this.txtMail = new System.Windows.Forms.TextBox();
            this.btnTest = new usrButton();
            this.btnOK = new usrButton();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.grpControl.SuspendLayout();
            this.grpSMTP.SuspendLayout();
            this.grpTest.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // grpControl
            // 
            this.grpControl.BackColor = System.Drawing.Color.Transparent;
            this.grpControl.Controls.Add(this.grpSMTP);
            this.grpControl.Controls.Add(this.grpTest);
            this.grpControl.Controls.Add(this.btnOK);
            resources.ApplyResources(this.grpControl, "grpControl");
            this.grpControl.Name = "grpControl";
            this.helpProvider.SetShowHelp(this.grpControl, ((bool)(resources.GetObject("grpControl.ShowHelp"))));
            this.grpControl.TabStop = false;
            // 
            // grpSMTP
            // 
            this.grpSMTP.Controls.Add(this.lblServerIP);
            this.grpSMTP.Controls.Add(this.txtServerIP);
            this.grpSMTP.Controls.Add(this.lblUserID);
            this.grpSMTP.Controls.Add(this.txtMessage);
            this.grpSMTP.Controls.Add(this.txtUserID);
            this.grpSMTP.Controls.Add(this.lblMessage);
            this.grpSMTP.Controls.Add(this.txtPassword);
            this.grpSMTP.Controls.Add(this.txtSenderAddr);
            this.grpSMTP.Controls.Add(this.lblPassword);
            this.grpSMTP.Controls.Add(this.lblSenderAddr);
            resources.ApplyResources(this.grpSMTP, "grpSMTP");
            this.grpSMTP.Name = "grpSMTP";
            this.helpProvider.SetShowHelp(this.grpSMTP, ((bool)(resources.GetObject("grpSMTP.ShowHelp"))));
            this.grpSMTP.TabStop = false;
            // 
            // lblServerIP
            // 
            resources.ApplyResources(this.lblServerIP, "lblServerIP");
            this.lblServerIP.BackColor = System.Drawing.Color.Transparent;
            this.helpProvider.SetHelpString(this.lblServerIP, resources.GetString("lblServerIP.HelpString"));
            this.lblServerIP.Name = "lblServerIP";
            this.helpProvider.SetShowHelp(this.lblServerIP, ((bool)(resources.GetObject("lblServerIP.ShowHelp"))));
            // 
            // txtServerIP
            // 
            resources.ApplyResources(this.txtServerIP, "txtServerIP");
            this.txtServerIP.Name = "txtServerIP";
            this.helpProvider.SetShowHelp(this.txtServerIP, ((bool)(resources.GetObject("txtServerIP.ShowHelp"))));
            this.txtServerIP.TextChanged += new System.EventHandler(this.txtServerIP_TextChanged);
            // 
            // lblUserID
            // 
            resources.ApplyResources(this.lblUserID, "lblUserID");
            this.lblUserID.BackColor = System.Drawing.Color.Transparent;
            this.lblUserID.Name = "lblUserID";
            this.helpProvider.SetShowHelp(this.lblUserID, ((bool)(resources.GetObject("lblUserID.ShowHelp"))));
            // 
            // txtMessage
            // 
            resources.ApplyResources(this.txtMessage, "txtMessage");
            this.txtMessage.Name = "txtMessage";
            this.helpProvider.SetShowHelp(this.txtMessage, ((bool)(resources.GetObject("txtMessage.ShowHelp"))));
            this.txtMessage.TextChanged += new System.EventHandler(this.txtMessage_TextChanged);
            // 
            // txtUserID
            // 
            resources.ApplyResources(this.txtUserID, "txtUserID");
            this.txtUserID.Name = "txtUserID";
            this.helpProvider.SetShowHelp(this.txtUserID, ((bool)(resources.GetObject("txtUserID.ShowHelp"))));
            this.txtUserID.TextChanged += new System.EventHandler(this.txtUserID_TextChanged);
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Name = "lblMessage";
            this.helpProvider.SetShowHelp(this.lblMessage, ((bool)(resources.GetObject("lblMessage.ShowHelp"))));
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.helpProvider.SetShowHelp(this.txtPassword, ((bool)(resources.GetObject("txtPassword.ShowHelp"))));
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            // 
            // txtSenderAddr
            // 
            resources.ApplyResources(this.txtSenderAddr, "txtSenderAddr");
            this.txtSenderAddr.Name = "txtSenderAddr";
            this.helpProvider.SetShowHelp(this.txtSenderAddr, ((bool)(resources.GetObject("txtSenderAddr.ShowHelp"))));
            this.txtSenderAddr.TextChanged += new System.EventHandler(this.txtSenderAddr_TextChanged);
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblPassword.Name = "lblPassword";
            this.helpProvider.SetShowHelp(this.lblPassword, ((bool)(resources.GetObject("lblPassword.ShowHelp"))));
            // 
            // lblSenderAddr
            // 
            resources.ApplyResources(this.lblSenderAddr, "lblSenderAddr");
            this.lblSenderAddr.BackColor = System.Drawing.Color.Transparent;
            this.lblSenderAddr.Name = "lblSenderAddr";
            this.helpProvider.SetShowHelp(this.lblSenderAddr, ((bool)(resources.GetObject("lblSenderAddr.ShowHelp"))));
            // 
            // grpTest
            // 
            this.grpTest.Controls.Add(this.lblSendTo);
            this.grpTest.Controls.Add(this.txtMail);
            this.grpTest.Controls.Add(this.btnTest);
            resources.ApplyResources(this.grpTest, "grpTest");
            this.grpTest.Name = "grpTest";
            this.helpProvider.SetShowHelp(this.grpTest, ((bool)(resources.GetObject("grpTest.ShowHelp"))));
            this.grpTest.TabStop = false;
            // 
            // lblSendTo
            // 
            resources.ApplyResources(this.lblSendTo, "lblSendTo");
            this.lblSendTo.BackColor = System.Drawing.Color.Transparent;
            this.lblSendTo.Name = "lblSendTo";
            this.helpProvider.SetShowHelp(this.lblSendTo, ((bool)(resources.GetObject("lblSendTo.ShowHelp"))));
            // 
            // txtMail
            // 
            resources.ApplyResources(this.txtMail, "txtMail");
            this.txtMail.Name = "txtMail";
            this.helpProvider.SetShowHelp(this.txtMail, ((bool)(resources.GetObject("txtMail.ShowHelp"))));
            this.txtMail.TextChanged += new System.EventHandler(this.txtMail_TextChanged);
            // 
            // btnTest
            // 
            this.btnTest.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnTest, "btnTest");
            this.btnTest.FlatAppearance.BorderSize = 0;
            this.btnTest.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnTest.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnTest.Name = "btnTest";
            this.helpProvider.SetShowHelp(this.btnTest, ((bool)(resources.GetObject("btnTest.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnTest, resources.GetString("btnTest.ToolTip"));
            this.btnTest.UseVisualStyleBackColor = false;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOK.Name = "btnOK";
            this.helpProvider.SetShowHelp(this.btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnOK, resources.GetString("btnOK.ToolTip"));
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // usrEmail
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = SYBEVIO2._0.Properties.Resources.usrEmail;
            this.Controls.Add(this.grpControl);
            resources.ApplyResources(this, "$this");
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "usrEmail";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.usrEmail_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.grpControl.ResumeLayout(false);
            this.grpSMTP.ResumeLayout(false);
            this.grpSMTP.PerformLayout();
            this.grpTest.ResumeLayout(false);
            this.grpTest.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Help text for the whole panel, read from the help provider once during construction.
        /// </summary>
        public string HelpString
        {
            get {return helpString; }
            
        }

        private string helpString = "";
        public usrEmail()
        {
            // InitializeComponent must run first, because ReadData writes into the text boxes it
            // creates.
            InitializeComponent();
            ReadData();

            helpString = helpProvider.GetHelpString(this);
            // Filling the boxes in ReadData fires their TextChanged handlers and sets the flag, so
            // it is cleared here to mark freshly loaded data as unchanged.
            isChanged=false;
            if (oNewConfiguration != null)
            {
                oNewConfiguration.GetIsChanged(isChanged);
            }
        }

        public void SetParent(frmNewConfiguration frm)
        {
            this.oNewConfiguration = frm;
        }

        /// <summary>
        /// Read text from view and write to the model
        /// </summary>
        private void View2Model()
        {
            m_oSystemConfig = new SystemConfig("Email");
            // An empty sender is allowed, but a non-empty invalid one stops the save here after
            // ValidateEmail has shown its error, so nothing is written.
            if (txtSenderAddr.Text != "" && !ValidateEmail(txtSenderAddr.Text))
            {
                return;
            }

            // Field text is inserted as is, in the tag layout that GetEmailValue reads, and
            // GetEmailValue stops at the first closing tag of each field.
            m_oSystemConfig.Value = "<UniMSG><ServerIP>"+ txtServerIP.Text +
                "</ServerIP><UserID>"+txtUserID.Text+"</UserID><PWS>"+txtPassword.Text+
                "</PWS><EmailAddr>"+txtSenderAddr.Text+"</EmailAddr><Message>"+txtMessage.Text+"</Message></UniMSG> ";
            m_oSystemConfig.Save();
            // The parent receives the same string that was just saved.
            oNewConfiguration.SubmitMessage(uniTree.Map.Dispatch_Notification.MailServerConfig, m_oSystemConfig.Value);
            System.Windows.Forms.MessageBox.Show(UniMessage.ResourceManager.GetString("I001"), SYBEVIO2._0.Common.strTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Verify the validity of email address
        /// </summary>
        /// <param name="strAddress"></param>
        /// <returns></returns>
        private bool ValidateEmail(string strAddress)
        {
            Regex regex = new Regex(@"\w+((-\w+)|(\.\w+))*\@\w+((\.|-)\w+)*\.\w");
            Match m = regex.Match(strAddress);
            if (!m.Success)
            {
                System.Windows.Forms.MessageBox.Show(UniMessage.ResourceManager.GetString("E012"), SYBEVIO2._0.Common.strTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Empties the settings boxes, and each change fires its TextChanged handler, which sets
        /// isChanged.
        /// </summary>
        private void ClearView()
        {
            txtServerIP.Text = "";
            txtPassword.Text = "";
            txtSenderAddr.Text = "";
            txtServerIP.Text = "";
            txtUserID.Text = "";
            txtMessage.Text = "";
        }

        /// <summary>
        /// Sends a trial message with the values currently in the boxes, whether saved or not; the
        /// recipient must pass ValidateEmail and the sender must be non-empty.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            if (!ValidateEmail(txtMail.Text))
            {
                txtMail.Focus();
                return;
            }
            if (txtSenderAddr.Text == "")
            {
                // The sender label's text is placed in front of the message so the user sees which
                // field is missing.
                System.Windows.Forms.MessageBox.Show(lblSenderAddr.Text+UniMessage.ResourceManager.GetString("E024"), SYBEVIO2._0.Common.strTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                return;
            }
            try
            {
                MailAddress sendadd = new MailAddress(txtSenderAddr.Text);
                MailAddress sendto = new MailAddress(txtMail.Text);
                MailMessage message = new MailMessage(sendadd,sendto);
                message.Subject = txtMessage.Text;
                // The subject comes from the message box and the body from the product version, so
                // a version of 2.0 gives "2.0 mail test!".
                message.Body=SYBEVIO2._0.Properties.Settings.Default.ProductVersion.ToString()+" mail test!";
                // Port 25 is fixed and only the host comes from the server box; any failure in
                // address parsing, connecting or sending lands in the catch and is shown as its
                // message.
                SmtpClient smtp = new SmtpClient(txtServerIP.Text,25);
                smtp.Credentials = new NetworkCredential(txtUserID.Text, txtPassword.Text);
                smtp.Send(message);

                System.Windows.Forms.MessageBox.Show(UniMessage.ResourceManager.GetString("I016"), SYBEVIO2._0.Common.strTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), SYBEVIO2._0.Common.strTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
            }
         }

        /// <summary>
        /// Saves, then clears the change flag and tells the parent the panel is no longer dirty.
        /// </summary>
        public void btnOK_Click(object sender, EventArgs e)
        {
            View2Model();
            isChanged = false;
            if (oNewConfiguration != null)
            {
                oNewConfiguration.GetIsChanged(isChanged);
            }
        }

        public void ReadData()
        {
            // Missing tags give empty text boxes, since GetEmailValue returns "" for them.
            m_oSystemConfig = new SystemConfig("Email");
            string value=m_oSystemConfig.Value;
            txtServerIP.Text = GetEmailValue(value,"ServerIP");
            txtUserID.Text = GetEmailValue(value, "UserID");
            txtPassword.Text = GetEmailValue(value, "PWS");
            txtSenderAddr.Text = GetEmailValue(value, "EmailAddr");
            txtMessage.Text = GetEmailValue(value, "Message");

           
        }

        /// <summary>
        /// From email config string, get a email config item.
        /// </summary>
        /// <param name="strValue">email config string</param>
        /// <param name="strSubNode">email item node, ServerIP, UserID, PWS, EmailAddr, Message</param>
        /// <returns></returns>
        private string GetEmailValue(string strValue,string strSubNode)
        {
            // Finds the first "<name>" and then the first "</name>" after it, and returns the text
            // between them, or "" if either tag is missing. For "<A>xy</A>" and name "A": the
            // opening tag is at 0, the search for the closing tag starts at 3 and finds it at 5,
            // the start moves to 3, and Substring(3, 2) gives "xy".
            string[] sArray ;
            string[] split1 = { strSubNode };
            sArray = split1;
            int iStart = strValue.IndexOf("<" + sArray[0] + ">", StringComparison.Ordinal);
            int iEnd = iStart < 0 ? -1 : strValue.IndexOf("</" + sArray[0] + ">", iStart + sArray[0].Length + 2, StringComparison.Ordinal);
            if (iEnd >= 0)
            {
                iStart += sArray[0].Length + 2;
                return strValue.Substring(iStart, iEnd - iStart);
            }
            else
            {
                return "";
            }
 
        }


        private void usrEmail_Load(object sender, EventArgs e)
        {
            // The test button starts disabled and txtMail_TextChanged enables it once the
            // recipient box holds text.
            btnTest.Enabled = false;
        }

        /// <summary>
        /// Each settings box handler marks the panel dirty and, once a parent is set, reports that
        /// to it.
        /// </summary>
        private void txtServerIP_TextChanged(object sender, EventArgs e)
        {
            isChanged = true;
            if (oNewConfiguration != null)
            {
                oNewConfiguration.GetIsChanged(isChanged);
            }
        }

        private void txtUserID_TextChanged(object sender, EventArgs e)
        {
            isChanged = true;
            if (oNewConfiguration != null)
            {
                oNewConfiguration.GetIsChanged(isChanged);
            }
        }

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            isChanged = true;
            if (oNewConfiguration != null)
            {
                oNewConfiguration.GetIsChanged(isChanged);
            }
        }

        private void txtSenderAddr_TextChanged(object sender, EventArgs e)
        {
            isChanged = true;
            if (oNewConfiguration != null)
            {
                oNewConfiguration.GetIsChanged(isChanged);
            }
        }

        private void txtMessage_TextChanged(object sender, EventArgs e)
        {
            isChanged = true;
            if (oNewConfiguration != null)
            {
                oNewConfiguration.GetIsChanged(isChanged);
            }
        }

        private void txtMail_TextChanged(object sender, EventArgs e)
        {
            // Only emptiness is checked here; the address format is checked when the button is
            // pressed.
            if (txtMail.Text == "")
            {
                btnTest.Enabled = false;
            }
            else
                btnTest.Enabled = true;
        }
 
    }
}
