using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using SYBEVIO2._0;
using TelvanorDB;

/// <summary>
/// Drives the workstation's forms as a user would: fills fields, clicks buttons, and answers the
/// dialogs they open (message boxes are recorded and closed).
/// </summary>
static class WorkstationUi
{
    const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

    public static T Get<T>(object form, string field)
    {
        return (T)form.GetType().GetField(field, Any).GetValue(form);
    }

    public static void Type(object form, string field, string text)
    {
        Get<Control>(form, field).Text = text;
    }

    public static void Click(object form, string field)
    {
        Get<Button>(form, field).PerformClick();
        Application.DoEvents();
    }

    /// <summary>
    /// Runs act on this thread; meanwhile every message box that opens is recorded and closed, and
    /// every other new form is handed once to onForm (which acts on it through BeginInvoke).
    /// </summary>
    public static List<string> Answering(Action act, Action<Form> onForm)
    {
        List<string> messages = new List<string>();
        List<Form> seen = new List<Form>();
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        timer.Interval = 100;
        DateTime deadline = DateTime.Now.AddSeconds(30);
        timer.Tick += delegate
        {
            if (DateTime.Now > deadline)
            {
                // A dialog nobody answered: close what this call opened, so the test fails
                // instead of waiting for ever.
                foreach (Form f in seen)
                    if (!f.IsDisposed && !f.InvokeRequired && f.Visible && f.Modal) f.BeginInvoke((MethodInvoker)f.Close);
                messages.Add("(timed out)");
                deadline = DateTime.MaxValue;
                return;
            }
            foreach (Form f in ToArray())
            {
                // Only this thread's forms: other tests may show dialogs on their own threads.
                if (seen.Contains(f) || !f.Visible || f.InvokeRequired || !Tests.ConfigUi.Loaded(f)) continue;
                seen.Add(f);
                if (f.GetType().Name == "MessageBoxForm")
                {
                    messages.Add((string)f.GetType().GetField("msgbox_text", Any).GetValue(f));
                    f.BeginInvoke((MethodInvoker)f.Close);
                }
                else if (onForm != null)
                {
                    onForm(f);
                }
            }
        };
        foreach (Form f in ToArray()) seen.Add(f);
        timer.Start();
        try { act(); }
        finally { timer.Stop(); timer.Dispose(); }
        return messages;
    }

    static Form[] ToArray()
    {
        List<Form> forms = new List<Form>();
        foreach (Form f in Application.OpenForms) forms.Add(f);
        return forms.ToArray();
    }

    public static string Message(string key)
    {
        return UniMessage.ResourceManager.GetString(key);
    }
}

/// <summary>
/// Users and groups the tests add to the Basic database made by the database setup.
/// </summary>
static class WorkstationData
{
    public static string Group(int level)
    {
        Group g = new Group();
        g.StrGroupID = "WsLevel" + level;
        g.StrDescription = g.StrGroupID;
        g.IntGroupLevel = level;
        g.Save();
        return g.StrGroupID;
    }

    /// <summary>A new user with a unique ID in a group of the given level.</summary>
    public static string User(string password, int groupLevel, string startTime, string endTime)
    {
        User u = new User();
        u.UserID = "ws" + Guid.NewGuid().ToString("N").Substring(0, 10);
        u.FullName = u.UserID;
        u.Description = "";
        u.Pwd = password;
        u.Email = "";
        u.TelNo = "";
        u.InsertTime = DateTime.Now.ToString();
        u.NeedChangePwd = "N";
        u.CanChangePwd = "Y";
        u.AccountExpired = (startTime != "" || endTime != "") ? "Y" : "N";
        u.AvailablePeriod = "N";
        u.StartTime = startTime;
        u.EndTime = endTime;
        u.PicPath = "";
        u.StrDepartment = "";
        u.Save();
        new UserGroups(u.IntOID).AppendChild(Group(groupLevel));
        return u.UserID;
    }
}

/// <summary>
/// The workstation's windows run alone: Mono's Windows Forms is not safe with windows of other
/// tests opening on other threads at the same time, and the tests share the database connection.
/// </summary>
[CollectionDefinition("Workstation", DisableParallelization = true)]
public class WorkstationCollection
{
}

