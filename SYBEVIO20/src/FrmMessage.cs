/*
 * Shows a fixed-size, centered dialog whose OK and Cancel buttons set DialogResult themselves, so
 * a click, Enter or Escape closes it with no click handlers needed.
 */
using System;
using System.Windows.Forms;

namespace SYBEVIO2._0
{
    /// <summary>
    /// Message dialog with a question and OK and Cancel; the caller sets lblMessage.Text and reads
    /// the DialogResult of ShowDialog.
    /// </summary>
    public class FrmMessage : UniBasic.frmBasic
    {
        public System.Windows.Forms.Label lblMessage;
        private usrButton btnOK;
        private usrButton btnCancel;

        public FrmMessage()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnOK = new usrButton();
            this.btnCancel = new usrButton();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Location = new System.Drawing.Point(15, 15);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(330, 60);
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Image = global::SYBEVIO2._0.Properties.Resources.btnOK_active;
            this.btnOK.Location = new System.Drawing.Point(180, 85);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 28);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::SYBEVIO2._0.Properties.Resources.btnCancel_active;
            this.btnCancel.Location = new System.Drawing.Point(265, 85);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 28);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            // 
            // FrmMessage
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(360, 125);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMessage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Common.strTitle;
            this.ResumeLayout(false);
        }
    }
}
