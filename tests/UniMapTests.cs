using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TelvanorDB;
using Tests;
using Xunit;
using MapControl = UniMap.Control;

[Collection("Database")]
public class UniMapTests
{
    // A region with a camera and a digital input in it, none placed on the map yet.
    class Site
    {
        public int Region, Camera, Input, Outsider;

        public Site()
        {
            DatabaseTestSetup.Create();
            TelvanorDB.Region region = new TelvanorDB.Region();
            region.MapURL = "";
            region.Save();
            Region = region.OID;
            Camera = Detail("Gate", 100, true);
            Input = Detail("Door", 201, true);
            Outsider = Detail("Yard", 104, false);
        }

        int Detail(string name, int key, bool inRegion)
        {
            DeviceDetail detail = new DeviceDetail();
            detail.DeviceOID = 1; detail.DeviceName = name; detail.DeviceKey = key; detail.IsInsideMap = "N";
            detail.Save();
            if (inRegion)
            {
                RegionDevice link = new RegionDevice();
                link.RegionOID = Region; link.DeviceOID = 1; link.DeviceDetailOID = detail.OID; link.Direction = 1;
                link.Save();
            }
            return detail.OID;
        }
    }

    // The map control in a shown window, with its region shown from the local map folder.
    class Window : IDisposable
    {
        public Form Form = new Form();
        public MapControl Map = new MapControl();

        public Window(int region)
        {
            // The runner loads UniMap from a shadow copy: give it the run folder's images and maps.
            string run = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..");
            string shadow = Path.Combine(Path.GetDirectoryName(typeof(MapControl).Assembly.Location), "..");
            foreach (string folder in new[] { "images", "RegionMap" })
            {
                Directory.CreateDirectory(Path.Combine(shadow, folder));
                foreach (string file in Directory.GetFiles(Path.Combine(run, folder)))
                    File.Copy(file, Path.Combine(shadow, folder, Path.GetFileName(file)), true);
            }
            Form.ClientSize = new Size(640, 500);
            Map.IsLocal = true;
            Form.Controls.Add(Map);
            Form.Show();
            Application.DoEvents();
            Map.ShowMap(region);
            Application.DoEvents();
        }

        public T Field<T>(string name)
        {
            return (T)typeof(MapControl).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Map);
        }

        public Panel Panel { get { return Field<Panel>("pnlMap"); } }
        public PictureBox MapPicture { get { return Field<PictureBox>("picMap"); } }
        public PictureBox Box(string name) { return (PictureBox)Panel.Controls["pic" + name]; }

        public static void Raise(System.Windows.Forms.Control c, string what, EventArgs e)
        {
            typeof(System.Windows.Forms.Control).GetMethod("On" + what, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { e });
            Application.DoEvents();
        }

        // Drops data on the map at a point of the panel, as a drag from the tree or the map does.
        public void Drop(object data, Point at)
        {
            Point screen = Panel.PointToScreen(at);
            DragEventArgs e = new DragEventArgs(new DataObject(data), 0, screen.X, screen.Y, DragDropEffects.Move, DragDropEffects.Move);
            Raise(Panel, "DragEnter", e);
            Assert.Equal(DragDropEffects.Move, e.Effect);
            Raise(Panel, "DragDrop", e);
        }

        public void DropNode(string imageKey, int oid, Point at)
        {
            TreeNode node = new TreeNode("device");
            node.ImageKey = imageKey; node.Tag = oid;
            Drop(node, at);
        }

        public void Tool(string name) { Field<ToolStripItem>(name).PerformClick(); Application.DoEvents(); }

