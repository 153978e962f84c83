/*
 * Drives the Player control against a UniTreeLoopback control server and the test databases, each
 * test building its own form and camera. The player is bound to a camera by its device detail OID
 * through AddCam, and its status, snapshot, recording, PTZ and motion grid calls are checked.
 * Other tests seed the schedule and alarm tables directly and call the check methods to recolour
 * the status. Image quality is read either from the loopback server's canned Reply or, for a
 * camera with a device library, from pages served by a loopback camera, and error replies are
 * checked to leave the values alone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TelvanorDB;
using uniTree;
using VideoControl;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Shares the Database collection with the split tests so that the runs recreating and seeding
    /// the databases never overlap.
    /// </summary>
    [Collection("Database")]
    public class VideoControlTests
    {
        /// <summary>
        /// Builds a 320 by 240 player that logs on to the loopback server's port and shows it on
        /// the given form.
        /// </summary>
        private static Player NewPlayer(Form form, UniTreeLoopback server)
        {
            Player player = new Player();
            player.Size = new System.Drawing.Size(320, 240);
            player.LogonPort = server.Port;
            form.Controls.Add(player);
            form.Show();
            return player;
        }

        /// <summary>
        /// Reads the motion grid string through reflection: first the player's non-public
        /// axVideoPlayer field, then that object's m_strMotionBlocks field.
        /// </summary>
        private static string MotionBlocks(Player player)
        {
            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            object video = typeof(Player).GetField("axVideoPlayer", flags).GetValue(player);
            return (string)video.GetType().GetField("m_strMotionBlocks", flags).GetValue(video);
        }

        [Fact]
        public void PlaysACameraAddedByItsOidWithSnapshotRecordingAndPtz()
        {
            DatabaseTestSetup.Create();
            using (UniTreeLoopback server = new UniTreeLoopback())
            using (Form form = new Form())
            {
                // NewMap is given the same form and server, and AddCamera returns the new camera's
                // OID, which AddCam takes below.
                int cam = UniTreeTestData.AddCamera(UniTreeTestData.NewMap(form, server), 1, "Lobby", server.Port);
                Player player = NewPlayer(form, server);
                UniTreeTestData.UseQueueContext();
                player.AddCam(cam);
                player.Play = true;
                // The loop is given the wait condition and a limit of 5000; the assert after it
                // reports the status if it never becomes RUNNING.
                UniTreeTestData.Pump(() => player.Status == Player.DeviceStatus.RUNNING, 5000);

                Assert.Equal(Player.DeviceStatus.RUNNING, player.Status);
                Assert.Equal("Lobby", player.CameraName);
                // These are the starting values; the schedule and alarm test shows CameraStatus
                // going from 2 to 3 and AlarmStatus from 1 to 2.
                Assert.Equal(2, player.CameraStatus);
                Assert.Equal(1, player.AlarmStatus);

                string shot = null;
                // The snapshot's file path arrives only through the OnSnapshot event, so the
                // handler is attached before SnapShot is called.
                player.OnSnapshot += delegate(string name, string file, string time) { shot = file; };
                player.SnapShot();
                Assert.True(File.Exists(shot));
                File.Delete(shot);

                Assert.True(player.StartSaveImage());
                Assert.True(player.Recording);
                player.StopSaveImage();
                Assert.False(player.Recording);

                // Patrol with 1 sets IsPTZMode to 1 and Stop with 0 resets it to 0.
                player.ControlCamera(Player.PTZCommands.Patrol, 1);
                Assert.Equal(1, player.IsPTZMode);
                player.ControlCamera(Player.PTZCommands.Stop, 0);
                Assert.Equal(0, player.IsPTZMode);

                // Clearing the motion grid switches every block off and keeps the layout.
                player.SetupMotionWindow(2, 2);
                // A 2 by 2 window takes four flags, one per block, so 0110 sets the two middle
                // blocks on.
                player.AddMotionBlocks("0110");
                player.ClearMotionBlocks();
                Assert.Equal("0000", MotionBlocks(player));

                player.DeleteCamList();
                // Clearing the camera list leaves the player bound to no camera, read back as OID
                // 0.
                Assert.Equal(0, player.DeviceDetailOID);
            }
        }

        [Fact]
        public void ScheduleRecordingAndAlarmSettingsColourTheStatus()
        {
            DatabaseTestSetup.Create();
            using (UniTreeLoopback server = new UniTreeLoopback())
            using (Form form = new Form())
            {
                int cam = UniTreeTestData.AddCamera(UniTreeTestData.NewMap(form, server), 1, "Dock", server.Port);
                Player player = NewPlayer(form, server);
                player.AddCam(cam);
                Assert.Equal(1, player.AlarmStatus);

                // A schedule recording running now (in the schedule database) turns the video icon red.
                string now = DateTime.Now.AddMinutes(-1).ToString("yyyy/MM/dd HH:mm:ss");
                string later = DateTime.Now.AddHours(1).ToString("yyyy/MM/dd HH:mm:ss");
                // Schedule rows go to the schedule database and alarm rows to the basic database,
                // each named by its file.
                UniTreeTestData.Sql("Insert Into TblSchdVideoData (DeviceDetailOID, StartTime, EndTime, VideoFileSize) Values (" + cam + ", '" + now + "', '" + later + "', '1')", "D-ViewCamSchd.sdf");
                UniTreeTestData.Sql("Insert Into TblAlarmConfig (TriggerOID, AlarmID, AlarmType, ActionType, RelateOID, ServiceID, ExecutionTime) Values (" + cam + ", 'Device', 'MD', 'V', " + cam + ", 'V', 0)", "D-ViewCamBasic.sdf");
                // The player rereads both tables only in these two calls, so the rows must be
                // inserted before them.
                player.ChkSchdRecording();
                player.ChkAlmConfig();
                Assert.Equal(3, player.CameraStatus);
                Assert.Equal(2, player.AlarmStatus);
            }
        }

        [Fact]
        public void ImageQualityIsReadFromAndSentToTheControlServer()
        {
            DatabaseTestSetup.Create();
            using (UniTreeLoopback server = new UniTreeLoopback())
            using (Form form = new Form())
            {
                int cam = UniTreeTestData.AddCamera(UniTreeTestData.NewMap(form, server), 1, "Roof", server.Port);
                Player player = NewPlayer(form, server);
                player.AddCam(cam);
                // The canned Reply must be set before getQuality, since the request is answered
                // with it.
                server.Reply = "<UniMSG msgtype=\"R\" msgno=\"0\"><Brightness>90</Brightness><Contrast>50</Contrast></UniMSG>";
                player.getQuality();

                // The request goes as the Parameter of an ExecParameter message.
                Assert.Single(server.Received("&lt;Command&gt;QueryQuality&lt;/Command&gt;"));
                Assert.True(player.IsGetQuality);
                Assert.Equal(90, player.Brightness);
                Assert.Equal(50, player.Contrast);

                // Editing is allowed again after the reply: a change goes to the server.
                server.Reply = "<UniMSG msgtype=\"S\" msgno=\"0\" />";
                // Setting a quality property sends SetQuality once a reply has been read; the
                // earlier S reply is what the server returns to it.
                player.Saturation = 70;
                UniTreeTestData.Pump(() => server.Received("SetQuality").Count > 0, 3000);
                // The received text is decoded before checking, since the tags are escaped like
                // the query above.
                string set = System.Net.WebUtility.HtmlDecode(server.Received("SetQuality")[0]);
                // The request carries the brightness read earlier (90) under the tag Bright, the
                // new saturation 70, and Modified 4.
                Assert.Contains("<Bright>90</Bright>", set);
                Assert.Contains("<Saturation>70</Saturation>", set);
                Assert.Contains("<Modified>4</Modified>", set);
            }
        }

        [Fact]
        public void ImageQualityOfACameraOfTheCameraLibraryIsReadFromTheCamera()
        {
            DatabaseTestSetup.Create();
            Dictionary<string, string> pages = new Dictionary<string, string>();
            // The loopback camera serves this page at /config2.htm; each value attribute follows a
            // named control, giving 120, 60 and 7.
            pages["/config2.htm"] = "<input Bright_cntl value=\"120\" ><input Contrast_cntl value=\"60\" ><input Hue_cntl value=\"7\" >";
            using (WelviTraLoopbackCamera camera = new WelviTraLoopbackCamera(pages))
            using (UniTreeLoopback server = new UniTreeLoopback())
            using (Form form = new Form())
            {
                int cam = UniTreeTestData.AddCamera(UniTreeTestData.NewMap(form, server), 1, "Yard", server.Port);
                // The camera's Device is loaded from its detail's DeviceOID and saved with a
                // device library, a key, the loopback camera's port and a password.
                Device device = new Device(new DeviceDetail(cam).DeviceOID);
                device.DeviceLib = "RennoNorCam3";
                device.DeviceKey = 62;
                device.NetworkPort = camera.Port;
                device.DevicePassword = "secret";
                device.Save();
                Player player = NewPlayer(form, server);
                player.AddCam(cam);
                player.getQuality();

                Assert.Equal(120, player.Brightness);
                Assert.Equal(60, player.Contrast);
                Assert.Equal(7, player.Hue);
                // With a device library the values come from the camera page, and no QueryQuality
                // reaches the control server.
                Assert.Empty(server.Received("QueryQuality"));
            }
        }

        [Fact]
        public void AnErrorReplyKeepsTheQualityAndIsReported()
        {
            DatabaseTestSetup.Create();
            using (UniTreeLoopback server = new UniTreeLoopback())
            using (Form form = new Form())
            {
                int cam = UniTreeTestData.AddCamera(UniTreeTestData.NewMap(form, server), 1, "Hall", server.Port);
                Player player = NewPlayer(form, server);
                player.AddCam(cam);
                // A value set locally beforehand shows whether the error reply overwrote it.
                player.Brightness = 33;
                server.Reply = "<UniMSG msgtype=\"E\" msgno=\"17\" />";
                string error = null;
                player.OnError += delegate(string name, string code, string message) { error = code + message; };
                player.getQuality();

                // The handler joins code and message, which give E17 from msgtype E and msgno 17.
                Assert.Equal("E17", error);
                Assert.Equal(33, player.Brightness);
                Assert.False(player.IsGetQuality);
                // After the error nothing is marked as read, yet editing is still allowed.
                Assert.True(player.AllowSetQuality);
            }
        }
    }
}
