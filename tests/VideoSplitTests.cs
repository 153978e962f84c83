/*
 * Tests the Split video grid: rotation groups laid out in tiles and paged by its timer, every
 * seeded layout staying inside the control without overlap, the alarm view, the single view, and
 * saving dropped cameras to TblRotationData. Cameras are made through a Map that is removed from
 * the form afterwards, and the private handlers are invoked by reflection. ShowVideoPlayers holds
 * the tiles keyed by channel index, and every tile is a Player.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using uniTree;
using VideoControl;
using VideoSplit;
using Xunit;

namespace Tests
{
    [Collection("Database")]
    public class VideoSplitTests
    {
        /// <summary>
        /// Clears the device tables, with the tables that refer to details before TblDeviceDetail
        /// and TblDevice. Returns the new cameras' detail OIDs in creation order, all in root
        /// region 1.
        /// </summary>
        private static int[] Cameras(Form form, UniTreeLoopback server, int count)
        {
            // Only the test's cameras: the seeded ones are removed first.
            foreach (string table in new[] { "TblRotationData", "TblRegionDevice", "TblDeviceVideo", "TblDeviceDetail", "TblDevice" })
                UniTreeTestData.Sql("Delete From " + table, "D-ViewCamBasic.sdf");
            Map map = UniTreeTestData.NewMap(form, server);
            int[] cams = new int[count];
            for (int i = 0; i < count; i++)
                cams[i] = UniTreeTestData.AddCamera(map, 1, "Cam" + i, server.Port);
            form.Controls.Remove(map);
            return cams;
        }

        /// <summary>
        /// At 480×360 a four-tile layout gives 240×180 tiles, the sizes the tests assert.
        /// </summary>
        private static Split NewSplit(Form form)
        {
            Split split = new Split();
            split.Size = new Size(480, 360);
            form.Controls.Add(split);
            form.ClientSize = new Size(480, 360);
            form.Show();
            return split;
        }

        /// <summary>
        /// The row count is used as the new group's OID, which matches only while group OIDs run
        /// from 1 without gaps.
        /// </summary>
        private static int AddGroup(int channels)
        {
            UniTreeTestData.Sql("Insert Into TblRotationGroup (GroupName, ChannelNumber, RotationInterval) Values ('G" + channels + "', " + channels + ", 5)", "D-ViewCamBasic.sdf");
            return UniTreeTestData.Count("TblRotationGroup", "1=1", "D-ViewCamBasic.sdf");
        }

        private static void Call(Split split, string method, params object[] args)
        {
            typeof(Split).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(split, args);
        }

        private static Player Tile(Split split, int key)
        {
            return (Player)split.ShowVideoPlayers[key];
        }

        [Fact]
        public void ShowsARotationGroupInFourTilesAndPagesItByTimer()
        {
            DatabaseTestSetup.Create();
            using (UniTreeLoopback server = new UniTreeLoopback())
            using (Form form = new Form())
            {
                // Five cameras in the 4-channel group (1): channel 0 holds the first and the fifth.
                int[] cams = Cameras(form, server, 5);
                Split split = NewSplit(form);
                // Group 1 is the seeded four-channel group.
                split.ShowSplitPlayer(1, 0);

                Assert.Equal(5, split.ShowVideoPlayers.Count);
                // Five cameras on four channels: channel 0 gets cams[0] and cams[4], so two pages.
                Assert.Equal(2, split.TotalPage);
                Assert.True(split.Rotation);
                Assert.Equal(new Rectangle(240, 180, 240, 180), Tile(split, 3).Bounds);
                Assert.Equal(cams[4], Tile(split, 4).DeviceDetailOID);
                Assert.False(Tile(split, 4).Visible);

                // The tick shows page 2: tile 4 replaces tile 0, while channels with a single
                // camera, such as tile 1, stay visible.
                Call(split, "tmrRotaion_Tick", split, EventArgs.Empty);
                Assert.True(Tile(split, 4).Visible);
                Assert.False(Tile(split, 0).Visible);
                Assert.True(Tile(split, 1).Visible);
                // The selection leaves the hidden tile for the one shown in its place.
                Assert.Same(Tile(split, 4), split.LastSelectedVideoPlayer);

                // The second tick wraps back to page 1.
                Call(split, "tmrRotaion_Tick", split, EventArgs.Empty);
                Assert.True(Tile(split, 0).Visible);
                Assert.False(Tile(split, 4).Visible);
            }
        }

        [Fact]
        public void EveryLayoutKeepsItsTilesInsideTheControlWithoutOverlap()
        {
            DatabaseTestSetup.Create();
            // Enough placeholder tiles for the largest layout.
            UniTreeTestData.Sql("Update TblSystemConfig Set Value = '32' Where Parameter = 'MaxChannelNo'", "D-ViewCamBasic.sdf");
            using (UniTreeLoopback server = new UniTreeLoopback())
            using (Form form = new Form())
            {
                Cameras(form, server, 2);
                Split split = NewSplit(form);
                Rectangle area = new Rectangle(0, 0, 480, 360);
                foreach (int channels in new[] { 6, 9, 10, 16, 32 })
                {
                    // Seeded groups 1 to 5 hold 4, 6, 9, 10 and 16 channels, so the group is the
                    // layout's index plus 1: 9 channels gives group 3. The 32-channel group is
                    // added.
                    int group = channels == 32 ? AddGroup(channels) : Array.IndexOf(new[] { 4, 6, 9, 10, 16 }, channels) + 1;     // the seeded layouts
                    split.ShowSplitPlayer(group, 0);
                    Assert.Equal(channels, split.SplitChannelNo);
                    Assert.Equal(channels, split.ShowVideoPlayers.Count);
                    for (int i = 0; i < channels; i++)
                    {
                        Rectangle tile = Tile(split, i).Bounds;
                        Assert.True(area.Contains(tile), channels + " tiles: tile " + i + " " + tile);
                        // Each tile is compared only with earlier ones, so each pair is checked
                        // once.
                        for (int j = 0; j < i; j++)
                            Assert.False(tile.IntersectsWith(Tile(split, j).Bounds), channels + " tiles: " + i + " overlaps " + j);
                    }
                }
            }
        }

        [Fact]
        public void AlarmViewShowsTheAlarmedCamerasFirstInFourTiles()
        {
            DatabaseTestSetup.Create();
            using (UniTreeLoopback server = new UniTreeLoopback())
            using (Form form = new Form())
            {
                int[] cams = Cameras(form, server, 3);
                Split split = NewSplit(form);
                split.ShowSplitPlayer(1, 0);
                // The alarmed cameras take the first tiles in the order given: cams[2] first, then
                // cams[0]; the remaining tiles hold 0.
                split.ShowAlarmPlayer(cams[2] + "," + cams[0]);

                Assert.Equal(4, split.ShowVideoPlayers.Count);
                Assert.Equal(cams[2], Tile(split, 0).DeviceDetailOID);
                Assert.Equal(cams[0], Tile(split, 1).DeviceDetailOID);
                Assert.Equal(0, Tile(split, 2).DeviceDetailOID);
                Assert.Equal(new Rectangle(240, 0, 240, 180), Tile(split, 1).Bounds);
                Assert.Same(Tile(split, 0), split.LastSelectedVideoPlayer);
                Assert.Single(split.SelectVideoPlayers);
            }
        }

        [Fact]
        public void EightAlarmsArePagedFourAtATime()
        {
            DatabaseTestSetup.Create();
            using (UniTreeLoopback server = new UniTreeLoopback())
            using (Form form = new Form())
            {
                int[] cams = Cameras(form, server, 8);
                Split split = NewSplit(form);
                // No rotation group is shown first: the eight alarm tiles page on their own.
                split.ShowAlarmPlayer(string.Join(",", Array.ConvertAll(cams, c => c.ToString())));
                Assert.Equal(8, split.ShowVideoPlayers.Count);
                for (int tick = 0; tick < 4; tick++)
                {
                    int page = tick % 2;
                    for (int key = 0; key < 8; key++)
                        Assert.True(Tile(split, key).Visible == (key / 4 == page), "tick " + tick + ", tile " + key);
                    Call(split, "tmrRotaion_Tick", split, EventArgs.Empty);
                }
            }
        }

        [Fact]
        public void SingleViewFillsTheControlAndADoubleClickReturnsToTheGrid()
        {
            DatabaseTestSetup.Create();
            using (UniTreeLoopback server = new UniTreeLoopback())
            using (Form form = new Form())
            {
                int[] cams = Cameras(form, server, 3);
                Split split = NewSplit(form);
                split.ShowSplitPlayer(1, 0);
                split.ShowOnePlayer(cams[1]);

                Player one = split.LastSelectedVideoPlayer;
                Assert.Equal(cams[1], one.DeviceDetailOID);
                Assert.Equal(1, split.ShowVideoPlayers.Count);
                // The single tile fills the whole 480×360 control.
                Assert.Equal(new Rectangle(0, 0, 480, 360), one.Bounds);
                // AllowDrop is passed on to the shown player.
                split.AllowDrop = false;
                Assert.False(one.AllowDrop);

                // A double click with the player as sender returns to the four-tile grid with the
                // same camera still selected.
                Call(split, "VideoPlayer_DblClick", one, EventArgs.Empty);
                Assert.Equal(4, split.ShowVideoPlayers.Count);
                Assert.Equal(cams[1], split.LastSelectedVideoPlayer.DeviceDetailOID);
                Assert.Equal(240, split.LastSelectedVideoPlayer.Width);
                Assert.Single(split.SelectVideoPlayers);
            }
        }

        [Fact]
        public void DroppedCamerasAndTilesAreSavedInTheRotationGroup()
        {
            DatabaseTestSetup.Create();
            using (UniTreeLoopback server = new UniTreeLoopback())
            using (Form form = new Form())
            {
                int[] cams = Cameras(form, server, 2);
                int group = AddGroup(4);
                Split split = NewSplit(form);
                split.ShowSplitPlayer(group, 0);
                // The new group has no cameras, so tile 2 holds 0.
                Assert.Equal(0, Tile(split, 2).DeviceDetailOID);

                TreeNode node = new TreeNode("Cam0");
                node.ImageKey = "Video";
                node.Tag = cams[0];
                // A tree node with ImageKey "Video" and the detail OID as Tag is what a drop from
                // the tree carries; dropped on tile 2 it is saved with ChannelNo 2.
                Call(split, "VideoPlayer_DragDrop", Tile(split, 2), new DragEventArgs(new DataObject(node), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
                Assert.Equal(cams[0], Tile(split, 2).DeviceDetailOID);
                Assert.Equal(1, UniTreeTestData.Count("TblRotationData", "RotationOID=" + group + " AND DeviceDetailOID=" + cams[0] + " AND ChannelNo=2", "D-ViewCamBasic.sdf"));

                // A closed tile leaves a placeholder in its channel: a camera dropped there is saved in that channel.
                Call(split, "VideoPlayer_OnClose", cams[0]);
                Assert.Equal(0, Tile(split, 2).DeviceDetailOID);
                Assert.Equal(0, UniTreeTestData.Count("TblRotationData", "RotationOID=" + group, "D-ViewCamBasic.sdf"));
                Call(split, "VideoPlayer_DragDrop", Tile(split, 2), new DragEventArgs(new DataObject(node), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
                Assert.Equal(1, UniTreeTestData.Count("TblRotationData", "RotationOID=" + group + " AND DeviceDetailOID=" + cams[0] + " AND ChannelNo=2", "D-ViewCamBasic.sdf"));

                Player camera = Tile(split, 2);
                // Dropping a Player moves that same object to tile 0 at the origin and updates its
                // saved channel to 0.
                Call(split, "VideoPlayer_DragDrop", Tile(split, 0), new DragEventArgs(new DataObject(camera), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
                Assert.Same(camera, Tile(split, 0));
                Assert.Equal(new Point(0, 0), camera.Location);
                Assert.Equal(1, UniTreeTestData.Count("TblRotationData", "RotationOID=" + group + " AND DeviceDetailOID=" + cams[0] + " AND ChannelNo=0", "D-ViewCamBasic.sdf"));

                // A camera dropped over another takes its tile; the replaced one can be dropped back.
                TreeNode other = new TreeNode("Cam1");
                other.ImageKey = "Video";
                other.Tag = cams[1];
                // A camera dropped on an occupied tile replaces it; cams[0] is then dropped again
                // on tile 1.
                Call(split, "VideoPlayer_DragDrop", Tile(split, 0), new DragEventArgs(new DataObject(other), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
                Assert.Equal(cams[1], Tile(split, 0).DeviceDetailOID);
                Call(split, "VideoPlayer_DragDrop", Tile(split, 1), new DragEventArgs(new DataObject(node), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
                Assert.Equal(cams[0], Tile(split, 1).DeviceDetailOID);
            }
        }
    }
}