[Collection("Workstation")]
public class WorkstationLoginTests
{
    public WorkstationLoginTests() { Tests.DatabaseTestSetup.Create(); }

    static List<string> TryLogin(frmLogin f, string user, string password)
    {
        WorkstationUi.Type(f, "txtUserID", user);
        WorkstationUi.Type(f, "txtPassword", password);
        return WorkstationUi.Answering(delegate { WorkstationUi.Click(f, "btnOK"); }, null);
    }

    [Fact]
    public void W1_RightPasswordLogsInWrongOneIsRefused()
    {
        // The seeded administrator, whose ID the login screen fills in.
        using (frmLogin f = new frmLogin())
        {
            f.Show();
            Application.DoEvents();
            Assert.Equal("Admin", WorkstationUi.Get<TextBox>(f, "txtUserID").Text);
            Assert.Equal(new[] { WorkstationUi.Message("E008") }, TryLogin(f, "Admin", "wrong").ToArray());
            Assert.NotEqual(DialogResult.OK, f.DialogResult);
            Assert.Empty(TryLogin(f, "Admin", "admin"));
            Assert.Equal(DialogResult.OK, f.DialogResult);
            Assert.True(f.isAdmin);
        }
    }

    [Fact]
    public void UnknownUserAndAccountsOutsideTheirPeriodAreRefused_GroupLevelGivesAdmin()
    {
        string expired = WorkstationData.User("pw", 0, "", DateTime.Now.AddDays(-1).ToString());
        string notYet = WorkstationData.User("pw", 0, DateTime.Now.AddDays(1).ToString(), "");
        string inPeriod = WorkstationData.User("pw", 2, DateTime.Now.AddDays(-1).ToString(), DateTime.Now.AddDays(1).ToString());
        using (frmLogin f = new frmLogin())
        {
            f.Show();
            Application.DoEvents();
            Assert.Equal(new[] { WorkstationUi.Message("E008") }, TryLogin(f, "wsNoSuchUser", "pw").ToArray());
            Assert.Equal(new[] { WorkstationUi.Message("E032") }, TryLogin(f, expired, "pw").ToArray());
            Assert.Equal(new[] { WorkstationUi.Message("E032") }, TryLogin(f, notYet, "pw").ToArray());
            Assert.NotEqual(DialogResult.OK, f.DialogResult);
            Assert.Empty(TryLogin(f, inPeriod, "pw"));
            Assert.Equal(DialogResult.OK, f.DialogResult);
            Assert.False(f.isAdmin);    // only a group of level 0 makes an admin
        }
    }

    /// <summary>Opens the change dialog from the login screen and fills it with the given values.</summary>
    static List<string> ChangePassword(frmLogin f, string oldPwd, string newPwd, string confirm)
    {
        return WorkstationUi.Answering(delegate { WorkstationUi.Click(f, "btnChangePwd"); }, delegate(Form d)
        {
            if (!(d is frmChangePwd)) return;
            Assert.Equal(WorkstationUi.Get<TextBox>(f, "txtUserID").Text, WorkstationUi.Get<TextBox>(d, "txtUserID").Text);
            WorkstationUi.Type(d, "txtOldPwd", oldPwd);
            WorkstationUi.Type(d, "txtNewPwd", newPwd);
            WorkstationUi.Type(d, "txtConfirmPwd", confirm);
            d.BeginInvoke((MethodInvoker)delegate
            {
                WorkstationUi.Click(d, "btnOK");
                if (d.Visible) WorkstationUi.Click(d, "btnCancel");
            });
        });
    }

    [Fact]
    public void W2_PasswordChangedFromLoginScreenThenLoginWithNewOne()
    {
        string user = WorkstationData.User("old", 2, "", "");
        using (frmLogin f = new frmLogin())
        {
            f.Show();
            Application.DoEvents();
            WorkstationUi.Type(f, "txtUserID", user);
            Assert.Equal(new[] { WorkstationUi.Message("I014") }, ChangePassword(f, "old", "new", "new").ToArray());
            Assert.Equal(new[] { WorkstationUi.Message("E008") }, TryLogin(f, user, "old").ToArray());
            Assert.Empty(TryLogin(f, user, "new"));
            Assert.Equal(DialogResult.OK, f.DialogResult);
        }
    }

