/*
 * Runs a settings page for backing up and restoring the application database. Users pick a daily
 * backup time from a list of half-hour slots, export a copy of the .sdf file on demand or at that
 * time, and stage a chosen file for restore. init reads the stored backup folder and time from
 * SystemConfig and fills the time list. doDataBaseBackup starts a one-second timer whose handler
 * compares the clock with the selected slot. The pending-change state goes to the owning
 * configuration form through GetIsChanged after edits, saves, imports and exports, so SetParent
 * should come first. A second pair of methods backs up and restores a SQL Server Express database
 * through SQL-DMO.
 */
using System;
using System.Windows.Forms;
using TelvanorDB;
using SQLDMO;
using System.Timers;
using System.IO;
using uniTree;

namespace SYBEVIO2._0
{
    public partial class usrDatabaseBackup : UniBasic.usrBasic
    {
        /// <summary>
        /// Dirty flag for the owning form. It is set by any selection in the time list and cleared
        /// after a save, import or export.
        /// </summary>
        private bool isChanged;  
        /// <summary>
        /// Folder loaded from the DBBackupPath setting. The timed backup writes its copy of the
        /// .sdf file there.
        /// </summary>
        private string DBBackupPath = "";
        private string helpString = "";
        
        public string HelpString
        {
            get
            {
                return helpString;
            }
        }
       
        public usrDatabaseBackup()
        {
            InitializeComponent();
            // Read after InitializeComponent, because the resources applied there set this
            // control's help string.
            helpString = helpProvider.GetHelpString(this);
            init();
            isChanged = false;
            if (this.oNewConfiguration != null)
            {
                this.oNewConfiguration.GetIsChanged(isChanged);
            }
        }

        private frmNewConfiguration oNewConfiguration;
        public void SetParent(frmNewConfiguration frm)
        {
            this.oNewConfiguration = frm;
        }
        /// <summary>
        /// Fills the time list, then loads the backup folder and the stored backup time. If no
        /// AutoBackupDB setting exists, it creates one set to "02:30".
        /// </summary>
        private void init()
        {
            string tmpStr = "";

            {
                cmbDateTime.Items.Clear();
                // Each hour adds two entries, giving 48 in all. For example, i = 5 adds "05:00"
                // and "05:30", and i = 14 adds "14:00" and "14:30".
                for (int i = 0; i < 24; i++)
                {
                    // Pads hours 0 to 9 with a leading zero so every entry is "HH:mm".
                    // OnTimedEvent splits on ':' and the stored value must match an entry exactly.
                    if (i <= 9)
                    {
                        cmbDateTime.Items.Add("0" + i + ":" + "00");
                        cmbDateTime.Items.Add("0" + i + ":" + "30");
                    }
                    else
                    {
                        cmbDateTime.Items.Add(i + ":" + "00");
                        cmbDateTime.Items.Add(i + ":" + "30");
                    }
                }
                
                SystemConfigList oSLC = new SystemConfigList();
                oSLC.Filter = "Parameter = 'DBBackupPath'";
                oSLC.Execute();
                // Takes the first row the filter returns as the backup folder.
                DBBackupPath = oSLC.Item(0).Value;

                oSLC.Filter = "Parameter = 'AutoBackupDB'";
                oSLC.Execute();
                if (oSLC.Count == 0)
                {
                    SystemConfig oSC = new SystemConfig("AutoBackupDB");
                    oSC.Value = "02:30";
                    oSC.Save();
                    this.cmbDateTime.Text = oSC.Value;
                }
                else
                {
                    string sTemp2 = oSLC.Item(0).Value;
                    // An empty stored value is treated as the default "02:30", both for the
                    // selection and for BackupDBTime.
                    if (sTemp2 == "")
                    {
                        tmpStr = "02:30";
                        for (int i = 0; i < this.cmbDateTime.Items.Count; i++)
                        {
                            if (tmpStr == this.cmbDateTime.Items[i].ToString())
                            {
                                this.cmbDateTime.SelectedIndex = i;
                            }
                        }
                        this.BackupDBTime = "02:30";
                    }
                    else
                    {
                        // A stored value that matches none of the 48 entries leaves the selection
                        // unchanged. BackupDBTime still takes that value.
                        for (int i = 0; i < this.cmbDateTime.Items.Count; i++)
                        {
                            if (sTemp2 == this.cmbDateTime.Items[i].ToString())
                            {
                                this.cmbDateTime.SelectedIndex = i;
                            }
                        }
                        this.BackupDBTime = sTemp2;
                    }
                }
            }


        }
        /// <summary>
        /// Backup time as loaded from settings. cmbDateTime_SelectedIndexChanged compares new
        /// selections against it to decide whether a save is needed.
        /// </summary>
        private string BackupDBTime = "";
        /// <summary>
        /// Minute stamp of the last timed backup. It stops the once-a-second timer from copying
        /// more than once in the matching minute.
        /// </summary>
        private string lastBackupStamp = "";
        /// <summary>
        /// Starts a timer that fires every 1000 ms. Each call starts a timer of its own.
        /// </summary>
        public void doDataBaseBackup()
        {
            
            System.Timers.Timer myTimer = new System.Timers.Timer();
            myTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            myTimer.Interval = 1000;
            myTimer.Enabled = true;
        }

