/*
 * Drives the workstation's configuration windows on Mono the way a user would, then checks what
 * they stored in the database and what they sent out. ConfigUi reaches the windows' private
 * controls and handlers by reflection. Its Drive runs a modal window while a timer hands each
 * newly shown window to a script, answers message boxes and returns their texts.
 * ConfigurationTests builds a fresh database for each test, points control-server traffic at a
 * UniTreeLoopback listener and asserts on the command IDs that listener received. The
 * CameraStandIn, MailStandIn and ControlServer programs are started as separate Mono processes
 * where a test needs them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SYBEVIO2._0;
using TelvanorDB;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Drives the configuration screens as a user would: each new window is handed to a script
    /// that runs from the window's message loop; message boxes are recorded and answered.
    /// </summary>
    static class ConfigUi
    {
        /// <summary>
        /// Instance members of any visibility; a private member declared by a base class is not
        /// found with these flags.
        /// </summary>
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        /// <summary>
        /// Reads a named field of a window or page; a wrong name makes GetField return null and the
        /// call throw NullReferenceException.
        /// </summary>
        public static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, Any).GetValue(o);
        }

        public static void Set(object o, string field, object value)
        {
            o.GetType().GetField(field, Any).SetValue(o, value);
        }

        public static void Click(object o, string field)
        {
            // PerformClick does nothing when the button is disabled or hidden; DoEvents then lets
            // the messages the click posted run before the script goes on.
            Get<Button>(o, field).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Invokes an event handler by name with a null sender, for handlers whose button the test
        /// does not click; the handler must take exactly two arguments.
        /// </summary>
        public static void Call(object o, string method)
        {
            o.GetType().GetMethod(method, Any).Invoke(o, new object[] { null, EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>
        /// Used for text boxes and for combo boxes whose text is typed.
        /// </summary>
        public static void Text(object o, string field, string text)
        {
            Get<Control>(o, field).Text = text;
        }

        public static Control Find(Control parent, string name)
        {
            // Searches all descendants, so a control inside a page inside the window is found; the
            // result is null when there is none.
            Control[] found = parent.Controls.Find(name, true);
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>
        /// The text the program shows for a message key, so asserts compare against what the
        /// message boxes displayed.
        /// </summary>
        public static string Message(string key)
        {
            return UniMessage.ResourceManager.GetString(key);
        }

        /// <summary>
        /// Mono shows a window before its Load has finished (a Load that pumps messages lets the
        /// drivers see it); a window is driven once its Shown has been raised.
        /// </summary>
        public static bool Loaded(Form f)
        {
            // Reads a private field of Mono's Form class, so this lookup depends on running under
            // Mono.
            return (bool)typeof(Form).GetField("shown_raised", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        /// <summary>
        /// Runs show (which shows a window modally); each other window that opens meanwhile goes
        /// once to script, which runs on the UI thread from the message loop. Message boxes are
        /// answered with answer; their texts are returned. A screenshot of the screen is written
        /// to $CONFIG_SHOTS (when set) as each window opens.
        /// </summary>
        public static List<string> Drive(Action show, Action<Form> script, DialogResult answer = DialogResult.OK)
        {
            List<string> messages = new List<string>();
            // Windows already handled; a window is scripted once for as long as it stays visible.
            List<Form> seen = new List<Form>();
            Exception failure = null;
            // Windows that were open before the call are never scripted.
            foreach (Form f in Open()) seen.Add(f);
            // A Windows Forms timer ticks on the UI thread and keeps ticking inside the message
            // loop ShowDialog runs, including the loops of dialogs a script opens. A nested dialog
            // is therefore scripted while the script that opened it waits in its click.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 150;
            timer.Tick += delegate
            {
                seen.RemoveAll(f => !f.Visible);     // a dialog shown again is new again
                foreach (Form f in Open())
                {
                    // A skipped window is checked again on the next tick, so one whose Shown has
                    // not yet been raised is picked up later.
                    if (seen.Contains(f) || !f.Visible || !Loaded(f)) continue;
                    seen.Add(f);
                    Shot(f.Name == "" ? f.GetType().Name : f.Name);
                    // Mono's message box window; its text is read from a private field.
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        messages.Add(Get<string>(f, "msgbox_text"));
                        Form box = f;
                        // Answered after the tick returns, once the box's own loop is running to
                        // take the click.
                        box.BeginInvoke((MethodInvoker)delegate
                        {
                            // The button whose text equals the DialogResult's name, such as "OK"
                            // or "Yes", is clicked; a box without such a button is closed instead.
                            foreach (Control c in box.Controls)
                                if (c is Button && c.Text == answer.ToString()) { ((Button)c).PerformClick(); return; }
                            box.Close();
                        });
                    }
                    else
                    {
                        Form form = f;
                        // Posted rather than run inside the tick, so a script that opens a modal
                        // dialog waits in that dialog's loop and not inside the timer handler.
                        form.BeginInvoke((MethodInvoker)delegate
                        {
                            // The first failure is kept and every open window is closed, so show
                            // returns and the failure is rethrown below rather than the test
                            // hanging on an open dialog.
                            try { script(form); }
                            catch (Exception e) { failure = failure ?? e; foreach (Form o in Open()) o.Close(); }
                        });
                    }
                }
            };
            timer.Start();
            // The timer is stopped even when show throws, so no later tick scripts the windows of
            // another test.
            try { show(); }
            finally { timer.Stop(); timer.Dispose(); }
            // Wraps the script's failure, keeping its own stack trace as the inner exception.
            if (failure != null) throw new Exception("script failed", failure);
            return messages;
        }

        /// <summary>
        /// A copy, because Application.OpenForms changes while loops over it open or close windows.
        /// </summary>
        static Form[] Open()
        {
            List<Form> forms = new List<Form>();
            foreach (Form f in Application.OpenForms) forms.Add(f);
            return forms.ToArray();
        }

        /// <summary>
        /// Numbers the screenshots so they sort in the order the windows opened.
        /// </summary>
        static int s_Shot;
        public static void Shot(string name)
        {
            string dir = Environment.GetEnvironmentVariable("CONFIG_SHOTS");
            if (string.IsNullOrEmpty(dir)) return;
            // Not waited for: the shell pauses so the window can paint, then ImageMagick's import
            // captures the whole screen into a file named by the counter and the window.
            Process.Start("sh", "-c \"sleep 0.3; import -window root '" + Path.Combine(dir, (++s_Shot).ToString("00") + "-" + name + ".png") + "'\"");
        }

        /// <summary>
        /// A stand-in program of the run folder (camera or mail server), stopped on Dispose.
        /// </summary>
        public static Process Start(string exe, string args)
        {
            // Runs the program from the test's own folder under Mono; the quotes keep a path with
            // spaces whole.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe) + "\" " + args);
            start.UseShellExecute = false;
            // Output is redirected so the program's log does not mix with the runner's console.
            start.RedirectStandardOutput = true;
            Process p = Process.Start(start);
            // A fixed wait for the program to start listening; nothing checks that it has.
            Thread.Sleep(1500);
            return p;
        }

        /// <summary>
        /// As in WelviTraLoopbackCamera.FreePort: a port that was free when asked.
        /// </summary>
        public static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }

    /// <summary>
    /// The configuration screens on databases made by the database setup, with the
    /// control server answered by a listener on 127.0.0.1.
    /// </summary>
    [Collection("Database")]
    public class ConfigurationTests : IDisposable
    {
        /// <summary>
        /// Answers the control-server messages of each test; Received picks the ones containing a
        /// substring, and the tests count or read the matches.
        /// </summary>
        protected readonly UniTreeLoopback Control = new UniTreeLoopback();
        protected readonly string Db;

        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own database and
        /// listener.
        /// </summary>
        public ConfigurationTests()
        {
            // The folder of the freshly made database; tests also put their own files under it.
            Db = DatabaseTestSetup.Create();
            // Sends the program's server calls to this machine.
            Common.Local = true;
            Common.Server = "127.0.0.1";
        }

        public void Dispose()
        {
            // Stops the listener after each test.
            Control.Dispose();
        }

        /// <summary>
        /// The expert configuration window as frmMain opens it, its tree talking to the listener.
        /// </summary>
        protected frmNewConfiguration Expert()
        {
            // The runner's shadow copy of UniMap reads the maps beside it.
            string shadow = Path.Combine(Path.GetDirectoryName(typeof(UniMap.Control).Assembly.Location), "..", "RegionMap");
            // The folder is made beside the shadow copy, and the default map picture is copied in
            // over any old one.
            Directory.CreateDirectory(shadow);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "RegionMap", "Default.jpg"), Path.Combine(shadow, "Default.jpg"), true);
            // The main window is passed through Tag, where the configuration window expects its
            // owner.
            frmMain main = new frmMain();
            frmNewConfiguration cfg = new frmNewConfiguration();
            cfg.Tag = main;
            // Set before init, so the tree's first messages already go to the listener.
            cfg.GetTreeMap().LogonPort = Control.Port;
            cfg.init(true, 0);
            return cfg;
        }

        /// <summary>
        /// Every control under parent, depth first; the file-dialog script uses it to reach the
        /// file name box.
        /// </summary>
        static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        protected static void Select(frmNewConfiguration cfg, string name)
        {
            // Nodes.Find matches node keys through the whole tree; the first match is taken, and a
            // missing key throws.
            TreeNode node = cfg.GetTreeMap().Nodes.Find(name, true)[0];
            // Selecting the node raises the tree's selection events, and DoEvents lets the page it
            // shows load before the test looks for it.
            cfg.GetTreeMap().SelectedNode = node;
            Application.DoEvents();
        }

        /// <summary>
        /// Adds a camera through a tree of its own and returns the OID of the detail row found by
        /// the camera's name.
        /// </summary>
        protected int AddCamera(string name)
        {
            uniTree.Map map = new uniTree.Map();
            map.LogonPort = Control.Port;
            // Builds the region tree so its first node can take the new device.
            map.GenRegionTree(false);
            // Added under the tree's first node as a WelviTra DCS-2100+ at the loopback address.
            map.AddDevice(map.Nodes[0], "WelviTra", "DCS-2100+", "127.0.0.1", name, "", "admin", "secret", "80");
            DeviceDetailList details = new DeviceDetailList();
            details.Filter = "DeviceName = '" + name + "'";
            details.Execute();
            // The first detail row with that name; the sensor test shows that the add also makes
            // rows named from the camera.
            return details.Item(0).OID;
        }

        [Fact]
        public void BasicConfig_AddCameraWizard_ChecksTheLoginAndAddsTheCamera()
        {
            int port = ConfigUi.FreePort();
            // CameraStandIn checks the account and reports the given MAC and model; the MAC is
            // given with colons.
            using (Process camera = ConfigUi.Start("CameraStandIn.exe", "--port " + port + " --user admin --password secret --mac 00:0D:88:12:34:56 --model DCS-2100+"))
            {
                frmBasicConfig basic = new frmBasicConfig();
                string password = "wrong";
                // The wizard's add button opens frmBasicAddCamera as a nested dialog, which Drive
                // scripts while the click on the wizard waits; the wizard is closed after it
                // returns.
                List<string> messages = ConfigUi.Drive(() => basic.ShowDialog(), f =>
                {
                    if (f == basic)
                    {
                        ConfigUi.Click(basic, "btnAddCam");
                        basic.Close();
                    }
                    else if (f is frmBasicAddCamera)
                    {
                        // The dialog's own tree sends to the listener too.
                        ConfigUi.Get<uniTree.Map>(f, "oOwnMap").LogonPort = Control.Port;
                        ConfigUi.Text(f, "txtName", "Gate");
                        ConfigUi.Text(f, "txtIP", "127.0.0.1");
                        ConfigUi.Text(f, "txtPort", port.ToString());
                        ConfigUi.Text(f, "txtAccount", "admin");
                        ConfigUi.Text(f, "txtPassword", password);
                        ConfigUi.Click(f, "btnOK");     // refused: wrong password
                        // Changed before the second try, for which the name and address are typed
                        // again.
                        password = "secret";
                        ConfigUi.Text(f, "txtName", "Gate");
                        ConfigUi.Text(f, "txtIP", "127.0.0.1");
                        ConfigUi.Text(f, "txtPassword", password);
                        ConfigUi.Click(f, "btnOK");
                        f.Close();
                    }
                });
                // Kill ends the program; disposing the Process object only releases the handle.
                if (!camera.HasExited) camera.Kill();
                // The refusal of the wrong password, then the confirmation of the add, in that
                // order.
                Assert.Equal(new[] { ConfigUi.Message("E006"), ConfigUi.Message("I018") }, messages.ToArray());
                DeviceList devices = new DeviceList();
                devices.Filter = "DeviceName = 'Gate'";
                devices.Execute();
                Assert.Equal(1, devices.Count);
                // Port and password as typed on the second try.
                Assert.Equal(port, devices.Item(0).NetworkPort);
                Assert.Equal("secret", devices.Item(0).DevicePassword);
                Assert.Equal("000D88123456", devices.Item(0).MacAddress);    // read with the type's key
                // At least one message with command ID 303 reached the listener.
                Assert.NotEmpty(Control.Received("<CmdID>303</CmdID>"));
            }
        }

        [Fact]
        public void BasicConfig_ExpertModeAndBackToWizardMode()
        {
            frmBasicConfig basic = new frmBasicConfig();
            // Starts from wizard mode so that the switch to expert mode shows.
            SYBEVIO2._0.Properties.Settings.Default.ConfigMode = 0;
            // btnExpert ends the wizard with Abort and stores mode 1; the expert window then ends
            // with Ignore on btnWizardMode.
            ConfigUi.Drive(() => Assert.Equal(DialogResult.Abort, basic.ShowDialog()), f => ConfigUi.Click(f, "btnExpert"));
            Assert.Equal(1, SYBEVIO2._0.Properties.Settings.Default.ConfigMode);
            frmNewConfiguration cfg = Expert();
            ConfigUi.Drive(() => Assert.Equal(DialogResult.Ignore, cfg.ShowDialog()), f => ConfigUi.Click(f, "btnWizardMode"));
        }

        [Fact]
        public void QuickSetting_TheFourSchedulesForEveryCamera()
        {
            int oid = AddCamera("Yard");
            frmQuickSetting quick = new frmQuickSetting();
            // The quick-setting window's tree sends to the listener.
            ConfigUi.Get<uniTree.Map>(quick, "TreeMapAuto").LogonPort = Control.Port;
            List<string> result = new List<string>();
            ConfigUi.Drive(() => quick.ShowDialog(), f =>
            {
                // Each schedule radio is clicked in turn, and the camera's record fields and count
                // of schedule periods are read right after, while the window stays open.
                foreach (string rdo in new[] { "rdoAlwaysRecord", "rdoEventRecord", "rdoOfficeRecord", "rdoOffRecord" })
                {
                    ConfigUi.Get<RadioButton>(f, rdo).PerformClick();
                    DeviceVideo video = new DeviceVideo(oid);
                    SchedulePeriodList periods = new SchedulePeriodList();
                    periods.Filter = "DeviceDetailOID = " + oid;
                    periods.Execute();
                    // Each entry is built from the two record fields, with the period count after
                    // the colon.
                    result.Add(video.SchdRecordMethod + video.SchdRecordType + ":" + periods.Count);
                }
                f.Close();
            });
            // One entry for each radio in click order: the first two leave no periods, the third
            // five and the last twelve.
            Assert.Equal(new[] { "10:0", "11:0", "21:5", "21:12" }, result.ToArray());
            // One 402 message for each click.
            Assert.Equal(4, Control.Received("<CmdID>402</CmdID>").Count);
        }

        [Fact]
        public void EventActions_AddAndModifyAnActionThroughSetTrigger()
        {
            frmNewConfiguration cfg = Expert();
            // Read by the frmSetTrigger script each time that dialog opens, so changing it between
            // the add and the modify gives each opening its own address.
            string address = "ops@example.com";
            ConfigUi.Drive(() => cfg.ShowDialog(), f =>
            {
                if (f == cfg)
                {
                    Select(cfg, "EventAction");
                    Control page = ConfigUi.Find(cfg, "usrEventActions");
                    ConfigUi.Click(page, "btnOK");                 // no action yet
                    // Opens frmSetTrigger for the disk-full alarm, scripted in the branch below.
                    ConfigUi.Click(page, "btnDiskFull");
                    ConfigUi.Click(page, "btnOK");
                    ListView list = ConfigUi.Get<ListView>(page, "lsvEventActions");
                    // The added action is selected and the list's click handler called, so the
                    // modify button works on it.
                    list.Items[0].Selected = true;
                    ConfigUi.Call(page, "lsvEventActions_Click");
                    address = "boss@example.com";
                    ConfigUi.Click(page, "btnModify");
                    ConfigUi.Click(page, "btnOK");
                    cfg.Close();
                }
                else if (f is frmSetTrigger)
                {
                    ComboBox action = ConfigUi.Get<ComboBox>(f, "cmbAction");
                    // The action is chosen by its shown text.
                    action.SelectedIndex = action.FindStringExact("Send E-mail");
                    ConfigUi.Text(f, "cmbContent", address);
                    ConfigUi.Click(f, "btnOK");
                }
            });
            AlarmConfigList actions = new AlarmConfigList();
            actions.Filter = "AlarmID = 'System'";
            actions.Execute();
            // The modify changed the one action instead of adding a second.
            Assert.Equal(1, actions.Count);
            Assert.Equal("DF", actions.Item(0).AlarmType);
            Assert.Equal("M", actions.Item(0).ActionType);
            Assert.Equal("boss@example.com", actions.Item(0).AlarmContent);
            // Two 407 messages, although OK was clicked three times.
            Assert.Equal(2, Control.Received("<CmdID>407</CmdID>").Count);
        }

        [Fact]
        public void Email_SavesTheServerAndSendsATestMailToTheMailServer()
        {
            // MailStandIn writes each mail it receives as a .eml file into this folder.
            string folder = Path.Combine(Db, "mail");
            frmNewConfiguration cfg = Expert();
            List<string> messages;
            // MailStandIn listens on port 25 with its own account.
            using (Process mail = ConfigUi.Start("MailStandIn.exe", "--port 25 --folder \"" + folder + "\" --user mailer --password secret"))
            {
                messages = ConfigUi.Drive(() => cfg.ShowDialog(), f =>
                {
                    Select(cfg, "EMailServerSetting");
                    Control page = ConfigUi.Find(cfg, "usrEmail");
                    ConfigUi.Text(page, "txtServerIP", "127.0.0.1");
                    ConfigUi.Text(page, "txtUserID", "mailer");
                    ConfigUi.Text(page, "txtPassword", "secret");
                    ConfigUi.Text(page, "txtSenderAddr", "cam@example.com");
                    ConfigUi.Text(page, "txtMessage", "Camera Message");
                    // Saving the server settings is answered with I001.
                    ConfigUi.Click(page, "btnOK");
                    ConfigUi.Text(page, "txtMail", "not an address");
                    // The malformed address gives E012, and the valid one on the next click gives
                    // I016.
                    ConfigUi.Click(page, "btnTest");
                    ConfigUi.Text(page, "txtMail", "ops@example.com");
                    ConfigUi.Click(page, "btnTest");
                    cfg.Close();
                });
                if (!mail.HasExited) mail.Kill();
            }
            Assert.Equal(new[] { ConfigUi.Message("I001"), ConfigUi.Message("E012"), ConfigUi.Message("I016") }, messages.ToArray());
            // The server settings are stored as XML in the Email system config value.
            Assert.Contains("<ServerIP>127.0.0.1</ServerIP>", new SystemConfig("Email").Value);
            Assert.NotEmpty(Control.Received("<CmdID>406</CmdID>"));
            string eml = File.ReadAllText(Directory.GetFiles(folder, "*.eml")[0]);
            Assert.Contains("Camera Message", eml);
            // A new page loads the saved message text back.
            Assert.Equal("Camera Message", ConfigUi.Get<TextBox>(new usrEmail(), "txtMessage").Text);
            Assert.Contains("ops@example.com", eml);
        }

        [Fact]
        public void DatabaseBackup_SavesTheTimeExportsAndStagesAnImport()
        {
            // The live database folder as the program finds it, beside the runner's folder.
            string live = Path.Combine(Application.StartupPath, "..", "DB");
            string backup = Path.Combine(Db, "backup");
            bool made = !Directory.Exists(live);    // beside the runner: left as found
            Directory.CreateDirectory(live);
            Directory.CreateDirectory(backup);
            // A copy of the test database serves as the live file.
            File.Copy(Path.Combine(Db, "D-ViewCamBasic.sdf"), Path.Combine(live, "D-ViewCamBasic.sdf"), true);
            // Exports go to this folder.
            SystemConfig path = new SystemConfig("DBBackupPath");
            path.Value = backup;
            path.Save();
            frmNewConfiguration cfg = Expert();
            try
            {
                ConfigUi.Drive(() => cfg.ShowDialog(), f =>
                {
                    if (f == cfg)
                    {
                        Select(cfg, "DataBaseBackup");
                        Control page = ConfigUi.Find(cfg, "usrDatabaseBackup");
                        // Chosen as an item of the list, not as typed text.
                        ConfigUi.Get<ComboBox>(page, "cmbDateTime").SelectedItem = "03:00";
                        ConfigUi.Click(page, "btnOK");
                        // Any window besides cfg that export or import opens is handled as a file
                        // dialog in the branch below.
                        ConfigUi.Click(page, "btnExport");
                        ConfigUi.Click(page, "btnImport");
                        cfg.Close();
                    }
                    else
                    {
                        // The file dialog: the exported file is chosen in the backup folder.
                        foreach (Control c in All(f))
                            if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown) c.Text = "D-ViewCamBasic.sdf";
                        // The accept button takes the typed name, as pressing Enter would.
                        f.AcceptButton.PerformClick();
                    }
                });
                Assert.Equal("03:00", new SystemConfig("AutoBackupDB").Value);
                Assert.True(File.Exists(Path.Combine(backup, "D-ViewCamBasic.sdf")));
                // The import is staged as a .Restore file beside the live database, not copied
                // over it.
                Assert.True(File.Exists(Path.Combine(live, "D-ViewCamBasic.sdf.Restore")));
            }
            finally
            {
                // Removes only what the test added.
                if (made) Directory.Delete(live, true);
                else File.Delete(Path.Combine(live, "D-ViewCamBasic.sdf.Restore"));
            }
        }

        [Fact]
        public void Users_ThePageSavesTheUserAndRefusesAMistypedPassword()
        {
            frmNewConfiguration cfg = Expert();
            List<string> messages = ConfigUi.Drive(() => cfg.ShowDialog(), f =>
            {
                Select(cfg, "Admin");
                Control page = ConfigUi.Find(cfg, "usrUserConfig");
                // The existing Admin account's user ID cannot be edited.
                Assert.False(ConfigUi.Get<Control>(page, "txtUserID").Enabled);
                ConfigUi.Text(page, "txtFullName", "Chief");
                ConfigUi.Text(page, "txtPwd", "n3w");
                ConfigUi.Text(page, "txtConfirmPwd", "new");
                // The mismatched confirmation is refused with E018; the matching retry gets I018.
                ConfigUi.Click(page, "btnOK");
                ConfigUi.Text(page, "txtConfirmPwd", "n3w");
                ConfigUi.Click(page, "btnOK");
                cfg.Close();
            });
            Assert.Equal(new[] { ConfigUi.Message("E018"), ConfigUi.Message("I018") }, messages.ToArray());
            User admin = new User("Admin");
            Assert.Equal("Chief", admin.FullName);
            // The new password checks against the stored one.
            Assert.True(admin.CheckPassword("n3w"));
        }

        [Fact]
        public void Maps_AddASubMapWithItsPicture()
        {
            // A small real PNG, so the file holds a loadable picture.
            string picture = Path.Combine(Db, "lobby.png");
            new System.Drawing.Bitmap(8, 8).Save(picture);
            frmNewConfiguration cfg = Expert();
            ConfigUi.Drive(() => cfg.ShowDialog(), f =>
            {
                if (f == cfg)
                {
                    Select(cfg, "A1");
                    Assert.NotNull(ConfigUi.Find(cfg, "usrMapConfig"));
                    // Opens the add-map dialog, scripted in the else branch with the picture as it
                    // is at that moment.
                    ConfigUi.Click(cfg, "btnAddMap");
                    // Changed after the add-map dialog has closed, so a window opened by the
                    // upload button gets the second picture.
                    picture = Path.Combine(Db, "site.png");
                    new System.Drawing.Bitmap(8, 8).Save(picture);
                    ConfigUi.Click(cfg, "btnUpload");     // a new picture for this map
                    cfg.Close();
                }
                else
                {
                    ConfigUi.Text(f, "txtName", "Lobby");
                    ConfigUi.Text(f, "txtMapFile", picture);
                    ConfigUi.Click(f, "btnOK");
                }
            });
            // Region 1 keeps only the file name of its new picture.
            Assert.Equal("site.png", new TelvanorDB.Region(1).MapURL);
            RegionList regions = new RegionList();
            regions.Filter = "ParentOID = 1";
            regions.Execute();
            Assert.Equal("Lobby", regions.Item(0).Location);
            Assert.Equal("lobby.png", regions.Item(0).MapURL);
            // The pictures are copied into RegionMap beside the runner's folder.
            string maps = Path.Combine(Application.StartupPath, "..", "RegionMap");
            Assert.True(File.Exists(Path.Combine(maps, "lobby.png")));
            foreach (string file in new[] { "lobby.png", "site.png" })
                File.Delete(Path.Combine(maps, file));      // beside the runner: left as found
            // The folder is removed only when nothing else is left in it.
            if (Directory.GetFileSystemEntries(maps).Length == 0) Directory.Delete(maps);
        }

        [Fact]
        public void CameraPage_SavesWhatItShowsAndLoadsItBack()
        {
            int oid = AddCamera("Door");
            frmNewConfiguration cfg = Expert();
            string loaded = null;
            bool buttonsOnGrid = true;
            ConfigUi.Drive(() => cfg.ShowDialog(), f =>
            {
                // Selects the camera's node by OID; DoEvents lets the camera page load.
                cfg.GetTreeMap().SetSelectNode("Video", oid, true);
                Application.DoEvents();
                usrDeviceConfig page = (usrDeviceConfig)ConfigUi.Find(cfg, "usrDeviceConfig");
                ConfigUi.Text(page, "txtName", "Back Door");
                // Each part of the page has its own save handler, called directly.
                ConfigUi.Call(page, "btnInfoSave_Click");
                ConfigUi.Get<DataGridView>(page, "dgvPreset").Rows.Add("1", "Gate");
                ConfigUi.Call(page, "btnSavePreset_Click");
                TabControl tabs = ConfigUi.Get<TabControl>(page, "tabConfig");
                tabs.SelectedTab = ConfigUi.Get<TabPage>(page, "tabSchedule");
                Application.DoEvents();
                // Set All and Clear lie beside the grid as Mono draws it, not under it.
                System.Drawing.Rectangle grid = ConfigUi.Get<Control>(page, "uniSchedule").Bounds;
                // True when either button's bounds overlap the schedule grid; asserted false after
                // the run.
                buttonsOnGrid = ConfigUi.Find(page, "btnSetAll").Bounds.IntersectsWith(grid) || ConfigUi.Find(page, "btnClear").Bounds.IntersectsWith(grid);
                // Set All fills the schedule, so the save stores periods.
                ConfigUi.Call(page, "btnSetAll_Click");
                ConfigUi.Call(page, "btnSaveSchedule_Click");
                // Index 2 is checked again after the reload.
                ConfigUi.Get<ComboBox>(page, "cmbRecordMethod").SelectedIndex = 2;
                ConfigUi.Call(page, "btnSaveScheduleSetting_Click");
                // The motion tab saved after the recording tab keeps the recording settings.
                tabs.SelectedTab = ConfigUi.Get<TabPage>(page, "tabMotion");
                // The sensitivity is set on the slider's value field and saved with the motion
                // part's own OK handler.
                ConfigUi.Get<UniScrollBar.hBar>(page.mds, "trkSensitivity").value = 40;
                page.mds.btnOK_Click(null, null);
                ConfigUi.Get<DateTimePicker>(page, "dtpHoliday").Value = new DateTime(2026, 12, 25);
                ConfigUi.Call(page, "btnHolidayAdd_Click");
                ConfigUi.Call(page, "btnHolidaySave_Click");
                // Init and Model2View reload the page from the database, so loaded shows what was
                // saved, not what the controls still held.
                page.Init(oid);
                page.Model2View();
                loaded = ConfigUi.Get<Control>(page, "txtName").Text + "|" + ConfigUi.Get<DataGridView>(page, "dgvPreset").Rows[0].Cells[1].Value
                    + "|" + ConfigUi.Get<ComboBox>(page, "cmbRecordMethod").SelectedIndex + "|" + ConfigUi.Get<ListView>(page, "lsvHoliday").Items[0].Text;
                cfg.Close();
            });
            // Name, preset name, record method index and the holiday's text, all taken after the
            // reload.
            Assert.Equal("Back Door|Gate|2|1225", loaded);
            Assert.False(buttonsOnGrid);
            // The motion save kept the sensitivity.
            Assert.Equal(40, new DeviceVideo(oid).MotionSen);
            SchedulePeriodList periods = new SchedulePeriodList();
            periods.Filter = "DeviceDetailOID = " + oid;
            periods.Execute();
            Assert.True(periods.Count > 0);
            Assert.NotEmpty(Control.Received("<CmdID>402</CmdID>"));
        }

        [Fact]
        public void CameraPage_ImageTabShowsTheCamerasQualityAndSendsAMovedSlider()
        {
            int port = ConfigUi.FreePort();
            // CameraStandIn reports these four image values.
            using (Process camera = ConfigUi.Start("CameraStandIn.exe", "--port " + port + " --user admin --password secret --brightness 111 --contrast 77 --saturation 55 --hue 9"))
            {
                int oid = AddCamera("Porch");
                Device device = new Device(new DeviceDetail(oid).DeviceOID);
                // The device library and port are changed so the page reads the image values
                // through RennoNorCam3 from CameraStandIn.
                device.DeviceLib = "RennoNorCam3";
                device.NetworkPort = port;
                device.Save();
                frmNewConfiguration cfg = Expert();
                string shown = null;
                ConfigUi.Drive(() => cfg.ShowDialog(), f =>
                {
                    cfg.GetTreeMap().SetSelectNode("Video", oid, true);
                    Application.DoEvents();
                    usrDeviceConfig page = (usrDeviceConfig)ConfigUi.Find(cfg, "usrDeviceConfig");
                    // The live player sends its quality commands to the listener.
                    ConfigUi.Get<VideoControl.Player>(page, "plrLive").LogonPort = Control.Port;
                    ConfigUi.Get<TabControl>(page, "tabConfig").SelectedTab = ConfigUi.Get<TabPage>(page, "tabImage");
                    TrackBar hue = ConfigUi.Get<TrackBar>(page, "trkHue");
                    // Each slider's value, with "(off)" for a disabled one; shown starts null,
                    // which string concatenation treats as empty.
                    foreach (string name in new[] { "trkBrightness", "trkContrast", "trkSaturation", "trkHue" })
                        shown += ConfigUi.Get<TrackBar>(page, name).Value + (ConfigUi.Get<TrackBar>(page, name).Enabled ? "|" : "(off)|");
                    // The user moves the hue slider, then saves the tab.
                    hue.Value = 30;
                    // Setting Value raises ValueChanged but not Scroll, so the protected OnScroll
                    // is called to raise Scroll as a drag would.
                    typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(hue, new object[] { EventArgs.Empty });
                    ConfigUi.Call(page, "btnSaveImage_Click");
                    cfg.Close();
                });
                if (!camera.HasExited) camera.Kill();
                // All four sliders show the camera's values and are enabled.
                Assert.Equal("111|77|55|9|", shown);
                // Polls for up to five seconds, since the SetQuality message can reach the
                // listener after the save returns.
                for (DateTime until = DateTime.Now.AddSeconds(5); DateTime.Now < until && Control.Received("SetQuality").Count == 0; Thread.Sleep(50)) { }
                // The device command sits escaped inside the outer message, so it is decoded
                // before its element texts are matched.
                string set = WebUtility.HtmlDecode(Control.Received("SetQuality")[0]);
                Assert.Contains("<Hue>30</Hue>", set);
                // Brightness goes out as Bright with the camera's value, next to the moved hue.
                Assert.Contains("<Bright>111</Bright>", set);
                DeviceVideo video = new DeviceVideo(oid);
                // The stored values: the camera's three and the moved hue.
                Assert.Equal("111|77|55|30", video.Brightness + "|" + video.Contrast + "|" + video.Saturation + "|" + video.Hue);
            }
        }

        [Fact]
        public void SensorPage_NameAndNormalStateReachTheControlServer()
        {
            // Adding the camera also adds a sensor detail named after it, looked up next.
            AddCamera("Hall");
            DeviceDetailList sensors = new DeviceDetailList();
            sensors.Filter = "DeviceName = 'Hall-Sensor1'";
            sensors.Execute();
            int oid = sensors.Item(0).OID;
            string log = Path.Combine(Db, "control.log");
            // The ControlServer program on port 8000 logs every message to this file.
            using (Process server = ConfigUi.Start("ControlServer.exe", "8000 \"" + log + "\""))
            {
                frmNewConfiguration cfg = Expert();
                // This test's tree talks to ControlServer, not to the listener.
                cfg.GetTreeMap().LogonPort = 8000;
                ConfigUi.Drive(() => cfg.ShowDialog(), f =>
                {
                    // Selects the sensor's input node, which shows the device IO page.
                    cfg.GetTreeMap().SetSelectNode("DI", oid, true);
                    Application.DoEvents();
                    Control page = ConfigUi.Find(cfg, "usrDeviceIO");
                    ConfigUi.Text(page, "txtName", "Hall door contact");
                    ConfigUi.Get<ComboBox>(page, "cmbActiveStatus").SelectedIndex = 1;
                    ConfigUi.Click(page, "btnOK");
                    ConfigUi.Get<ComboBox>(page, "cmbActiveStatus").SelectedIndex = 0;    // and back
                    ConfigUi.Click(page, "btnOK");
                    ((usrDeviceIO)page).Init(oid);
                    // After the reload the page shows the last state saved.
                    Assert.Equal(0, ConfigUi.Get<ComboBox>(page, "cmbActiveStatus").SelectedIndex);
                    cfg.Close();
                });
                if (!server.HasExited) server.Kill();
            }
            Assert.Equal("Hall door contact", new DeviceDetail(oid).DeviceName);
            string sent = File.ReadAllText(log);
            Assert.Contains("<DeviceDetailOID>" + oid + "</DeviceDetailOID><ServiceID>I</ServiceID><CmdID>103</CmdID>", sent);
            // The normal state went out as a SetDI device command.
            Assert.Contains("SetDI", sent);
        }

        [Fact]
        public void CopyAndRemove_CopySettingsToAnotherCameraThenRemoveIt()
        {
            int from = AddCamera("North");
            int to = AddCamera("South");
            // A holiday on the source camera, which the copy must carry over.
            Holiday holiday = new Holiday();
            holiday.IntDeviceDetailOID = from;
            holiday.SMMDD = "0101";
            holiday.Save();
            frmNewConfiguration cfg = Expert();
            ConfigUi.Drive(() => cfg.ShowDialog(), f =>
            {
                if (f == cfg)
                {
                    cfg.GetTreeMap().SetSelectNode("Video", from, true);
                    Application.DoEvents();
                    // Opens frmCopyDeviceDetail, whose script below picks the target while this
                    // click waits.
                    ConfigUi.Click(cfg, "btnCopyTo");
                    HolidayList copied = new HolidayList();
                    copied.Filter = "DeviceDetailOID = " + to;
                    copied.Execute();
                    // The holiday now exists on the target as well.
                    Assert.Equal(1, copied.Count);
                    cfg.GetTreeMap().SetSelectNode("Video", to, true);
                    Application.DoEvents();
                    // Drive answers any confirmation box with OK.
                    ConfigUi.Click(cfg, "btnRemoveDevice");
                    cfg.Close();
                }
                else if (f is frmCopyDeviceDetail)
                {
                    uniTree.Map tree = ConfigUi.Get<uniTree.Map>(f, "trvRegionDetail");
                    tree.LogonPort = Control.Port;
                    tree.SetSelectNode("Video", to, true);
                    Application.DoEvents();
                    ConfigUi.Click(f, "btnOK");
                }
            });
            // The removed camera's detail no longer loads, so its OID reads 0, while the source
            // camera stays.
            Assert.Equal(0, new DeviceDetail(to).OID);
            Assert.NotEqual(0, new DeviceDetail(from).OID);
        }

        [Fact]
        public void SaveQuestion_LeavingAnEditedPageAsksAndSaves()
        {
            frmNewConfiguration cfg = Expert();
            // Edits two pages and leaves each for another page without saving.
            List<string> messages = ConfigUi.Drive(() => cfg.ShowDialog(), f =>
            {
                Select(cfg, "Admin");
                ConfigUi.Text(ConfigUi.Find(cfg, "usrUserConfig"), "txtFullName", "Chief");
                Select(cfg, "EMailServerSetting");
                ConfigUi.Text(ConfigUi.Find(cfg, "usrEmail"), "txtServerIP", "127.0.0.2");
                Select(cfg, "EventAction");
                cfg.Close();
            });
            // Leaving an edited page asks W003, and Drive's default OK answer saves.
            Assert.Equal(ConfigUi.Message("W003"), messages[0]);
            // Both edits were saved through the question.
            Assert.Contains("<ServerIP>127.0.0.2</ServerIP>", new SystemConfig("Email").Value);
            Assert.Equal("Chief", new User("Admin").FullName);
        }

        [Fact]
        public void Storage_SavesWhatItShowsAndRefusesANonNumber()
        {
            // The page writes the language into the running program's config file, here the
            // runner's: it holds the program's settings while the test runs.
            string config = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            // Kept so the finally block can restore the runner's config, or delete it when there
            // was none.
            string saved = File.Exists(config) ? File.ReadAllText(config) : null;
            // The program's config replaces it for the run.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SYBEVIO2.0.exe.config"), config, true);
            frmNewConfiguration cfg = Expert();
            string shown = null;
            List<string> messages;
            try
            {
                messages = ConfigUi.Drive(() => cfg.ShowDialog(), f =>
                {
                    Select(cfg, "StorageSetting");
                    Control page = ConfigUi.Find(cfg, "usrStorageSetting");
                    foreach (string folder in new[] { "txtSchdPath", "txtAlarmPath", "txtManualPath", "txtSnapshotPath", "txtBackupPath" })
                        ConfigUi.Text(page, folder, Db);
                    // A non-number is refused with W023.
                    ConfigUi.Text(page, "cmbAlarmValue", "many");
                    ConfigUi.Click(page, "btnOK");
                    ConfigUi.Get<ComboBox>(page, "cmbAlarmUnit").SelectedItem = "Day";
                    // A day count with a fraction is refused with W023 too.
                    ConfigUi.Text(page, "cmbAlarmValue", "2.5");
                    ConfigUi.Click(page, "btnOK");
                    ConfigUi.Get<ComboBox>(page, "cmbAlarmUnit").SelectedItem = "GB";
                    ConfigUi.Text(page, "cmbAlarmValue", "20");
                    ConfigUi.Click(page, "btnOK");
                    // Leaving the page and coming back reloads it from what was saved.
                    Select(cfg, "EventAction");
                    Select(cfg, "StorageSetting");
                    shown = ConfigUi.Get<Control>(page, "txtAlarmPath").Text + "|" + ConfigUi.Get<Control>(page, "cmbAlarmValue").Text + ConfigUi.Get<Control>(page, "cmbAlarmUnit").Text;
                    cfg.Close();
                });
            }
            finally
            {
                if (saved != null) File.WriteAllText(config, saved); else File.Delete(config);
            }
            // A non-number, and a day count with a fraction (the page reads days back as whole).
            Assert.Equal(2, messages.FindAll(m => m == ConfigUi.Message("W023")).Count);
            // The alarm path and the saved size with its unit, as shown after the reload.
            Assert.Equal(Db + "|20GB", shown);
            // The size is stored as the bare number.
            Assert.Equal("20", new SystemConfig("AlmSize_Allocate").Value);
            Assert.NotEmpty(Control.Received("<CmdID>405</CmdID>"));
        }

        [Fact]
        public void MainWindow_ConfigurationIsForAdministratorsAndSwitchesModes()
        {
            // A main window without administrator rights.
            using (frmMain user = new frmMain())
            {
                user.Show();
                Application.DoEvents();
                // The configuration button is disabled for it.
                Assert.False(ConfigUi.Get<Button>(user, "btnConfig").Enabled);
            }
            SYBEVIO2._0.Properties.Settings.Default.ConfigMode = 0;
            List<string> opened = new List<string>();
            frmMain main = new frmMain();
            // Set on the public field before the window is shown.
            main.m_bIsAdmin = true;
            // The main window clicks Configuration and opens the wizard. The first wizard, the
            // second window opened, switches to expert mode, the expert window switches back, and
            // the wizard shown after it closes; the main window then closes.
            ConfigUi.Drive(() => main.ShowDialog(), f =>
            {
                opened.Add(f.Name);
                if (f == main) { ConfigUi.Click(main, "btnConfig"); main.Close(); }
                else if (f is frmBasicConfig) ConfigUi.Click(f, opened.Count == 2 ? "btnExpert" : "btnClose");
                else if (f is frmNewConfiguration) { ((frmNewConfiguration)f).GetTreeMap().LogonPort = Control.Port; ConfigUi.Click(f, "btnWizardMode"); }
            });
            // The wizard appears twice, once before the expert window and once after it.
            Assert.Equal(new[] { "frmMain", "frmBasicConfig", "frmNewConfiguration", "frmBasicConfig" }, opened.ToArray());
        }
    }
}
