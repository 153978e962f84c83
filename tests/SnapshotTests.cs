/*
 * Tests the snapshot window opened from the recordings player: saving a stamped image into the
 * remembered folder, keeping an existing file when the overwrite question is answered No, and
 * previewing the print. Each test works inside a RecordingsScreens, which is disposed at the end.
 * Snapshot schedules a clip, queries its day, plays the first row and presses the player's
 * snapshot button. The dialog is handed to the test's checks through s.OnDialog and then closed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SYBEVIO2._0;
using TelvanorDB;
using Tests;
using Xunit;

[Collection("Database")]
public class SnapshotTests
{
    /// <summary>
    /// The clip is scheduled nine hours into this day, and the query's start and end are both set
    /// to it.
    /// </summary>
    private static readonly DateTime Day = new DateTime(2026, 3, 4);

    /// <summary>
    /// Plays a clip in the recordings screen and takes a snapshot with the player's button; the
    /// snapshot window is handed to <paramref name="inSnapshot"/>.
    /// </summary>
    private static void Snapshot(RecordingsScreens s, Action<frmSnapshot> inSnapshot)
    {
        s.ScheduleClip(Day.AddHours(9));
        frmNewVideoPlayback form = new frmNewVideoPlayback(true);
        RecordingsScreens.Show(form);
        RecordingsScreens.Get<DateTimePicker>(form, "cmbStartDate").Value = Day;
        RecordingsScreens.Get<DateTimePicker>(form, "cmbEndDate").Value = Day;
        RecordingsScreens.Get<Button>(form, "btnQuery").PerformClick();
        RecordingsScreens.DoubleClickRow(RecordingsScreens.Get<DataGridView>(form, "dgvVideoData"), 0);
        MediaControl.Player player = RecordingsScreens.Get<MediaControl.Player>(form, "MediaPlayer");
        bool done = false;
        // Registered before the click, because the snapshot window opens from it; done is set only
        // after the window is closed.
        s.OnDialog(f =>
        {
            inSnapshot((frmSnapshot)f);
            RecordingsScreens.Get<Button>(f, "btnClose").PerformClick();
            done = true;
        });
        ((Button)player.Controls.Find("btnSnapshot", true)[0]).PerformClick();
        // Pumps messages until done; the Assert then catches a pump that stopped without the
        // window having appeared.
        RecordingsScreens.Pump(() => done);
        Assert.True(done);
        form.Close();
    }

    [Fact]
    public void SnapshotIsSavedWithItsStampInTheRememberedFolder()
    {
        using (RecordingsScreens s = new RecordingsScreens())
        {
            string folder = Path.Combine(s.Root, "Snapshot");
            Directory.CreateDirectory(folder);
            // Saving SnapshotPath makes the window open on this folder, and it must still hold the
            // same value afterwards.
            SystemConfig path = new SystemConfig("SnapshotPath");
            path.Value = folder;
            path.Save();
            string file = Path.Combine(folder, "Lobby Cam.jpg");
            Snapshot(s, f =>
            {
                Assert.Equal(folder, RecordingsScreens.Get<TextBox>(f, "txtSanpshotURL").Text);
                Assert.Equal("Lobby Cam.jpg", RecordingsScreens.Get<TextBox>(f, "txtFileName").Text);
                RecordingsScreens.Get<CheckBox>(f, "chkDateTime").Checked = true;
                RecordingsScreens.Get<CheckBox>(f, "chkCameraName").Checked = true;
                RecordingsScreens.Get<Button>(f, "btnSave").PerformClick();
            });
            // Saving shows exactly one message, I022.
            Assert.Equal(new[] { UniMessage.ResourceManager.GetString("I022") }, s.Messages.ToArray());
            Assert.Equal(folder, new SystemConfig("SnapshotPath").Value);
            using (Bitmap saved = new Bitmap(file))
            {
                // The clip's picture is green; the stamp is written in blue at the top left.
                int stamp = 0;
                // Counts strongly blue, low-green pixels in the 120 by 30 top-left area, where the
                // stamp is drawn; more than ten are required.
                for (int x = 0; x < 120; x++)
                    for (int y = 0; y < 30; y++)
                    {
                        Color c = saved.GetPixel(x, y);
                        if (c.B > 120 && c.G < 100)
                            stamp++;
                    }
                Assert.True(stamp > 10, "stamp pixels: " + stamp);
                // A pixel far from the stamp must still show the clip's green.
                Assert.True(saved.GetPixel(300, 200).G > 80 && saved.GetPixel(300, 200).B < 60);
            }
        }
    }

    [Fact]
    public void AnExistingFileIsKeptWhenTheUserSaysNo()
    {
        using (RecordingsScreens s = new RecordingsScreens())
        {
            string folder = Path.Combine(s.Root, "Snapshot");
            Directory.CreateDirectory(folder);
            SystemConfig path = new SystemConfig("SnapshotPath");
            path.Value = folder;
            path.Save();
            string file = Path.Combine(folder, "Lobby Cam.jpg");
            File.WriteAllText(file, "kept");
            // The answer given to the overwrite question, which must be the only message shown
            // (W017).
            s.MessageAnswer = DialogResult.No;
            Snapshot(s, f => RecordingsScreens.Get<Button>(f, "btnSave").PerformClick());
            Assert.Equal(new[] { UniMessage.ResourceManager.GetString("W017") }, s.Messages.ToArray());
            Assert.Equal("kept", File.ReadAllText(file));
        }
    }

    [Fact]
    public void PrintPreviewShowsTheStampedSnapshotForThePrinter()
    {
        using (RecordingsScreens s = new RecordingsScreens())
        {
            int pages = 0;
            bool previewed = false;
            Snapshot(s, f =>
            {
                // The PDF printer (CUPS) is installed, so printing is offered.
                Button print = RecordingsScreens.Get<Button>(f, "btnPrint");
                Assert.True(print.Enabled);
                RecordingsScreens.Get<CheckBox>(f, "chkCameraName").Checked = true;
                // Counts the pages the preview renders.
                RecordingsScreens.Get<System.Drawing.Printing.PrintDocument>(f, "printDoc").PrintPage += delegate { pages++; };
                // A nested handler for the preview window: it pumps until a page has rendered and
                // then closes, so exactly one page is expected.
                s.OnDialog(p => { previewed = p is PrintPreviewDialog; RecordingsScreens.Pump(() => pages > 0); p.Close(); });
                print.PerformClick();
            });
            Assert.True(previewed);
            Assert.Equal(1, pages);
        }
    }
}