        private void OnTimedEvent(object source, ElapsedEventArgs args)
        {
            //判斷時間
            int nH;
            int nM;
            int nHKeep;
            int nMKeep;

            System.DateTime dd = args.SignalTime;
            nH = dd.Hour;
            nM = args.SignalTime.Minute;
            //下拉式選單值
            nHKeep = int.Parse(this.cmbDateTime.Text.Split(':')[0]);
            nMKeep = int.Parse(this.cmbDateTime.Text.Split(':')[1]);


            // Only the hour and minute are compared, so about 60 ticks fall inside a matching
            // minute. A tick at 02:30:17 matches "02:30".
            if (nH == nHKeep && nM == nMKeep)
            {
                string stamp = dd.ToString("yyyyMMddHHmm");
                // Every tick within 02:30 yields the same stamp, for example "202401010230", so
                // only the first one copies the file. The next day gives a new stamp.
                if (stamp != lastBackupStamp)
                {
                    lastBackupStamp = stamp;
                    dataBaseBackup_CE(DBBackupPath + "\\D-ViewCamBasic.sdf");
                }
            }
        }

        /// <summary>
        /// Copies the live .sdf file, found in a DB folder beside the startup folder, to filePath
        /// and overwrites any existing file. On success it shows message I010; on failure it shows
        /// the exception text.
        /// </summary>
        private void dataBaseBackup_CE(string filePath)
        {
            try
            {
                File.Copy(Application.StartupPath + "\\..\\DB\\D-ViewCamBasic.sdf", filePath, true);
                MessageBox.Show(UniMessage.ResourceManager.GetString("I010"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Restore the System Database
        /// </summary>
        private void dataBaseRestore_CE(string filePath)
        {
            try
            {
                // The chosen file is copied beside the live database under a ".Restore" name, not
                // over the live file itself. An existing staged file is overwritten.
                File.Copy(filePath, Application.StartupPath + "\\..\\DB\\D-ViewCamBasic.sdf.Restore", true);
                MessageBox.Show(UniMessage.ResourceManager.GetString("W009") + UniMessage.ResourceManager.GetString("I017"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        // The SQL Server login of the backup and restore below, from the exe config's appSettings.
        private static string SQLServerLogin = System.Configuration.ConfigurationManager.AppSettings["SQLServerLogin"];
        private static string SQLServerPassword = System.Configuration.ConfigurationManager.AppSettings["SQLServerPassword"];

        /// <summary>
        /// Uses a SQL login (LoginSecure false) with the configured credentials. A folder such as
        /// C:\Bk becomes the bracketed file entry "[C:\Bk\SysDbBackup.bak]".
        /// </summary>
        private void dataBaseBackup(string filePath)
        {
            string filepath = "[" + filePath + "\\SysDbBackup.bak" + "]";
            string filename = "SysDBFile";
            Backup oBackup = new BackupClass();
            SQLServer oSQLServer = new SQLServerClass();
            try
            {
                oSQLServer.LoginSecure = false;
                oSQLServer.Connect(@"(Local)\SQLEXPRESS", SQLServerLogin, SQLServerPassword);

                oBackup.Action = SQLDMO_BACKUP_TYPE.SQLDMOBackup_Database;
                oBackup.Database = "D-ViewCamBasic";

                oBackup.Files = filepath;

                oBackup.BackupSetName = filename;
                oBackup.BackupSetDescription = "System DataBase Backup";
                // Initialize = true makes the backup overwrite the backup sets already in the file
                // instead of appending to them.
                oBackup.Initialize = true;
                oBackup.SQLBackup(oSQLServer);
                MessageBox.Show(UniMessage.ResourceManager.GetString("I010"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch
            {
                MessageBox.Show(UniMessage.ResourceManager.GetString("W006"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Disconnects whether the backup succeeded or failed.
                oSQLServer.DisConnect();
            }
        }

        /// <summary>
        /// Restore the System Database
        /// </summary>
        private void dataBaseRestore(string filePath)
        {
            System.Data.SqlClient.SqlConnection conn = null;
            SQLServer oSQLServer   = new SQLServer();
            // Connects with Windows authentication, unlike the SQL login used for backup.
            oSQLServer.LoginSecure = true;
            try
            {

                oSQLServer.Connect(@"(Local)\SQLEXPRESS", "Administrator", "");
                // Looks up the SPID and DBNAME columns of the process list by name, matching
                // case-insensitively. Indexes are 1-based, and the loop stops once both columns
                // are found.
                QueryResults oQR = oSQLServer.EnumProcesses(-1);

                int nSPIDCol = -1;
                int nDBNameCol = -1;
                for (int iCol = 1; iCol <= oQR.Columns; ++iCol)
                {
                    string strCol = oQR.get_ColumnName(iCol);
                    if (strCol.ToUpper().Trim() == "SPID")
                        nSPIDCol = iCol;
                    else if (strCol.ToUpper().Trim() == "DBNAME")
                        nDBNameCol = iCol;
                    if (nSPIDCol != -1 && nDBNameCol != -1)
                        break;
                }


                // Kills every session using the database. A restore that replaces a database needs
                // no other connections to it.
                for (int iRow = 1; iRow <= oQR.Rows; ++iRow)
                {
                    int nSPID = oQR.GetColumnLong(iRow, nSPIDCol);
                    string strDBName = oQR.GetColumnString(iRow, nDBNameCol);
                    if (strDBName.ToUpper() == "D-ViewCamBasic".ToUpper())
                    {
                        oSQLServer.KillProcess(nSPID);
                    }
                }

                Restore oRestore = new RestoreClass();
                oRestore.Action = SQLDMO_RESTORE_TYPE.SQLDMORestore_Database;
                oRestore.Files = "[" + filePath + "]";
                oRestore.Database = "D-ViewCamBasic";
                oRestore.ReplaceDatabase = true;

                oRestore.SQLRestore(oSQLServer);

                oSQLServer.DisConnect();

                // After the restore, the server login and the database user are dropped and
                // re-created with the configured name and password, as db_owner. This ties the
                // restored database's user to the server login again.
                conn = new System.Data.SqlClient.SqlConnection("Data Source=(Local)\\SQLEXPRESS;Initial Catalog=D-ViewCamBasic;Integrated Security=True");
                conn.Open();

                string insertCmd = "execute sp_droplogin @Login";
                System.Data.SqlClient.SqlCommand myInsert = new System.Data.SqlClient.SqlCommand(insertCmd, conn);
                myInsert.Parameters.AddWithValue("@Login", SQLServerLogin);
                myInsert.ExecuteNonQuery();

                insertCmd = "execute sp_dropuser @Login";
                myInsert = new System.Data.SqlClient.SqlCommand(insertCmd, conn);
                myInsert.Parameters.AddWithValue("@Login", SQLServerLogin);
                myInsert.ExecuteNonQuery();

                insertCmd = "execute sp_addlogin @Login, @Password, 'D-ViewCamBasic'";
                myInsert = new System.Data.SqlClient.SqlCommand(insertCmd, conn);
                myInsert.Parameters.AddWithValue("@Login", SQLServerLogin);
                myInsert.Parameters.AddWithValue("@Password", SQLServerPassword);
                myInsert.ExecuteNonQuery();

                insertCmd = "execute sp_adduser @Login, @Login, 'db_owner'";
                myInsert = new System.Data.SqlClient.SqlCommand(insertCmd, conn);
                myInsert.Parameters.AddWithValue("@Login", SQLServerLogin);
                myInsert.ExecuteNonQuery();

                conn.Close();
                MessageBox.Show(UniMessage.ResourceManager.GetString("I013"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // A successful restore shows I013 and then closes the whole application.
                Application.Exit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                try
                {
                    if (conn != null && conn.State != System.Data.ConnectionState.Closed)
                        conn.Close();
                    // Cleanup after a failure closes the SQL connection if it is open and
                    // disconnects SQL-DMO unless its status reads stopped. If the cleanup itself
                    // throws, the application exits.
                    if (oSQLServer.Status != SQLDMO_SVCSTATUS_TYPE.SQLDMOSvc_Stopped)
                        oSQLServer.DisConnect();
                }
                catch
                {
                    Application.Exit();
                }
            }
        }

        public void btnOK_Click(object sender, EventArgs e)
        {
            // Saves the selected time only when it differs from the loaded one. Selections alone
            // mark isChanged, but not Changed.
            if (Changed == true)
            {
                SystemConfig oSC = new SystemConfig("AutoBackupDB");
                oSC.Value = this.cmbDateTime.Text;
                oSC.Save();
                // SubmitMessage is called on oNewConfiguration without the null check used below,
                // so SetParent must have been called first. The message carries no fields of its
                // own (the tree copies those of the given message's root).
                this.oNewConfiguration.SubmitMessage(Map.Dispatch_Notification.ChangePageBack, "<UniMSG />");
                MessageBox.Show(UniMessage.ResourceManager.GetString("I001"), Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Reports no pending changes to the parent whether or not anything was saved.
            isChanged = false;
            if (this.oNewConfiguration != null)
            {
                this.oNewConfiguration.GetIsChanged(isChanged);
            }
        }
        /// <summary>
        /// Opens in the configured backup folder and stages the chosen file through
        /// dataBaseRestore_CE.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            SystemConfig oSC = new SystemConfig("DBBackupPath");
            this.openFileDialog.FileName = "";
            this.openFileDialog.InitialDirectory = oSC.Value;
            if (this.openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Resets the process working directory to the startup folder, because the file
                // dialog can move it.
                Environment.CurrentDirectory = Application.StartupPath;
                string filePath = this.openFileDialog.FileName;

                if (filePath != "")
                {
                    dataBaseRestore_CE(filePath);
                }
                isChanged = false;
                if (this.oNewConfiguration != null)
                {
                    this.oNewConfiguration.GetIsChanged(isChanged);
                }
            }


        }

        /// <summary>
        /// Suggests the database file name in the configured backup folder. Any result other than
        /// Cancel goes ahead and copies to the chosen name.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            SystemConfig oSC = new SystemConfig("DBBackupPath");
            this.saveFileDialog.InitialDirectory = oSC.Value;
            this.saveFileDialog.FileName = "D-ViewCamBasic.sdf";
            DialogResult sFilePath = this.saveFileDialog.ShowDialog();
            if (sFilePath != DialogResult.Cancel)
            {
                if (this.saveFileDialog.FileName != "")
                {
                    dataBaseBackup_CE(this.saveFileDialog.FileName);
                }
                isChanged = false;
                if (this.oNewConfiguration != null)
                {
                    this.oNewConfiguration.GetIsChanged(isChanged);
                }
            }
        }
      
         /// <summary>
         /// Set once a selection differs from BackupDBTime. btnOK_Click writes the setting only
         /// while it is true.
         /// </summary>
         private bool Changed;
         private void cmbDateTime_SelectedIndexChanged(object sender, EventArgs e)
         {
             if (this.cmbDateTime.Text != this.BackupDBTime)
             {
                 this.Changed = true;
             }
             // Any selection marks the page dirty for the parent, even one that matches the stored
             // time.
             isChanged = true;
             if (this.oNewConfiguration != null)
             {
                 this.oNewConfiguration.GetIsChanged(isChanged);
             }
         }

        
    }
}
