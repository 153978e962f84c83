/*
 * Checks the alarm detail window against rows written straight into the event database. The Action
 * helper stores one alarm action and, when it is given a status, that action's result row. The
 * test builds two alarms with actions and opens frmAlarmList for one of them. It then verifies the
 * listed rows, that a refresh picks up a newly arrived result, and that double-clicking a row
 * enables the media player only for the video action, pointing it at the clip's file.
 */
using System;
using System.Windows.Forms;
using SYBEVIO2._0;
using Tests;
using Xunit;

/// <summary>
/// Tests in the same xUnit collection run one after another, so tests that share the database never
/// overlap.
/// </summary>
[Collection("Database")]
public class AlarmDetailsTests
{
    /// <summary>
    /// Every action and result row gets this same insert time, so row order in the grid cannot come
    /// from timestamps.
    /// </summary>
    private static readonly DateTime Time = new DateTime(2026, 3, 4, 10, 0, 0);

    /// <summary>
    /// Returns the OID of the new TblAlarmList row. A null status writes no TblAlarmListDetail row,
    /// and the grid leaves such an action out until a result exists.
    /// </summary>
    private static int Action(RecordingsScreens s, int alarmEvent, int relate, string type, string content, string status, int data)
    {
        // ContentDesc is built from the type, e.g. type "M" gives "M action"; ServiceID is always
        // "V".
        int list = RecordingsScreens.Add("TblAlarmList", Common.EventDB, "AlarmEventOID", alarmEvent.ToString(), "RelateOID", relate.ToString(),
            "ActionType", type, "AlarmContent", content, "ContentDesc", type + " action", "ServiceID", "V", "InsertTime", Time.ToString());
        // The detail row links back through AlarmListOID and carries data (the clip OID for the
        // video action, otherwise 0) and the status code.
        if (status != null)
            RecordingsScreens.Add("TblAlarmListDetail", Common.EventDB, "AlarmListOID", list.ToString(), "ListData", data.ToString(),
                "ListStatus", status, "InsertTime", Time.ToString());
        return list;
    }

    [Fact]
    public void ActionsAndResultsAreListedRefreshedAndTheAlarmClipPlays()
    {
        using (RecordingsScreens s = new RecordingsScreens())
        {
            int clip = s.AlarmClip(Time);
            // Both alarms fire on the same camera and differ only in type. The grid must still
            // show only the actions of the alarm it was opened for.
            int alarm = RecordingsScreens.Add("TblAlarmEvent", Common.EventDB, "TriggerOID", s.Camera.ToString(), "EventData", s.Camera.ToString(),
                "AlarmType", "MD", "EventDesp", "", "InsertTime", Time.ToString());
            int other = RecordingsScreens.Add("TblAlarmEvent", Common.EventDB, "TriggerOID", s.Camera.ToString(), "EventData", s.Camera.ToString(),
                "AlarmType", "DI", "EventDesp", "", "InsertTime", Time.ToString());
            // The video action relates to the camera and carries the clip OID; status "3" is shown
            // as "Process success..".
            Action(s, alarm, s.Camera, "V", "", "3", clip);
            // Relate 0 leaves the camera cell empty, and status "4" is shown as "Process fail..".
            Action(s, alarm, 0, "M", "guard@example.com", "4", 0);
            // The sound action's OID is kept so a result can be added to it after the window is
            // open.
            int sound = Action(s, alarm, 0, "X", "siren.wav", null, 0);
            // This action belongs to the other alarm and must never show up in this window.
            Action(s, other, 0, "M", "other@example.com", "3", 0);

            frmAlarmList form = new frmAlarmList();
            form.Init(alarm, "Lobby Cam", "Motion Detection");
            RecordingsScreens.Show(form);
            DataGridView grid = RecordingsScreens.Get<DataGridView>(form, "dgvAlarmDetail");
            // Only two rows: the sound action has no result yet, and the fourth action belongs to
            // another alarm.
            Assert.Equal(2, grid.Rows.Count);
            Assert.Equal("Lobby Cam", grid.Rows[0].Cells[2].Value);
            Assert.Equal("Process success..", grid.Rows[0].Cells[4].Value);
            Assert.Equal("", grid.Rows[1].Cells[2].Value);
            Assert.Equal("guard@example.com", grid.Rows[1].Cells[3].Value);
            Assert.Equal("Process fail..", grid.Rows[1].Cells[4].Value);

            // The sound action gets its result; Refresh shows it.
            RecordingsScreens.Add("TblAlarmListDetail", Common.EventDB, "AlarmListOID", sound.ToString(), "ListData", "0", "ListStatus", "2", "InsertTime", Time.ToString());
            // Refresh re-reads the database, so the result row added above now brings in the sound
            // action.
            RecordingsScreens.Get<Button>(form, "btnRefresh").PerformClick();
            Assert.Equal(3, grid.Rows.Count);
            // Status "2" is shown as "Processing ..".
            Assert.Equal("Processing ..", grid.Rows[2].Cells[4].Value);

            MediaControl.Player player = RecordingsScreens.Get<MediaControl.Player>(form, "MediaPlayer");
            // Row 1 is the mail action, which has no clip, so the player stays disabled.
            RecordingsScreens.DoubleClickRow(grid, 1);
            Assert.False(player.Enabled);
            RecordingsScreens.DoubleClickRow(grid, 0);
            Assert.True(player.Enabled);
            // The expected path is the file name that AlmVideoData resolves for the clip OID in
            // the alarm database.
            Assert.Equal(new TelvanorDB.AlmVideoData(clip, Common.AlarmDB).VideoFileName, player.ImageFilePath);
            RecordingsScreens.Get<Button>(form, "btnClose").PerformClick();
        }
    }
}
