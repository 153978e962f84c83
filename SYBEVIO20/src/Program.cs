/*
 * Starts the workstation application. With no command-line argument it runs in local mode: it
 * swaps in a pending restore copy of the database file, launches WDSvc if that process is not
 * running, and sets the language. It then hooks logging for unhandled exceptions and chooses how
 * to open the UI. If the Restart setting in the exe's XML config is "1", it waits for other
 * instances to exit and opens the main form directly. A lone instance shows the login dialog
 * first, and any further instance only brings an existing window forward. SaveConfig and
 * LoadConfig read and write named entries in that config file, and writeLog appends timestamped
 * lines under the Logs folder one level above the startup folder.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using UniXML;

namespace SYBEVIO2._0
{
    /// <summary>
    /// Workstation main application entry. 
    /// </summary>
    static class Program
    {
        const int WM_ACTIVATE = 0x0006;
        const int WA_CLICKACTIVE = 2;
        /// <summary>
        /// Passed to ShowWindow so that a minimized existing instance is shown again at its normal
        /// size and position.
        /// </summary>
        const int SW_SHOWNORMAL = 1;
        const int SW_SHOWMINIMIZED = 2;
        const int SW_SHOWMAXIMIZED = 3;

        const int WPF_RESTORETOMAXIMIZED = 0x0002;  // restore to maximized

        [DllImport("User32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImportAttribute("USER32.DLL", SetLastError = true)]
        public static extern int ShowWindow(IntPtr hwnd, int nCmdShow); 

        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            UniCommon UC = new UniCommon();
            // Any first argument switches to remote mode and is kept as the server name, and
            // further arguments are ignored. With no arguments, Common.Local keeps whatever value
            // it already has.
            if (args.Length > 0)
            {
                Common.Local = false;
                Common.Server = args[0];
            }
            if (Common.Local)
            {
                FileInfo Le_RestoreFile =
                    new FileInfo(Application.StartupPath + "\\..\\DB\\D-ViewCamBasic.sdf.Restore");
                // A restore file found at startup replaces the live database: the current file is
                // deleted and the restore file is renamed into its place, so each restore file is
                // used only once.
                if (Le_RestoreFile.Exists)
                {
                    // The watchdog and related processes are killed before the database file is
                    // replaced, so nothing holds the file open during the delete and move. Kill
                    // does not wait, so the wait gives them time to exit first.
                    StopControl();
                    System.Threading.Thread.Sleep(3000);
                    FileInfo Le_CurrentDBFile =
                        new FileInfo(Application.StartupPath + "\\..\\DB\\D-ViewCamBasic.sdf");
                    if (Le_CurrentDBFile.Exists)
                    {
                        // FileInfo.MoveTo throws if the target file already exists, so the old
                        // database has to be removed before the move.
                        Le_CurrentDBFile.Delete();
                    }
                    Le_RestoreFile.MoveTo(Application.StartupPath + "\\..\\DB\\D-ViewCamBasic.sdf");
                }

                Process[] MyProc = Process.GetProcessesByName("WDSvc");

                // WDSvc is started only when no process of that name is running, and CallWDSvc
                // records that this instance launched it.
                if (MyProc.Length == 0)
                {
                    Process F_WdSvc = new Process();
                    F_WdSvc.StartInfo.UseShellExecute = false;
                    F_WdSvc.StartInfo.FileName = Application.StartupPath + "\\WDSvc.exe";
                    F_WdSvc.Start();
                    Common.CallWDSvc = true;
                }
                UC.SetLanguage();
            }
            
                       
            //重寫uncatch錯誤處理函數
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(UI_UnhandledException);
            // CatchException sends exceptions from UI threads to the ThreadException handler
            // instead of ending the process, while exceptions on other threads still reach the
            // AppDomain handler. This mode has to be set before any form is created, which is why
            // it comes before frmLogin and frmMain.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(NonUI_UnhandledException);

            

            // The process list for this name includes the current process, so a length of 1 means
            // no other instance is running.
            string strProcess = Process.GetCurrentProcess().ProcessName;

            //窗體運行次數
            Process[] Processes = Process.GetProcessesByName(strProcess);

            //檢查是否自動重啟
            if (Program.LoadConfig("Restart") == "1")
            {
                writeLog("I", "Application auto restart!");

                //更新config設定,避免下一次自動重啟
                Program.SaveConfig("Restart", "0");

                //等待其他執行中的程式結束
                Processes = Process.GetProcessesByName(strProcess);
                // Polls once a second, with no time limit, until this is the only process with its
                // name. Because the Restart setting has already been reset to "0", the next
                // ordinary launch goes through the login path.
                while (Processes.Length > 1)
                {
                    System.Threading.Thread.Sleep(1000);
                    Processes = Process.GetProcessesByName(strProcess);
                }

                frmMain Obj_frmMain = new frmMain();
                // The admin flag comes from the setting saved at the last login, so a restarted
                // instance skips the login dialog but keeps that user's admin state.
                Obj_frmMain.m_bIsAdmin = Properties.Settings.Default.isAdmin;
                Application.Run(Obj_frmMain);
            }
            //正常啟動
            else if (Processes.Length == 1)
            {
                writeLog("I", "Application  normal start!");

                //UI
                DialogResult DR;
                frmLogin Login_dlg = new frmLogin();
                DR=Login_dlg.ShowDialog();
                // The admin flag and an empty MRItem are saved even when login is cancelled. The
                // main form is built in both cases, but it is only run when the dialog returns OK.
                Properties.Settings.Default.isAdmin = Login_dlg.isAdmin;
                Properties.Settings.Default.MRItem = "";
                Properties.Settings.Default.Save();

                frmMain F_frmMain = new frmMain();
                F_frmMain.m_bIsAdmin = Login_dlg.isAdmin;

                if (DR == DialogResult.OK)
                    Application.Run(F_frmMain);
            }
            else
            {
                // An additional instance finds the first process whose main window handle differs
                // from its own, restores that window and brings it to the front, then falls
                // through and exits.
                foreach (Process _proc in Processes)
                {
                    if (_proc.MainWindowHandle != Process.GetCurrentProcess().MainWindowHandle)
                    {
                        ShowWindow(_proc.MainWindowHandle, SW_SHOWNORMAL);
                        SetForegroundWindow(_proc.MainWindowHandle);
                        break;
                    }
                }
            }

            // Reached once the main form closes, after a cancelled login, and in the
            // additional-instance case, so this line is logged on every path that returns from
            // Main.
            writeLog("I", "Application normal end!");
        }

        /// <summary>
        /// Kills every process with each of the four names. Kill returns without waiting for the
        /// process to exit, so a caller that needs them gone must wait itself, as Main does before
        /// replacing the database.
        /// </summary>
        public static void StopControl()
        {
            //WDSvc
            Process[] proc = Process.GetProcessesByName("WDSvc");
            foreach (Process p in proc)
            {
                p.Kill();
            }
            //SYBEVIOTray
            proc = Process.GetProcessesByName("SYBEVIOTray");
            foreach (Process p in proc)
            {
                p.Kill();
            }
            //Control
            proc = Process.GetProcessesByName("Control");
            foreach (Process p in proc)
            {
                p.Kill();
            }
            //VideoProxy
            proc = Process.GetProcessesByName("VideoProxy");
            foreach (Process p in proc)
            {
                p.Kill();
            }
        }

        /// <summary>
        /// Deletes AppException.log from the startup folder if it exists and returns whether it
        /// did, so a given file produces true only once.
        /// </summary>
        private static bool findException()
        {
            bool returnMsg = false;
            string loggerPath = Application.StartupPath;
            string loggerFile = loggerPath + "\\AppException.log";
            if (File.Exists(loggerFile))
            {                
                File.Delete(loggerFile);                
                returnMsg = true;
            }
            return returnMsg;            
        }

        /// <summary>
        /// The dialog shows resource message I030, while the Message argument only goes into the
        /// log. Application.Restart runs only when the user confirms with OK.
        /// </summary>
        internal static void RestartApp(string Message)
        {
            FrmMessage N_Message = new FrmMessage();
            N_Message.lblMessage.Text = UniMessage.ResourceManager.GetString("I030");

            if (N_Message.ShowDialog() == DialogResult.OK)
            {
                writeLog("I", "Application AutoRestart..." + Message);
                Application.Restart();
            }
        }

        /// <summary>
        /// Only the types "I" and "E" write anything, and any other type is ignored. "I" lines all
        /// go to Application.log, while "E" lines go to a file per day named from the current
        /// culture's short date.
        /// </summary>
        private static void writeLog(string strType, string strLog)
        {
            switch (strType)
            {
                case "I":
                    {
                        try
                        {
                            string StrLogPath = Application.StartupPath + "\\..\\Logs\\Application";//檔案路徑
                            if (!Directory.Exists(StrLogPath))
                                Directory.CreateDirectory(StrLogPath);
                            string StrLogFile = StrLogPath + "\\Application.log";//檔名
                            string StrSpace = new String(' ', 10); //10個空白
                            //StreamWriter(字串, 加到原檔案, 轉成UTF8格式)
                            StreamWriter SWriter = new StreamWriter(StrLogFile, true, System.Text.Encoding.UTF8);

                            // Each line is built as the current time, ten spaces, the type letter,
                            // ten spaces and the message.
                            strLog = DateTime.Now.ToString() + StrSpace + strType + StrSpace + strLog;

                            SWriter.WriteLine(strLog);
                            SWriter.Close();
                        }
                        catch (Exception objException)
                        {
                            // Failures while logging are only echoed to the console, so an error
                            // here never propagates into the unhandled-exception handlers that
                            // call this method.
                            System.Console.WriteLine("Exception: " + objException.Message);
                        }
                        finally
                        {
                            System.Console.WriteLine("Executing finally block.");
                        }

                        break;
                    }
                case "E":
                    {
                        try
                        {
                            string StrLogPath = Application.StartupPath + "\\..\\Logs\\Application";//檔案路徑
                            if (!Directory.Exists(StrLogPath))
                                Directory.CreateDirectory(StrLogPath);
                            // Slashes in the short date are replaced with dashes because a slash
                            // cannot appear in a file name.
                            string StrLogFile = StrLogPath + "\\" + System.DateTime.Now.ToShortDateString().Replace("/", "-") + ".log";//檔名
                            string StrSpace = new String(' ', 10); //10個空白
                            //StreamWriter(字串, 加到原檔案, 轉成UTF8格式)
                            StreamWriter SWriter = new StreamWriter(StrLogFile, true, System.Text.Encoding.UTF8);

                            strLog = DateTime.Now.ToString() + StrSpace + strType + StrSpace + strLog;

                            SWriter.WriteLine(strLog);
                            SWriter.Close();
                        }
                        catch (Exception objException)
                        {
                            System.Console.WriteLine("Exception: " + objException.Message);
                        }
                        finally
                        {
                            System.Console.WriteLine("Executing finally block.");
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Edits the exe's config file in place by setting the value child of the first setting
        /// whose name attribute matches. If no setting matches, the file is saved unchanged, and if
        /// it cannot be loaded nothing is written.
        /// </summary>
        internal static void SaveConfig(string Name, string Value)
        {
            string StrPath = Application.StartupPath + "\\SYBEVIO2.0.exe.config";
            uXML Config = new uXML();
            if (!Config.LoadFile(StrPath))
            {
                return;
            }

            uChildNodes Configs = Config.ChildNodes.Item(
                "/configuration/applicationSettings/SYBEVIO2._0.Properties.Settings").ChildNodes;

            for (int i = 0; i < Configs.Count; i++)
            {
                uNode node = Configs.Item(i);
                // Children with no attributes are skipped before their name attribute is read.
                if (node.Attributes.Count > 0 &&
                    node.Attributes.Item("name").Text == Name)
                {
                    node.ChildNodes.Item("value").Text = Value;
                    break;
                }
            }
            Config.Save(StrPath);
        }

        /// <summary>
        /// Returns the value text of the first setting with a matching name. It returns an empty
        /// string when the file cannot be loaded or no setting has that name, so Main's comparison
        /// with "1" is false in both cases.
        /// </summary>
        internal static string LoadConfig(string Name)
        {
            string StrPath = Application.StartupPath + "\\SYBEVIO2.0.exe.config";
            uXML Config = new uXML();
            if (!Config.LoadFile(StrPath))
            {
                return "";
            }

            uChildNodes Configs = Config.ChildNodes.Item(
                "/configuration/applicationSettings/SYBEVIO2._0.Properties.Settings").ChildNodes;

            for (int i = 0; i < Configs.Count; i++)
            {
                uNode node = Configs.Item(i);
                if (node.Attributes.Count > 0 &&
                    node.Attributes.Item("name").Text == Name)
                {
                    return node.ChildNodes.Item("value").Text;                    
                }
            }
            return "";
        }

        //遇到錯誤通知UI
        private static void UI_UnhandledException(object sender, System.Threading.ThreadExceptionEventArgs t)
        {
                        // Logs the message, source and stack trace of the UI-thread exception.
                        // Because the mode is CatchException, the application keeps running after
                        // this handler returns.
                        writeLog(
                        "E",
                        "Message : " + t.Exception.Message +
                        "\r\n" + "Source : " + t.Exception.Source +
                        "\r\n" + "StackTrace : " + t.Exception.StackTrace
                        + "\r\n");
        }
        //遇到錯誤通知非UI
        private static void NonUI_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                // ExceptionObject is typed as object and need not be an Exception, so a failed
                // cast or any other error here falls back to a fixed fatal log entry.
                Exception CurrException = (Exception)e.ExceptionObject;               

                writeLog(
                        "E",
                        "Message : " + CurrException.Message +
                        "\r\n" + "Source : " + CurrException.Source +
                        "\r\n" + "StackTrace : " + CurrException.StackTrace
                        + "\r\n");
            }
            catch
            {
                writeLog("E", "Fatal nonUI error!");
            }
        }

    }
}