        public void Menu(PictureBox box, string item)
        {
            ContextMenuStrip menu = Field<ContextMenuStrip>("cMenuStrip");
            // A right click on the box names it as the menu's source (as Mono's right click does).
            typeof(ContextMenuStrip).GetMethod("SetSourceControl", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(menu, new object[] { box });
            menu.Show(box, new Point(1, 1));
            Application.DoEvents();
            if (item == null) { menu.Close(); Application.DoEvents(); return; }
            Rectangle at = menu.Items[item].Bounds;      // click the item as a user does
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, at.X + at.Width / 2, at.Y + at.Height / 2, 0);
            Raise(menu, "MouseMove", click);
            Raise(menu, "MouseDown", click);
            Raise(menu, "MouseUp", click);
            menu.Close();
            Application.DoEvents();
        }

        public void Dispose() { Form.Dispose(); }
    }

    [Fact]
    public void PlaceMoveTurnRemoveZoomAndPanDevices()
    {
        Site site = new Site();
        using (Window w = new Window(site.Region))
        {
            Assert.NotNull(w.MapPicture.Image);
            w.DropNode("Video", site.Camera, new Point(100, 80));
            PictureBox box = w.Box("Gate");
            Assert.Equal(new Rectangle(100, 80, 20, 20), box.Bounds);
            DeviceDetail placed = new DeviceDetail(site.Camera);
            Assert.Equal("Y", placed.IsInsideMap);

            // Click twice: focus (the focus icon) and the link event for the workstation.
            int clicked = 0, linked = 0;
            w.Map.AfterClicked += delegate(int oid) { clicked = oid; };
            w.Map.OnLinkDevice += delegate(int oid) { linked = oid; };
            Window.Raise(box, "MouseDown", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
            Assert.Equal(site.Camera, clicked);
            Assert.Equal(site.Camera, linked);
            Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)box.Image).GetPixel(10, 10).ToArgb());

            w.Drop(box, new Point(300, 200));               // move it on the map
            Assert.Equal(new Point(300, 200), box.Location);
            w.Menu(box, "tlsDown");                          // point the camera down
            RegionDeviceList links = new RegionDeviceList();
            links.Filter = "DeviceDetailOID = " + site.Camera;
            links.Execute();
            Assert.Equal(4, links.Item(0).Direction);

            // Zoom in: the map and the box grow by a fifth; back to 100% shows the saved place.
            int mapWidth = w.MapPicture.Width;
            w.Tool("tlsZoomIn");
            Assert.Equal(Convert.ToInt16(mapWidth * 1.2), w.MapPicture.Width);
            Assert.Equal(24, w.Box("Gate").Width);

            // Pan: with the move tool a drag on the map shifts the map and the box together.
            w.Tool("tlsMove");
            Assert.NotNull(w.MapPicture.Cursor);
            int mapLeft = w.MapPicture.Left, boxLeft = w.Box("Gate").Left;
            Window.Raise(w.MapPicture, "MouseDown", new MouseEventArgs(MouseButtons.Left, 1, 200, 200, 0));
            Window.Raise(w.MapPicture, "MouseMove", new MouseEventArgs(MouseButtons.Left, 0, 190, 200, 0));
            Window.Raise(w.MapPicture, "MouseUp", new MouseEventArgs(MouseButtons.Left, 1, 190, 200, 0));
            Assert.Equal(mapLeft - 10, w.MapPicture.Left);
            Assert.Equal(boxLeft - 10, w.Box("Gate").Left);

            // Area zoom: a frame dragged on the map doubles it, and the box with it.
            w.Tool("tlsAreaZoom");
            int zoomedWidth = w.MapPicture.Width;
            Window.Raise(w.MapPicture, "MouseDown", new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
            Window.Raise(w.MapPicture, "MouseMove", new MouseEventArgs(MouseButtons.Left, 0, 160, 140, 0));
            Window.Raise(w.MapPicture, "MouseUp", new MouseEventArgs(MouseButtons.Left, 1, 160, 140, 0));
            Assert.Equal(zoomedWidth * 2, w.MapPicture.Width);
            Assert.Equal(48, w.Box("Gate").Width);

            w.Tool("tlsDefaultScale");
            Assert.Equal(mapWidth, w.MapPicture.Width);
            // Places are kept in 1/200ths of the map, so they come back within a few pixels.
            Assert.InRange(w.Box("Gate").Left, 296, 304);
            Assert.InRange(w.Box("Gate").Top, 196, 204);
            Assert.Equal(new Size(20, 20), w.Box("Gate").Size);

            w.Menu(w.Box("Gate"), "tlsDelete");              // remove it from the map
            Assert.Null(w.Box("Gate"));
            Assert.Equal("N", new DeviceDetail(site.Camera).IsInsideMap);
        }
    }

    static int Colour(PictureBox box) { return ((Bitmap)box.Image).GetPixel(10, 10).ToArgb(); }

    [Fact]
    public void DropsOnlyUnplacedDevicesOfTheRegionAndSavesThemAtFullScale()
    {
        Site site = new Site();
        using (Window w = new Window(site.Region))
        {
            w.Tool("tlsZoomIn");
            w.DropNode("Video", site.Outsider, new Point(50, 50));     // not in this region
            w.DropNode("Map", site.Camera, new Point(50, 50));         // not a device node
            Assert.Null(w.Box("Yard"));
            Assert.Equal(1, w.Panel.Controls.Count);
            w.DropNode("Video", site.Camera, new Point(100, 80));
            w.DropNode("Video", site.Camera, new Point(200, 80));      // already on the map
            Assert.Equal(2, w.Panel.Controls.Count);
            Assert.Equal(24, w.Box("Gate").Width);                     // 20 at 120 %
            DeviceDetail saved = new DeviceDetail(site.Camera);
            Assert.Equal(20, saved.Width);
            Assert.Equal(20, saved.Height);

            // A camera's menu offers the eight directions, its own checked; an input's only Delete.
            w.DropNode("DI", site.Input, new Point(300, 80));
            ContextMenuStrip menu = w.Field<ContextMenuStrip>("cMenuStrip");
            w.Menu(w.Box("Door"), null);
            Assert.False(menu.Items["tlsUpRight"].Available);
            Assert.True(menu.Items["tlsDelete"].Available);
            w.Menu(w.Box("Gate"), null);
            Assert.True(menu.Items["tlsRight"].Available);
            Assert.True(((ToolStripMenuItem)menu.Items["tlsUpRight"]).Checked);
            Assert.False(((ToolStripMenuItem)menu.Items["tlsRight"]).Checked);
        }
    }

    [Fact]
    public void FocusAndAlarmIconsFollowTheLastDevice()
    {
        Site site = new Site();
        using (Window w = new Window(site.Region))
        {
            w.DropNode("Video", site.Camera, new Point(100, 80));
            w.DropNode("DI", site.Input, new Point(200, 80));
            int plain = Color.Gray.ToArgb(), focus = Color.Blue.ToArgb(), alarm = Color.Red.ToArgb(), both = Color.Purple.ToArgb();
            w.Map.SetDeviceAlarm(site.Input);
            Assert.Equal(alarm, Colour(w.Box("Door")));
            w.Map.SetFocusDevice(site.Camera);
            Assert.Equal(focus, Colour(w.Box("Gate")));
            w.Map.SetDeviceAlarm(site.Camera);                         // focused and alarmed
            Assert.Equal(both, Colour(w.Box("Gate")));
            Assert.Equal(plain, Colour(w.Box("Door")));                // one alarm at a time
            w.Map.SetDeviceAlarm(site.Camera);                         // the same alarm again
            Assert.Equal(both, Colour(w.Box("Gate")));
            w.Map.SetFocusDevice(site.Input);
            Assert.Equal(focus, Colour(w.Box("Door")));
            Assert.Equal(alarm, Colour(w.Box("Gate")));                // one focus at a time, the alarm stays
            w.Map.SetFocusDevice(0);                                   // no such device: none
            Assert.Equal(plain, Colour(w.Box("Door")));
        }
    }
}