    [Fact]
    public void ChangePasswordRefusesWrongOldPasswordMismatchAndUnknownUser()
    {
        string user = WorkstationData.User("old", 2, "", "");
        using (frmLogin f = new frmLogin())
        {
            f.Show();
            Application.DoEvents();
            WorkstationUi.Type(f, "txtUserID", user);
            Assert.Equal(new[] { WorkstationUi.Message("E016") }, ChangePassword(f, "bad", "new", "new").ToArray());
            Assert.Equal(new[] { WorkstationUi.Message("E018") }, ChangePassword(f, "old", "new", "other").ToArray());
            Assert.True(new User(user).CheckPassword("old"));
            WorkstationUi.Type(f, "txtUserID", "wsNoSuchUser");
            Assert.Equal(new[] { WorkstationUi.Message("E010") }, ChangePassword(f, "old", "new", "new").ToArray());
        }
    }
}

[Collection("Workstation")]
public class WorkstationMainTests
{
    public WorkstationMainTests() { Tests.DatabaseTestSetup.Create(); }

    static int CountVideoNodes(TreeNodeCollection nodes)
    {
        int n = 0;
        foreach (TreeNode node in nodes)
        {
            if (node.ImageKey == "Video") n++;
            n += CountVideoNodes(node.Nodes);
        }
        return n;
    }

    static void AlarmEvent(string type, int triggerOID, int eventData)
    {
        UniXML.uXML row = new UniXML.uXML();
        row.ChildNodes.Item(0).AddNode("Table", "TblAlarmEvent");
        UniXML.uNode field = row.ChildNodes.Item(0).AddNode("Field");
        field.AddNode("TriggerOID", triggerOID.ToString());
        field.AddNode("EventData", eventData.ToString());
        field.AddNode("AlarmType", type);
        field.AddNode("EventDesp", "");
        field.AddNode("InsertTime", DateTime.Now.ToString());
        row.ChildNodes.Item(0).AddNode("Return").AddNode("ReturnField", "OID");
        new UniDBAdaptor.uDBMain().uAddRow(row.xml, "D-ViewCamEvent.sdf");
    }

    [Fact]
    public void W4_MainWindowShowsTreeAndLiveGridOfTheSeededCameras()
    {
        DeviceDetailList cameras = new DeviceDetailList();
        cameras.Filter = "DevicePort = 1 or DevicePort = 0  Order by OID";
        cameras.Execute();
        Assert.Equal(new[] { "Camera 1", "Camera 2" }, new[] { cameras.Item(0).DeviceName, cameras.Item(1).DeviceName });
        // A motion alarm of the first camera, then a video loss of the second camera's device.
        AlarmEvent("MD", cameras.Item(0).OID, 0);
        AlarmEvent("VL", 0, cameras.Item(1).DeviceOID);
        RotationGroupList layouts = new RotationGroupList();
        layouts.Execute();
        using (frmMain m = new frmMain())
        {
            m.m_bIsAdmin = true;
            List<string> statuses = new List<string>();
            m.OnDeviceStatusChanged += delegate(int oid, short status) { statuses.Add(oid + ":" + status); };
            m.Show();
            Application.DoEvents();
            uniTree.Map tree = WorkstationUi.Get<uniTree.Map>(m, "trvMap");
            Assert.Equal(2, CountVideoNodes(tree.Nodes));
            Assert.Equal(2, m.split.AllVideoPlayers.Count);
            ListView alarms = WorkstationUi.Get<ListView>(m, "lsvAlarmEvents");
            Assert.Equal(2, alarms.Items.Count);     // newest first
            Assert.Equal(new[] { "Camera 2", "Video Lost" }, new[] { alarms.Items[0].SubItems[1].Text, alarms.Items[0].SubItems[2].Text });
            Assert.Equal(new[] { "Camera 1", "Motion Detection" }, new[] { alarms.Items[1].SubItems[1].Text, alarms.Items[1].SubItems[2].Text });
            // Every seeded layout is one Split draws; each shows the two cameras in its first tiles.
            ComboBox cmbLayout = WorkstationUi.Get<ComboBox>(m, "cmbLayout");
            Assert.Equal(layouts.Count, cmbLayout.Items.Count);
            Assert.Equal(4, m.split.SplitChannelNo);
            cmbLayout.SelectedIndex = 2;
            Application.DoEvents();
            Assert.Equal(9, m.split.SplitChannelNo);
            Assert.Equal(9, m.split.ShowVideoPlayers.Count);
            Assert.Same(m.GetPlayer(cameras.Item(0).OID), m.split.ShowVideoPlayers[0]);
            Assert.Same(m.GetPlayer(cameras.Item(1).OID), m.split.ShowVideoPlayers[1]);

            // Each tile's connection state reaches the main window's listeners.
            string first = cameras.Item(0).OID + ":";
            for (DateTime until = DateTime.Now.AddSeconds(10); DateTime.Now < until && !statuses.Exists(x => x.StartsWith(first)); Thread.Sleep(50))
                Application.DoEvents();
            Assert.Contains(statuses, x => x.StartsWith(first));

            m.changeValue(cameras.Item(0).OID, "Renamed", "Y");
            Assert.Equal("Renamed", m.GetPlayer(cameras.Item(0).OID).CameraName);
            Assert.True(m.GetPlayer(cameras.Item(0).OID).AudioEnabled);
        }
    }

