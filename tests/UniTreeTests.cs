/*
 * Tests the region tree control against the database and a loopback control server: building the
 * tree, previewing a selected camera, moving a camera by drag and drop, deleting a region with
 * everything under it, and sending dispatch messages. UniTreeLoopback accepts connections on a
 * free loopback port, records each message and answers it, so a test can check what the control
 * sent. UniTreeTestData adds regions and cameras through the same classes and tree calls the
 * program uses, and runs raw SQL wrapped in a uXML command. Each database test resets the files,
 * adds its rows and shows the form before the tree is built.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TelvanorDB;
using UniDBAdaptor;
using UniXML;
using uniTree;
using Xunit;
using Region = TelvanorDB.Region;

namespace Tests
{
    /// <summary>
    /// A listener on 127.0.0.1 for the tree and player tests: it stands for the control server
    /// (records each message and answers Reply) and for the cameras (the player only connects).
    /// </summary>
    public class UniTreeLoopback : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port; the real port is only known after Start, so the
        /// constructor reads it there.
        /// </summary>
        private readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// Filled from accept callbacks on pool threads; every read and write in this class takes a
        /// lock on the list itself.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Written back once for each non-empty message, after it has been recorded, so a client
        /// that waits for the answer finds its message already in Messages.
        /// </summary>
        public string Reply = "<UniMSG msgtype=\"S\" msgno=\"0\" />";
        public int Port;

        public UniTreeLoopback()
        {
            m_Listener.Start();
            Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
            // Starts the accept chain; each callback arms the next accept before it reads its own
            // client.
            m_Listener.BeginAcceptTcpClient(Accept, null);
        }

        /// <summary>
        /// Arms the next accept first, so a second client can connect while this one is still being
        /// read. Once Dispose stops the listener, EndAcceptTcpClient throws, the catch returns
        /// without arming another accept, and the chain ends.
        /// </summary>
        private void Accept(IAsyncResult ar)
        {
            TcpClient client;
            try
            {
                client = m_Listener.EndAcceptTcpClient(ar);
                m_Listener.BeginAcceptTcpClient(Accept, null);
            }
            catch (Exception)
            {
                return;
            }
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    // ReadToEnd returns only when the client stops sending or closes, so a message
                    // is taken whole. A connection that closes without sending anything, such as
                    // the player's, gives "" and gets neither a record nor a reply.
                    string text = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
                    if (text == "")
                        return;
                    lock (Messages)
                        Messages.Add(text);
                    byte[] reply = Encoding.UTF8.GetBytes(Reply);
                    stream.Write(reply, 0, reply.Length);
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>
        /// Matches by substring and returns a new list built under the lock, so the caller can
        /// enumerate it while further messages arrive.
        /// </summary>
        public List<string> Received(string part)
        {
            List<string> found = new List<string>();
            lock (Messages)
                foreach (string m in Messages)
                    if (m.Contains(part))
                        found.Add(m);
            return found;
        }

        public void Dispose()
        {
            m_Listener.Stop();
        }
    }

    public static class UniTreeTestData
    {
        /// <summary>
        /// Hands what the stand-in player posts (its connection status) to the test's thread,
        /// where Pump runs it, as the window's message loop does in the program.
        /// </summary>
        private class QueueContext : SynchronizationContext
        {
            /// <summary>
            /// Filled from whatever thread posts and emptied only by Pump on the test thread, both
            /// under a lock on the queue. Send is not overridden, so the base class runs a sent
            /// callback at once on the calling thread.
            /// </summary>
            public readonly Queue<KeyValuePair<SendOrPostCallback, object>> Posted = new Queue<KeyValuePair<SendOrPostCallback, object>>();

            public override void Post(SendOrPostCallback d, object state)
            {
                lock (Posted)
                    Posted.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state));
            }
        }

        /// <summary>
        /// Loops until the condition holds or ms milliseconds pass; with 5000 and a 10 ms sleep
        /// that is at most about 500 passes. It does not fail on timeout: the caller asserts
        /// afterwards. The condition is tested first, so nothing is run if it already holds.
        /// </summary>
        public static void Pump(Func<bool> until, int ms)
        {
            Stopwatch w = Stopwatch.StartNew();
            while (!until() && w.ElapsedMilliseconds < ms)
            {
                // Read on each pass because a control created meanwhile may have replaced the
                // thread's context; with any other context only DoEvents runs.
                QueueContext context = SynchronizationContext.Current as QueueContext;
                while (context != null && context.Posted.Count > 0)
                {
                    KeyValuePair<SendOrPostCallback, object> call;
                    lock (context.Posted)
                        call = context.Posted.Dequeue();
                    // Runs outside the lock so threads posting meanwhile are not held up by the
                    // callback.
                    call.Key(call.Value);
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Set after the windows are made: making a control may install its own context.</summary>
        public static void UseQueueContext()
        {
            SynchronizationContext.SetSynchronizationContext(new QueueContext());
        }

        /// <summary>
        /// LogonPort points the map's messages at the listener. The form is not shown here; callers
        /// show it after adding their rows.
        /// </summary>
        public static Map NewMap(Form form, UniTreeLoopback server)
        {
            Map map = new Map();
            map.LogonPort = server.Port;
            map.Size = new Size(300, 600);
            form.Controls.Add(map);
            return map;
        }

        /// <summary>
        /// OID is assigned by Save; callers pass 1 as the parent for the root region.
        /// </summary>
        public static int AddRegion(int parentOID, string name)
        {
            Region region = new Region();
            region.ParentOID = parentOID;
            region.NodeKey = "K" + name;
            region.Location = name;
            region.SeqNo = 1;
            region.MapURL = "";
            region.MapName = "";
            region.ImagePercent = 100;
            region.Save();
            return region.OID;
        }

        /// <summary>Adds a camera (device, video detail, rotation rows) as the tree does; returns the detail OID.</summary>
        public static int AddCamera(Map map, int regionOID, string name, int cameraPort)
        {
            TreeNode regionNode = new TreeNode();
            regionNode.Tag = regionOID;
            // The IP and port point the camera at the loopback listener, which the player can
            // connect to.
            int deviceOID = map.AddDevice(regionNode, "WelviTra", "DCS-900 ver. Bx", "127.0.0.1", name, "00-00-00-00-00-00", "admin", "", cameraPort.ToString());
            DeviceDetailList details = new DeviceDetailList(deviceOID);
            // Returns the first detail row of the new device; the tests use it as the camera's
            // detail OID.
            return details.Item(0).OID;
        }

        /// <summary>
        /// The where text is inserted as it stands; "1=1" counts all rows. The result XML has one
        /// child under its first node per row, so that child count is the row count.
        /// </summary>
        public static int Count(string table, string where, string db)
        {
            uXML xml = new uXML();
            xml.ChildNodes.Item(0).AddNode("SQLCommand", "Select * From " + table + " Where " + where);
            xml.LoadXML(new uDBMain().ExecuteSQLReturnRows(xml.xml, db));
            return xml.ChildNodes.Item(0).ChildNodes.Count;
        }

        public static void Sql(string sql, string db)
        {
            uXML xml = new uXML();
            xml.ChildNodes.Item(0).AddNode("SQLCommand", sql);
            new uDBMain().uExecuteSQL(xml.xml, db);
        }

        public static TreeView Tree(Map map)
        {
            return (TreeView)map.Controls["trvMap"];
        }
    }

    /// <summary>
    /// Tests in this collection do not run in parallel, since each one resets the same database
    /// files.
    /// </summary>
    [Collection("Database")]
    public class UniTreeTests
    {
        private const string Basic = "D-ViewCamBasic.sdf";

        [Fact]
        public void BuildsTheRegionDeviceAndUserTreeFromTheDatabase()
        {
            DatabaseTestSetup.Create();
            using (UniTreeLoopback server = new UniTreeLoopback())
            using (Form form = new Form())
            {
                Map map = UniTreeTestData.NewMap(form, server);
                int hall = UniTreeTestData.AddRegion(1, "Hall");
                int cam = UniTreeTestData.AddCamera(map, hall, "Door", server.Port);
                form.Show();
                // With ShowMenu on, the tree gets the Map, User and System roots;
                // GenRegionTree(false) later gives the reduced tree without them.
                map.ShowMenu = true;
                map.GenRegionTree();

                // The seeded root region (OID 1) is the first node under the Map root.
                TreeNode root = map.Nodes["Map"].Nodes[0];
                Assert.Equal(1, (int)root.Tag);
                Assert.Equal("Region", root.ImageKey);
                TreeNode hallNode = map.FindNode(root, "Region", hall);
                Assert.Same(root, hallNode.Parent);
                TreeNode camNode = map.FindNode(root, "Video", cam);
                Assert.Same(hallNode, camNode.Parent);
                Assert.Equal("Door", camNode.Text);
                Assert.Equal("UserAdmin", map.Nodes["User"].Nodes["Admin"].ImageKey);
                Assert.NotNull(map.Nodes["System"].Nodes["EventAction"]);

                // The Delete key takes regions, devices and cameras only: a user stays.
                map.AllowDelete = true;
                TreeView tree = UniTreeTestData.Tree(map);
                tree.SelectedNode = map.Nodes["User"].Nodes["Admin"];
                // The key handler is private, so it is invoked directly with the inner TreeView as
                // sender.
                typeof(Map).GetMethod("trvMap_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(map, new object[] { tree, new KeyEventArgs(Keys.Delete) });
                Assert.NotNull(map.Nodes["User"].Nodes["Admin"]);

                // The reduced tree has the regions at the top level and no menu roots.
                map.GenRegionTree(false);
                Assert.Null(map.Nodes["Map"]);
                Assert.Equal(1, (int)map.Nodes[0].Tag);
            }
        }

        [Fact]
        public void SelectingACameraPreviewsIt()
        {
            DatabaseTestSetup.Create();
            using (UniTreeLoopback server = new UniTreeLoopback())
            using (Form form = new Form())
            {
                Map map = UniTreeTestData.NewMap(form, server);
                int hall = UniTreeTestData.AddRegion(1, "Hall");
                UniTreeTestData.AddRegion(hall, "Room");
                int cam = UniTreeTestData.AddCamera(map, hall, "Gate", server.Port);
                form.Show();
                map.ShowVideo = true;
                map.GenRegionTree();
                // Installed only now, after the form and tree are made, so the player's status
                // posts reach the queue Pump drains instead of a context a control installed.
                UniTreeTestData.UseQueueContext();
                map.SetSelectNode("Video", cam, true);

                VideoControl.Player player = (VideoControl.Player)map.Controls["Player"];
                // The player's connection to the listener reports its status through posts, so
                // Pump must run them before RUNNING can be seen.
                UniTreeTestData.Pump(() => player.Status == VideoControl.Player.DeviceStatus.RUNNING, 5000);
                Assert.Equal(cam, player.DeviceDetailOID);
                Assert.True(player.Play);
                Assert.Equal(VideoControl.Player.DeviceStatus.RUNNING, player.Status);

                // The region shows its one camera, not its sub-region: nothing to rotate.
                map.SetSelectNode("Region", hall, true);
                Assert.Equal(cam, player.DeviceDetailOID);
                // The rotation timer is private; it stays off because the region has a single
                // camera.
                Assert.False(((System.Windows.Forms.Timer)typeof(Map).GetField("tmrRotation", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(map)).Enabled);

                // The preview follows the control's width.
                map.Width = 400;
                Assert.Equal(400, player.Width);
            }
        }

        [Fact]
        public void MovingACameraToAnotherRegionMovesAllItsLinks()
        {
            DatabaseTestSetup.Create();
            using (UniTreeLoopback server = new UniTreeLoopback())
            using (Form form = new Form())
            {
                Map map = UniTreeTestData.NewMap(form, server);
                int yard = UniTreeTestData.AddRegion(1, "Yard");
                int cam = UniTreeTestData.AddCamera(map, 1, "Shed", server.Port);
                // Detail rows are counted before the move so the count after it can be compared.
                int details = UniTreeTestData.Count("TblDeviceDetail", "1=1", Basic);
                form.Show();
                map.GenRegionTree();

                TreeView tree = UniTreeTestData.Tree(map);
                TreeNode camNode = map.FindNode(tree.Nodes[0], "Video", cam);
                TreeNode yardNode = map.FindNode(tree.Nodes[0], "Region", yard);
                Rectangle r = yardNode.Bounds;
                // DragEventArgs carries screen coordinates, so the centre of the yard node is
                // converted from tree coordinates to screen coordinates.
                Point screen = tree.PointToScreen(new Point(r.X + r.Width / 2, r.Y + r.Height / 2));
                DragEventArgs drop = new DragEventArgs(new DataObject(camNode), 0, screen.X, screen.Y, DragDropEffects.Move, DragDropEffects.Move);
                typeof(Map).GetMethod("trvMap_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(map, new object[] { tree, drop });

                int device = new DeviceDetail(cam).DeviceOID;
                Assert.Equal(0, UniTreeTestData.Count("TblRegionDevice", "DeviceOID=" + device + " AND RegionOID<>" + yard, Basic));
                // The device's two link rows both now point at the yard.
                Assert.Equal(2, UniTreeTestData.Count("TblRegionDevice", "DeviceOID=" + device + " AND RegionOID=" + yard, Basic));
                // The move adds no device detail rows.
                Assert.Equal(details, UniTreeTestData.Count("TblDeviceDetail", "1=1", Basic));
                Assert.Equal(yard, (int)map.FindNode(tree.Nodes[0], "Video", cam).Parent.Tag);
            }
        }

        [Fact]
        public void DeletingARegionRemovesItsSubregionsDevicesAndTheirRecords()
        {
            DatabaseTestSetup.Create();
            using (UniTreeLoopback server = new UniTreeLoopback())
            using (Form form = new Form())
            {
                Map map = UniTreeTestData.NewMap(form, server);
                int floor = UniTreeTestData.AddRegion(1, "Floor");
                int room = UniTreeTestData.AddRegion(floor, "Room");
                int camA = UniTreeTestData.AddCamera(map, floor, "A", server.Port);
                int camB = UniTreeTestData.AddCamera(map, room, "B", server.Port);
                int keep = UniTreeTestData.AddCamera(map, 1, "Keep", server.Port);
                // Recording rows are added for camA and keep but not camB, so the test can tell
                // rows removed with the region from rows under another region.
                foreach (int cam in new[] { camA, keep })
                {
                    UniTreeTestData.Sql("Insert Into TblSchdVideoData (DeviceDetailOID, VideoFileName) Values (" + cam + ", 'x.avi')", "D-ViewCamSchd.sdf");
                    UniTreeTestData.Sql("Insert Into TblAlmVideoData (DeviceDetailOID, VideoFileName) Values (" + cam + ", 'y.avi')", "D-ViewCamAlm.sdf");
                    UniTreeTestData.Sql("Insert Into TblManualVideoData (DeviceDetailOID, VideoFileName) Values (" + cam + ", 'z.avi')", "D-ViewCamManual.sdf");
                }

                map.DelRegion(floor);

                Assert.Equal(0, UniTreeTestData.Count("TblRegion", "OID=" + floor + " OR OID=" + room, Basic));
                foreach (int cam in new[] { camA, camB })
                {
                    Assert.Equal(0, UniTreeTestData.Count("TblDeviceDetail", "OID=" + cam, Basic));
                    Assert.Equal(0, UniTreeTestData.Count("TblDeviceVideo", "DeviceDetailOID=" + cam, Basic));
                    Assert.Equal(0, UniTreeTestData.Count("TblRotationData", "DeviceDetailOID=" + cam, Basic));
                    Assert.Equal(0, UniTreeTestData.Count("TblRegionDevice", "DeviceDetailOID=" + cam, Basic));
                    // Exactly one message with CmdID 302 for service V must reach the server for
                    // each deleted camera.
                    Assert.Single(server.Received("<DeviceDetailOID>" + cam + "</DeviceDetailOID><ServiceID>V</ServiceID><CmdID>302</CmdID>"));
                }
                Assert.Equal(0, UniTreeTestData.Count("TblSchdVideoData", "DeviceDetailOID=" + camA, "D-ViewCamSchd.sdf"));
                Assert.Equal(0, UniTreeTestData.Count("TblAlmVideoData", "DeviceDetailOID=" + camA, "D-ViewCamAlm.sdf"));
                Assert.Equal(0, UniTreeTestData.Count("TblManualVideoData", "DeviceDetailOID=" + camA, "D-ViewCamManual.sdf"));
                Assert.Equal(0, UniTreeTestData.Count("TblDevice", "DeviceName='A' OR DeviceName='B'", Basic));
                // What hangs elsewhere stays.
                Assert.Equal(1, UniTreeTestData.Count("TblDeviceDetail", "OID=" + keep, Basic));
                Assert.Equal(1, UniTreeTestData.Count("TblSchdVideoData", "DeviceDetailOID=" + keep, "D-ViewCamSchd.sdf"));
                Assert.Equal(1, UniTreeTestData.Count("TblRegion", "OID=1", Basic));
            }
        }

        [Fact]
        public void DispatchMessagesReachTheControlServer()
        {
            using (UniTreeLoopback server = new UniTreeLoopback())
            {
                // No database reset or form: only the messages sent to the listener are checked.
                Map map = new Map();
                map.LogonPort = server.Port;
                map.SubmitMessage("7", "V", Map.Dispatch_Notification.UPDATE_SCHEDULE);
                // The caller's content stays first inside UniMSG; MsgType and CmdID are appended
                // after it, as the expected text shows.
                map.SubmitMessage(Map.Dispatch_Notification.Configuration_List, "<UniMSG><AlmPath>D:\\Rec</AlmPath></UniMSG>");

                // The exact order asserted needs the first message to be recorded before the
                // second one arrives.
                Assert.Equal(new[] {
                    "<UniMSG><MsgType>DispatchMessage</MsgType><DeviceDetailOID>7</DeviceDetailOID><ServiceID>V</ServiceID><CmdID>402</CmdID></UniMSG>",
                    "<UniMSG><AlmPath>D:\\Rec</AlmPath><MsgType>DispatchMessage</MsgType><CmdID>405</CmdID></UniMSG>" }, server.Messages.ToArray());
            }
        }
    }
}
