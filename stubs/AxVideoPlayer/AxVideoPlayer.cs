// Stand-in for AxVIDEOPLAYERLib.AxVideoPlayer, the AxHost wrapper of the live video ActiveX
// control (VIDEOPLAYERLib). There is no ActiveX hosting here, and that control decodes camera
// streams, so this is a plain Windows Forms control with the members VideoControl's Player
// calls. VideoControl compiles it in with <Compile Include="../stubs/AxVideoPlayer/*.cs" />.
//
// It decodes no video. What it does:
// - AddCamToList(address, port, library, model, parameters): keeps the camera's settings (the
//   parameters are a UniMSG XML with CameraType, DomeType, DeviceID, DeviceAccount,
//   DevicePassword, CameraName), raises DeviceStatus 0 (connecting) and opens a TCP connection
//   to address:port in the background. It raises DeviceStatus 1 (connected) or 2 (playing, when
//   Play is set) once the connection is made, 9 (connection failed) when it is not, and -1 (no
//   camera) when DeleteCamList leaves the camera. Setting Play afterwards switches 1 and 2.
// - It paints a dark picture with the camera name, the state, CenterText and, with EnableMotion,
//   the motion grid (SetupMotionWindow columns x rows, AddMotionBlocks a string of '0'/'1' cells,
//   row by row). A click on a cell toggles it and raises OnMotionClicked with the whole string.
// - SnapShot writes that picture as a JPEG file to SnapshotDir (else LocalPath, else the temp
//   folder) and raises OnSnapshot(file, time); SaveSnapShot writes it to the file given.
// - The left and right mouse buttons raise MouseDownEvent (button 1 and 2), a double click DblClick.
// The PTZ, preset, zoom, talk and recording calls keep their values and have no other effect.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace AxVIDEOPLAYERLib
{
    [DefaultEvent("OnSnapshot")]
    [DesignTimeVisible(true)]
    public class AxVideoPlayer : Control, ISupportInitialize
    {
        /// <summary>How long a connection attempt to the camera may take, in milliseconds.</summary>
        private const int ConnectTimeout = 3000;

        private short m_nStatus = -1;
        private int m_nConnectVersion = 0;
        private DateTime m_dtConnected = DateTime.MinValue;
        private short m_nRectNoX = 8;
        private short m_nRectNoY = 8;
        private string m_strMotionBlocks = "";
        private string m_strLastCommand = "";
        private AxHost.State m_OcxState;
        private SynchronizationContext m_Context;

        public AxVideoPlayer()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            this.BackColor = Color.Black;
            this.ForeColor = Color.White;
        }

        #region Properties
        /// <summary>
        /// In this stub the state is only kept. AxHost's OcxState instead reads and applies the
        /// persisted state of the hosted ActiveX control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual AxHost.State OcxState
        {
            get { return m_OcxState; }
            set { m_OcxState = value; }
        }

        /// <summary>
        /// The properties here can be read and written at any time. In an aximp-generated AxHost
        /// wrapper, access before the ActiveX control is created throws
        /// AxHost.InvalidActiveXStateException.
        /// </summary>
        private bool m_bAudioOn;
        public virtual bool AudioOn { get { return m_bAudioOn; } set { m_bAudioOn = value; } }

        private short m_nBrightness;
        public virtual short Brightness { get { return m_nBrightness; } set { m_nBrightness = value; } }

        private string m_strCameraName = "";
        public virtual string CameraName { get { return m_strCameraName; } set { m_strCameraName = value ?? ""; Invalidate(); } }

        private short m_nCameraType;
        public virtual short CameraType { get { return m_nCameraType; } set { m_nCameraType = value; } }

        private string m_strCenterText = "";
        public virtual string CenterText { get { return m_strCenterText; } set { m_strCenterText = value ?? ""; Invalidate(); } }

        private short m_nChannelNumber;
        public virtual short ChannelNumber { get { return m_nChannelNumber; } set { m_nChannelNumber = value; } }

        private short m_nCompression;
        public virtual short Compression { get { return m_nCompression; } set { m_nCompression = value; } }

        private bool m_bConnecting;
        public virtual bool Connecting { get { return m_bConnecting; } set { m_bConnecting = value; } }

        private short m_nConnectionType;
        public virtual short ConnectionType { get { return m_nConnectionType; } set { m_nConnectionType = value; } }

        private short m_nContrast;
        public virtual short Contrast { get { return m_nContrast; } set { m_nContrast = value; } }

        private bool m_bDecode;
        public virtual bool Decode { get { return m_bDecode; } set { m_bDecode = value; } }

        private string m_strDeviceAccount = "";
        public virtual string DeviceAccount { get { return m_strDeviceAccount; } set { m_strDeviceAccount = value ?? ""; } }

        private short m_nDeviceID;
        public virtual short DeviceID { get { return m_nDeviceID; } set { m_nDeviceID = value; } }

        private string m_strDeviceModel = "";
        public virtual string DeviceModel { get { return m_strDeviceModel; } set { m_strDeviceModel = value ?? ""; } }

        private string m_strDevicePassword = "";
        public virtual string DevicePassword { get { return m_strDevicePassword; } set { m_strDevicePassword = value ?? ""; } }

        private bool m_bDisplayCameraName = true;
        public virtual bool DisplayCameraName { get { return m_bDisplayCameraName; } set { m_bDisplayCameraName = value; Invalidate(); } }

        private bool m_bDisplayConnectTime;
        public virtual bool DisplayConnectTime { get { return m_bDisplayConnectTime; } set { m_bDisplayConnectTime = value; Invalidate(); } }

        private bool m_bDisplayLogo;
        public virtual bool DisplayLogo { get { return m_bDisplayLogo; } set { m_bDisplayLogo = value; } }

        private bool m_bDisplayRecordTime;
        public virtual bool DisplayRecordTime { get { return m_bDisplayRecordTime; } set { m_bDisplayRecordTime = value; Invalidate(); } }

        private short m_nDomeType;
        public virtual short DomeType { get { return m_nDomeType; } set { m_nDomeType = value; } }

        private bool m_bEnableMotion;
        public virtual bool EnableMotion { get { return m_bEnableMotion; } set { m_bEnableMotion = value; Invalidate(); } }

        private short m_nHue;
        public virtual short Hue { get { return m_nHue; } set { m_nHue = value; } }

        private string m_strIpAddress = "";
        public virtual string IpAddress { get { return m_strIpAddress; } set { m_strIpAddress = value ?? ""; } }

        private bool m_bIsFocus;
        public virtual bool IsFocus { get { return m_bIsFocus; } set { m_bIsFocus = value; Invalidate(); } }

        private string m_strLocalPath = "";
        public virtual string LocalPath { get { return m_strLocalPath; } set { m_strLocalPath = value ?? ""; } }

        private short m_nNTSCPAL;
        public virtual short NTSCPAL { get { return m_nNTSCPAL; } set { m_nNTSCPAL = value; } }

        private bool m_bPause;
        public virtual bool Pause { get { return m_bPause; } set { m_bPause = value; Invalidate(); } }

        private bool m_bPlay;
        public virtual bool Play
        {
            get { return m_bPlay; }
            set
            {
                m_bPlay = value;
                // Once connected, playing and merely connected are told apart by the status.
                if (m_nStatus == 1 && value)
                    SetStatus(2);
                else if (m_nStatus == 2 && !value)
                    SetStatus(1);
                Invalidate();
            }
        }

        private short m_nPortNumber;
        public virtual short PortNumber { get { return m_nPortNumber; } set { m_nPortNumber = value; } }

        private string m_strProductLib = "";
        public virtual string ProductLib { get { return m_strProductLib; } set { m_strProductLib = value ?? ""; } }

        private short m_nProtocalType;
        public virtual short ProtocalType { get { return m_nProtocalType; } set { m_nProtocalType = value; } }

        private bool m_bRecording;
        public virtual bool Recording { get { return m_bRecording; } set { m_bRecording = value; Invalidate(); } }

        private short m_nSaturation;
        public virtual short Saturation { get { return m_nSaturation; } set { m_nSaturation = value; } }

        private string m_strServerIp = "";
        public virtual string ServerIp { get { return m_strServerIp; } set { m_strServerIp = value ?? ""; } }

        private short m_nServerPort;
        public virtual short ServerPort { get { return m_nServerPort; } set { m_nServerPort = value; } }

        private string m_strSnapshotDir = "";
        public virtual string SnapshotDir { get { return m_strSnapshotDir; } set { m_strSnapshotDir = value ?? ""; } }
        #endregion

        #region Events
        public event EventHandler ClickEvent;
        public event EventHandler DblClick;
        public event _DVideoPlayerEvents_OnSnapshotEventHandler OnSnapshot;
        public event EventHandler OnTarget;
        public event _DVideoPlayerEvents_OnMotionClickedEventHandler OnMotionClicked;
        public event _DVideoPlayerEvents_OnPTZClickedEventHandler OnPTZClicked;
        public event _DVideoPlayerEvents_OnMessageEventHandler OnMessage;
        public event _DVideoPlayerEvents_MouseUpEventHandler MouseUpEvent;
        public event _DVideoPlayerEvents_MouseDownEventHandler MouseDownEvent;
        public event _DVideoPlayerEvents_MouseMoveEventHandler MouseMoveEvent;
        public event _DVideoPlayerEvents_DeviceStatusEventHandler DeviceStatus;
        #endregion

        #region Methods
        public virtual void AddCamToList(string szCameraIP, int nCameraPort, string szProductLib, string szDeviceModel, string szParams)
        {
            IpAddress = szCameraIP;
            PortNumber = (short)nCameraPort;
            ProductLib = szProductLib;
            DeviceModel = szDeviceModel;
            ReadParameters(szParams);

            int nVersion = Interlocked.Increment(ref m_nConnectVersion);
            m_Context = SynchronizationContext.Current;
            Connecting = true;
            SetStatus(0);
            string strAddress = szCameraIP;
            ThreadPool.QueueUserWorkItem(delegate { ConnectCamera(nVersion, strAddress, nCameraPort); });
        }

        public virtual void ChangeChannel()
        {
            Invalidate();
        }

        public virtual void SnapShot()
        {
            string strDir = SnapshotDir != "" ? SnapshotDir : (LocalPath != "" ? LocalPath : Path.GetTempPath());
            strDir = LocalFilePath(strDir);
            DateTime dtNow = DateTime.Now;
            string strName = (CameraName != "" ? CameraName : "Camera") + "_" + dtNow.ToString("yyyyMMddHHmmssfff") + ".jpg";
            foreach (char c in Path.GetInvalidFileNameChars())
                strName = strName.Replace(c, '_');
            Directory.CreateDirectory(strDir);
            string strFile = Path.Combine(strDir, strName);
            WriteSnapshot(strFile);
            if (OnSnapshot != null)
                OnSnapshot(this, new _DVideoPlayerEvents_OnSnapshotEvent(strFile, dtNow.ToString("yyyy/MM/dd HH:mm:ss")));
        }

        public virtual void DeleteCamList()
        {
            Interlocked.Increment(ref m_nConnectVersion);
            bool bHadCamera = m_nStatus != -1;
            Connecting = false;
            IpAddress = "";
            PortNumber = 0;
            ProductLib = "";
            DeviceModel = "";
            CameraName = "";
            DeviceID = 0;
            m_dtConnected = DateTime.MinValue;
            if (bHadCamera)
                SetStatus(-1);
            Invalidate();
        }

        public virtual void GoPreset(string szPresetName)
        {
            m_strLastCommand = "GoPreset " + szPresetName;
        }

        public virtual bool StartSaveImage()
        {
            Recording = true;
            return true;
        }

        public virtual void StopSaveImage()
        {
            Recording = false;
        }

        public virtual void SetupMotionWindow(short nRectNoX, short nRectNoY)
        {
            if (nRectNoX > 0 && nRectNoY > 0)
            {
                m_nRectNoX = nRectNoX;
                m_nRectNoY = nRectNoY;
            }
            Invalidate();
        }

        public virtual bool AddMotionBlocks(string szMotionBlocks)
        {
            m_strMotionBlocks = szMotionBlocks ?? "";
            Invalidate();
            return true;
        }

        public virtual bool SaveSnapShot(string lpNewFileName)
        {
            try
            {
                string strFile = LocalFilePath(lpNewFileName);
                string strDir = Path.GetDirectoryName(Path.GetFullPath(strFile));
                Directory.CreateDirectory(strDir);
                WriteSnapshot(strFile);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public virtual void SetPreset(string szPresetName)
        {
            m_strLastCommand = "SetPreset " + szPresetName;
        }

        public virtual void RemovePreset(string szPresetName)
        {
            m_strLastCommand = "RemovePreset " + szPresetName;
        }

        public virtual void SetSpeed(short nSpeed)
        {
            m_strLastCommand = "SetSpeed " + nSpeed;
        }

        public virtual void GoDZoomIn(short Xpos, short Ypos)
        {
            m_strLastCommand = "DZoomIn " + Xpos + "," + Ypos;
        }

        public virtual void GoDZoomOut(short Xpos, short Ypos)
        {
            m_strLastCommand = "DZoomOut " + Xpos + "," + Ypos;
        }

        public virtual void Talk(short nStart)
        {
            m_strLastCommand = "Talk " + nStart;
        }

        public virtual void ControlCamera(string szCommand, short nValue)
        {
            m_strLastCommand = szCommand + " " + nValue;
            Invalidate();
        }
        #endregion

        #region ISupportInitialize
        /// <summary>
        /// BeginInit and EndInit are empty in this stub. AxHost implements ISupportInitialize
        /// itself, and its EndInit completes the initialization of the hosted control.
        /// </summary>
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
        #endregion

        #region Connection
        private void ReadParameters(string szParams)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(szParams ?? "");
            }
            catch (XmlException)
            {
                return;
            }
            XmlElement root = doc.DocumentElement;
            CameraType = ReadShort(root, "CameraType", CameraType);
            DomeType = ReadShort(root, "DomeType", DomeType);
            DeviceID = ReadShort(root, "DeviceID", DeviceID);
            XmlNode node = root.SelectSingleNode("DeviceAccount");
            if (node != null) DeviceAccount = node.InnerText;
            node = root.SelectSingleNode("DevicePassword");
            if (node != null) DevicePassword = node.InnerText;
            node = root.SelectSingleNode("CameraName");
            if (node != null) CameraName = node.InnerText;
        }

        private static short ReadShort(XmlElement root, string strName, short nDefault)
        {
            XmlNode node = root.SelectSingleNode(strName);
            short nValue;
            if (node != null && short.TryParse(node.InnerText, out nValue))
                return nValue;
            return nDefault;
        }

        /// <summary>
        /// Runs on a pool thread. A result that arrives after DeleteCamList or another
        /// AddCamToList (another version) is dropped.
        /// </summary>
        private void ConnectCamera(int nVersion, string strAddress, int nPort)
        {
            bool bConnected = false;
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    IAsyncResult ar = client.BeginConnect(strAddress, nPort, null, null);
                    if (ar.AsyncWaitHandle.WaitOne(ConnectTimeout))
                    {
                        client.EndConnect(ar);
                        bConnected = client.Connected;
                    }
                }
            }
            catch (Exception)
            {
                bConnected = false;
            }
            SendOrPostCallback done = delegate
            {
                if (nVersion != m_nConnectVersion || IsDisposed)
                    return;
                Connecting = false;
                if (bConnected)
                {
                    m_dtConnected = DateTime.Now;
                    SetStatus(Play ? (short)2 : (short)1);
                }
                else
                {
                    SetStatus(9);
                    if (OnMessage != null)
                        OnMessage(this, new _DVideoPlayerEvents_OnMessageEvent("E0009", "Cannot connect to " + strAddress + ":" + nPort));
                }
            };
            if (m_Context != null)
                m_Context.Post(done, null);
            else
                done(null);
        }

        private void SetStatus(short nStatus)
        {
            m_nStatus = nStatus;
            Invalidate();
            if (DeviceStatus != null)
                DeviceStatus(this, new _DVideoPlayerEvents_DeviceStatusEvent(nStatus));
        }

        private static string StatusText(short nStatus)
        {
            switch (nStatus)
            {
                case -1: return "No camera";
                case 0: return "Connecting...";
                case 1: return "Connected";
                case 2: return "Live";
                case 3: return "No video";
                case 9: return "Connection failed";
                default: return "";
            }
        }
        #endregion

        #region Drawing
        protected override void OnPaint(PaintEventArgs e)
        {
            DrawPicture(e.Graphics, this.ClientSize);
            base.OnPaint(e);
        }

        private void DrawPicture(Graphics g, Size size)
        {
            g.Clear(m_nStatus == 2 ? Color.FromArgb(24, 32, 48) : Color.Black);
            using (Brush brush = new SolidBrush(Color.White))
            using (Font font = new Font(FontFamily.GenericSansSerif, 9f))
            {
                if (EnableMotion)
                    DrawMotionGrid(g, size);
                if (DisplayCameraName && CameraName != "")
                    g.DrawString(CameraName, font, brush, 4, 4);
                string strCenter = CenterText != "" ? CenterText : StatusText(m_nStatus);
                if (Pause && m_nStatus == 2)
                    strCenter = "Paused";
                SizeF textSize = g.MeasureString(strCenter, font);
                g.DrawString(strCenter, font, brush, (size.Width - textSize.Width) / 2, (size.Height - textSize.Height) / 2);
                string strBottom = "";
                if (DisplayConnectTime && m_dtConnected != DateTime.MinValue)
                    strBottom = m_dtConnected.ToString("HH:mm:ss");
                if (DisplayRecordTime && Recording)
                    strBottom += (strBottom != "" ? "  " : "") + "REC";
                if (strBottom != "")
                    g.DrawString(strBottom, font, brush, 4, size.Height - textSize.Height - 4);
            }
            if (IsFocus)
            {
                using (Pen pen = new Pen(Color.Yellow, 2))
                    g.DrawRectangle(pen, 1, 1, size.Width - 2, size.Height - 2);
            }
        }

        private void DrawMotionGrid(Graphics g, Size size)
        {
            float cellW = (float)size.Width / m_nRectNoX;
            float cellH = (float)size.Height / m_nRectNoY;
            using (Brush on = new SolidBrush(Color.FromArgb(96, Color.Red)))
            using (Pen pen = new Pen(Color.FromArgb(128, Color.Gray)))
            {
                for (int i = 0; i < m_nRectNoX * m_nRectNoY; i++)
                {
                    RectangleF cell = new RectangleF((i % m_nRectNoX) * cellW, (i / m_nRectNoX) * cellH, cellW, cellH);
                    if (i < m_strMotionBlocks.Length && m_strMotionBlocks[i] == '1')
                        g.FillRectangle(on, cell);
                    g.DrawRectangle(pen, cell.X, cell.Y, cell.Width, cell.Height);
                }
            }
        }

        private void WriteSnapshot(string strFile)
        {
            Size size = this.ClientSize.Width > 0 && this.ClientSize.Height > 0 ? this.ClientSize : new Size(320, 240);
            using (Bitmap bmp = new Bitmap(size.Width, size.Height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    DrawPicture(g, size);
                bmp.Save(strFile, ImageFormatOf(strFile));
            }
        }

        private static ImageFormat ImageFormatOf(string strFile)
        {
            switch (Path.GetExtension(strFile).ToLowerInvariant())
            {
                case ".bmp": return ImageFormat.Bmp;
                case ".png": return ImageFormat.Png;
                case ".gif": return ImageFormat.Gif;
                default: return ImageFormat.Jpeg;
            }
        }

        /// <summary>
        /// The program's paths use backslashes; off Windows they are turned into this system's.
        /// </summary>
        private static string LocalFilePath(string strPath)
        {
            if (Path.DirectorySeparatorChar != '\\')
                return strPath.Replace('\\', Path.DirectorySeparatorChar);
            return strPath;
        }
        #endregion

        #region Mouse
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (EnableMotion && e.Button == MouseButtons.Left)
                ToggleMotionBlock(e.X, e.Y);
            if (MouseDownEvent != null)
                MouseDownEvent(this, new _DVideoPlayerEvents_MouseDownEvent(ButtonCode(e.Button), ShiftCode(), e.X, e.Y));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (MouseUpEvent != null)
                MouseUpEvent(this, new _DVideoPlayerEvents_MouseUpEvent(ButtonCode(e.Button), ShiftCode(), e.X, e.Y));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (MouseMoveEvent != null)
                MouseMoveEvent(this, new _DVideoPlayerEvents_MouseMoveEvent(ButtonCode(e.Button), ShiftCode(), e.X, e.Y));
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (ClickEvent != null)
                ClickEvent(this, e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (DblClick != null)
                DblClick(this, e);
        }

        private void ToggleMotionBlock(int x, int y)
        {
            if (Width <= 0 || Height <= 0)
                return;
            int col = Math.Min(m_nRectNoX - 1, x * m_nRectNoX / Width);
            int row = Math.Min(m_nRectNoY - 1, y * m_nRectNoY / Height);
            int index = row * m_nRectNoX + col;
            char[] blocks = m_strMotionBlocks.PadRight(m_nRectNoX * m_nRectNoY, '0').ToCharArray();
            blocks[index] = blocks[index] == '1' ? '0' : '1';
            m_strMotionBlocks = new string(blocks);
            Invalidate();
            if (OnMotionClicked != null)
                OnMotionClicked(this, new _DVideoPlayerEvents_OnMotionClickedEvent(m_strMotionBlocks));
        }

        private static short ButtonCode(MouseButtons button)
        {
            switch (button)
            {
                case MouseButtons.Left: return 1;
                case MouseButtons.Right: return 2;
                case MouseButtons.Middle: return 4;
                default: return 0;
            }
        }

        private static short ShiftCode()
        {
            short nShift = 0;
            if ((Control.ModifierKeys & Keys.Shift) != 0) nShift |= 1;
            if ((Control.ModifierKeys & Keys.Control) != 0) nShift |= 2;
            if ((Control.ModifierKeys & Keys.Alt) != 0) nShift |= 4;
            return nShift;
        }
        #endregion

        /// <summary>
        /// Disposing here only bumps the version, so that a pending ConnectCamera result is
        /// dropped, before the normal Control disposal. There is no ActiveX object to release,
        /// unlike AxHost.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Interlocked.Increment(ref m_nConnectVersion);
            base.Dispose(disposing);
        }
    }
}
