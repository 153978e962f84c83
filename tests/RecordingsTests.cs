/*
 * Drives the playback screen, frmNewVideoPlayback, through querying, paging, thumbnails, playback,
 * copy/move/delete and the rights check, using real rows and clip files. RecordingsScreens builds
 * each test's setting: a fresh database from DatabaseTestSetup.Create, one camera, and
 * three-second clips written under Root/Record with rows in the schedule, alarm or manual
 * database. Controls are reached through reflection by their designer field names, then driven by
 * PerformClick or by invoking their protected On… methods. A WinForms timer watches the open forms
 * and answers message boxes and queued modal dialogs from inside the message loop, so a modal call
 * made by the form does not stall the test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SYBEVIO2._0;
using TelvanorDB;
using UniDBAdaptor;
using UniXML;
using Tests;
using Xunit;

/// <summary>
/// Data and window handling for the tests of the recordings, event log, alarm details and
/// snapshot screens: a database made by the database setup, a camera, clip files and rows; the
/// forms shown in a real window, their modal dialogs answered from the message loop.
/// </summary>
internal sealed class RecordingsScreens : IDisposable
{
    /// <summary>
    /// Parent of the database folder; clips go under Root/Record and tests put backups under
    /// Root/Backup.
    /// </summary>
    public readonly string Root;
    /// <summary>
    /// OID of the camera's TblDeviceDetail row. It is the DeviceDetailOID of every clip row and
    /// part of the clip folder name ("Cam" + Camera).
    /// </summary>
    public readonly int Camera;
    /// <summary>
    /// A System.Windows.Forms timer, so Tick runs on the UI thread whenever messages are pumped,
    /// including inside a modal dialog's loop.
    /// </summary>
    private readonly Timer m_Timer = new Timer();
    /// <summary>
    /// Forms Tick has already handled, plus those open at construction; Tick skips them.
    /// </summary>
    private readonly List<Form> m_Seen = new List<Form>();
    /// <summary>
    /// Actions for coming modal windows, used first in, first out.
    /// </summary>
    private readonly Queue<Action<Form>> m_Dialogs = new Queue<Action<Form>>();
    /// <summary>
    /// Text of each message box seen, in the order they appeared.
    /// </summary>
    public readonly List<string> Messages = new List<string>();
    /// <summary>
    /// Answer given to Yes/No message boxes; any other box gets OK.
    /// </summary>
    public DialogResult MessageAnswer = DialogResult.Yes;

    /// <summary>
    /// Forms open before the timer starts are marked as seen, so Tick never answers them.
    /// </summary>
    public RecordingsScreens()
    {
        string db = DatabaseTestSetup.Create();
        Root = Path.GetDirectoryName(db);
        Camera = AddCamera("Lobby Cam");
        foreach (Form f in Application.OpenForms)
            m_Seen.Add(f);
        m_Timer.Interval = 50;
        m_Timer.Tick += Tick;
        m_Timer.Start();
    }

    /// <summary>
    /// fields alternate name, value: ("A","1","B","2") adds A=1 and B=2; an odd count throws on the
    /// last name. A null db uses the adaptor call without a database, which is Basic. Returns the
    /// OID that the Return node asks for.
    /// </summary>
    public static int Add(string table, string db, params string[] fields)
    {
        uXML add = new uXML();
        add.ChildNodes.Item(0).AddNode("Table", table);
        uNode field = add.ChildNodes.Item(0).AddNode("Field");
        for (int i = 0; i < fields.Length; i += 2)
            field.AddNode(fields[i], fields[i + 1]);
        add.ChildNodes.Item(0).AddNode("Return").AddNode("ReturnField", "OID");
        string result = db == null ? new uDBMain().uAddRow(add.xml) : new uDBMain().uAddRow(add.xml, db);
        return int.Parse(new uXML(result).ChildNodes.Item(0).ChildNodes.Item("OID").Text);
    }

    /// <summary>A camera (device with one video on port 1) in the seeded region; its video's OID.</summary>
    public static int AddCamera(string name)
    {
        // The device row; its DeviceKey 61 is what the detail row below gives as ParentDeviceKey.
        int dev = Add("TblDevice", null, "ServiceID", "V", "NetworkIP", "127.0.0.1", "NetworkPort", "80", "AlarmDuration", "10",
            "DeviceAccount", "admin", "DevicePassword", "", "MacAddress", "", "DeviceKey", "61", "DeviceLib", "WelviTra",
            "DeviceName", name, "Xpos", "0", "Ypos", "0", "Width", "0", "Height", "0", "IsInsideMap", "N");
        int cam = Add("TblDeviceDetail", null, "DeviceOID", dev.ToString(), "DeviceName", name, "DevicePort", "1", "DeviceNode", "1",
            "DeviceKey", "100", "ParentDeviceKey", "61", "Xpos", "0", "Ypos", "0", "Width", "0", "Height", "0", "IsInsideMap", "N",
            "AlarmMethod", "", "AlarmDuration", "10", "ConnectStatus", "Y", "ApplyHoliday", "N");
        // Two region links: one for the device itself (DeviceDetailOID 0), one for the camera
        // under it.
        Add("TblRegionDevice", null, "RegionOID", "1", "DeviceOID", dev.ToString(), "DeviceDetailOID", "0", "SeqNo", "1", "Direction", "0");
        Add("TblRegionDevice", null, "RegionOID", "1", "DeviceOID", dev.ToString(), "DeviceDetailOID", cam.ToString(), "SeqNo", "1", "Direction", "0");
        return cam;
    }

    /// <summary>
    /// A clip as the recorder leaves it, Record\camera\day\HHmmss.dvf with its .dvfh and .jpg
    /// (a green picture), frames one second apart, in the Windows form of the path.
    /// </summary>
    public string Clip(DateTime start, int seconds)
    {
        // One folder per camera and day; a clip starting at 09:00:00 becomes
        // Cam{Camera}/yyyyMMdd/090000.dvf.
        string dir = Path.Combine(Root, "Record", "Cam" + Camera, start.ToString("yyyyMMdd"));
        Directory.CreateDirectory(dir);
        string file = Path.Combine(dir, start.ToString("HHmmss") + ".dvf");
        using (StreamWriter w = new StreamWriter(file))
            for (int i = 0; i < seconds; i++)
                w.WriteLine(start.AddSeconds(i).ToString("yyyy/MM/dd HH:mm:ss"));
        // file + "h" gives the .dvfh companion beside the .dvf.
        File.WriteAllText(file + "h", "header");
        using (Bitmap bmp = new Bitmap(320, 240))
        {
            using (Graphics g = Graphics.FromImage(bmp))
                g.Clear(Color.FromArgb(0, 100, 0));
            bmp.Save(Path.ChangeExtension(file, ".jpg"), ImageFormat.Jpeg);
        }
        // Returns the path with forward slashes turned to backslashes, the form the rows store;
        // Local turns it back for file checks.
        return file.Replace('/', '\\');
    }

    public int ScheduleClip(DateTime start)
    {
        // A three-second schedule clip, with its row in the schedule database under the camera's
        // name.
        return Add("TblSchdVideoData", Common.SchdDB, "DeviceDetailOID", Camera.ToString(), "StartTime", start.ToString(),
            "EndTime", start.AddSeconds(3).ToString(), "VideoFileName", Clip(start, 3), "VideoFileSize", "100",
            "ProcessType", "1", "ProcessStatus", "Y", "Online", "T", "DeviceName", "Lobby Cam");
    }

    public int AlarmClip(DateTime start)
    {
        // An alarm clip (type MD) in the alarm database; the same three-second span and file
        // layout as ScheduleClip.
        return Add("TblAlmVideoData", Common.AlarmDB, "DeviceDetailOID", Camera.ToString(), "AlarmType", "MD",
            "StartTime", start.ToString(), "EndTime", start.AddSeconds(3).ToString(), "VideoFileName", Clip(start, 3),
            "VideoFileSize", "100", "Online", "T", "DeviceName", "Lobby Cam");
    }

    public int ManualClip(DateTime start)
    {
        // A manual clip in the manual database, with the same fields as a schedule clip.
        return Add("TblManualVideoData", Common.ManualDB, "DeviceDetailOID", Camera.ToString(), "StartTime", start.ToString(),
            "EndTime", start.AddSeconds(3).ToString(), "VideoFileName", Clip(start, 3), "VideoFileSize", "100",
            "ProcessType", "1", "ProcessStatus", "Y", "Online", "T", "DeviceName", "Lobby Cam");
    }

    public static string Local(string path)
    {
        // Turns a stored backslash path into the running system's separator, so File.Exists can
        // check it.
        return path.Replace('\\', Path.DirectorySeparatorChar);
    }

    /// <summary>A control or component of a form (its designer field).</summary>
    public static T Get<T>(object owner, string name)
    {
        // Public or non-public instance fields of the runtime type. An unknown name makes GetField
        // return null and GetValue throw; a wrong T fails the cast.
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
    }

    /// <summary>Raises a control's event as the user's action does (OnCellDoubleClick, OnAfterCheck, ...).</summary>
    public static void Raise(object control, string method, params object[] args)
    {
        // Only non-public instance methods are found, so the handlers the form hooked to the
        // control run as they do on user input.
        control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, args);
    }

    public static void Select(DataGridView grid, int row)
    {
        // Clearing first leaves only this row selected, the one the form's actions and playback
        // then use. Column 1 is made current, the same column DoubleClickRow raises.
        grid.ClearSelection();
        grid.CurrentCell = grid.Rows[row].Cells[1];
        grid.Rows[row].Selected = true;
    }

    public static void DoubleClickRow(DataGridView grid, int row)
    {
        Select(grid, row);
        Raise(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(1, row));
    }

    /// <summary>Ticks a box as the user does: the form's AfterCheck sees a mouse action.</summary>
    public static void Tick(TreeView tree, TreeNode node, bool check)
    {
        // Checked is set before AfterCheck is raised, so the handler reads the new state.
        node.Checked = check;
        Raise(tree, "OnAfterCheck", new TreeViewEventArgs(node, TreeViewAction.ByMouse));
    }

    public static void Pump(Func<bool> until)
    {
        // Pumps messages until the condition holds or 15 seconds pass. A timeout does not throw;
        // the caller's asserts catch it. One last DoEvents clears what is still queued.
        DateTime end = DateTime.Now.AddSeconds(15);
        while (!until() && DateTime.Now < end)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(10);
        }
        Application.DoEvents();
    }

    public static void Show(Form form)
    {
        // Shown without a modal loop, so the test goes on once the handle exists and the form is
        // visible.
        form.Show();
        Pump(() => form.IsHandleCreated && form.Visible);
    }

    /// <summary>The next modal window (other than a message box) is handed to this action.</summary>
    public void OnDialog(Action<Form> action)
    {
        // Actions go to dialogs in the order the dialogs appear.
        m_Dialogs.Enqueue(action);
    }

    private void Tick(object sender, EventArgs e)
    {
        // A copy of the open forms, since answering a box closes it and changes
        // Application.OpenForms during the loop. Forms that ConfigUi.Loaded rejects are not marked
        // seen, so a later tick looks at them again.
        foreach (Form f in new List<Form>(EnumerateForms()))
        {
            if (m_Seen.Contains(f) || !f.Visible || !Tests.ConfigUi.Loaded(f))
                continue;
            m_Seen.Add(f);
            // A dialog that is closed may be shown again (the file and folder dialogs keep their
            // window): it is handled again then.
            f.VisibleChanged += Hidden;
            // A form carrying a private msgbox_text field is treated as a message box. Setting
            // DialogResult on the modal box closes it with that answer.
            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            if (text != null)
            {
                Messages.Add((string)text.GetValue(f));
                MessageBoxButtons buttons = (MessageBoxButtons)f.GetType().GetField("msgbox_buttons", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                f.DialogResult = buttons == MessageBoxButtons.YesNo ? MessageAnswer : DialogResult.OK;
            }
            else if (m_Dialogs.Count > 0 && f.Modal)
            {
                Action<Form> action = m_Dialogs.Dequeue();
                // Posted with BeginInvoke, so the action runs from the dialog's own message loop
                // after this tick returns.
                f.BeginInvoke((MethodInvoker)delegate { action(f); });
            }
        }
    }

    private void Hidden(object sender, EventArgs e)
    {
        Form f = (Form)sender;
        if (!f.Visible)
        {
            // Unhooked when hidden, so a window that is shown again gets only one handler and is
            // answered again.
            f.VisibleChanged -= Hidden;
            m_Seen.Remove(f);
        }
    }

    private static IEnumerable<Form> EnumerateForms()
    {
        // Exposes OpenForms as a typed sequence so it can be copied into a List.
        foreach (Form f in Application.OpenForms)
            yield return f;
    }

    public void Dispose()
    {
        // The timer stops first, so Tick cannot act on forms being disposed. A form is then
        // disposed unless it was seen and is hidden now.
        m_Timer.Stop();
        m_Timer.Dispose();
        foreach (Form f in new List<Form>(EnumerateForms()))
            if (!m_Seen.Contains(f) || f.Visible)
                f.Dispose();
    }
}

[Collection("Database")]
public class RecordingsTests
{
    /// <summary>
    /// A fixed day: Open sets both date pickers to it, and the clips are placed relative to it.
    /// </summary>
    private static readonly DateTime Day = new DateTime(2026, 3, 4);

    private static frmNewVideoPlayback Open(RecordingsScreens s, bool admin)
    {
        // The constructor flag decides whether the backup controls are usable (see
        // NonAdminCannotCopyMoveOrDelete).
        frmNewVideoPlayback form = new frmNewVideoPlayback(admin);
        RecordingsScreens.Show(form);
        RecordingsScreens.Get<DateTimePicker>(form, "cmbStartDate").Value = Day;
        RecordingsScreens.Get<DateTimePicker>(form, "cmbEndDate").Value = Day;
        return form;
    }

    private static void Query(frmNewVideoPlayback form)
    {
        RecordingsScreens.Get<Button>(form, "btnQuery").PerformClick();
        // One DoEvents handles what the click left queued before the test reads the form.
        Application.DoEvents();
    }

    [Fact]
    public void QueryFindsTheClipsInRangePagesAndPlaysOne()
    {
        using (RecordingsScreens s = new RecordingsScreens())
        {
            // Sixteen schedule clips a minute apart from 09:00, plus alarm 12:00 and manual 13:00,
            // give 18 clips in the day; the clips on the day before and the day after lie outside
            // it.
            for (int i = 0; i < 16; i++)
                s.ScheduleClip(Day.AddHours(9).AddMinutes(i));
            int alarm = s.AlarmClip(Day.AddHours(12));
            s.ManualClip(Day.AddHours(13));
            s.ScheduleClip(Day.AddDays(-1).AddHours(23));
            s.ScheduleClip(Day.AddDays(1));
            frmNewVideoPlayback form = Open(s, true);
            RecordingsScreens.Get<ComboBox>(form, "cmbStartTime").SelectedIndex = 16;   // 08:00
            Query(form);

            DataGridView grid = RecordingsScreens.Get<DataGridView>(form, "dgvVideoData");
            Label page = RecordingsScreens.Get<Label>(form, "lblPageInfo");
            // 18 clips at 15 per page make "1/2", with 3 on page 2: the last schedule clip, then
            // the alarm clip and the manual clip. Column 6 is the type letter and column 7 the row
            // OID.
            Assert.Equal("1/2", page.Text);
            Assert.Equal(15, grid.Rows.Count);
            Assert.Equal("S", grid.Rows[0].Cells[6].Value);
            RecordingsScreens.Get<Button>(form, "btnNextPage_P").PerformClick();
            Assert.Equal("2/2", page.Text);
            Assert.Equal(3, grid.Rows.Count);
            Assert.Equal("A", grid.Rows[1].Cells[6].Value);
            Assert.Equal(alarm.ToString(), grid.Rows[1].Cells[7].Value);
            Assert.Equal("M", grid.Rows[2].Cells[6].Value);

            // Thumbnail view shows the current page's three clips, one image each, then the test
            // switches back to the list.
            RecordingsScreens.Get<RadioButton>(form, "rdoThumbnailView").Checked = true;
            ListView thumbs = RecordingsScreens.Get<ListView>(form, "lsvVideoData");
            Assert.Equal(3, thumbs.Items.Count);
            Assert.Equal(3, RecordingsScreens.Get<ImageList>(form, "imglist").Images.Count);
            RecordingsScreens.Get<RadioButton>(form, "rdoListView").Checked = true;

            // Double-clicking enables the player and loads the clip whose file is in column 4.
            RecordingsScreens.DoubleClickRow(grid, 1);
            MediaControl.Player player = RecordingsScreens.Get<MediaControl.Player>(form, "MediaPlayer");
            Assert.True(player.Enabled);
            Assert.Equal(grid.Rows[1].Cells[4].Value, player.ImageFilePath);

            // At most ten clips shown: one page of ten.
            RecordingsScreens.Get<ComboBox>(form, "cmbPageRecord").SelectedIndex = 1;
            Assert.Equal("1/1", page.Text);
            Assert.Equal(10, grid.Rows.Count);

            // All, chosen before a wider query, reaches all twenty of its clips.
            RecordingsScreens.Get<ComboBox>(form, "cmbPageRecord").SelectedIndex = 0;
            // Worked number: from the day before to the day after gives 18 + 2 = 20 clips, so page
            // 2 of 15 per page holds 5.
            RecordingsScreens.Get<DateTimePicker>(form, "cmbStartDate").Value = Day.AddDays(-1);
            RecordingsScreens.Get<DateTimePicker>(form, "cmbEndDate").Value = Day.AddDays(1);
            Query(form);
            RecordingsScreens.Get<Button>(form, "btnNextPage_P").PerformClick();
            Assert.Equal("2/2", page.Text);
            Assert.Equal(5, grid.Rows.Count);

            form.Close();
        }
    }

    [Fact]
    public void CopyMoveAndDeleteTakeTheFilesAndRows()
    {
        using (RecordingsScreens s = new RecordingsScreens())
        {
            // One clip of each kind. The folder dialog's path is preset, and answering the dialog
            // OK makes the form use it. Backups keep the Cam{n}/yyyyMMdd layout.
            int copied = s.ScheduleClip(Day.AddHours(9));
            int moved = s.AlarmClip(Day.AddHours(10));
            int deleted = s.ManualClip(Day.AddHours(11));
            string backup = Path.Combine(s.Root, "Backup");
            Directory.CreateDirectory(backup);
            frmNewVideoPlayback form = Open(s, true);
            Query(form);
            DataGridView grid = RecordingsScreens.Get<DataGridView>(form, "dgvVideoData");
            ComboBox action = RecordingsScreens.Get<ComboBox>(form, "cmbBackupType");
            Button run = RecordingsScreens.Get<Button>(form, "btnExport");
            RecordingsScreens.Get<FolderBrowserDialog>(form, "folderBrowserDialog").SelectedPath = backup;
            string day = Path.Combine("Cam" + s.Camera, Day.ToString("yyyyMMdd"));

            // Index 0 copies: all three files appear in the backup, and the source files and the
            // row stay.
            action.SelectedIndex = 0;
            RecordingsScreens.Select(grid, 0);
            string source = RecordingsScreens.Local((string)grid.Rows[0].Cells[4].Value);
            s.OnDialog(f => f.DialogResult = DialogResult.OK);
            run.PerformClick();
            foreach (string ext in new[] { ".dvf", ".dvfh", ".jpg" })
            {
                Assert.True(File.Exists(Path.Combine(backup, day, "090000" + ext)), ext);
                Assert.True(File.Exists(Path.ChangeExtension(source, ext)), ext);
            }
            Assert.Equal(copied, new SchdVideoData(copied, Common.SchdDB).OID);

            // Index 1 moves: the files leave the source, the alarm row is deleted and the grid
            // drops to two rows.
            action.SelectedIndex = 1;
            RecordingsScreens.Select(grid, 1);
            source = RecordingsScreens.Local((string)grid.Rows[1].Cells[4].Value);
            s.OnDialog(f => f.DialogResult = DialogResult.OK);
            run.PerformClick();
            foreach (string ext in new[] { ".dvf", ".dvfh", ".jpg" })
            {
                Assert.True(File.Exists(Path.Combine(backup, day, "100000" + ext)), ext);
                Assert.False(File.Exists(Path.ChangeExtension(source, ext)), ext);
            }
            Assert.Equal(0, new AlmVideoData(moved, Common.AlarmDB).OID);
            Assert.Equal(2, grid.Rows.Count);

            // The thumbnails hold no file open: the clip shown there is deleted.
            RecordingsScreens.Get<RadioButton>(form, "rdoThumbnailView").Checked = true;
            ListView thumbs = RecordingsScreens.Get<ListView>(form, "lsvVideoData");
            // Only item 1, the manual clip, is selected; SubItems[1] holds its path. Index 2
            // deletes with no folder dialog queued, and no message box appears.
            thumbs.Items[0].Selected = false;
            thumbs.Items[1].Selected = true;
            source = RecordingsScreens.Local(thumbs.Items[1].SubItems[1].Text);
            action.SelectedIndex = 2;
            run.PerformClick();
            foreach (string ext in new[] { ".dvf", ".dvfh", ".jpg" })
                Assert.False(File.Exists(Path.ChangeExtension(source, ext)), ext);
            Assert.Equal(0, new ManualVideoData(deleted, Common.ManualDB).OID);
            Assert.Single(thumbs.Items);
            Assert.Empty(s.Messages);

            // A copy that fails (the clip's thumbnail is gone) says so.
            File.Delete(Path.ChangeExtension(RecordingsScreens.Local(thumbs.Items[0].SubItems[1].Text), ".jpg"));
            action.SelectedIndex = 0;
            s.OnDialog(f => f.DialogResult = DialogResult.OK);
            run.PerformClick();
            // Only this message is expected, so the earlier steps raised none.
            Assert.Equal(new[] { UniMessage.ResourceManager.GetString("W025") }, s.Messages.ToArray());
            form.Close();
        }
    }

    [Fact]
    public void StartAfterEndIsRefused()
    {
        using (RecordingsScreens s = new RecordingsScreens())
        {
            s.ScheduleClip(Day.AddHours(9));
            frmNewVideoPlayback form = Open(s, true);
            // Start and end are both index 20, so equal times are refused as well, and the grid
            // stays empty.
            RecordingsScreens.Get<ComboBox>(form, "cmbStartTime").SelectedIndex = 20;   // 10:00
            RecordingsScreens.Get<ComboBox>(form, "cmbEndTime").SelectedIndex = 20;
            Query(form);
            Assert.Equal(new[] { UniMessage.ResourceManager.GetString("E020") }, s.Messages.ToArray());
            Assert.Equal(0, RecordingsScreens.Get<DataGridView>(form, "dgvVideoData").Rows.Count);
            form.Close();
        }
    }

    [Fact]
    public void EmptyResultShowsNoPageAndNoBackup()
    {
        using (RecordingsScreens s = new RecordingsScreens())
        {
            // The only clip falls on the next day, so the query finds nothing: the page shows
            // "0/0", the backup group is off, and no message box appears.
            s.ScheduleClip(Day.AddDays(1));
            frmNewVideoPlayback form = Open(s, true);
            Query(form);
            Assert.Equal("0/0", RecordingsScreens.Get<Label>(form, "lblPageInfo").Text);
            Assert.Equal(0, RecordingsScreens.Get<DataGridView>(form, "dgvVideoData").Rows.Count);
            Assert.False(RecordingsScreens.Get<GroupBox>(form, "grpBackup").Enabled);
            Assert.Empty(s.Messages);
            form.Close();
        }
    }

    [Fact]
    public void NonAdminCannotCopyMoveOrDelete()
    {
        using (RecordingsScreens s = new RecordingsScreens())
        {
            // A non-admin still sees the clip, but the backup group is disabled and the export
            // button cannot be selected.
            s.ScheduleClip(Day.AddHours(9));
            frmNewVideoPlayback form = Open(s, false);
            Query(form);
            Assert.Equal(1, RecordingsScreens.Get<DataGridView>(form, "dgvVideoData").Rows.Count);
            Assert.False(RecordingsScreens.Get<GroupBox>(form, "grpBackup").Enabled);
            Assert.False(RecordingsScreens.Get<Button>(form, "btnExport").CanSelect);
            form.Close();
        }
    }
}
