/*
 * Shows one region's map inside pnlMap with device icons laid over it, and lets the user zoom,
 * pan, place icons by drag and drop, turn cameras and remove icons, writing each change back
 * through the TelvanorDB records. ShowMap must run first: it rebuilds the panel around a new
 * picMap and places the devices flagged inside the map, converting stored positions from a
 * 200-unit grid through widthZoom and heightZoom. The zoom handlers resize picMap, keep
 * dnowZoomSize as the running factor and call picMapZoom to scale and shift every other panel
 * child by the same ratio. SavetoDeviceDatil does the reverse conversion after a drop. Focus and
 * alarm looks are tracked in oldFocusPictureBox and oldAlarmPictureBox and repainted by
 * SetFocusDevice and SetDeviceAlarm.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using TelvanorDB;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Net;

namespace UniMap
{
    public partial class Control : UserControl
    {
        #region variable宣告
        /// <summary>
        /// These are map pixels per base unit (map size / 200), set whenever the map is resized.
        /// </summary>
        private double widthZoom = 1;
        private double heightZoom = 1;
        /// <summary>
        /// When true, ShowMap reads the map image from a RegionMap folder on disk; when false it
        /// downloads it over HTTP from m_strRemoteServer.
        /// </summary>
        private bool m_local = false;
        /// <summary>
        /// Stored device Xpos and Ypos are in units of map size / 200. Example: a map 800 px wide
        /// gives widthZoom 4, so Xpos 50 lands 200 px right of the map's left edge.
        /// </summary>
        private const Int32 iBaseWidth = 200;
        private const Int32 iBaseHeight = 200;
        private bool m_bShowToolBar = true;
        /// <summary>
        /// Holds "DRAG" or "DRAW". MouseMove sets "DRAW" while an area-zoom box is being drawn;
        /// MouseUp performs the area zoom only in that state and sets "DRAG" again. Every toolbar
        /// click resets it to "DRAG".
        /// </summary>
        private string strMap = "DRAG";
        /// <summary>
        /// The map picture built by ShowMap; null until then. It is named "picMap", and the loops
        /// over pnlMap.Controls skip it by that name.
        /// </summary>
        private PictureBox picMap;
        private int XFocus;//XFocus、YFocus記錄畫面置中時的Top、Left值
        private int YFocus;
        /// <summary>
        /// Zoom in multiplies the map by 1 + 0.2 = 1.2 per click, zoom out by 1 - 0.2 = 0.8.
        /// </summary>
        private double ZoomSize = 0.2;//每次縮放比例
        /// <summary>
        /// Reset to 1 by ShowMap and SetViewStatus. Dropped icons are sized by it, and
        /// SavetoDeviceDatil divides by it so the database keeps the 100% size.
        /// </summary>
        private double dnowZoomSize = 1;//紀錄目前縮放比例
        private int m_RegionOID;//記錄目前顯示的區域
        #region 拖曳與移動
        /// <summary>
        /// True from a left press on the map until the next mouse up; MouseMove pans or draws only
        /// while it is set.
        /// </summary>
        private Boolean m_bDown = false;
        /// <summary>
        /// Press point in picMap coordinates: the fixed corner of the area-zoom box and the
        /// reference for panning.
        /// </summary>
        private Point m_orignPoint = new Point();
        /// <summary>
        /// Free corner of the area-zoom box from the latest MouseMove; MouseUp uses its distance
        /// from m_orignPoint to place the zoomed map.
        /// </summary>
        private Point m_lastPoint = new Point();
        #endregion
        /// <summary>
        /// Icon currently shown with the focus image, or null. SetFocusDevice keeps it, and
        /// PictureBox_MouseDown starts a drag only on this box.
        /// </summary>
        private PictureBox oldFocusPictureBox;
        /// <summary>
        /// Icon currently shown with the alarm image, or null. SetFocusDevice uses it to pick the
        /// alarm-focus image instead of the plain focus image.
        /// </summary>
        private PictureBox oldAlarmPictureBox;
        /// <summary>
        /// Box drawn by the previous MouseMove; MouseUp adds its Width to the new left and
        /// subtracts its Height from the new top.
        /// </summary>
        private Rectangle rectangle;
        /// <summary>
        /// Each toolbar click sets its own flag true and all the others false. m_MoveState and
        /// m_AreaZoomState decide what a left drag on the map does.
        /// </summary>
        private bool m_PointerState;
        private bool m_MoveState;
        private bool m_AreaZoomState;
        private bool m_DefaultScaleState;
        private bool m_ZoomInState;
        private bool m_ZoomOutState;
        private bool m_bAllowDropImage = true;//是否允許拖曳
        private string m_strRemoteServer = "127.0.0.1";//遠端地圖伺服器
        /// <summary>
        /// Icon sizes at 100% zoom used when a video, DI or DO device is dropped from a tree; each
        /// is multiplied by dnowZoomSize at drop time. Icons placed by ShowMap use the sizes stored
        /// per device instead.
        /// </summary>
        private int m_VideoWidth = 20;
        private int m_VideoHeight = 20;
        private int m_DIWidth = 20;
        private int m_DIHeight = 20;
        private int m_DOWidth = 20;
        private int m_DOHeight = 20;
        /// <summary>
        /// Starts as the application start-up folder; the IsLocal setter replaces it with the
        /// assembly's folder.
        /// </summary>
        private string imagePath = Application.StartupPath;

        /// <summary>
        /// The argument is the DeviceDetailOID from the RegionDevice kept in the icon's Tag.
        /// </summary>
        public delegate void AfterClickedHandler(int DeviceDetailOID);
        /// <summary>
        /// Raised on every left press on a device icon after focus has moved to it, including the
        /// press that forms a double click.
        /// </summary>
        public event AfterClickedHandler AfterClicked;
        /// <summary>
        /// Raised on a double click on a device box: the workstation opens the device.
        /// </summary>
        public event AfterClickedHandler OnLinkDevice;
        /// <summary>
        /// Raised on a right press on the map picture or on the toolbar; the sender is this control
        /// and the arguments are the MouseEventArgs of the press.
        /// </summary>
        public event EventHandler OnMouseRightClick;

        #endregion
        #region 屬性
        /// <summary>
        /// Setting true also points imagePath at the assembly's folder; setting false leaves
        /// imagePath as it was.
        /// </summary>
        public bool IsLocal
        {
            set
            {
                m_local = value;
                if (value == true)
                {
                    imagePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                }
            }
            get
            {
                return m_local;
            }
        }

        public string RemoteServer
        {
            get
            {
                return m_strRemoteServer;
            }
            set
            {
                m_strRemoteServer = value;
            }
        }

        /// <summary>
        /// The setter shows or hides tlsTool along with storing the flag.
        /// </summary>
        public bool ShowToolBar
        {
            get
            {
                return m_bShowToolBar;
            }
            set
            {
                m_bShowToolBar = value;
                tlsTool.Visible = value;
            }
        }

        /// <summary>
        /// Region last passed to ShowMap; Clear sets it back to 0. It also builds the
        /// RegionDeviceList filter for drops.
        /// </summary>
        public int RegionOID
        {
            get
            {
                return m_RegionOID;
            }
        }

        /// <summary>
        /// Width and height of a newly dropped video icon at 100% zoom; changing them does not
        /// resize icons already on the map.
        /// </summary>
        public int DevicePictureWidth
        {
            get
            {
                return this.m_VideoWidth;
            }
            set
            {
                this.m_VideoWidth = value;
            }
        }
        public int DevicePictureHeight
        {
            get
            {
                return this.m_VideoHeight;
            }
            set
            {
                this.m_VideoHeight = value;
            }
        }
        /// <summary>
        /// Size of a newly dropped DI icon at 100% zoom.
        /// </summary>
        public int DIPictureWidth
        {
            get
            {
                return this.m_DIWidth;
            }
            set
            {
                this.m_DIWidth = value;
            }
        }
        public int DIPictureHeight
        {
            get
            {
                return this.m_DIHeight;
            }
            set
            {
                this.m_DIHeight = value;
            }
        }
        /// <summary>
        /// Size of a newly dropped DO icon at 100% zoom.
        /// </summary>
        public int DOPictureWidth
        {
            get
            {
                return this.m_DOWidth;
            }
            set
            {
                this.m_DOWidth = value;
            }
        }
        public int DOPictureHeight
        {
            get
            {
                return this.m_DOHeight;
            }
            set
            {
                this.m_DOHeight = value;
            }
        }
        /// <summary>
        /// The setter also sets pnlMap.AllowDrop, so with false the panel accepts neither tree
        /// nodes nor moved icons.
        /// </summary>
        public bool AllowDropImage
        {
            get
            {
                return this.m_bAllowDropImage;
            }
            set
            {
                this.m_bAllowDropImage = value;
                pnlMap.AllowDrop = value;
            }
        }


        #endregion
        #region picturebox、panel相關事件
        public Control()
        {
            InitializeComponent();
            // SupportsTransparentBackColor must be enabled before BackColor is set to Transparent;
            // WinForms throws ArgumentException for a transparent back color on a control without
            // that style.
            this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            this.BackColor = Color.Transparent;
        }
        /// <summary>panle拖曳設備到地圖檔上動作</summary>
        /// <remarks>
        /// 如果是要拖曳地圖檔，設備圖示被隱藏，如果設備圖示顯示則做圖片修正動作。
        /// </remarks>
        private void pnlMap_DragDrop(object sender, DragEventArgs e)
        {
            // With no map shown there is nothing to place onto. The screen drop point is turned
            // into map coordinates, and drops left of or above the map's top-left corner are
            // ignored.
            if (picMap == null) return;
            Point p = picMap.PointToClient(new Point(e.X, e.Y));
            if (p.X < 0 || p.Y < 0) return;
            // A tree node carries its DeviceDetailOID in Tag and its device kind in ImageKey; only
            // "Video", "DI" and "DO" nodes create icons.
            if (e.Data.GetDataPresent(typeof(TreeNode)))
            {
                TreeNode node = (TreeNode)e.Data.GetData(typeof(TreeNode));
                if (node.ImageKey == "Video" ||
                    node.ImageKey == "DI" ||
                    node.ImageKey == "DO")
                {
                    TelvanorDB.DeviceDetail deviceDetail =
                        new TelvanorDB.DeviceDetail((int)node.Tag);
                    // A device already flagged as inside a map is not placed a second time.
                    if (deviceDetail.IsInsideMap == "Y") return;

                    // The device must have a RegionDevice row for this region; without one the
                    // drop does nothing. The first matching row becomes the icon's Tag.
                    TelvanorDB.RegionDeviceList oRegionDeviceList =
                        new TelvanorDB.RegionDeviceList();
                    oRegionDeviceList.Filter = "RegionOID=" + m_RegionOID.ToString();
                    oRegionDeviceList.Filter += " AND DeviceOID = " + deviceDetail.DeviceOID;
                    oRegionDeviceList.Filter += " AND DeviceDetailOID = " + deviceDetail.OID;
                    oRegionDeviceList.Execute();
                    if (oRegionDeviceList.Count == 0)
                        return;
                    PictureBox pb = null;
                    // Size is the configured 100% size times the current zoom, so the new icon
                    // matches the others. Example: 20 × 1.44 = 28.8, which rounds to 29. Height
                    // comes before Width, as in GenerateImage's parameter list. Direction starts
                    // at 1, and e.X, e.Y are screen coordinates because bIsInsideMap is false.
                    switch (node.ImageKey)
                    {
                        case "Video":
                            pb = GenerateImage(
                                oRegionDeviceList.Item(0),
                                deviceDetail.DeviceKey,
                                deviceDetail.DeviceName,
                                1,
                                e.X, e.Y,
                                Convert.ToInt16(m_VideoHeight * dnowZoomSize),
                                Convert.ToInt16(m_VideoWidth * dnowZoomSize),
                                false);
                            break;
                        case "DI":
                            pb = GenerateImage(
                                oRegionDeviceList.Item(0),
                                deviceDetail.DeviceKey,
                                deviceDetail.DeviceName,
                                1,
                                e.X, e.Y,
                                Convert.ToInt16(m_DIHeight * dnowZoomSize),
                                Convert.ToInt16(m_DIWidth * dnowZoomSize),
                                false);
                            break;
                        case "DO":
                            pb = GenerateImage(
                                oRegionDeviceList.Item(0),
                                deviceDetail.DeviceKey,
                                deviceDetail.DeviceName,
                                1,
                                e.X, e.Y,
                                Convert.ToInt16(m_DOHeight * dnowZoomSize),
                                Convert.ToInt16(m_DOWidth * dnowZoomSize),
                                false);
                            break;
                    }
                    // Pending window messages run so the new icon is laid out and painted before
                    // its position is written.
                    Application.DoEvents();
                    // Writes the icon's size and position back as 100% size and base units, and
                    // flags the device as inside the map.
                    SavetoDeviceDatil(pb);
                }
            }
            // An existing icon being moved arrives under its type's full name, the format
            // DoDragDrop uses for a PictureBox passed as data.
            if (e.Data.GetDataPresent("System.Windows.Forms.PictureBox"))
            {
                PictureBox newpb =
                (PictureBox)e.Data.GetData("System.Windows.Forms.PictureBox");
                // A drop inside the icon's own bounds is ignored, so a press and release without
                // moving writes nothing. Example: icon at (100,100) sized 20×20, drop at
                // (110,105): returns.
                Point newp = pnlMap.PointToClient(new Point(e.X, e.Y));
                if (newp.X >= newpb.Bounds.Left &&
                    newp.X <= newpb.Bounds.Left + newpb.Bounds.Width &&
                    newp.Y >= newpb.Bounds.Top &&
                    newp.Y <= newpb.Bounds.Top + newpb.Bounds.Height)
                    return;
                // The icon's top-left corner goes to the drop point, not its centre.
                newpb.Location = newp;
                newpb.BringToFront();
                Application.DoEvents();
                SavetoDeviceDatil(newpb);
            }

        }

        /// <summary>panel拖曳設備到地圖檔上同意動作。</summary>
        private void pnlMap_DragEnter(object sender, DragEventArgs e)
        {
            // Only tree nodes and moved icons get the Move effect; other data keep the default
            // effect, so the panel refuses them.
            if (e.Data.GetDataPresent(typeof(TreeNode)) ||
                e.Data.GetDataPresent("System.Windows.Forms.PictureBox"))
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>圖片檔MouseDown</summary>
        /// <remarks>判斷是否左鍵壓下，如果壓下判斷是地圖移動還是區域放大</remarks>
        private void picMap_MouseDown(object sender, MouseEventArgs e)
        {
            // A left press records the start point for either a pan or an area-zoom box; in move
            // mode the cursor becomes the "hmove.cur" resource embedded next to this class.
            if (e.Button == MouseButtons.Left)
            {
                m_bDown = true;
                m_orignPoint = new Point(e.X, e.Y);//起始點
                m_lastPoint = m_orignPoint;
                if (m_MoveState == true)//判斷是否按鈕（地圖移動）被按下
                {
                    picMap.Cursor = new System.Windows.Forms.Cursor(this.GetType(), "hmove.cur");
                }
            }
            // A right press is passed on whatever the current mode is.
            if (e.Button == MouseButtons.Right && OnMouseRightClick != null)
            {
                OnMouseRightClick.Invoke(this, e);
            }

        }

        /// <summary>圖片檔MouseUp</summary>
        /// <remarks>判斷前Mousedown狀態，處理移動、放大動作並呼叫picMapZoom</remarks>
        private void picMap_MouseUp(object sender, MouseEventArgs e)
        {
            // Refresh repaints the map, erasing the box drawn straight onto its surface by
            // MouseMove.
            if (m_bDown == true)
            {
                m_bDown = false;
                picMap.Refresh();
            }
            // Area zoom always doubles the map whatever size the box had; the box only shifts
            // where the doubled map is placed.
            if (strMap == "DRAW")
            {
                strMap = "DRAG";
                int oldLeft = picMap.Left;
                int oldTop = picMap.Top;
                int oldWidth = picMap.Width;
                int oldHeight = picMap.Height;
                // Beyond 8× the box is discarded and nothing zooms; strMap is already reset, so
                // the next release does nothing either.
                if (dnowZoomSize > 8) return;//8倍方法停止l
                picMap.SizeMode = PictureBoxSizeMode.StretchImage;
                picMapResize(2);

                // The new left comes from the doubled press point, the doubled box width, centring
                // the map in the panel, and the last box width. Example: map 400 → 800 wide, panel
                // 400, press X 100, last X 150, box width 50: 400 - 200 - 100 - 200 + 50 = -50.
                picMap.Left = picMap.Width / 2 - (m_orignPoint.X * 2) - (Math.Abs((m_lastPoint.X - m_orignPoint.X) * 2)) + (pnlMap.Width - picMap.Width) / 2 + rectangle.Width;
                picMap.Top = picMap.Height / 2 - m_orignPoint.Y * 2 - (Math.Abs((m_lastPoint.Y - m_orignPoint.Y) * 2)) + (pnlMap.Height - picMap.Height) / 2 - rectangle.Height;
                // The ratio is measured instead of taken as 2, because picMapResize rounds each
                // side. Example: 401 × 2 = 802, ratio 2.0.
                double currentSize = Convert.ToDouble(picMap.Width) / Convert.ToDouble(oldWidth);
                dnowZoomSize = dnowZoomSize * currentSize;

                // Icons are scaled and re-anchored from the map's old top-left to its new one with
                // the measured ratios.
                picMapZoom(oldLeft, oldTop, Convert.ToDouble(picMap.Width) / Convert.ToDouble(oldWidth), Convert.ToDouble(picMap.Height) / Convert.ToDouble(oldHeight));

            }
            // Move mode shows the open-hand cursor again after release.
            if (m_MoveState == true)//判斷是否按鈕（地圖移動）被按下
            {
                picMap.Cursor = new System.Windows.Forms.Cursor(this.GetType(), "hpalm.cur");

            }

        }

        /// <summary>圖片檔MouseMove</summary>
        /// <remarks>依MouseDown狀態，處理移動、放大動作</remarks>
        private void picMap_MouseMove(object sender, MouseEventArgs e)
        {

            if (m_bDown == true)     //Mouse左鍵被按下
            {
                if (m_MoveState == true)//判斷是否按鈕（地圖移動）被按下
                {
                    int oldLeft = picMap.Left;
                    int oldTop = picMap.Top;
                    // Panning happens only when the map is larger than the panel in at least one
                    // direction.
                    if (picMap.Width > pnlMap.Width || picMap.Height > pnlMap.Height)
                    {
                        // e is in picMap coordinates, which shift as the map moves, so the offset
                        // from the press point falls back to zero once the map has caught up with
                        // the cursor. The new left is kept only if it stays strictly between
                        // pnlMap.Width - picMap.Width and 0; otherwise the map snaps to the nearer
                        // end. Example: panel 400, map 800, left -100 dragged past 0: -100 > -200,
                        // so left becomes 0.
                        if (picMap.Left + e.X - m_orignPoint.X < 0 && picMap.Left + e.X - m_orignPoint.X > pnlMap.Width - picMap.Width)
                            picMap.Left = picMap.Left + e.X - m_orignPoint.X;//picMap的左邊緣update
                        else if (picMap.Left > (pnlMap.Width - picMap.Width) / 2)//往左拉已經拉到底了
                            picMap.Left = 0;
                        else
                            picMap.Left = pnlMap.Width - picMap.Width;//往右邊拉已經拉到底了

                        // Vertical panning follows the same rule with heights and Top.
                        if (picMap.Top + e.Y - m_orignPoint.Y < 0 && picMap.Top + e.Y - m_orignPoint.Y > pnlMap.Height - picMap.Height)
                            picMap.Top = picMap.Top + e.Y - m_orignPoint.Y;//picMap的上邊緣update
                        else if (picMap.Top > (pnlMap.Height - picMap.Height) / 2)//往上拉已經拉到底了
                            picMap.Top = 0;
                        else
                            picMap.Top = pnlMap.Height - picMap.Height;//往下邊拉已經拉到底了
                        // Each panel child other than the map is cast to PictureBox and moved by
                        // exactly as much as the map moved; after ShowMap has cleared the panel,
                        // those children are the device icons.
                        for (int i = 0; i < pnlMap.Controls.Count; i++)//讓panel裡的所有controls移動
                        {
                            if (pnlMap.Controls[i].Name != "picMap")
                            {
                                System.Windows.Forms.PictureBox oPicture =
                                                (System.Windows.Forms.PictureBox)(pnlMap.Controls[i]);
                                // Both branches add picMap.Top - oldTop to the icon, written as an
                                // absolute value with its sign chosen by the branch.
                                if (oldTop < picMap.Top)
                                {
                                    oPicture.Top = Math.Abs(oldTop - picMap.Top) + oPicture.Top;
                                }
                                else
                                {
                                    oPicture.Top = oPicture.Top - Math.Abs(oldTop - picMap.Top);
                                }
                                if (oldLeft < picMap.Left)
                                {
                                    oPicture.Left = Math.Abs(oldLeft - picMap.Left) + oPicture.Left;
                                }
                                else
                                {
                                    oPicture.Left = oPicture.Left - Math.Abs(oldLeft - picMap.Left);
                                }
                            }
                        }
                    }
                    // Keeps MouseUp from running an area zoom after a pan.
                    strMap = "DRAG";
                }
                else if (m_AreaZoomState == true)//判斷是否按鈕（區域放大）被按下
                {
                    // The box is drawn straight onto the map's screen surface, not into its image,
                    // so any repaint removes it.
                    Pen pn = new Pen(Color.Red);//拉框的顏色
                    Graphics g = picMap.CreateGraphics();
                    // The previous box is drawn again, the map is refreshed to clear it, and then
                    // the box to the current point is drawn.
                    rectangle = new Rectangle(m_orignPoint.X, m_orignPoint.Y, m_lastPoint.X - m_orignPoint.X, m_lastPoint.Y - m_orignPoint.Y);//清除還原圖片
                    g.DrawRectangle(pn, rectangle);
                    picMap.Refresh();//清除上一次拉出來的框
                    Rectangle r = new Rectangle(m_orignPoint.X, m_orignPoint.Y, e.X - m_orignPoint.X, e.Y - m_orignPoint.Y);
                    g.DrawRectangle(pn, r);
                    // The free corner is stored after drawing, so rectangle always trails one move
                    // behind m_lastPoint.
                    m_lastPoint.X = e.X;// 記錄拉框後放開時的矩形的長寬
                    m_lastPoint.Y = e.Y;
                    IntPtr p = g.GetHdc();
                    g.ReleaseHdc(p);
                    g.Dispose();
                    // Marks that a box exists, so the coming MouseUp performs the area zoom.
                    strMap = "DRAW";
                }
            }
        }

        /// <summary>設備圖檔MouseDown</summary>
        /// <remarks>判斷左鍵壓下先抓區域資料，判斷是否要InvokeEvent 原本當前focus的圖檔(有則paint)、然後啟動移動圖片功能(DoDragDrop)。</remarks>
        private void PictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            // On a left press focus moves first, then AfterClicked fires; a double click also
            // raises OnLinkDevice and returns before any drag starts.
            PictureBox oPictureBox = (PictureBox)sender;
            if (e.Button == MouseButtons.Left)
            {

                TelvanorDB.RegionDevice oRegionDevice =
                        (TelvanorDB.RegionDevice)oPictureBox.Tag;
                this.SetFocusDevice(oRegionDevice.DeviceDetailOID);
                if (AfterClicked != null)
                {
                    AfterClicked(oRegionDevice.DeviceDetailOID);

                }
                if (e.Clicks == 2 && OnLinkDevice != null)
                {
                    OnLinkDevice(oRegionDevice.DeviceDetailOID);
                    return;
                }
                // SetFocusDevice has just made this box the focus box, so the comparison holds
                // unless an AfterClicked handler moved focus elsewhere. DoDragDrop blocks until
                // the drop, which pnlMap_DragDrop handles.
                if (oPictureBox == oldFocusPictureBox)
                {
                    oPictureBox.DoDragDrop(oPictureBox, DragDropEffects.Copy | DragDropEffects.Move); //啟動拖曳功能
                }
            }
        }

        /// <summary>設備圖檔Click</summary>
        private void PictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            PictureBox oPictureBox = (PictureBox)sender;
        }

        /// <summary>panel右鍵選單。</summary>
        private void cMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The menu is attached only to device icons in GenerateImage, so SourceControl is the
            // icon that was right-clicked.
            PictureBox oPictureBox = (PictureBox)(cMenuStrip.SourceControl);
            TelvanorDB.RegionDevice oRegionDevice =
                (TelvanorDB.RegionDevice)oPictureBox.Tag;
            TelvanorDB.DeviceDetail oDeviceOption =
                new TelvanorDB.DeviceDetail(oRegionDevice.DeviceDetailOID);
            // Delete removes the icon and resets the device to outside the map with zero position
            // and size. The RegionDevice row is kept, so the device can later be dropped onto this
            // region again.
            if (e.ClickedItem.Name == "tlsDelete")
            {
                pnlMap.Controls.Remove(oPictureBox);
                Application.DoEvents();
                oDeviceOption.IsInsideMap = "N";
                oDeviceOption.Xpos = 0;
                oDeviceOption.Ypos = 0;
                oDeviceOption.Width = 0;
                oDeviceOption.Height = 0;
                oDeviceOption.Save();
            }
            else
            {
                // Direction items carry 1 to 8 in Tag, and the number picks the image file suffix.
                // Example: Tag "3" on a single CCD loads ccd3.png, or dw-ccd3.png while the icon
                // has focus.
                ToolStripMenuItem tlsMenu = (ToolStripMenuItem)(e.ClickedItem);
                tlsMenu.Checked = true;
                Image img = null;
                int iDirection = Int32.Parse(e.ClickedItem.Tag.ToString());
                if (oPictureBox == oldFocusPictureBox)
                    img = GenerateImage(oDeviceOption.DeviceKey, iDirection, true);
                else
                    img = GenerateImage(oDeviceOption.DeviceKey, iDirection, false);
                // The new image is shrunk to the icon's current size, so zoom is kept.
                oPictureBox.Image = img.GetThumbnailImage(
                    oPictureBox.Width, oPictureBox.Height, null, IntPtr.Zero);
                TelvanorDB.RegionDevice oRegionDeviceEdit =
                    (TelvanorDB.RegionDevice)oPictureBox.Tag;
                // The Tag object is updated in place and saved, so later repaints and the menu's
                // tick use the new direction.
                oRegionDeviceEdit.Direction = iDirection;
                oRegionDeviceEdit.Save();
            }
        }

        /// <summary>右鍵選單顯示動作</summary>
        /// <remarks>判斷屬於哪種資料型態，呼叫相對應的方法</remarks>
        private void cMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // Menu items are set up per device kind every time the menu opens.
            PictureBox oPictureBox = (PictureBox)(cMenuStrip.SourceControl);
            TelvanorDB.RegionDevice oRegionDevice =
                (TelvanorDB.RegionDevice)oPictureBox.Tag;
            TelvanorDB.DeviceDetail oDeviceOption =
                new TelvanorDB.DeviceDetail(oRegionDevice.DeviceDetailOID);
            switch (oDeviceOption.DeviceKey)
            {
                case (Int32)DeviceKeyConstants.emSingleCCD:
                case (Int32)DeviceKeyConstants.emDomeCCD:
                    // Cameras show the eight direction items and tick the one equal to the stored
                    // Direction; stopping at Count - 2 leaves the separator and Delete alone and
                    // keeps the ToolStripMenuItem cast valid.
                    for (int i = 0; i < cMenuStrip.Items.Count - 2; i++)
                    {
                        ToolStripMenuItem tlsMenu =
                            (ToolStripMenuItem)(cMenuStrip.Items[i]);
                        tlsMenu.Visible = true;
                        if (Int32.Parse(tlsMenu.Tag.ToString())
                            == oRegionDevice.Direction)
                        {
                            tlsMenu.Checked = true;
                        }
                        else
                        {
                            tlsMenu.Checked = false;
                        }
                    }
                    break;
                case (Int32)DeviceKeyConstants.emSingleDI:
                case (Int32)DeviceKeyConstants.emSingleDO:
                    // DI and DO hide every item but the last, Delete, including the separator.
                    for (int i = 0; i < cMenuStrip.Items.Count - 1; i++)
                        cMenuStrip.Items[i].Visible = false;
                    break;
                // A multi-PTZ device leaves the items as the previous opening left them.
                case (Int32)DeviceKeyConstants.emMultiPTZ:
                    break;
            }
        }
        #endregion

        #region Event Handler

        /// <summary>載入時調整畫面大小</summary>
        private void Control_Load(object sender, EventArgs e)
        {
            // Fits the panel, and a map if one exists, to the control's current size.
            MeResize();
        }

        #region mouseevent
        /// <summary>MouseEnter工具列顯示動作</summary>
        private void Control_MouseEnter(object sender, EventArgs e)
        {
            // Hover, press and leave each swap the label's image for the resource named after the
            // label plus "_over", "_down" or "_active", so each label needs all three resources.
            ToolStripLabel oTool = (ToolStripLabel)(sender);
            oTool.Image =
                (Image)Properties.Resources.
                ResourceManager.GetObject(oTool.Name + "_over");

        }

        /// <summary>MouseDown工具列顯示動作</summary>
        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            ToolStripLabel oTool = (ToolStripLabel)(sender);
            oTool.Image =
                (Image)Properties.Resources.
                ResourceManager.GetObject(oTool.Name + "_down");
        }

        /// <summary>MouseLeave工具列顯示動作</summary>
        private void Control_MouseLeave(object sender, EventArgs e)
        {
            ToolStripLabel oTool = (ToolStripLabel)(sender);
            oTool.Image =
                (Image)Properties.Resources.
                ResourceManager.GetObject(oTool.Name + "_active");
        }

        #endregion


        #region 5個工具列按鈕，設定圖標與顯示方式
        /// <summary>指標按鈕Click動作，開啟地圖編輯</summary>
        private void tlsPointer_Click(object sender, EventArgs e)
        {
            // Pointer mode sets neither move nor area-zoom flag, so a left drag on the map does
            // nothing.
            picMap.Cursor = System.Windows.Forms.Cursors.Default;
            strMap = "DRAG";
            m_PointerState = true;
            m_AreaZoomState = false;
            m_MoveState = false;
            m_DefaultScaleState = false;
            m_ZoomInState = false;
            m_ZoomOutState = false;
        }

        /// <summary>區域放大按鈕Click動作，開啟拖框放大地圖功能</summary>
        private void tlsAreaZoom_Click(object sender, EventArgs e)
        {
            // The cursor is loaded from the "AreaZoom.cur" resource embedded next to this class.
            picMap.Cursor = new System.Windows.Forms.Cursor(this.GetType(), "AreaZoom.cur");
            strMap = "DRAG";
            m_DefaultScaleState = false;
            m_MoveState = false;
            m_ZoomInState = false;
            m_ZoomOutState = false;
            m_PointerState = false;
            m_AreaZoomState = true;
        }

        /// <summary>移動按鈕Click動作，開啟拖曳移動地圖功能</summary>
        private void tlsMove_Click(object sender, EventArgs e)
        {
            // Move mode shows the open hand; MouseDown swaps to "hmove.cur" while the button is
            // held.
            picMap.Cursor = new System.Windows.Forms.Cursor(this.GetType(), "hpalm.cur");
            strMap = "DRAG";
            m_MoveState = true;
            m_ZoomInState = false;
            m_ZoomOutState = false;
            m_PointerState = false;
            m_AreaZoomState = false;
            m_DefaultScaleState = false;
        }

        /// <summary>放大按鈕Click動作，讓畫面放大0.2倍。</summary>
        private void tlsZoomIn_Click(object sender, EventArgs e)
        {
            // The mode flags change before the limit test, so a refused zoom still switches to
            // zoom-in mode.
            strMap = "DRAG";
            m_ZoomInState = true;
            m_DefaultScaleState = false;
            m_MoveState = false;
            m_ZoomOutState = false;
            m_PointerState = false;
            m_AreaZoomState = false;
            double ZoomOutExtent = 1 + ZoomSize;
            int oldLeft = picMap.Left;
            int oldTop = picMap.Top;
            // The factor is checked before it is kept. From 100% this allows 10 steps (1.2^10 ≈
            // 6.19); the 11th would give 7.43 and returns.
            if (dnowZoomSize * ZoomOutExtent > 7) return;
            dnowZoomSize = dnowZoomSize * ZoomOutExtent;

            picMap.Cursor = System.Windows.Forms.Cursors.Default;
            picMap.SizeMode = PictureBoxSizeMode.StretchImage;
            picMapResize(ZoomOutExtent);
            // The enlarged map is centred in the panel. Example: panel 400 and map 480 give XFocus
            // = -40.
            XFocus = (pnlMap.ClientSize.Width - picMap.ClientSize.Width) / 2;
            YFocus = (pnlMap.ClientSize.Height - picMap.ClientSize.Height) / 2;
            picMap.Location = new Point(XFocus, YFocus);
            picMapZoom(oldLeft, oldTop, ZoomOutExtent, ZoomOutExtent);


        }

        /// <summary>縮小按鈕Click動作，讓畫面縮小0.2倍</summary>
        private void tlsZoomOut_Click(object sender, EventArgs e)
        {
            // As with zoom in, the mode switches even when the lower limit refuses the step.
            strMap = "DRAG";
            m_ZoomOutState = true;
            m_DefaultScaleState = false;
            m_MoveState = false;
            m_ZoomInState = false;
            m_PointerState = false;
            m_AreaZoomState = false;
            // Each click keeps 80% of the current size.
            double ZoomOutExtent = 1 - ZoomSize;
            int oldLeft = picMap.Left;
            int oldTop = picMap.Top;
            picMap.Cursor = System.Windows.Forms.Cursors.Default;
            picMap.SizeMode = PictureBoxSizeMode.StretchImage;
            // From 100% this allows 8 steps (0.8^8 ≈ 0.168); the 9th would give 0.134 and returns.
            if (dnowZoomSize * ZoomOutExtent < 0.15) return;
            dnowZoomSize = dnowZoomSize * ZoomOutExtent;
            picMapResize(ZoomOutExtent);
            // Once the map is smaller than the panel the offset turns positive, leaving an even
            // margin around it.
            XFocus = (pnlMap.Width - picMap.Width) / 2;
            YFocus = (pnlMap.Height - picMap.Height) / 2;
            picMap.Location = new Point(XFocus, YFocus);
            picMapZoom(oldLeft, oldTop, ZoomOutExtent, ZoomOutExtent);
        }

        /// <summary>放大/縮小100_button_Click動作，讓畫面包含起始點的Left、Top值設成100%。</summary>
        private void tlsDefaultScale_Click(object sender, EventArgs e)
        {
            // Resets to 100% by rebuilding the whole view: the map image and icons are loaded
            // again from the records.
            SetViewStatus();
            picMap.Cursor = System.Windows.Forms.Cursors.Default;
            m_DefaultScaleState = true;
            m_MoveState = false;
            m_ZoomInState = false;
            m_ZoomOutState = false;
            m_PointerState = false;
            m_AreaZoomState = false;

        }
        #endregion

        /// <summary>ToolBar上按右鍵呼叫Panel右鍵功能</summary>
        private void tlsTool_MouseDown(object sender, MouseEventArgs e)
        {
            // A right press on the toolbar raises the same event as one on the map.
            if (e.Button == MouseButtons.Right && OnMouseRightClick != null)
            {
                OnMouseRightClick.Invoke(this, e);
            }
        }


        #endregion
        #region public method
        public void ShowMap(int RegionOID)
        {
            // Clearing disposes every panel child and resizes the panel to the whole control.
            ClearpnlMap();
            PictureBox pb = new PictureBox();
            // The map starts 3 px left of and above the panel's corner and 3 px larger than the
            // panel.
            pb.Location = new Point(-3, -3);
            pb.Size = new Size(pnlMap.Width + 3, pnlMap.Height + 3);
            pb.BackColor = Color.Transparent;
            pb.Name = "picMap";
            pb.SizeMode = PictureBoxSizeMode.StretchImage;
            pb.Cursor = System.Windows.Forms.Cursors.Default;//設定panel中圖檔的cursor
            pb.TabIndex = 0;
            pb.TabStop = false;
            // Pan and area-zoom handlers are attached to each new map picture.
            pb.MouseDown += picMap_MouseDown;
            pb.MouseMove += picMap_MouseMove;
            pb.MouseUp += picMap_MouseUp;
            picMap = pb;
            // An empty MapURL falls back to Default.jpg in the same folder.
            TelvanorDB.Region oRegion = new TelvanorDB.Region(RegionOID);
            this.m_RegionOID = RegionOID;
            if (m_local)
            {
                // The path starts at the assembly file itself. Example:
                // C:\app\bin\UniMap.dll\..\..\RegionMap\a.jpg resolves to C:\app\RegionMap\a.jpg.
                // The image is resampled to the map's size.
                if (oRegion.MapURL != "")
                    pb.Image
                       = GenerateImage(ImageFromFile
                       (Assembly.GetExecutingAssembly().Location
                       + @"\..\..\RegionMap\" + oRegion.MapURL), pb.Width, pb.Height);
                else
                {
                    pb.Image
                       = GenerateImage(ImageFromFile
                       (Assembly.GetExecutingAssembly().Location
                       + @"\..\..\RegionMap\Default.jpg"), pb.Width, pb.Height);
                }
            }
            else
            {
                // Any request or decoding error is caught and ignored, so the map then shows no
                // image but icons are still placed.
                try
                {
                    string NetworkPath = "";
                    if (oRegion.MapURL != "")
                    {
                        NetworkPath = "http://" + m_strRemoteServer + "/SYBEVIO/RegionMap/" + oRegion.MapURL;
                       
                    }
                    else
                    {
                        NetworkPath = "http://" + m_strRemoteServer + "/SYBEVIO/RegionMap/Default.jpg";
                    }
                    HttpWebRequest Img = (HttpWebRequest)WebRequest.Create(NetworkPath);
                    using (HttpWebResponse Img_Response = (HttpWebResponse)Img.GetResponse())
                    using (Image oStreamImage = Image.FromStream(Img_Response.GetResponseStream()))
                    {
                        // Image.FromStream needs its stream for the image's whole life; copying
                        // into a new Bitmap lets the response and the stream image be disposed
                        // here.
                        Image ImgResult = new Bitmap(oStreamImage);
                        pb.Image = ImgResult;
                    }
                }
                catch
                {
                }
            }

            pnlMap.Controls.Add(pb);
            // picMapResize(1) keeps the size but recomputes widthZoom and heightZoom for the new
            // map, which the icon placement below needs.
            dnowZoomSize = 1;//restore zoomsize
            picMapResize(1);
            Application.DoEvents();
            // Reads every RegionDevice row of the region with a device detail; only those whose
            // IsInsideMap is "Y" in any case get icons.
            RegionDeviceList oRegionDeviceList = new RegionDeviceList();
            oRegionDeviceList.Filter = "RegionOID= " + RegionOID.ToString();
            oRegionDeviceList.Filter += " AND DeviceDetailOID <> 0";
            oRegionDeviceList.Execute();
            for (int i = 0; i < oRegionDeviceList.Count; ++i)
            {
                TelvanorDB.DeviceDetail oDeviceDetail = new TelvanorDB.DeviceDetail(oRegionDeviceList.Item(i).DeviceDetailOID);
                // Stored position is in base units and stored size is the 100% size; zoom is 1
                // here, so sizes are used as they are.
                if (oDeviceDetail.IsInsideMap.ToUpper() == "Y")
                    GenerateImage(oRegionDeviceList.Item(i),
                        oDeviceDetail.DeviceKey,
                        oDeviceDetail.DeviceName,
                        oRegionDeviceList.Item(i).Direction,
                        oDeviceDetail.Xpos,
                        oDeviceDetail.Ypos,
                        oDeviceDetail.Height,
                        oDeviceDetail.Width, true);
            }
        }

        /// <summary> 更換MapFile : 用來動態修改Map</summary>
        public void ChangeRegionMap(string ImageFilePath)
        {
            // Empty or missing paths are ignored. Only the image is replaced; the map size and the
            // icons stay as they are.
            if (ImageFilePath == "") return;
            if (!File.Exists(ImageFilePath)) return;
            picMap.Image = Image.FromFile(ImageFilePath);

        }
        //設置並將focusbox放置按下那一刻的方向圖
        public void SetFocusDevice(int DeviceDetailOID)
        {
            bool IsFind = false;
            int i;
            // The loop stops one short because picMap stays at the last index: each icon is
            // brought to front when added, moved or rescaled, and picMap never is.
            for (i = 0; i < pnlMap.Controls.Count - 1; i++)
            {
                PictureBox pb =
                    (PictureBox)(pnlMap.Controls[i]);
                RegionDevice oRegionDevice =
                    (RegionDevice)pb.Tag;
                if (oRegionDevice.DeviceDetailOID == DeviceDetailOID)
                {
                    // Pressing the focused icon again changes nothing.
                    if (oldFocusPictureBox == pb) return;
                    DeviceDetail oDeviceDetail =
                        new DeviceDetail(DeviceDetailOID);
                    Image im = null;
                    // An icon that shows an alarm gets the alarm-focus image, other icons the
                    // focus image.
                    if (oldAlarmPictureBox == pb)
                    {
                        im = GenerateAlarmFocusImage(oDeviceDetail.DeviceKey,
                            oRegionDevice.Direction);
                    }
                    else
                    {
                        im = GenerateImage(oDeviceDetail.DeviceKey,
                            oRegionDevice.Direction, true);
                    }
                    // The image is shrunk to the box's size and the full-size file image disposed.
                    pb.Image = im.GetThumbnailImage(
                        pb.Width, pb.Height, null, IntPtr.Zero);
                    im.Dispose();
                    im = null;
                    IsFind = true;
                    break;
                }
            }
            // The previous focus box is repainted without the focus look. If the device was not
            // found, focus is cleared.
            if (oldFocusPictureBox != null)
            {
                // A previous focus box that is also the alarm box goes back to the alarm image,
                // others to the plain image.
                RegionDevice oOldRegionDevice =
                    (RegionDevice)oldFocusPictureBox.Tag;
                DeviceDetail oOldDeviceDetail =
                    new DeviceDetail(oOldRegionDevice.DeviceDetailOID);
                Image oldim = (oldFocusPictureBox == oldAlarmPictureBox)
                    ? GenerateAlarmImage(oOldDeviceDetail.DeviceKey,
                        oOldRegionDevice.Direction, true)
                    : GenerateImage(oOldDeviceDetail.DeviceKey,
                    oOldRegionDevice.Direction, false);
                oldFocusPictureBox.Image =
                    oldim.GetThumbnailImage(oldFocusPictureBox.Width,
                    oldFocusPictureBox.Height, null, IntPtr.Zero);
                oldim.Dispose();
                oldim = null;
            }
            if (IsFind == true)
            {
                // After a break, i still indexes the matching box.
                oldFocusPictureBox =
                    (PictureBox)(pnlMap.Controls[i]);
            }
            else
            {
                oldFocusPictureBox = null;
            }
        }

        /// <summary> 設備有Alarram :</summary>
        public void SetDeviceAlarm(int DeviceDetailOID)
        {

            bool IsFind = false;
            int i;
            // The search skips the last child, picMap, as in SetFocusDevice.
            for (i = 0; i < pnlMap.Controls.Count - 1; i++)
            {
                PictureBox pb =
                    (PictureBox)(pnlMap.Controls[i]);
                RegionDevice oRegionDevice =
                    (RegionDevice)pb.Tag;
                if (oRegionDevice.DeviceDetailOID == DeviceDetailOID)
                {
                    DeviceDetail oDeviceDetail =
                        new DeviceDetail(DeviceDetailOID);
                    Image im = null;
                    // A focused icon gets the alarm-focus image so both looks show.
                    if (oldFocusPictureBox == pb)
                    {
                        im = GenerateAlarmFocusImage(oDeviceDetail.DeviceKey,
                            oRegionDevice.Direction);
                    }
                    else
                    {
                        im = GenerateAlarmImage(oDeviceDetail.DeviceKey,
                            oRegionDevice.Direction, true);
                    }
                    pb.Image = im.GetThumbnailImage(
                        pb.Width, pb.Height, null, IntPtr.Zero);
                    im.Dispose();
                    im = null;
                    IsFind = true;
                    break;
                }
            }
            // Only one device shows an alarm at a time; the previous one, if another box, is repainted plain.
            if (oldAlarmPictureBox != null && !(IsFind && oldAlarmPictureBox == pnlMap.Controls[i]))
            {
                RegionDevice oOldRegionDevice =
                    (RegionDevice)oldAlarmPictureBox.Tag;
                DeviceDetail oOldDeviceDetail =
                    new DeviceDetail(oOldRegionDevice.DeviceDetailOID);
                Image oldim = GenerateAlarmImage(oOldDeviceDetail.DeviceKey,
                    oOldRegionDevice.Direction, false);
                oldAlarmPictureBox.Image =
                    oldim.GetThumbnailImage(oldAlarmPictureBox.Width,
                    oldAlarmPictureBox.Height, null, IntPtr.Zero);
                oldim.Dispose();
                oldim = null;
            }
            if (IsFind == true)
            {
                oldAlarmPictureBox =
                    (PictureBox)(pnlMap.Controls[i]);
            }
            else
            {
                oldAlarmPictureBox = null;
            }
        }


        /// <summary> 清除資料:</summary>
        public void Clear()
        {
            // Children are disposed from the end; disposing a control removes it from its parent's
            // collection, so walking backwards keeps the remaining indices valid.
            m_RegionOID = 0;
            for (int i = pnlMap.Controls.Count - 1; i >= 0; i--)
            {
                pnlMap.Controls[i].Dispose();
            }
            pnlMap.Controls.Clear();
        }

        /// <summary>
        /// At a zoom other than 1 only the panel is resized and the map and icons keep their size;
        /// at 1 the map and icons are refitted to the control.
        /// </summary>
        public void MapResize()
        {
            if (dnowZoomSize != 1)
            {
                pnlMap.Size = new System.Drawing.Size(this.Width - 2, this.Height - tlsTool.Height - 2);
                return;
            }
            MeResize();
        }
        #endregion
        #region 縮放與視圖設定
        /// <summary>
        /// MeResize runs first so ShowMap builds the new map at the current panel size.
        /// </summary>
        private void SetViewStatus()
        {
            MeResize();
            strMap = "DRAG";
            XFocus = 3;
            YFocus = 3;
            dnowZoomSize = 1;
            ShowMap(m_RegionOID);
        }
        #endregion
        #region 產生圖檔
        /// <summary>
        /// Creates one device icon and adds it to the panel. Its Tag holds the RegionDevice, which
        /// every other handler reads for DeviceDetailOID and Direction. The icon gets the tooltip,
        /// the direction menu and both mouse handlers.
        /// </summary>
        private PictureBox GenerateImage(TelvanorDB.RegionDevice
            oRegionDevice, Int32 DeviceKey, String DeviceName, Int32 Direction,
            Int32 X, Int32 Y, Int32 Height, Int32 Width, bool bIsInsideMap)
        {
            PictureBox pb = new PictureBox();
            pb.InitialImage = null;
            pb.Name = "pic" + DeviceName;
            pb.Tag = oRegionDevice;
            pb.BackColor = Color.Transparent;
            toolTip.SetToolTip(pb, DeviceName);

            pb.ContextMenuStrip = cMenuStrip;
            pb.SizeMode = PictureBoxSizeMode.StretchImage;
            Image m = GenerateImage(DeviceKey, Direction, false);
            pb.Image = m.GetThumbnailImage(
                Width, Height, null, IntPtr.Zero);
            pnlMap.Controls.Add(pb);
            if (bIsInsideMap)
            {
                // Inside-map positions are base units converted to pixels from the map's corner.
                // Example: Xpos 50, widthZoom 4, picMap.Left -3 gives left 197. Convert.ToInt16
                // throws OverflowException past 32767.
                pb.SetBounds(picMap.Left + Convert.ToInt16(X * widthZoom),
                    picMap.Top + Convert.ToInt16(Y * heightZoom),
                    Convert.ToInt16(Width),
                    Convert.ToInt16(Height));
            }
            else
            {
                // Dropped icons carry screen coordinates, turned here into panel coordinates.
                Point newp = pnlMap.PointToClient(new Point(X, Y));
                pb.SetBounds(newp.X, newp.Y, Width, Height);
            }
            pb.MouseDown += PictureBox_MouseDown;
            pb.MouseClick += PictureBox_MouseClick;
            m.Dispose();
            m = null;
            // Keeps the icon above the map and keeps picMap at the last index, which the focus and
            // alarm loops rely on.
            pb.BringToFront();
            return pb;
        }

        /// <summary>
        /// Loads the normal or focus icon for a device kind. Cameras use a name plus the direction,
        /// such as ccd3.png or dw-dome5.png; DI and DO use one file without direction. Files come
        /// from the images folder beside the assembly's folder; multi-PTZ and unknown keys return
        /// null.
        /// </summary>
        private Image GenerateImage(Int32 DeviceKey, Int32 Direction, bool SetFocus)
        {
            Image oResult = null;
            switch (DeviceKey)
            {
                case (Int32)DeviceKeyConstants.emSingleCCD:
                    if (SetFocus)
                        oResult = ImageFromFile(
                            Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                            + @"\..\images\dw-ccd" +
                            Direction.ToString() + ".png");
                    else
                        oResult = ImageFromFile(
                            Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                            + @"\..\images\ccd" +
                            Direction.ToString() + ".png");
                    break;
                case (Int32)DeviceKeyConstants.emDomeCCD:
                    if (SetFocus)
                        oResult = ImageFromFile(
                            Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                            + @"\..\images\dw-dome" +
                            Direction.ToString() + ".png");
                    else
                        oResult = ImageFromFile(
                            Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                            + @"\..\images\dome" +
                            Direction.ToString() + ".png");
                    break;
                case (Int32)DeviceKeyConstants.emSingleDI:
                    if (SetFocus)
                        oResult = ImageFromFile(
                            Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                            + @"\..\images\dw-di.png");
                    else
                        oResult = ImageFromFile(
                            Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                            + @"\..\images\emap-di.png");
                    break;
                case (Int32)DeviceKeyConstants.emSingleDO:
                    if (SetFocus)
                        oResult = ImageFromFile(
                            Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                            + @"\..\images\dw-do.png");
                    else
                        oResult = ImageFromFile(
                            Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                            + @"\..\images\emap-do.png");
                    break;
                case (Int32)DeviceKeyConstants.emMultiPTZ:
                    break;
            }
            return oResult;
        }

        /// <summary>
        /// With SetAlarm the alarm GIF is loaded; without it, the same plain PNG as the unfocused
        /// icon. DI and DO share the file al-di.gif.
        /// </summary>
        private Image GenerateAlarmImage(Int32 DeviceKey,
            Int32 Direction, bool SetAlarm)
        {
            Image oResult = null;
            switch (DeviceKey)
            {
                case (Int32)DeviceKeyConstants.emSingleCCD:
                    if (SetAlarm)
                    {
                        oResult = ImageFromFile(
                            Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                            + @"\..\images\al-ccd" +
                            Direction.ToString() + ".gif");
                    }
                    else
                    {
                        oResult = ImageFromFile(
                            Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                            + @"\..\images\ccd" +
                            Direction.ToString() + ".png");
                    }
                    break;
                case (Int32)DeviceKeyConstants.emDomeCCD:
                    if (SetAlarm)
                        oResult = ImageFromFile(
                            Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                            + @"\..\images\al-dome" +
                            Direction.ToString() + ".gif");
                    else
                        oResult = ImageFromFile(
                            Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                            + @"\..\images\dome" + Direction.ToString() + ".png");
                    break;
                case (Int32)DeviceKeyConstants.emSingleDI:
                    if (SetAlarm)
                        oResult = ImageFromFile(
                            Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                            + @"\..\images\al-di.gif");
                    else
                        oResult = ImageFromFile(
                            Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                            + @"\..\images\emap-di.png");
                    break;
                case (Int32)DeviceKeyConstants.emSingleDO:
                    if (SetAlarm)
                        oResult = ImageFromFile(
                            Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                            + @"\..\images\al-di.gif");
                    else
                        oResult = ImageFromFile(
                            Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                            + @"\..\images\emap-do.png");
                    break;
                case (Int32)DeviceKeyConstants.emMultiPTZ:
                    break;
            }
            return oResult;
        }

        /// <summary>
        /// Cameras get an alarm-plus-focus PNG; DI and DO fall back to their ordinary focus images.
        /// </summary>
        private Image GenerateAlarmFocusImage(Int32 DeviceKey,
            Int32 Direction)
        {
            Image oResult = null;
            switch (DeviceKey)
            {
                case (Int32)DeviceKeyConstants.emSingleCCD:
                    oResult = ImageFromFile(
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                        + @"\..\images\dw-al-ccd" +
                        Direction.ToString() + ".png");
                    break;
                case (Int32)DeviceKeyConstants.emDomeCCD:
                    oResult = ImageFromFile(
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                        + @"\..\images\dw-al-dome" +
                        Direction.ToString() + ".png");
                    break;
                case (Int32)DeviceKeyConstants.emSingleDI:
                    oResult = ImageFromFile(
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                        + @"\..\images\dw-di.png");
                    break;
                case (Int32)DeviceKeyConstants.emSingleDO:
                    oResult = ImageFromFile(
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
                        + @"\..\images\dw-do.png");
                    break;
                case (Int32)DeviceKeyConstants.emMultiPTZ:
                    break;
            }
            return oResult;
        }
        #endregion
        #region 儲存位置
        /// <summary>
        /// Reverses GenerateImage's placement so stored values do not depend on the current zoom or
        /// pan.
        /// </summary>
        private void SavetoDeviceDatil(PictureBox oPictureBox)
        {
            RegionDevice oRegionDevice = (RegionDevice)oPictureBox.Tag;
            DeviceDetail oDeviceDetail = new DeviceDetail(oRegionDevice.DeviceDetailOID);
            // Example: zoom 1.44 and icon width 29 give 29 / 1.44 = 20.1, stored as 20.
            oDeviceDetail.Width = Convert.ToInt16(oPictureBox.Width / dnowZoomSize);
            oDeviceDetail.Height = Convert.ToInt16(oPictureBox.Height / dnowZoomSize);
            // Example: left 197, map left -3 and widthZoom 4 give Xpos 50.
            oDeviceDetail.Xpos = Convert.ToInt16((oPictureBox.Left - picMap.Left) / widthZoom);
            oDeviceDetail.Ypos = Convert.ToInt16((oPictureBox.Top - picMap.Top) / heightZoom);
            oDeviceDetail.IsInsideMap = "Y";
            oDeviceDetail.Save();
        }
        #endregion
        #region 畫面大小調整
        private void MeResize()
        {
            // The panel sits 2 px below the toolbar and fills the rest of the control.
            pnlMap.Location = new System.Drawing.Point(0, tlsTool.Height + 2);
            pnlMap.Size = new System.Drawing.Size(this.Width - 2, this.Height - tlsTool.Height - 2);
            int oldWidth = 0;
            int oldHeight = 0;
            if (picMap != null)
            {
                oldWidth = picMap.Width;
                oldHeight = picMap.Height;
                // The map is set to the control's size, not the panel's, and icons are scaled by
                // the new-to-old size ratio around the map's current corner.
                picMap.Size = new Size(this.Width, this.Height - tlsTool.Height);
                widthZoom = Convert.ToDouble(picMap.Width) / Convert.ToDouble(iBaseWidth);
                heightZoom = Convert.ToDouble(picMap.Height) / Convert.ToDouble(iBaseHeight);
                picMapZoom(picMap.Left, picMap.Top, Convert.ToDouble(picMap.Width) / Convert.ToDouble(oldWidth), Convert.ToDouble(picMap.Height) / Convert.ToDouble(oldHeight));
            }
        }

        /// <summary>
        /// Both sides are multiplied and rounded by Convert.ToInt16, which rounds halves to even
        /// and throws past 32767. Example: 403 × 1.2 = 483.6 → 484, so widthZoom = 2.42.
        /// </summary>
        private void picMapResize(double Size)
        {
            picMap.Width = Convert.ToInt16(picMap.Width * Size);
            picMap.Height = Convert.ToInt16(picMap.Height * Size);
            widthZoom = Convert.ToDouble(picMap.Width) / Convert.ToDouble(iBaseWidth);
            heightZoom = Convert.ToDouble(picMap.Height) / Convert.ToDouble(iBaseHeight);

        }

        /// <summary>
        /// Each icon is scaled by the factors and placed at (old position - old map corner) ×
        /// factor + new map corner. Example: left 100, oldLeft 0, factor 1.2, new map left -40
        /// gives 120 - 40 = 80.
        /// </summary>
        private void picMapZoom(int oldLeft, int oldTop, double WZoomSize, double HZoomSize)
        {
            int tmpWidth = 0;
            int tmpHeight = 0;
            for (int i = 0; i < pnlMap.Controls.Count; i++)//讓panel裡的所有controls移動
            {
                if (pnlMap.Controls[i].Name != "picMap")
                {
                    System.Windows.Forms.PictureBox oPicture =
                                    (System.Windows.Forms.PictureBox)(pnlMap.Controls[i]);
                    oPicture.SizeMode = PictureBoxSizeMode.StretchImage;
                    tmpWidth = Convert.ToInt16(oPicture.Width * WZoomSize);
                    tmpHeight = Convert.ToInt16(oPicture.Height * HZoomSize);
                    // When growing rounds back to the same size, the icon grows by 1 px instead.
                    // Example: width 2 × 1.2 = 2.4 → 2, so it becomes 3.
                    if (WZoomSize > 1 && tmpWidth == oPicture.Width)
                        oPicture.Width = oPicture.Width + 1;
                    else
                        oPicture.Width = tmpWidth;
                    if (HZoomSize > 1 && tmpHeight == oPicture.Height)
                        oPicture.Height = oPicture.Height + 1;
                    else
                        oPicture.Height = tmpHeight;

                    oPicture.Top = Convert.ToInt16((oPicture.Top - oldTop) * HZoomSize) + picMap.Top;//記錄左上角座標
                    oPicture.Left = Convert.ToInt16((oPicture.Left - oldLeft) * WZoomSize) + picMap.Left;
                    oPicture.BringToFront();
                }
            }
        }

        private void ClearpnlMap()
        {
            // Backward disposal as in Clear; the panel is then set to the full control size, and
            // MeResize later moves it below the toolbar.
            for (int i = pnlMap.Controls.Count - 1; i >= 0; i--)
            {
                pnlMap.Controls[i].Dispose();
            }
            pnlMap.Controls.Clear();
            pnlMap.Width = this.Width;
            pnlMap.Height = this.Height;
        }
        #endregion
        /// <summary>Image.FromFile for the backslash paths above, on any system.</summary>
        private static Image ImageFromFile(string FilePath)
        {
            // GetFullPath collapses the ".." segments after the separators are converted.
            return Image.FromFile(Path.GetFullPath(FilePath.Replace('\\', Path.DirectorySeparatorChar)));
        }

        #region image resizing
        /// <summary>
        /// Draws the source stretched into a new bitmap of the given size with bicubic
        /// interpolation. The source is left undisposed, and the caller owns the returned bitmap.
        /// </summary>
        private Image GenerateImage(Image oSource, int newWidth, int newHeight)
        {
            Bitmap oBitmap = new Bitmap(newWidth, newHeight);
            Graphics g = Graphics.FromImage(oBitmap);
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.DrawImage(oSource, 0, 0, newWidth, newHeight);
            g.Dispose();
            return oBitmap;
        }
        #endregion

    }
}
