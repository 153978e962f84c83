/*
 * Exercises the recording player control hosted alone in a form. Each test writes a clip with
 * MakeClip and opens it, then clicks the player's buttons and reads its text boxes, slider and
 * button tags by control name. A 50 ms timer runs AnswerDialogs on the UI thread throughout.
 * Because of that, the compressor, save and message-box windows opened by a click are answered
 * during that click's own modal loop. The m_bCompressorOK and m_szSaveAs fields, set before the
 * click, decide the answers, and the flags record which dialogs appeared. Pump and PumpUntil keep
 * the message loop turning while playback and export advance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MediaControl;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The recording player (MediaControl.Player) in a window under Xvfb, playing a clip the
    /// test writes in the stand-in player's format (one line per frame holding its time, frames
    /// one second apart from 15:30:00). Dialogs that the player opens (frmCompressor, the save
    /// dialog, message boxes) are answered by a timer, as a user would. Windows Forms under Mono
    /// must not run on two test threads at once, so it shares the collection of the other
    /// window tests.
    /// </summary>
    [Collection("Database")]
    public class MediaControlPlayerTests : IDisposable
    {
        /// <summary>
        /// A fresh temporary folder per test instance, so clips and exports of different tests
        /// never share files; Dispose deletes it.
        /// </summary>
        private readonly string m_Dir;
        private readonly Form m_Form;
        private readonly Player m_Player;
        /// <summary>
        /// Fires every 50 ms on the form thread, including inside the nested loop of a modal
        /// dialog, so a dialog opened by PerformClick is answered before the click returns.
        /// </summary>
        private readonly System.Windows.Forms.Timer m_DialogTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Holds the text of every message box the timer closed, in order; tests assert on this
        /// list instead of seeing the box.
        /// </summary>
        private readonly List<string> m_Messages = new List<string>();
        /// <summary>
        /// Chooses OK or Cancel on the compressor window; tests set it before clicking Export.
        /// </summary>
        private bool m_bCompressorOK = true;
        /// <summary>
        /// Set by the timer once the window was seen; it is never reset within a test.
        /// </summary>
        private bool m_bCompressorShown;
        private bool m_bSaveShown;
        /// <summary>The file typed into the save dialog; null cancels it.</summary>
        private string m_szSaveAs;

        public MediaControlPlayerTests()
        {
            // A GUID without dashes keeps the folder name unique.
            m_Dir = Path.Combine(Path.GetTempPath(), "MediaControlTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_Dir);
            m_Form = new Form();
            m_Form.ClientSize = new Size(720, 640);
            m_Player = new Player();
            m_Form.Controls.Add(m_Player);
            // The form is shown before the timer starts and the pump runs, so the player has a
            // handle when a test opens a clip.
            m_Form.Show();
            m_DialogTimer.Interval = 50;
            m_DialogTimer.Tick += AnswerDialogs;
            m_DialogTimer.Start();
            // Lets the window finish showing before the test body starts.
            Pump(100);
        }

        public void Dispose()
        {
            // The timer goes first, so no dialog is answered while the player and form are torn
            // down.
            m_DialogTimer.Dispose();
            // Closing the file before the folder is deleted releases the clip; a delete that still
            // fails with IOException is ignored.
            m_Player.CloseFile();
            m_Form.Close();
            m_Form.Dispose();
            try { Directory.Delete(m_Dir, true); } catch (IOException) { }
        }

        [Fact]
        public void PlaysCuesSnapshotsAndExportsTheCuedPartToAvi()
        {
            string snapshot = null, camera = null;
            m_Player.OnSnapshot += (c, file, time) => { camera = c; snapshot = file; };
            // A 60-frame clip opened with a camera name, which OnSnapshot reports back.
            m_Player.OpenFile("Cam 1", MakeClip(60));
            // Playback starts by itself; the bar passing 3 shows that frames are advancing.
            Assert.True(PumpUntil(() => Bar().value >= 3, 3000), "the clip plays");
            // Total time is the last frame's offset: 60 frames one second apart end at 59 seconds.
            Assert.Equal("00:00:59", Text("txtTotalTime"));

            // A click during playback pauses.
            Click("btnPlay");
            Assert.Equal(MediaMessage.IDS_PAUSE, Text("txtSpeed"));
            Seek(10);
            Assert.Equal("15:30:10", Text("txtFrameTime"));
            Click("btnCueIn");
            Seek(40);
            // Cue in at frame 10 and cue out at frame 40, shown as the times of those frames.
            Click("btnCueOut");
            Assert.Equal("15:30:10", Text("txtCueIn"));
            Assert.Equal("15:30:40", Text("txtCueOut"));

            Click("btnSnapshot");
            Assert.Equal("Cam 1", camera);
            Assert.True(File.Exists(snapshot));
            File.Delete(snapshot);

            m_szSaveAs = Path.Combine(m_Dir, "cued.avi");
            // The click opens the compressor window and then the save dialog; the timer answers OK
            // and types the name, so both flags are set when the click returns.
            Click("btnExport");
            Assert.True(m_bCompressorShown && m_bSaveShown);
            // Export carries on after the click; completion is known only from the message box.
            Assert.True(PumpUntil(() => m_Messages.Contains(MediaMessage.IDS_CONVERTOK), 5000), "the export finishes");
            // frames 10 to 40 of the clip, one a second
            Assert.Equal(31, AviFrames(m_szSaveAs));
            // After a finished export the cues are reset and the export button's Tag is back to 0.
            Assert.Equal("00:00:00", Text("txtCueIn"));
            Assert.Equal(0, Convert.ToInt16(Btn("btnExport").Tag));
        }

        [Fact]
        public void ExportAsksForTheCuePointsFirst()
        {
            // Opens a 30-frame clip and pauses it, with no cue points set.
            OpenAndPause(30);
            Click("btnExport");
            // With neither cue set, Export only asks for the cue in.
            Assert.Equal(new[] { MediaMessage.IDS_CUEIN }, m_Messages.ToArray());

            Seek(20);
            Click("btnCueIn");
            Seek(10);
            Click("btnCueOut");    // before the cue in: refused
            Assert.Equal("00:00:00", Text("txtCueOut"));
            Click("btnExport");
            // The cue in is set but the cue out was refused, so Export now asks for the cue out
            // and the compressor never opens.
            Assert.Equal(MediaMessage.IDS_CUEOUT, m_Messages[1]);
            Assert.False(m_bCompressorShown);

            Click("btnCueIn");     // a second click clears the cue in
            Assert.Equal("00:00:00", Text("txtCueIn"));
            // With the cue in cleared, a cue out at frame 10 is accepted.
            Click("btnCueOut");
            Assert.Equal("15:30:10", Text("txtCueOut"));
            Seek(15);
            Click("btnCueIn");     // after the cue out: refused
            Assert.Equal("00:00:00", Text("txtCueIn"));
        }

        [Fact]
        public void CancellingTheCompressorOrTheFileNameExportsNothing()
        {
            OpenAndPause(30);
            Seek(5);
            Click("btnCueIn");
            Seek(8);
            Click("btnCueOut");

            // Cancelling the compressor ends the export before the save dialog appears.
            m_bCompressorOK = false;
            Click("btnExport");
            Assert.True(m_bCompressorShown);
            Assert.False(m_bSaveShown);

            m_bCompressorOK = true;
            // A null name makes the timer press Cancel in the save dialog.
            m_szSaveAs = null;
            Click("btnExport");
            Assert.True(m_bSaveShown);
            // Neither cancel shows a message; both leave the export idle and keep the cue in at
            // frame 5.
            Assert.Empty(m_Messages);
            Assert.Equal(0, Convert.ToInt16(Btn("btnExport").Tag));
            Assert.Equal("15:30:05", Text("txtCueIn"));
        }

        [Fact]
        public void ASecondExportClickStopsTheExportAndClearsTheCues()
        {
            // A 200-frame clip, long enough that the export is still running when the second click
            // comes.
            OpenAndPause(200);
            Seek(0);
            Click("btnCueIn");
            Seek(199);
            Click("btnCueOut");
            m_szSaveAs = Path.Combine(m_Dir, "stopped.avi");
            Click("btnExport");
            // Tag 1 marks a running export, during which Stop is disabled.
            Assert.Equal(1, Convert.ToInt16(Btn("btnExport").Tag));
            Assert.False(Btn("btnStop").Enabled);
            // The second click stops the export; the pump gives the player time to wind it down.
            Click("btnExport");
            Pump(800);
            Assert.Empty(m_Messages);
            Assert.Equal(0, Convert.ToInt16(Btn("btnExport").Tag));
            Assert.Equal("00:00:00", Text("txtCueIn"));
            Assert.Equal("00:00:00", Text("txtCueOut"));
            // The stopped file has fewer frames than the 200 cued.
            Assert.True(AviFrames(m_szSaveAs) < 200);
        }

        [Fact]
        public void ForwardAndRewindCycleThroughTheOfferedSpeeds()
        {
            // Opens the clip without a camera name; the speed text is read right after each click.
            m_Player.OpenFile(MakeClip(600));
            string[] seen = new string[9];
            for (int i = 0; i < 4; i++)
            {
                Click("btnForward");
                seen[i] = Text("txtSpeed");
            }
            for (int i = 4; i < 9; i++)
            {
                Click("btnRewind");
                seen[i] = Text("txtSpeed");
            }
            string f = MediaMessage.IDS_FORWARD + " X ", r = MediaMessage.IDS_REWIND + " X ";
            // Forward goes 2, 4, 8 and wraps to 2; the first rewind starts its own cycle at 1 and
            // goes 1, 2, 4, 8, 1, whatever speed forward had reached.
            Assert.Equal(new[] { f + 2, f + 4, f + 8, f + 2, r + 1, r + 2, r + 4, r + 8, r + 1 }, seen);

            Click("btnPlay");      // pause, then play: both cycles start again
            Click("btnPlay");
            // After a pause and a play, the first forward is 2 and the first rewind is 1 again.
            Click("btnForward");
            Assert.Equal(f + 2, Text("txtSpeed"));
            Click("btnRewind");
            Assert.Equal(r + 1, Text("txtSpeed"));
        }

        [Fact]
        public void PlayingToTheEndStopsAtTheStartAndPlaysAgain()
        {
            // Five frames end quickly, so the end-of-clip behaviour is seen within the timeout.
            m_Player.OpenFile(MakeClip(5));
            Assert.True(PumpUntil(() => Text("txtSpeed") == MediaMessage.IDS_PAUSE, 3000), "the end pauses");
            // At the end the player pauses with the slider back at the first frame.
            Assert.Equal(0, Bar().value);
            Click("btnPlay");
            Assert.Equal(MediaMessage.IDS_PLAY, Text("txtSpeed"));
            Assert.True(PumpUntil(() => Bar().value >= 2, 3000), "plays again from the start");
        }

        [Fact]
        public void SizeSwitchesBetweenSmallAndLarge()
        {
            List<int> sizes = new List<int>();
            m_Player.OnPlayerSizeChange += n => sizes.Add(n);
            Control video = m_Player.Controls.Find("axMediaPlayer1", true)[0];
            CheckBox chk = (CheckBox)m_Player.Controls.Find("chkToLarge", true)[0];
            // OnClick is protected, so it is called through reflection; each call toggles the box
            // and the video size.
            Invoke(chk, "OnClick", EventArgs.Empty);
            Assert.Equal(new Size(640, 480), video.Size);
            Assert.True(chk.Checked);
            Invoke(chk, "OnClick", EventArgs.Empty);
            Assert.Equal(new Size(320, 240), video.Size);
            // OnPlayerSizeChange reports 2 for large and 1 for small, in click order.
            Assert.Equal(new[] { 2, 1 }, sizes.ToArray());
        }

        [Fact]
        public void AClipThatCannotBeReadIsReported()
        {
            // A path that does not exist; the failure shows as the error message box rather than
            // as an exception in the test.
            m_Player.OpenFile(Path.Combine(m_Dir, "missing.dvf"));
            Assert.True(PumpUntil(() => m_Messages.Count > 0, 2000));
            Assert.Equal(MediaMessage.IDS_ERROR, m_Messages[0]);
        }

        #region Helpers
        private string MakeClip(int nFrames)
        {
            // The frame count is part of the file name, so clips of different lengths in one
            // folder do not collide.
            string file = Path.Combine(m_Dir, "clip" + nFrames + ".dvf");
            // Frame i holds the start time plus i seconds, so frame n shows 15:30:n for n under
            // 60.
            DateTime start = new DateTime(2026, 12, 14, 15, 30, 0);
            using (StreamWriter w = new StreamWriter(file))
                for (int i = 0; i < nFrames; i++)
                    w.WriteLine(start.AddSeconds(i).ToString("yyyy/MM/dd HH:mm:ss"));
            return file;
        }

        private void OpenAndPause(int nFrames)
        {
            m_Player.OpenFile(MakeClip(nFrames));
            // Waits for playback to begin, then the Play click pauses it.
            Assert.True(PumpUntil(() => Bar().value >= 1, 3000), "the clip plays");
            Click("btnPlay");
        }

        private Control Find(string name)
        {
            // Searches the player's whole control tree; a missing name throws at the [0] index.
            return m_Player.Controls.Find(name, true)[0];
        }

        private Button Btn(string name)
        {
            return (Button)Find(name);
        }

        private string Text(string name)
        {
            return Find(name).Text;
        }

        private UniScrollBar.hBar Bar()
        {
            return (UniScrollBar.hBar)Find("trackBar");
        }

        private void Click(string name)
        {
            // Every click is followed by 50 ms of pumping, so the player's response is visible to
            // the next assert.
            Btn(name).PerformClick();
            Pump(50);
        }

        /// <summary>A click on the slider where the given frame lies.</summary>
        private void Seek(int nValue)
        {
            UniScrollBar.hBar bar = Bar();
            int half = bar.cursorImage.Width / 2, track = bar.Width - bar.cursorImage.Width;
            // The cursor's centre moves over the bar width less one cursor width. For example,
            // with a cursor 10 wide, a bar 310 wide, Min 0 and Max 59, frame 10 lands at 5 +
            // round(10 * 300 / 59) = 5 + 51 = 56.
            int x = half + (int)Math.Round((double)(nValue - bar.Min) * track / (bar.Max - bar.Min));
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, bar.Height / 2, 0);
            // Down, up and click are sent in the order a real press gives them, through reflection
            // because the handlers are protected.
            Invoke(bar, "OnMouseDown", e);
            Invoke(bar, "OnMouseUp", e);
            Invoke(bar, "OnClick", e);
            Pump(50);
        }

        private static void Invoke(Control c, string method, EventArgs e)
        {
            // The overload is chosen by the argument's type, MouseEventArgs or plain EventArgs; if
            // no such method exists, GetMethod returns null and the Invoke throws.
            c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e is MouseEventArgs ? typeof(MouseEventArgs) : typeof(EventArgs) }, null)
                .Invoke(c, new object[] { e });
        }

        private static int AviFrames(string file)
        {
            // Offset 48 follows the RIFF layout: 12 bytes of RIFF header, 12 of the hdrl LIST
            // header, 8 of the avih chunk header and four 4-byte fields before the total frame
            // count: 12 + 12 + 8 + 16 = 48.
            using (BinaryReader r = new BinaryReader(File.OpenRead(file)))
            {
                r.BaseStream.Position = 48;    // avih: dwTotalFrames
                return r.ReadInt32();
            }
        }

        private void AnswerDialogs(object sender, EventArgs e)
        {
            // Copies the open forms first, since closing one inside the loop changes
            // Application.OpenForms.
            foreach (Form form in new List<Form>(EachOpenForm()))
            {
                if (form.InvokeRequired)
                    continue;    // another test's window
                if (form is frmCompressor)
                {
                    m_bCompressorShown = true;
                    ((Button)form.Controls.Find(m_bCompressorOK ? "btnOK" : "btnCancel", true)[0]).PerformClick();
                }
                else if (form.GetType().Name == "MessageBoxForm")
                {
                    // The message text is read from a private field of the runtime's message box
                    // window, then the box is closed without pressing a button.
                    m_Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                    form.Close();
                }
            }
            // Mono's save dialog: type the name and press Save, or Cancel.
            FileDialog dialog = (FileDialog)typeof(Player).GetField("saveFileDialog1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_Player);
            // The save dialog's Save button and its window are private fields of FileDialog; while
            // that window is visible, the name is typed and Save pressed, or Cancel is pressed
            // when m_szSaveAs is null.
            Button save = DialogField<Button>(dialog, "openSaveButton");
            if (save != null && save.FindForm() != null && save.FindForm().Visible)
            {
                m_bSaveShown = true;
                if (m_szSaveAs == null)
                {
                    DialogField<Button>(dialog, "cancelButton").PerformClick();
                }
                else
                {
                    DialogField<ComboBox>(dialog, "fileNameComboBox").Text = m_szSaveAs;
                    save.PerformClick();
                }
            }
        }

        private static IEnumerable<Form> EachOpenForm()
        {
            // Yields the forms one by one so that the caller can copy them to a list.
            foreach (Form form in Application.OpenForms)
                yield return form;
        }

        private static T DialogField<T>(FileDialog dialog, string name) where T : class
        {
            FieldInfo field = typeof(FileDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
            // Returns null when the runtime's FileDialog has no such field, which makes
            // AnswerDialogs skip the save dialog.
            return field == null ? null : field.GetValue(dialog) as T;
        }

        private static void Pump(int ms)
        {
            // Pumps for the whole time even when nothing is pending, sleeping 5 ms between rounds.
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Returns true at once if the condition already holds, and false only after the time has
        /// passed with the condition still false.
        /// </summary>
        private static bool PumpUntil(Func<bool> done, int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!done())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(5);
            }
            return true;
        }
        #endregion
    }
}
