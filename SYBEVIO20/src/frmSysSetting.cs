/*
 * Places the storage page and the database backup page on two tabs, and gives both the same hidden
 * frmNewConfiguration as their parent. That window's tree map is first pointed at Common.Local and
 * Common.Server. The tab control is sized to fit the larger page, and the Close button and the
 * client size are derived from it. The storage page's chkPath runs once the dialog is shown, and
 * the hidden window is disposed when the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using UniBasic;

namespace SYBEVIO2._0
{
    /// <summary>
    /// The "System Backup Wizard" of the basic configuration: the storage page and the database
    /// backup page of the expert configuration in one dialog. The pages report to a configuration
    /// window that is never shown; its tree carries their messages to the control server.
    /// </summary>
    public class frmSysSetting : frmBasic
    {
        private frmNewConfiguration oNewConfiguration;
        private TabControl tabSetting;
        private usrStorageSetting oUsrStorageSetting;
        private usrDatabaseBackup oDatabaseBackup;
        private usrButton btnClose;

        public frmSysSetting()
        {
            Name = "frmSysSetting";
            Text = "System Backup Wizard";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;

            oNewConfiguration = new frmNewConfiguration();
            // The map's local flag and logon server are set before either page is attached to the
            // window.
            oNewConfiguration.GetTreeMap().IsLocal = Common.Local;
            oNewConfiguration.GetTreeMap().LogonServer = Common.Server;

            oUsrStorageSetting = new usrStorageSetting();
            oUsrStorageSetting.SetParent(oNewConfiguration);
            oDatabaseBackup = new usrDatabaseBackup();
            oDatabaseBackup.SetParent(oNewConfiguration);

            tabSetting = new TabControl();
            tabSetting.Location = new Point(0, 0);
            // The size is the larger page width plus 16 and the larger page height plus 32,
            // leaving room for the tab borders and header. For example, pages of 500x380 and
            // 480x400 give 516x432.
            tabSetting.Size = new Size(Math.Max(oUsrStorageSetting.Width, oDatabaseBackup.Width) + 16, Math.Max(oUsrStorageSetting.Height, oDatabaseBackup.Height) + 32);
            AddPage("Storage", oUsrStorageSetting);
            AddPage("Database Backup", oDatabaseBackup);
            Controls.Add(tabSetting);

            btnClose = new usrButton();
            btnClose.Name = "btnClose";
            btnClose.Text = "Close";
            // Close returns OK and is also the CancelButton, so Esc closes the dialog the same
            // way.
            btnClose.DialogResult = DialogResult.OK;
            btnClose.SetBounds(tabSetting.Width - 98, tabSetting.Bottom + 6, 90, 28);
            Controls.Add(btnClose);
            CancelButton = btnClose;
            ClientSize = new Size(tabSetting.Width, btnClose.Bottom + 6);
            Shown += new EventHandler(frmSysSetting_Shown);
            FormClosed += new FormClosedEventHandler(frmSysSetting_FormClosed);
        }

        private void AddPage(string Text, Control Page)
        {
            TabPage tab = new TabPage(Text);
            // Each page fills its tab, whatever its own size.
            Page.Dock = DockStyle.Fill;
            tab.Controls.Add(Page);
            tabSetting.TabPages.Add(tab);
        }

        private void frmSysSetting_Shown(object sender, EventArgs e)
        {
            // Runs on Shown rather than in the constructor, so the check happens with the dialog
            // already visible.
            oUsrStorageSetting.chkPath();
        }

        private void frmSysSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The configuration window is never shown, so this dialog disposes it when it closes.
            oNewConfiguration.Dispose();
        }
    }
}