    [Fact]
    public void TileMenuSnapshotOfASeededCameraOpensTheSnapshotWindow()
    {
        using (frmMain m = new frmMain())
        {
            m.Show();
            Application.DoEvents();
            Control video = WorkstationUi.Get<Control>(m.split.ShowVideoPlayers[0], "axVideoPlayer");
            string shown = null;
            WorkstationUi.Answering(delegate
            {
                // A right click on the tile's video opens its menu; Snapshot is chosen.
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(video, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0) });
                Assert.True(WorkstationUi.Get<ContextMenuStrip>(m, "cmsTile").Visible);
                WorkstationUi.Get<ToolStripMenuItem>(m, "tsmSnapshot").PerformClick();
            }, delegate(Form f)
            {
                if (!(f is frmSnapshot)) return;
                string file = WorkstationUi.Get<string>(f, "strSnapshotFile");
                shown = WorkstationUi.Get<string>(f, "strCameraName") + "|" + File.Exists(file) + "|" + WorkstationUi.Get<TextBox>(f, "txtFileName").Text;
                f.BeginInvoke((MethodInvoker)f.Close);
            });
            Assert.Equal("Camera 1|True|Camera 1.jpg", shown);
        }
    }
}

[Collection("Workstation")]
public class WorkstationStartTests
{
    
    /// <summary>
    /// A run folder in the temp folder: bin with the program, DB with the databases of the setup.
    /// </summary>
    static string RunFolder()
    {
        string root = Path.Combine(Path.GetTempPath(), "ws-restart-" + Guid.NewGuid().ToString("N"));
        string bin = Path.Combine(root, "bin");
        string db = Path.Combine(root, "DB");
        Directory.CreateDirectory(bin);
        Directory.CreateDirectory(db);
        foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
        {
            if (file.EndsWith(".dll") || file.EndsWith(".exe") || file.EndsWith(".config"))
                File.Copy(file, Path.Combine(bin, Path.GetFileName(file)));
        }
        foreach (string file in Directory.GetFiles(Tests.DatabaseTestSetup.Create(), "*.sdf"))
            File.Copy(file, Path.Combine(db, Path.GetFileName(file)));
        return root;
    }

