/*
 * Drives the event log screen (frmLogPlayback) through its controls. Rows are written straight
 * into the event tables, and the form is shown for one fixed day. Each test then clicks Query and
 * reads the grid, the page label and the message list that RecordingsScreens collects. Event
 * writes an alarm event, Action writes an action tied to that event's OID, and a detail row links
 * a video action to an alarm clip. Modal dialogs are answered by the RecordingsScreens timer, so
 * an OnDialog action is queued before the click that opens the dialog.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SYBEVIO2._0;
using Tests;
using Xunit;

[Collection("Database")]
public class EventLogTests
{
    private static readonly DateTime Day = new DateTime(2026, 3, 4);

    /// <summary>
    /// Writes one alarm event and returns its OID; trigger and data go in as text, and the time
    /// decides whether the day's query finds it.
    /// </summary>
    private static int Event(RecordingsScreens s, string type, int trigger, int data, DateTime time)
    {
        return RecordingsScreens.Add("TblAlarmEvent", Common.EventDB, "TriggerOID", trigger.ToString(), "EventData", data.ToString(),
            "AlarmType", type, "EventDesp", "", "InsertTime", time.ToString());
    }

    /// <summary>
    /// Writes an action under the event whose OID is given, always related to the test camera; the
    /// returned OID lets a clip be linked to it.
    /// </summary>
    private static int Action(RecordingsScreens s, int alarmEvent, string type, string content)
    {
        return RecordingsScreens.Add("TblAlarmList", Common.EventDB, "AlarmEventOID", alarmEvent.ToString(), "RelateOID", s.Camera.ToString(),
            "ActionType", type, "AlarmContent", content, "ContentDesc", type + " action", "ServiceID", "V", "InsertTime", Day.ToString());
    }

    private static frmLogPlayback Open(RecordingsScreens s)
    {
        frmLogPlayback form = new frmLogPlayback();
        RecordingsScreens.Show(form);
        // Start and end are both the fixed day, so events of the day before and the day after fall
        // outside the range.
        RecordingsScreens.Get<DateTimePicker>(form, "dtpStartDate").Value = Day;
        RecordingsScreens.Get<DateTimePicker>(form, "dtpEndDate").Value = Day;
        return form;
    }

    private static void Query(frmLogPlayback form)
    {
        RecordingsScreens.Get<Button>(form, "btnQuery").PerformClick();
        // Lets the messages posted by the click run before the test reads the grid.
        Application.DoEvents();
    }

    [Fact]
    public void QueryPagesExportsAndPlaysTheLinkedClip()
    {
        using (RecordingsScreens s = new RecordingsScreens())
        {
            int cam = s.Camera;
            // Eleven camera events a minute apart from 09:00; with the sensor and system events
            // below, that makes 13 events in range.
            for (int i = 0; i < 11; i++)
                Event(s, "MD", cam, cam, Day.AddHours(9).AddMinutes(i));
            int sensor = Event(s, "DI", cam, cam, Day.AddHours(10));
            Action(s, sensor, "M", "night.guard.on.duty@example.com");
            int video = Action(s, sensor, "V", "");
            int clip = s.AlarmClip(Day.AddHours(10));
            // Links the video action to the alarm clip, which the test later expects the player to
            // open when the sensor event's row is double-clicked.
            RecordingsScreens.Add("TblAlarmListDetail", Common.EventDB, "AlarmListOID", video.ToString(), "ListData", clip.ToString(),
                "ListStatus", "3", "InsertTime", Day.ToString());
            // A system event with no camera at 11:00 is the newest of the day, so it is the first
            // row.
            Event(s, "RP", 0, 0, Day.AddHours(11));
            // These two events lie just outside the range, one on either side.
            Event(s, "MD", cam, cam, Day.AddDays(1));
            Event(s, "MD", cam, cam, Day.AddDays(-1));

            frmLogPlayback form = Open(s);
            Query(form);
            DataGridView grid = RecordingsScreens.Get<DataGridView>(form, "dgvResult");
            Label page = RecordingsScreens.Get<Label>(form, "lblPageInfo");
            // 13 events in the day, newest first, ten a page; the sensor event has two actions.
            Assert.Equal("1/2", page.Text);
            // Ten events on the first page give eleven rows, because the sensor event fills one
            // row per action: 10 + 1 = 11.
            Assert.Equal(11, grid.Rows.Count);
            Assert.Equal("Record Path Error", grid.Rows[0].Cells[3].Value);
            Assert.Equal("Scheduled Recording", grid.Rows[0].Cells[2].Value);
            Assert.Equal("Sensor Alarm", grid.Rows[1].Cells[3].Value);
            // Rows 1 and 2 are the sensor event's two actions, the mail action and then the video
            // action.
            Assert.Equal("Send E-mail", grid.Rows[1].Cells[4].Value);
            Assert.Equal("night.guard.on.duty@example.com", grid.Rows[1].Cells[7].Value);
            Assert.Equal("V", grid.Rows[2].Cells[5].Value);
            RecordingsScreens.Get<Button>(form, "btnNextPage_P").PerformClick();
            Assert.Equal("2/2", page.Text);
            // The second page holds the remaining three camera events, none of them with an
            // action: 13 - 10 = 3 rows.
            Assert.Equal(3, grid.Rows.Count);

            // Without the system events only the camera and sensor events are found.
            TreeView types = RecordingsScreens.Get<TreeView>(form, "trvEventType");
            // Unticking the System branch also clears the root and the branch's children, as the
            // next two asserts expect.
            RecordingsScreens.Tick(types, types.Nodes[0].Nodes["System"], false);
            Assert.False(types.Nodes[0].Checked);
            Assert.False(types.Nodes[0].Nodes["System"].Nodes["RP"].Checked);
            Query(form);
            // Twelve events remain, which is still two pages, and the sensor event is now the
            // newest.
            Assert.Equal("1/2", page.Text);
            Assert.Equal("Sensor Alarm", grid.Rows[0].Cells[3].Value);

            string export = Path.Combine(s.Root, "events.txt");
            RecordingsScreens.Get<SaveFileDialog>(form, "saveFileDialog").FileName = export;
            // Queued before Browse so that the save dialog it opens is answered OK with the file
            // name set above.
            s.OnDialog(f => f.DialogResult = DialogResult.OK);
            RecordingsScreens.Get<Button>(form, "btnBrowse").PerformClick();
            Assert.Equal(export, RecordingsScreens.Get<TextBox>(form, "txtExportPath").Text);
            RecordingsScreens.Get<Button>(form, "btnExport").PerformClick();
            string[] lines = File.ReadAllLines(export);
            // Header, underline, then a line for each action of the events shown.
            Assert.Equal(4, lines.Length);
            // The eleven camera events have no actions, so only the sensor event's mail and video
            // actions give lines: 2 + 2 = 4.
            Assert.Contains("Sensor Alarm", lines[2]);
            Assert.Contains("night.guard.on.duty@example.com", lines[2]);
            Assert.Contains("Lobby Cam", lines[3]);
            // The export ends with message I014 as the last message box.
            Assert.Equal(UniMessage.ResourceManager.GetString("I014"), s.Messages[s.Messages.Count - 1]);

            string played = null;
            // Reads which file the playback dialog loaded, then closes the dialog with Cancel so
            // that the double click returns.
            s.OnDialog(f =>
            {
                played = RecordingsScreens.Get<MediaControl.Player>(f, "MediaPlayer").ImageFilePath;
                RecordingsScreens.Get<Button>(f, "btnCancel").PerformClick();
            });
            RecordingsScreens.DoubleClickRow(grid, 1);
            // The file played is the one stored for the linked alarm clip.
            Assert.Equal(new TelvanorDB.AlmVideoData(clip, Common.AlarmDB).VideoFileName, played);
            form.Close();
        }
    }

    [Fact]
    public void StartAfterEndAndNoEventTypeAreRefused()
    {
        using (RecordingsScreens s = new RecordingsScreens())
        {
            Event(s, "MD", s.Camera, s.Camera, Day.AddHours(9));
            frmLogPlayback form = Open(s);
            // Start is a day after end, so the first Query must be refused with E020.
            RecordingsScreens.Get<DateTimePicker>(form, "dtpStartDate").Value = Day.AddDays(1);
            Query(form);
            TreeView types = RecordingsScreens.Get<TreeView>(form, "trvEventType");
            // Unticking the root clears every type below it, so the second Query has no type and
            // is refused with E011.
            RecordingsScreens.Tick(types, types.Nodes[0], false);
            Assert.False(types.Nodes[0].Nodes["Camera"].Nodes["MD"].Checked);
            Query(form);
            // Exactly these two messages, in this order, show that neither query ran.
            Assert.Equal(new[] { UniMessage.ResourceManager.GetString("E020"), UniMessage.ResourceManager.GetString("E011") }, s.Messages.ToArray());
            Assert.Equal(0, RecordingsScreens.Get<DataGridView>(form, "dgvResult").Rows.Count);
            form.Close();
        }
    }

    [Fact]
    public void EmptyResultShowsNoPageAndNoExport()
    {
        using (RecordingsScreens s = new RecordingsScreens())
        {
            Event(s, "MD", s.Camera, s.Camera, Day.AddDays(1));
            frmLogPlayback form = Open(s);
            // Export is armed with a path beforehand, so the assert below shows that an empty
            // result disables it.
            RecordingsScreens.Get<TextBox>(form, "txtExportPath").Text = Path.Combine(s.Root, "events.txt");
            RecordingsScreens.Get<Button>(form, "btnExport").Enabled = true;
            Query(form);
            // The only event is on the next day, outside the range, so no page is shown.
            Assert.Equal("0/0", RecordingsScreens.Get<Label>(form, "lblPageInfo").Text);
            Assert.Equal(0, RecordingsScreens.Get<DataGridView>(form, "dgvResult").Rows.Count);
            Assert.False(RecordingsScreens.Get<Button>(form, "btnExport").Enabled);
            form.Close();
        }
    }
}