    /// <summary>Restart "1" in the config: the next start skips the login.</summary>
    static string SetRestart(string bin)
    {
        string config = Path.Combine(bin, "SYBEVIO2.0.exe.config");
        File.WriteAllText(config, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(config),
            "(<setting name=\"Restart\"[^>]*>\\s*<value>)0(</value>)", "${1}1$2"));
        return config;
    }

    /// <summary>
    /// The program itself, started in a copy of the run folder with Restart "1": it opens the main
    /// window without the login, sets Restart back to "0", and has swapped the staged restore in.
    /// </summary>
    [Fact]
    public void W10_RestartSkipsLoginAndSwapsInTheStagedRestore()
    {
        string root = RunFolder();
        string bin = Path.Combine(root, "bin");
        string db = Path.Combine(root, "DB");
        try
        {
            string basic = Path.Combine(db, "D-ViewCamBasic.sdf");
            long restoredLength = new FileInfo(basic).Length;
            File.Move(basic, basic + ".Restore");
            File.WriteAllText(basic, "replaced at start");
            string config = SetRestart(bin);
            Assert.Equal("1", ReadRestart(config));
            // Mono keeps no user setting (the saved admin flag) whose value the exe config holds.
            UniXML.uXML shipped = new UniXML.uXML();
            shipped.LoadFile(config);
            Assert.Equal(0, shipped.ChildNodes.Item("/configuration/userSettings/SYBEVIO2._0.Properties.Settings").ChildNodes.Count);

            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "SYBEVIO2.0.exe") + "\"");
            start.UseShellExecute = false;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(start))
            {
                try
                {
                    string log = Path.Combine(root, "Logs/Application/Application.log");
                    DateTime until = DateTime.Now.AddSeconds(60);
                    while (DateTime.Now < until && !(File.Exists(log) && File.ReadAllText(log).Contains("Application auto restart!")))
                        Thread.Sleep(500);
                    Assert.Contains("Application auto restart!", File.ReadAllText(log));
                    Thread.Sleep(8000);     // the main window opens on the restored database
                    Assert.False(p.HasExited);
                    Assert.False(File.Exists(basic + ".Restore"));
                    Assert.Equal(restoredLength, new FileInfo(basic).Length);
                    Assert.Equal("0", ReadRestart(config));     // SaveConfig: only the value changed
                    Assert.Contains("<value>SYBEVIO 2.0</value>", File.ReadAllText(config));
                }
                finally
                {
                    if (!p.HasExited) p.Kill();
                }
            }
        }
        finally
        {
            try { Directory.Delete(root, true); } catch { }
        }
    }

    /// <summary>
    /// The workstation started from its folder, under faketime, just before the stored daily
    /// backup time (the seeded 02:30): at that minute the Basic database is copied to the stored
    /// backup folder (the seeded ..\DBBackup\).
    /// </summary>
    [Fact]
    public void DailyDatabaseBackupIsMadeAtTheStoredTime()
    {
        string root = RunFolder();
        string bin = Path.Combine(root, "bin");
        string backup = Path.Combine(root, "DBBackup", "D-ViewCamBasic.sdf");
        Directory.CreateDirectory(Path.GetDirectoryName(backup));
        try
        {
            SetRestart(bin);
            // A forward offset to the next 02:29:45, the monotonic clock faked with it (Mono's
            // absolute sleeps fail under faketime when only the wall clock is moved).
            DateTime target = DateTime.Today.AddHours(2).AddMinutes(29).AddSeconds(45);
            if (target < DateTime.Now) target = target.AddDays(1);
            ProcessStartInfo start = new ProcessStartInfo("faketime", "-f +" + (long)(target - DateTime.Now).TotalSeconds + "s mono SYBEVIO2.0.exe");
            start.UseShellExecute = false;
            start.WorkingDirectory = bin;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(start))
            {
                try
                {
                    for (DateTime until = DateTime.Now.AddSeconds(90); DateTime.Now < until && !File.Exists(backup); Thread.Sleep(500)) { }
                    Assert.True(File.Exists(backup));
                    Assert.False(p.HasExited);
                }
                finally
                {
                    // faketime runs the program as its child.
                    Process.Start("pkill", "-P " + p.Id).WaitForExit();
                    if (!p.WaitForExit(5000)) p.Kill();
                }
            }
        }
        finally
        {
            try { Directory.Delete(root, true); } catch { }
        }
    }

    static string ReadRestart(string config)
    {
        UniXML.uXML x = new UniXML.uXML();
        x.LoadFile(config);
        return x.ChildNodes.Item("/configuration/applicationSettings/SYBEVIO2._0.Properties.Settings/setting[@name='Restart']/value").Text;
    }
}
