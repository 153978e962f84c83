/*
 * Hosts an ActiveX video player inside a WinForms user control, with a toolbar that shows the
 * camera name, close and config buttons, and video and alarm status icons. AddCam loads the device
 * records for a DeviceDetailOID, registers the camera with the player, then sets the status icons
 * from schedule and alarm records. Player events are relayed through the control's own events, and
 * device-status events drive the video icon through setDeviceStatus. Image quality moves both
 * ways: getQuality loads values from the device into the player, and the Brightness, Contrast, Hue
 * and Saturation setters send changes back through SetQuality once m_AllowSetQuality is on.
 * ControlResize and Player_Paint both size the border from m_BorderWitdth.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using AxVIDEOPLAYERLib;
using RennoNorDI;
using TelvanorDB;
using UniXML;
using UNITASKLib;

namespace VideoControl
{
    /// <summary>
    /// Most properties forward straight to axVideoPlayer; setters that compare first (AudioOn,
    /// Decode, the Display ones, EnableMotion, IsFocus, LocalPath, Pause, Play) skip the assignment
    /// when the value is unchanged.
    /// </summary>
    public class Player : UserControl
    {
        #region EventHandler
        /// <summary>
        /// The config and close buttons raise this with the current m_iDeviceDetailOID, which is 0
        /// before a successful AddCam and again after DeleteCamList.
        /// </summary>
        public delegate void OnHandler(int DeviceDetailOID);
        //設定點擊事件
        public event OnHandler OnConfigClick;
        //關閉Camera事件
        public event OnHandler OnClose;

        /// <summary>
        /// CameraName is read from the player when the event fires; the file and time come from the
        /// player's event.
        /// </summary>
        public delegate void SnapshotHandler(string CameraName, string SnapshotFile, string SnapshotTime);
        //快照動作時要引發的事件
        public event SnapshotHandler OnSnapshot;
        //綜合監控程式使用事件參數
        public event EventHandler OnTarget;
        //視訊被按兩下時觸發的事件
        public event EventHandler OnDblClicked;
        //視訊按下點選PTZ云臺時觸發的事件
        public delegate void PTZClickedHandler(short OffsetX, short OffsetY);
        /// <summary>
        /// The offsets are passed on exactly as the player reports them.
        /// </summary>
        public event PTZClickedHandler OnPTZClicked;
        // 視訊播放過程中若有訊息出現時引發的事件
        public delegate void MessageHandler(string CameraName,
            string MessageCode, string Message);
        /// <summary>
        /// axVideoPlayer_OnMessage passes the camera name, code and text; OnError reuses this
        /// delegate, but getQuality fills it with the device ID, the reply's msgtype and its msgno.
        /// </summary>
        public event MessageHandler OnMessage;
        //防護畫面被使用者所點選時觸發的事件
        public delegate void MotionClickedHandler(string MotionBlock);
        public event MotionClickedHandler OnMotionClicked;
        //設備狀態改變時引發的事件
        public event EventHandler OnDeviceStatus;

        /// <summary>
        /// Raised from two places: right button on the video (button code 2, null args) and right
        /// button on the toolbar (with the MouseEventArgs).
        /// </summary>
        public event EventHandler OnMouseRightClick;
        // 傳送錯誤時觸發的事件
        public event MessageHandler OnError;
        #endregion

        #region Property Declarations
        const byte CtrlMask = 8;             // Ctrl key
        private Image m_imgBackgroundImage;

        /// <summary>
        /// Alarm icon state used by AlarmStatus: 1 gray, 2 green, 3 red; starts at 1.
        /// </summary>
        private short m_sAlarmStatus = 1;
        /// <summary>
        /// Only AddCam sets this, and SetQuality does nothing while it is false; nothing in this
        /// class sets it back to false.
        /// </summary>
        private Boolean m_bAddCam = false;
        private Boolean m_bShowTools = true;

        /// <summary>
        /// m_BorderWitdth both insets pnlControl in ControlResize and sets how many one-pixel lines
        /// Player_Paint draws on each edge.
        /// </summary>
        private bool m_ShowBorder = false;
        private Color m_BorderColor = Color.Black;
        private int m_BorderWitdth = 3;

        /// <summary>
        /// Gates the quality setters and SetQuality; getQuality turns it off at its start and on
        /// again after both an error reply and a parsed reply.
        /// </summary>
        private bool m_AllowSetQuality = false;
        /// <summary>
        /// True when the last getQuality reply held at least one of the five quality fields, even
        /// if its text did not parse.
        /// </summary>
        private bool m_bGetQuality = false;
        
        private int m_RotationDataOID = 0;
        private int m_iRotationChannelNo = 0; //紀錄於輪巡中的VideoControl編號

        //18-0258 變色、閃爍
        private short m_sVideoStatus = 1;
        /// <summary>
        /// Holds the last code from the player's DeviceStatus event; -1 until the first event, and
        /// Status casts it to the DeviceStatus enum.
        /// </summary>
        private short m_DeviceStatus = -1;
        /// <summary>
        /// 0 means no camera: ChkSchdRecording and ChkAlmConfig then show gray, and AllowConfig
        /// leaves btnConfig alone.
        /// </summary>
        private int m_iDeviceDetailOID = 0;
		//19-0404 提供拖拉影像串流至"影像警示視窗"
		private bool m_bAllowDrag = false;
		/// <summary>
		/// Applied to btnConfig by AddCam, and by the AllowConfig setter when a camera is loaded.
		/// </summary>
		private bool m_bAllowConfig = false;
        /// <summary>
        /// Follows the last Talk(1) or Talk(0); other arguments leave it unchanged.
        /// </summary>
        private bool m_bIsTalk = false;

        #endregion

        #region Constructor
        public Player()
        {
            // Must run first, because it creates the buttons and the player that the next lines
            // touch.
            InitializeComponent();
            // The toolbar buttons stay disabled until AddCam enables them.
            this.btnConfig.Enabled = false;
            this.btnClose.Enabled = false;
            this.btnVideoStatus.Enabled = false;
            this.btnAlarmStatus.Enabled = false;
            this.axVideoPlayer.AudioOn = false;
        }

        ~Player()
        {
            try
            {
                GC.SuppressFinalize(this);
            }
            catch
            {
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Every resize lays pnlControl out again from the current border width.
        /// </summary>
        private void Player_Resize(object sender, System.EventArgs e)
        {
            ControlResize(false);
        }

        /// <summary>
        /// The HaveBorder argument is not read; the layout depends only on m_bShowTools and
        /// m_BorderWitdth.
        /// </summary>
        private void ControlResize(bool HaveBorder)
        {
            if (m_bShowTools == true)
            {
                tlsTools.Visible = true;
            }
            else
            {
                tlsTools.Visible = false;
            }
            // The panel starts one pixel inside the border and shrinks by twice the width; with
            // width 3 on a 200-pixel control, Left is 2 and Width is 194.
            pnlControl.Top = m_BorderWitdth - 1;
            pnlControl.Left = m_BorderWitdth - 1;
            pnlControl.Width = this.Width - (m_BorderWitdth * 2);
            pnlControl.Height = this.Height - (m_BorderWitdth * 2);
        }
        #endregion
        #region 畫質調整
        /// <summary>
        /// Wraps the given XML string as the Parameter node of an ExecParameter message and submits
        /// it to the task server at m_strLogonServer:m_intLogonPort, returning the reply as a
        /// string; getQuality parses that reply as UniMSG.
        /// </summary>
        public string SubmitParameter(string strParameter)
        {
            string strReturn;
            UNITASKLib.Task task = new UNITASKLib.TaskClass();
            // Nodes are added to ChildNodes.Item(0) without LoadXML, so this expects a new uXML to
            // have a root element.
            uXML xmlparm = new uXML();
            xmlparm.ChildNodes.Item(0).AddNode("MsgType", "ExecParameter");
            xmlparm.ChildNodes.Item(0).AddNode("Parameter", strParameter);

            strReturn = task.Submit(m_strLogonServer, m_intLogonPort, xmlparm.xml).ToString();
            task = null;
            return strReturn;
        }

        /// <summary>
        /// Runs on the background thread started by SetQuality and reads m_strSetQuality, so the
        /// field must be set before that thread starts; the reply is discarded.
        /// </summary>
        private void SubmitQuality()
        {
            string strReturn;
            UNITASKLib.Task task = new UNITASKLib.TaskClass();
            uXML xmlparm = new uXML();
            xmlparm.ChildNodes.Item(0).AddNode("MsgType", "ExecParameter");
            xmlparm.ChildNodes.Item(0).AddNode("Parameter", this.m_strSetQuality);

            strReturn = task.Submit(m_strLogonServer, m_intLogonPort, xmlparm.xml).ToString();
            task = null;
        }

        /// <summary>
        /// Modified names the changed property, as passed by the setters: 1 Brightness, 2 Contrast,
        /// 3 Hue, 4 Saturation.
        /// </summary>
        public void SetQuality(int Modified)
        {

            // Nothing is sent before AddCam has loaded a camera or while quality setting is off.
            if (m_bAddCam == false)
            {
                return;
            }

            if (m_AllowSetQuality == false)
            {
                return;
            }

            uXML Parameters = new uXML();
            // AddCam sends the DeviceDetail OID to the player as DeviceID, so this lookup finds
            // the same record and gives DeviceNode.
            DeviceDetail deviceDetail = new DeviceDetail(this.axVideoPlayer.DeviceID);
            // Resets the document to a bare UniMSG root before the command nodes are added.
            Parameters.LoadXML("<UniMSG></UniMSG>");
            Parameters.ChildNodes.Item(0).AddNode("DeviceDetailOID", this.axVideoPlayer.DeviceID.ToString());
            Parameters.ChildNodes.Item(0).AddNode("Command", "SetQuality");
            Parameters.ChildNodes.Item(0).AddNode("ServiceID", "V");
            Parameters.ChildNodes.Item(0).AddNode("DeviceLib", this.axVideoPlayer.ProductLib);
            Parameters.ChildNodes.Item(0).AddNode("NetworkIP", this.axVideoPlayer.IpAddress);
            Parameters.ChildNodes.Item(0).AddNode("NetworkPort", this.axVideoPlayer.PortNumber.ToString());
            Parameters.ChildNodes.Item(0).AddNode("DeviceAccount", this.axVideoPlayer.DeviceAccount);
            Parameters.ChildNodes.Item(0).AddNode("DevicePassword", this.axVideoPlayer.DevicePassword);
            Parameters.ChildNodes.Item(0).AddNode("DeviceNode", deviceDetail.DeviceNode.ToString());

            // All four picture values go out on every call, plus Compression, so the receiver gets
            // the full state along with the Modified code.
            Parameters.ChildNodes.Item(0).AddNode("Contrast", this.axVideoPlayer.Contrast.ToString());
            Parameters.ChildNodes.Item(0).AddNode("Hue", this.axVideoPlayer.Hue.ToString());
            Parameters.ChildNodes.Item(0).AddNode("Bright", this.axVideoPlayer.Brightness.ToString());
            Parameters.ChildNodes.Item(0).AddNode("Saturation", this.axVideoPlayer.Saturation.ToString());
            Parameters.ChildNodes.Item(0).AddNode("Modified", Modified.ToString());
            Parameters.ChildNodes.Item(0).AddNode("Compression", this.axVideoPlayer.Compression.ToString());
            Parameters.ChildNodes.Item(0).AddNode("CameraType", this.axVideoPlayer.CameraType.ToString());

            // Handed over through a field because a ThreadStart delegate takes no arguments.
            this.m_strSetQuality = Parameters.xml;

            // A background thread does not keep the process alive if the control closes during the
            // submit.
            Thread threadSetQuality = new Thread(new ThreadStart(SubmitQuality));
            threadSetQuality.IsBackground = true;
            threadSetQuality.Start();

            // The loop ends once the thread is alive or has left the Unstarted state, so
            // SetQuality returns after the submit starts, not after it finishes.
            for (; ; )
            {
                if (threadSetQuality.IsAlive == true
                    || (threadSetQuality.ThreadState & ThreadState.Unstarted) == 0)
                {
                    break;
                }
            }
            threadSetQuality = null;
            return;
        }
        #endregion

        #region 使用者自訂的參數初始化
        //自訂的參數初始化
        private string m_strDefaultMotionBlocks = "";
        private string m_strLogonServer = "127.0.0.1";
        private int m_intLogonPort = 8000;
        private string m_strSetQuality = "";
        // The split database that holds TblSchdVideoData (the name the workstation uses).
        private const string SchdDB = "D-ViewCamSchd.sdf";
        private bool m_bLocal = true;
        private bool m_bAllowGetPTZMode = true;
        private short m_sPTZMode = 0;


        /// <summary>
        /// Each relay checks for subscribers first, because raising an event that has no handlers
        /// would throw a NullReferenceException.
        /// </summary>
        private void axVideoPlayer_OnMessage(object sender, _DVideoPlayerEvents_OnMessageEvent e)
        {
            if (OnMessage != null)
                OnMessage(this.axVideoPlayer.CameraName, e.szMsgCode, e.szMessage);
        }

        private void axVideoPlayer_OnMotionClicked(object sender, _DVideoPlayerEvents_OnMotionClickedEvent e)
        {
            if (OnMotionClicked != null)
                OnMotionClicked(e.szMotionBlock);
        }

        private void axVideoPlayer_OnPTZClicked(object sender, _DVideoPlayerEvents_OnPTZClickedEvent e)
        {
            if (this.OnPTZClicked != null)
                OnPTZClicked(e.nOffsetX, e.nOffsetY);
        }

        private void axVideoPlayer_OnSnapshot(object sender, _DVideoPlayerEvents_OnSnapshotEvent e)
        {
            if (this.OnSnapshot != null)
                OnSnapshot(this.axVideoPlayer.CameraName,
                            e.strSnapshotFile,
                            e.strSnapshotTime);
        }

        private void axVideoPlayer_OnTarget(object sender, EventArgs e)
        {
            if (this.OnTarget != null)
                OnTarget(this, e);
        }

        /// <summary>
        /// Draws the border by hand as m_BorderWitdth one-pixel lines per edge, and only when
        /// ShowBorder is on.
        /// </summary>
        private void Player_Paint(object sender, PaintEventArgs e)
        {
            if (this.m_ShowBorder == true)
            {
                Graphics g = e.Graphics;
                Pen p = new Pen(this.m_BorderColor);
                // With width 3 and pnlControl Top 2 and Height 94, the top lines fall at y 0 to 2
                // and the bottom ones at y 96 to 98; the +3 extends lines past the edge, where
                // drawing is clipped.
                for (int i = 0; i < this.m_BorderWitdth; i++)
                {
                    g.DrawLine(p, 0, i, this.Width + 3, i);
                    g.DrawLine(p, i, 0, i, this.Height + 3);
                    g.DrawLine(p, 0, pnlControl.Top + pnlControl.Height + i,
                            this.Width + 3, pnlControl.Top + pnlControl.Height + i);
                    g.DrawLine(p, pnlControl.Left + pnlControl.Width + i,
                            0, pnlControl.Left + pnlControl.Width + i, this.Height + 3);

                }
            }
        }

        /// <summary>
        /// The player reports mouse buttons as numbers: 1 is handled as left, 2 as right.
        /// </summary>
        private void axVideoPlayer_MouseDownEvent(object sender, _DVideoPlayerEvents_MouseDownEvent e)
        {
            if (e.button == 1)
            {
                // Raises this control's own Click so a container sees a click on the video as a
                // click on the Player.
                this.OnClick(null);
				// DoDragDrop does not return until the drag ends; the data is the Player itself,
				// offered as Move.
				if(this.m_bAllowDrag)
					this.axVideoPlayer.DoDragDrop(this, DragDropEffects.Move);
            }

            if (e.button == 2 && this.OnMouseRightClick != null)
                OnMouseRightClick(this, null);
        }
        #endregion

        #region 不列入屬性操作參數設定的指令
        /// <summary>
        /// 取得畫質訊息
        /// </summary>
        public void getQuality()
        {
            // Both flags drop first, so IsGetQuality reads false and SetQuality refuses to run
            // until this method resets them.
            m_AllowSetQuality = false;
            m_bGetQuality = false;

            // xmlParm is reused: it builds the request in the else branch, then holds the parsed
            // reply.
            uXML xmlParm = new uXML();
            string strMsg = "";
            DeviceDetail deviceDetail = new DeviceDetail(this.m_iDeviceDetailOID);
            Device device = new Device(deviceDetail.DeviceOID);
            RennoNorDI.RennoNorCam RennoNorCam3;
            // RennoNorCam3 devices are queried directly through the camera library. Every other
            // library goes through the task server with a QueryQuality message. Both paths must
            // return the same UniMSG reply shape, which is parsed below.
            if (device.DeviceLib == "RennoNorCam3")
            {
                RennoNorCam3 = new RennoNorDI.RennoNorCam();
                strMsg = RennoNorCam3.QueryImageQuality(device.DeviceKey, device.NetworkIP, device.NetworkPort.ToString(), device.DeviceAccount, device.DevicePassword);
            }
            else
            {
                // LoadXML gives a bare UniMSG root for the QueryQuality command.
                xmlParm.LoadXML("<UniMSG></UniMSG>");
                xmlParm.ChildNodes.Item(0).AddNode("DeviceDetailOID", DeviceDetailOID.ToString());
                xmlParm.ChildNodes.Item(0).AddNode("Command", "QueryQuality");
                xmlParm.ChildNodes.Item(0).AddNode("ServiceID", "V");
                xmlParm.ChildNodes.Item(0).AddNode("DeviceLib", device.DeviceLib);
                xmlParm.ChildNodes.Item(0).AddNode("NetworkIP", device.NetworkIP);
                xmlParm.ChildNodes.Item(0).AddNode("NetworkPort", device.NetworkPort.ToString());
                xmlParm.ChildNodes.Item(0).AddNode("DeviceAccount", device.DeviceAccount);
                xmlParm.ChildNodes.Item(0).AddNode("DevicePassword", device.DevicePassword);
                xmlParm.ChildNodes.Item(0).AddNode("DeviceNode", deviceDetail.DeviceNode.ToString());
                // CameraType carries device.DeviceKey, the same value AddCam passes to the player
                // as CameraType.
                xmlParm.ChildNodes.Item(0).AddNode("CameraType", device.DeviceKey.ToString());

                strMsg = SubmitParameter(xmlParm.xml);

            }
            // Both branches are expected to return a UniMSG document; the root's msgtype attribute
            // set to "E" marks an error reply.
            xmlParm.LoadXML(strMsg);

            if (xmlParm.ChildNodes.Item(0).Attributes.Item("msgtype").Text == "E")
            {
                if (OnError != null)
                {
                    // OnError gets the device ID, the msgtype text (so "E") as the code and the
                    // msgno as the message.
                    OnError(this.axVideoPlayer.DeviceID.ToString(),
                        xmlParm.ChildNodes.Item(0).Attributes.Item("msgtype").Text,
                        xmlParm.ChildNodes.Item(0).Attributes.Item("msgno").Text);

                }
                // On error the player values are left as they were, m_bGetQuality stays false, and
                // setting is allowed again.
                m_AllowSetQuality = true;
                return;
            }

            // Value is reused for each field. A field that is present but does not parse, such as
            // Hue "abc", leaves the player value unchanged yet still sets m_bGetQuality.
            Int16 Value = 0;
            if (xmlParm.ChildNodes.Item(0).ChildNodes.Item("Compression") != null)
            {
                if (Int16.TryParse(xmlParm.ChildNodes.Item(0).ChildNodes.Item("Compression").Text, out Value))
                {
                    this.axVideoPlayer.Compression = Value;
                }
                m_bGetQuality = true;
            }
            if (xmlParm.ChildNodes.Item(0).ChildNodes.Item("Brightness") != null)
            {
                if (Int16.TryParse(xmlParm.ChildNodes.Item(0).ChildNodes.Item("Brightness").Text, out Value))
                {
                    this.axVideoPlayer.Brightness = Value;
                }
                m_bGetQuality = true;
            }
            if (xmlParm.ChildNodes.Item(0).ChildNodes.Item("Contrast") != null)
            {
                if (Int16.TryParse(xmlParm.ChildNodes.Item(0).ChildNodes.Item("Contrast").Text, out Value))
                {
                    this.axVideoPlayer.Contrast = Value;
                }
                m_bGetQuality = true;
            }
            if (xmlParm.ChildNodes.Item(0).ChildNodes.Item("Saturation") != null)
            {
                if (Int16.TryParse(xmlParm.ChildNodes.Item(0).ChildNodes.Item("Saturation").Text, out Value))
                {
                    this.axVideoPlayer.Saturation = Value;
                }
                m_bGetQuality = true;
            }
            if (xmlParm.ChildNodes.Item(0).ChildNodes.Item("Hue") != null)
            {
                if (Int16.TryParse(xmlParm.ChildNodes.Item(0).ChildNodes.Item("Hue").Text, out Value))
                {
                    this.axVideoPlayer.Hue = Value;
                }
                m_bGetQuality = true;
            }
            // Reached only after the reply was parsed without an error type; the setters may now
            // send changes again.
            m_AllowSetQuality = true;

        }

        #endregion

        #region 設備指令
        /// <summary>
        /// Passes the arguments to the player unchanged.
        /// </summary>
        private void AddCamToList(string CameraIP, int Port, string ProductLib, string Model, string Parameters)
        {
            this.axVideoPlayer.AddCamToList(CameraIP, Port, ProductLib, Model, Parameters);
        }
        /// <summary>
        /// The string is kept so ClearMotionBlocks can resend it with every block turned off.
        /// </summary>
        public void AddMotionBlocks(string MotionBlocks)
        {
            this.axVideoPlayer.AddMotionBlocks(MotionBlocks);
            m_strDefaultMotionBlocks = MotionBlocks;
        }

        /// <summary>
        /// Does nothing until AddMotionBlocks has stored a string; AddCam empties it, so a clear
        /// after a new camera sends nothing.
        /// </summary>
        public void ClearMotionBlocks()
        {
            if (m_strDefaultMotionBlocks != "")
            {
                // Every '1' becomes '0' and the rest stays as it was, so "0110" is sent as "0000";
                // the zeroed string is also kept for later clears.
                m_strDefaultMotionBlocks = m_strDefaultMotionBlocks.Replace("1", "0");
                this.axVideoPlayer.AddMotionBlocks(m_strDefaultMotionBlocks);
            }
        }

        /// <summary>
        /// After the channel changes, the toolbar label is refreshed from the player's CameraName.
        /// </summary>
        public void ChangeChannel()
        {
            this.axVideoPlayer.ChangeChannel();
            this.lblCameraName.Text = this.axVideoPlayer.CameraName;
        }

        /// <summary>
        /// Errors from the player are shown in a message box and not rethrown; m_sPTZMode is set
        /// only after the command call returns.
        /// </summary>
        public void ControlCamera(PTZCommands PTZCommand, Int16 value)
        {
            try
            {
                // The player receives the enum member's name, such as "Zoom" for PTZCommands.Zoom,
                // not its number.
                this.axVideoPlayer.ControlCamera(Enum.GetName(typeof(PTZCommands), PTZCommand), value);
                // A cruise or patrol keeps the camera in PTZ mode until Stop is sent.
                if (PTZCommand == PTZCommands.Cruise || PTZCommand == PTZCommands.Patrol)
                    m_sPTZMode = 1;
                else if (PTZCommand == PTZCommands.Stop)
                    m_sPTZMode = 0;
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message);
            }
        }

        /// <summary>
        /// Resets this control to the no-camera state; m_bAddCam, m_DeviceStatus and the status
        /// icons are left as they were.
        /// </summary>
        public void DeleteCamList()
        {
            this.axVideoPlayer.DeleteCamList();

            // These go to the player directly, not through the properties, so SetQuality is not
            // triggered.
            this.axVideoPlayer.Brightness = 0;
            this.axVideoPlayer.Contrast = 0;
            this.axVideoPlayer.Hue = 0;
            this.axVideoPlayer.Saturation = 0;
            this.CameraName = "";
            // With the OID at 0, later schedule and alarm checks show gray and AllowConfig no
            // longer touches btnConfig.
            this.m_iDeviceDetailOID = 0;
            this.ClearMotionBlocks();
            // The buttons are disabled only while the toolbar is visible; when it is hidden they
            // keep their current state.
            if (this.tlsTools.Visible == true)
            {
                this.btnConfig.Enabled = false;
                this.btnClose.Enabled = false;
                this.btnVideoStatus.Enabled = false;
                this.btnAlarmStatus.Enabled = false;
            }
        }

        /// <summary>
        /// The PTZ preset, zoom, snapshot and recording calls below forward to the player; none of
        /// them checks here whether a camera is loaded.
        /// </summary>
        public void GoDZoomIn(Int16 XPos, Int16 YPos)
        {
            this.axVideoPlayer.GoDZoomIn(XPos, YPos);
        }

        public void GoDZoomOut(Int16 XPos, Int16 YPos)
        {
            this.axVideoPlayer.GoDZoomOut(XPos, YPos);
        }

        public void GoPreset(string PresetName)
        {
            this.axVideoPlayer.GoPreset(PresetName);
        }

        public void RemovePreset(string PresetName)
        {
            this.axVideoPlayer.RemovePreset(PresetName);
        }

        public Boolean SaveSnapShot(string FileName)
        {
            return this.axVideoPlayer.SaveSnapShot(FileName);
        }

        public void SetPreset(string PresetName)
        {
            this.axVideoPlayer.SetPreset(PresetName);
        }

        public void SetSpeed(Int16 Degrees)
        {
            this.axVideoPlayer.SetSpeed(Degrees);
        }

        public void SetupMotionWindow(Int16 RectNoX, Int16 RectNoY)
        {
            this.axVideoPlayer.SetupMotionWindow(RectNoX, RectNoY);
        }

        public void SnapShot()
        {
            this.axVideoPlayer.SnapShot();
        }

        public bool StartSaveImage()
        {
            return this.axVideoPlayer.StartSaveImage();
        }
        public void StopSaveImage()
        {
            this.axVideoPlayer.StopSaveImage();
        }

        /// <summary>
        /// Any value is forwarded to the player; only 1 and 0 change IsTalk, so Talk(2) is sent but
        /// leaves the flag alone.
        /// </summary>
        public void Talk(Int16 Start)
        {
            switch (Start)
            {
                case 1:
                    m_bIsTalk = true;
                    break;
                case 0:
                    m_bIsTalk = false;
                    break;
            }
            this.axVideoPlayer.Talk(Start);
        }
        #endregion

        #region 錄影排程與ALM鈴控制
        /// <summary>
        /// 檢查排程錄影狀態
        /// </summary>
        public void ChkSchdRecording()
        {
            // No camera: the video icon goes gray (1) and no query runs.
            if (m_iDeviceDetailOID == 0)
            {
                this.CameraStatus = 1;
                return;
            }
            // For OID 12 the filter reads "DeviceDetailOID =12 AND StartTime <= GetDate() AND
            // Endtime >= GetDate() AND VideoFileSize = 1", matching schedules whose window covers
            // the current time.
            SchdVideoDataList o = new SchdVideoDataList();
            o.Filter = "DeviceDetailOID =" + m_iDeviceDetailOID.ToString() + " AND ";
            o.Filter = o.Filter + "StartTime <= GetDate() AND Endtime >= GetDate() AND ";
            o.Filter = o.Filter + "VideoFileSize = 1 ";
            // Schedule recordings live in the schedule database since the databases were split.
            o.Execute(SchdDB);
            // A running schedule shows red (3) and returns before setDeviceStatus, so the device
            // status cannot turn it gray or green here.
            if (o.Count > 0)
            {
                this.CameraStatus = 3;
                return;
            }
            // Without a running schedule the icon follows the last code from the player.
            this.setDeviceStatus();
        }
        /// <summary>
        /// 檢查警報狀態
        /// </summary>
        public void ChkAlmConfig()
        {
            // No camera: the alarm icon goes gray and no query runs.
            if (m_iDeviceDetailOID == 0)
            {
                this.AlarmStatus = 1;
                return;
            }
            AlarmConfigList o = new AlarmConfigList();
            // Matches alarm configuration rows whose TriggerOID is this camera's DeviceDetailOID;
            // unlike the schedule query, Execute gets no database name.
            o.Filter = "TriggerOID = " + m_iDeviceDetailOID.ToString();
            o.Execute();
            if (o.Count > 0)
            {
                // Gray becomes green when a configuration exists, but a red state (3) is kept, not
                // reset to green.
                if (AlarmStatus == 1)
                {
                    AlarmStatus = 2;
                }
            }
            else
            {
                // No configuration turns the icon gray from any state, including red.
                AlarmStatus = 1;
            }
            return;
        }
        #endregion

        #region 控制項外觀
        public Color ToolsBackColor
        {
            get { return this.tlsTools.BackColor; }
            set
            {
                tlsTools.BackColor = value;

            }
        }

        /// <summary>
        /// The image is kept in a field and also applied to the toolbar, so the getter returns what
        /// was last set.
        /// </summary>
        public Image ToolsBackgroundImage
        {
            get { return this.m_imgBackgroundImage; }
            set
            {
                this.m_imgBackgroundImage = value;
                this.tlsTools.BackgroundImage = this.m_imgBackgroundImage;
            }
        }

        public Boolean IsGetQuality
        {
            get { return this.m_bGetQuality; }
        }

        /// <summary>
        /// 1 means no alarm configured, 2 configured with no alarm, 3 an alarm active; other values
        /// are stored but leave the icon unchanged.
        /// </summary>
        public short AlarmStatus
        {
            get { return this.m_sAlarmStatus; }
            set
            {
                switch (value)
                {
                    case 1: //無警報設定，無警報發生
                        this.btnAlarmStatus.Image = global::VideoControl.Properties.Resources.btnAlarmStatus_gray;
                        break;
                    case 2: //已設定警報，無警報發生時
                        this.btnAlarmStatus.Image = global::VideoControl.Properties.Resources.btnAlarmStatus_green;
                        break;
                    case 3: //已設定警報，有警報發生時
                        this.btnAlarmStatus.Image = global::VideoControl.Properties.Resources.btnAlarmStatus_red;
                        break;
                }
                this.m_sAlarmStatus = value;
                return;
            }
        }

        /// <summary>
        /// 1 no video, 2 video running, 3 video running and recording; other values are stored but
        /// leave the icon unchanged.
        /// </summary>
        public short CameraStatus
        {
            get { return this.m_sVideoStatus; }
            set
            {
                switch (value)
                {
                    case 1: //未傳輸
                        this.btnVideoStatus.Image = global::VideoControl.Properties.Resources.btnVideoStatus_gray;
                        break;
                    case 2: //傳輸中 
                        this.btnVideoStatus.Image = global::VideoControl.Properties.Resources.btnVideoStatus_greem;
                        break;
                    case 3: //傳輸中 && 錄影中
                        this.btnVideoStatus.Image = global::VideoControl.Properties.Resources.btnVideoStatus_red;
                        break;
                }
                this.m_sVideoStatus = value;
                return;
            }
        }

        public bool ShowTools
        {
            get { return this.m_bShowTools; }
            set
            {
                this.m_bShowTools = value;
                if (this.m_bShowTools == true)
                {
                    this.tlsTools.Visible = true;
                }
                else
                {
                    this.tlsTools.Visible = false;
                }
                // ControlResize sets the same visibility again and re-lays the panel for the
                // changed toolbar.
                ControlResize(false);
                return;
            }
        }

        /// <summary>
        /// Neither BorderColor nor BorderWitdth repaints or re-lays out; the change shows on the
        /// next paint or resize.
        /// </summary>
        public Color BorderColor
        {
            get { return this.m_BorderColor; }
            set { this.m_BorderColor = value; }
        }

        public int BorderWitdth
        {
            get { return this.m_BorderWitdth; }
            set { this.m_BorderWitdth = value; }
        }

        public bool ShowBorder
        {
            get { return this.m_ShowBorder; }
            set
            {
                this.m_ShowBorder = value;
                // Invalidate makes Player_Paint run again so the border appears or disappears.
                this.Invalidate();
            }
        }

		//19-0404 提供拖拉影像串流至"影像警示視窗"
		#region 允許拖拉影像串流至"影像警示視窗"
		public bool AllowDrag
		{
            get { return this.m_bAllowDrag; }
			set { this.m_bAllowDrag = value; }
		}
		#endregion

		public bool AllowConfig
		{
			get { return this.m_bAllowConfig; }
			set
			{
				this.m_bAllowConfig = value;
				// The value is always stored; with no camera loaded, AddCam applies it to
				// btnConfig later.
				if ((m_iDeviceDetailOID != 0))
					this.btnConfig.Enabled = value;
			}
		}
        public bool AllowSetQuality
        {
            get { return this.m_AllowSetQuality;}
            set { this.m_AllowSetQuality = value; }
        }
        /// <summary>
        /// AddCam sets this from the device's video record ("Y" means true); it does not change the
        /// player's AudioOn.
        /// </summary>
        private bool m_bAudioEnabled = false;
        public bool AudioEnabled
        {
            get { return this.m_bAudioEnabled; }
            set { this.m_bAudioEnabled = value; }
        }
        #endregion

        #region Control Properties

        public bool AudioOn
        {
            get { return this.axVideoPlayer.AudioOn; }
            set
            {
                if (this.axVideoPlayer.AudioOn == value)
                    return;
                this.axVideoPlayer.AudioOn = value;
            }
        }

        /// <summary>
        /// Setting Brightness to 50 with a camera added and quality setting on writes 50 to the
        /// player, then SetQuality(1) sends Bright=50 with Modified=1.
        /// </summary>
        public Int16 Brightness
        {
            get { return this.axVideoPlayer.Brightness; }
            set
            {
                this.axVideoPlayer.Brightness = value;
                if (m_AllowSetQuality == true)
                {
                    this.SetQuality(1);
                }
            }
        }

        public string CameraName
        {
            get { return lblCameraName.Text; }
            set { lblCameraName.Text = value; }
        }

        public Int16 CameraType
        {
            get { return this.axVideoPlayer.CameraType; }
        }

        public Int16 ChannelNumber
        {
            get { return this.axVideoPlayer.ChannelNumber; }
        }

        public string CenterText
        {
            get { return this.axVideoPlayer.CenterText; }
        }

        /// <summary>
        /// Compression does not call SetQuality, but its current value goes out with the next
        /// change to one of the other four.
        /// </summary>
        public Int16 Compression
        {
            get { return this.axVideoPlayer.Compression; }
            set { this.axVideoPlayer.Compression = value; }
        }

        public Boolean Connecting
        {
            get { return this.axVideoPlayer.Connecting; }
        }

        public Int16 ConnectionType
        {
            get { return this.axVideoPlayer.ConnectionType; }
        }

        public Int16 Contrast
        {
            get { return this.axVideoPlayer.Contrast; }
            set
            {
                this.axVideoPlayer.Contrast = value;
                if (m_AllowSetQuality == true)
                {
                    this.SetQuality(2);
                }
            }
        }

        public Boolean Decode
        {
            get { return this.axVideoPlayer.Decode; }
            set
            {
                if (this.axVideoPlayer.Decode == value)
                    return;
                this.axVideoPlayer.Decode = value;
            }
        }

        public string DeviceAccount
        {
            get { return this.axVideoPlayer.DeviceAccount; }
        }

        /// <summary>
        /// Read-only; only AddCam and DeleteCamList change it.
        /// </summary>
        public int DeviceDetailOID
        {
            get { return this.m_iDeviceDetailOID; }
        }

        public Int16 DeviceID
        {
            get { return this.axVideoPlayer.DeviceID; }
        }

        public string DeviceModel
        {
            get { return this.axVideoPlayer.DeviceModel; }
        }

        public string DevicePassword
        {
            get { return this.axVideoPlayer.DevicePassword; }
        }

        /// <summary>
        /// Codes 4 to 8 have no enum names but still cast, giving a numeric DeviceStatus.
        /// </summary>
        public DeviceStatus Status
        {
            get { return (DeviceStatus)m_DeviceStatus; }
        }




        public Boolean DisplayCameraName
        {
            get { return this.axVideoPlayer.DisplayCameraName; }
            set
            {
                if (this.axVideoPlayer.DisplayCameraName == value)
                    return;
                this.axVideoPlayer.DisplayCameraName = value;
            }
        }

        public Boolean DisplayConnectTime
        {
            get { return this.axVideoPlayer.DisplayConnectTime; }
            set
            {
                if (this.axVideoPlayer.DisplayConnectTime == value)
                    return;
                this.axVideoPlayer.DisplayConnectTime = value;
            }
        }

        public Boolean DisplayLogo
        {
            get { return this.axVideoPlayer.DisplayLogo; }
            set
            {
                if (this.axVideoPlayer.DisplayLogo == value)
                    return;
                this.axVideoPlayer.DisplayLogo = value;
            }
        }

        public Boolean DisplayRecordTime
        {
            get { return axVideoPlayer.DisplayRecordTime; }
            set
            {
                if (this.axVideoPlayer.DisplayRecordTime == value)
                    return;
                this.axVideoPlayer.DisplayRecordTime = value;
            }
        }

        public Int16 DomeType
        {
            get { return this.axVideoPlayer.DomeType; }
        }

        public Boolean EnableMotion
        {
            get { return this.axVideoPlayer.EnableMotion; }
            set
            {
                if (this.axVideoPlayer.EnableMotion == value)
                    return;
                this.axVideoPlayer.EnableMotion = value;
            }
        }

        public Int16 Hue
        {
            get { return this.axVideoPlayer.Hue; }
            set
            {
                this.axVideoPlayer.Hue = value;
                if (m_AllowSetQuality == true)
                {
                    this.SetQuality(3);
                }
            }
        }

        public string IpAddress
        {
            get { return this.axVideoPlayer.IpAddress; }
        }

        public Boolean IsFocus
        {
            get { return this.axVideoPlayer.IsFocus; }
            set
            {
                if (this.axVideoPlayer.IsFocus == value)
                    return;
                this.axVideoPlayer.IsFocus = value;
            }
        }
        public bool IsTalk
        {
            get { return this.m_bIsTalk; }
        }

        public string LocalPath
        {
            get { return this.axVideoPlayer.LocalPath; }
            set
            {
                if (this.axVideoPlayer.LocalPath == value)
                    return;
                this.axVideoPlayer.LocalPath = value;
            }
        }
        /// <summary>
        /// False when the workstation runs against a remote server: AddCam with a server and port
        /// sets it, and the control server requests then go to that server.
        /// </summary>
        public bool IsLocal
        {
            get { return this.m_bLocal; }
            set { this.m_bLocal = value; }
        }

        public bool AllowGetPTZMode
        {
            get { return this.m_bAllowGetPTZMode; }
            set { this.m_bAllowGetPTZMode = value; }
        }

        /// <summary>
        /// 1 while a cruise or patrol runs on the camera, else 0. Always 0 when AllowGetPTZMode is
        /// off.
        /// </summary>
        public short IsPTZMode
        {
            get { return this.m_bAllowGetPTZMode ? this.m_sPTZMode : (short)0; }
        }

        /// <summary>
        /// Setting LogonPort or LogonServer directly leaves IsLocal as it is; only the
        /// three-argument AddCam clears it.
        /// </summary>
        public int LogonPort
        {
            get { return this.m_intLogonPort; }
            set { this.m_intLogonPort = value; }
        }
        public string LogonServer
        {
            get { return this.m_strLogonServer; }
            set { this.m_strLogonServer = value; }
        }
        public Int16 NTSCPAL
        {
            get { return this.axVideoPlayer.NTSCPAL; }
        }

        public Boolean Pause
        {
            get { return this.axVideoPlayer.Pause; }
            set
            {
                if (this.axVideoPlayer.Pause == value)
                    return;
                this.axVideoPlayer.Pause = value;
            }
        }

        /// <summary>
        /// Besides starting or stopping the stream, the setter updates the label: the camera name
        /// while playing, the text "Camera Name" when stopped.
        /// </summary>
        public Boolean Play
        {
            get { return this.axVideoPlayer.Play; }
            set
            {
                if (this.axVideoPlayer.Play == value)
                    return;

                this.axVideoPlayer.Play = value;

                if (value)
                    this.lblCameraName.Text = this.axVideoPlayer.CameraName;
                else
                    this.lblCameraName.Text = "Camera Name";
            }
        }

        public Int16 PortNumber
        {
            get { return this.axVideoPlayer.PortNumber; }
        }

        public string ProductLib
        {
            get { return this.axVideoPlayer.ProductLib; }
        }

        public Int16 ProtocalType
        {
            get { return this.axVideoPlayer.ProtocalType; }
        }

        public Boolean Recording
        {
            get { return this.axVideoPlayer.Recording; }
        }

        /// <summary>
        /// RotationChannelNo and RotationDataOID are only stored here for the caller; this class
        /// does not read them.
        /// </summary>
        public int RotationChannelNo
        {
            get { return m_iRotationChannelNo; }
            set { m_iRotationChannelNo = value; }
        }

        public int RotationDataOID
        {
            get { return this.m_RotationDataOID; }
            set { this.m_RotationDataOID = value; }
        }

        public Int16 Saturation
        {
            get { return this.axVideoPlayer.Saturation; }
            set
            {
                this.axVideoPlayer.Saturation = value;
                if (m_AllowSetQuality == true)
                {
                    this.SetQuality(4);
                }
            }
        }

        public string ServerIp
        {
            get { return this.axVideoPlayer.ServerIp; }
        }

        public Int16 ServerPort
        {
            get { return this.axVideoPlayer.ServerPort; }
        }

        public string SnapshotDir
        {
            get { return this.axVideoPlayer.SnapshotDir; }
        }

        #endregion

        #region comm Methods

        /// <summary>
        /// A remote client passes its logon server, so the player's requests to the control
        /// server (image quality) go there.
        /// </summary>
        public void AddCam(int DeviceDetailOID, string LogonServer, int LogonPort)
        {
            // These are set before the lookup, so the server settings and IsLocal change even when
            // the OID turns out not to exist.
            this.m_strLogonServer = LogonServer;
            this.m_intLogonPort = LogonPort;
            this.m_bLocal = false;
            AddCam(DeviceDetailOID);
        }

        /// <param name="DeviceDetailOID">DeviceDetail資料庫中的OID</param>
        public void AddCam(int DeviceDetailOID)
        {
            // A record with OID 0 counts as not found and the method returns with nothing changed.
            DeviceDetail deviceDatail = new DeviceDetail(DeviceDetailOID);
            if (deviceDatail.OID == 0)
                return;
            this.m_iDeviceDetailOID = deviceDatail.OID;
            // A new camera starts outside cruise or patrol mode.
            this.m_sPTZMode = 0;
            Device device = new Device(deviceDatail.DeviceOID);
            DeviceType deviceType = new DeviceType(device.DeviceKey);
            DeviceVideo deviceVideo = new DeviceVideo(DeviceDetailOID);
            uXML parameter = new uXML();
            // CameraType comes from the Device key and DomeType from the DeviceDetail key;
            // DeviceID is the DeviceDetail OID, which SetQuality uses later to look up the record
            // again.
            parameter.ChildNodes.Item(0).AddNode("CameraType", device.DeviceKey.ToString());
            parameter.ChildNodes.Item(0).AddNode("DomeType", deviceDatail.DeviceKey.ToString());
            parameter.ChildNodes.Item(0).AddNode("DeviceID", deviceDatail.OID.ToString());
            parameter.ChildNodes.Item(0).AddNode("DeviceAccount", device.DeviceAccount);
            parameter.ChildNodes.Item(0).AddNode("DevicePassword", device.DevicePassword);
            parameter.ChildNodes.Item(0).AddNode("CameraName", deviceDatail.DeviceName);
            parameter.ChildNodes.Item(0).AddNode("Rotation", deviceVideo.Rotation.ToString());
            // Registers the camera with the player by network address, port, device library and
            // model, with the XML above as its parameters.
            this.axVideoPlayer.AddCamToList(device.NetworkIP, device.NetworkPort, device.DeviceLib, deviceType.DeviceModel, parameter.xml);

            //19-0325 Audio啟動後左上角無顯示Audio圖示
            if (deviceVideo.AudioOn == "Y")
                m_bAudioEnabled = true;
            else
                m_bAudioEnabled = false;

            this.lblCameraName.Text = deviceDatail.DeviceName;
            this.axVideoPlayer.Decode = true;

            // The schedule and alarm checks run only when the toolbar is shown; otherwise the
            // icons keep their previous state.
            if (this.ShowTools == true)
            {
                ChkSchdRecording();
                ChkAlmConfig();
            }
            // Config follows AllowConfig; the other buttons are always enabled here.
            this.btnConfig.Enabled = m_bAllowConfig;
            this.btnClose.Enabled = true;
            this.btnVideoStatus.Enabled = true;
            this.btnAlarmStatus.Enabled = true;


            // Cleared so ClearMotionBlocks does not resend the previous camera's block layout.
            this.m_strDefaultMotionBlocks = "";

            // SetQuality can run from now on, though quality setting itself stays off until
            // getQuality finishes or AllowSetQuality is set.
            this.m_bAddCam = true;

            // Raised with null args; m_DeviceStatus still holds the previous code until the player
            // sends a new one.
            if (OnDeviceStatus != null)
                OnDeviceStatus(this, null);
            return;
        }
        #endregion

        #region Button EventHandlers
        /// <summary>
        /// Only reports the request with the OID; removing the camera is left to the subscriber.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (OnClose != null)
            {
                OnClose(this.DeviceDetailOID);
            }
        }

        /// <summary>
        /// The image resource is chosen by the button's Name plus a suffix, so btnClose shows
        /// btnClose_over on hover and btnClose_active on leave; a button needs both resources.
        /// </summary>
        private void btnClose_MouseEnter(object sender, EventArgs e)
        {
            ((ToolStripButton)sender).Image = (Image)global::VideoControl.Properties.Resources.ResourceManager.GetObject(((ToolStripButton)sender).Name + "_over");
        }

        private void btnClose_MouseLeave(object sender, EventArgs e)
        {
            ((ToolStripButton)sender).Image = (Image)global::VideoControl.Properties.Resources.ResourceManager.GetObject(((ToolStripButton)sender).Name + "_active");
        }

        /// <summary>
        /// Like close, config only raises the event with the current OID.
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            if (OnConfigClick != null)
            {
                OnConfigClick(this.DeviceDetailOID);
            }
        }

        /// <summary>
        /// The toolbar accepts drops; OnDragDrop raises this control's own DragDrop event, so a
        /// drop on the toolbar reaches the Player's subscribers.
        /// </summary>
        private void Control_DragDrop(object sender, DragEventArgs e)
        {
            this.OnDragDrop(e);
            return;
        }

        private void Control_MouseEnter(object sender, EventArgs e)
        {
            ((ToolStripButton)sender).Image = (Image)global::VideoControl.Properties.Resources.ResourceManager.GetObject(((ToolStripButton)sender).Name + "_over");
        }

        private void Control_MouseLeave(object sender, EventArgs e)
        {
            ((ToolStripButton)sender).Image = (Image)global::VideoControl.Properties.Resources.ResourceManager.GetObject(((ToolStripButton)sender).Name + "_active");
        }
        #endregion

        #region Other Events
        private void axVideoPlayer_DblClick(object sender, EventArgs e)
        {
            if (OnDblClicked != null)
                OnDblClicked(this, e);
        }


        /// <summary>
        /// The order matters: the code is stored before setDeviceStatus reads it, and subscribers
        /// are notified after the icon has changed.
        /// </summary>
        private void axVideoPlayer_DeviceStatus(object sender, _DVideoPlayerEvents_DeviceStatusEvent e)
        {
            m_DeviceStatus = e.nStatus;
            this.setDeviceStatus();
            if (OnDeviceStatus != null)
            {
                OnDeviceStatus(this, null);
            }
            return;
        }

        /// <summary>
        /// Unlike the video right click, this passes the toolbar's MouseEventArgs to subscribers.
        /// </summary>
        private void tlsTools_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                if (OnMouseRightClick != null)
                    OnMouseRightClick(this, e);
        }
        #region setDeviceStatus()
        /// <summary>
        /// 設置攝影機狀態顯示
        /// </summary>
        private void setDeviceStatus()
        {
            // Maps player codes to the video icon: -1, 0, 3 and 9 give gray, 1 and 2 give green,
            // and 4 to 8 or any other code leave the icon as it is; red is set only by
            // ChkSchdRecording.
            switch (m_DeviceStatus)
            {
                default:
                    break;
                case -1:
                    CameraStatus = 1;
                    break;
                case 0:
                    CameraStatus = 1;
                    break;
                case 1:
                    this.CameraStatus = 2;//綠色＝有影像
                    break;
                case 2:
                    this.CameraStatus = 2;
                    break;
                case 3:
                    CameraStatus = 1;
                    break;
                case 9:
                    CameraStatus = 1;
                    break;
                case 4:
                    break;
                case 5:
                    break;
                case 6:
                    break;
                case 7:
                    break;
                case 8:
                    break;
                   
            }
            return;
        }
        #endregion
        #endregion

        #region Component Designer generated code
        private IContainer components = null;
        private System.Windows.Forms.ToolStripLabel lblCameraName;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripButton btnConfig;
        private System.Windows.Forms.ToolStripLabel btnVideoStatus;
        private System.Windows.Forms.ToolStripLabel btnAlarmStatus;
        private System.Windows.Forms.ToolStrip tlsTools;
        /// <summary>
        /// Nearly every public property and method of this control forwards to this player.
        /// </summary>
        private AxVIDEOPLAYERLib.AxVideoPlayer axVideoPlayer;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Panel pnlControl;

        /// <summary>
        /// Disposes the designer's component container before the base class disposes the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pnlControl holds the player and the toolbar, and ApplyResources sets their sizes and
        /// positions from the resource file; the player's events and the Resize and Paint handlers
        /// are hooked up here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Player));
            this.lblCameraName = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tlsTools = new System.Windows.Forms.ToolStrip();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnConfig = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnVideoStatus = new System.Windows.Forms.ToolStripLabel();
            this.btnAlarmStatus = new System.Windows.Forms.ToolStripLabel();
            this.pnlControl = new System.Windows.Forms.Panel();
            this.axVideoPlayer = new AxVIDEOPLAYERLib.AxVideoPlayer();
            this.tlsTools.SuspendLayout();
            this.pnlControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axVideoPlayer)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCameraName
            // 
            this.lblCameraName.Name = "lblCameraName";
            resources.ApplyResources(this.lblCameraName, "lblCameraName");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tlsTools
            // 
            this.tlsTools.AllowDrop = true;
            resources.ApplyResources(this.tlsTools, "tlsTools");
            this.tlsTools.BackColor = System.Drawing.SystemColors.Control;
            this.tlsTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblCameraName,
            this.toolStripSeparator1,
            this.btnClose,
            this.btnConfig,
            this.toolStripSeparator2,
            this.btnVideoStatus,
            this.btnAlarmStatus});
            this.tlsTools.Name = "tlsTools";
            this.tlsTools.DragDrop += new System.Windows.Forms.DragEventHandler(this.Control_DragDrop);
            this.tlsTools.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tlsTools_MouseDown);
            // 
            // btnClose
            // 
            this.btnClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackColor = System.Drawing.SystemColors.Control;
            this.btnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnClose.Image = global::VideoControl.Properties.Resources.btnClose_active;
            this.btnClose.Name = "btnClose";
            this.btnClose.Tag = "";
            this.btnClose.MouseLeave += new System.EventHandler(this.btnClose_MouseLeave);
            this.btnClose.MouseEnter += new System.EventHandler(this.btnClose_MouseEnter);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnConfig
            // 
            this.btnConfig.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.btnConfig, "btnConfig");
            this.btnConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnConfig.Image = global::VideoControl.Properties.Resources.btnConfig_active;
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.btnConfig.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // btnVideoStatus
            // 
            this.btnVideoStatus.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.btnVideoStatus, "btnVideoStatus");
            this.btnVideoStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnVideoStatus.Image = global::VideoControl.Properties.Resources.btnVideoStatus_greem;
            this.btnVideoStatus.Margin = new System.Windows.Forms.Padding(2, 4, 4, 2);
            this.btnVideoStatus.Name = "btnVideoStatus";
            // 
            // btnAlarmStatus
            // 
            this.btnAlarmStatus.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnAlarmStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAlarmStatus.Image = global::VideoControl.Properties.Resources.btnAlarmStatus_green;
            resources.ApplyResources(this.btnAlarmStatus, "btnAlarmStatus");
            this.btnAlarmStatus.Margin = new System.Windows.Forms.Padding(2, 4, 6, 2);
            this.btnAlarmStatus.Name = "btnAlarmStatus";
            // 
            // pnlControl
            // 
            this.pnlControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlControl.Controls.Add(this.axVideoPlayer);
            this.pnlControl.Controls.Add(this.tlsTools);
            resources.ApplyResources(this.pnlControl, "pnlControl");
            this.pnlControl.Name = "pnlControl";
            // 
            // axVideoPlayer
            // 
            resources.ApplyResources(this.axVideoPlayer, "axVideoPlayer");
            this.axVideoPlayer.Name = "axVideoPlayer";
            this.axVideoPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axVideoPlayer.OcxState")));
            this.axVideoPlayer.OnMotionClicked += new AxVIDEOPLAYERLib._DVideoPlayerEvents_OnMotionClickedEventHandler(this.axVideoPlayer_OnMotionClicked);
            this.axVideoPlayer.MouseDownEvent += new AxVIDEOPLAYERLib._DVideoPlayerEvents_MouseDownEventHandler(this.axVideoPlayer_MouseDownEvent);
            this.axVideoPlayer.DeviceStatus += new AxVIDEOPLAYERLib._DVideoPlayerEvents_DeviceStatusEventHandler(this.axVideoPlayer_DeviceStatus);
            this.axVideoPlayer.DblClick += new System.EventHandler(this.axVideoPlayer_DblClick);
            this.axVideoPlayer.OnPTZClicked += new AxVIDEOPLAYERLib._DVideoPlayerEvents_OnPTZClickedEventHandler(this.axVideoPlayer_OnPTZClicked);
            this.axVideoPlayer.OnMessage += new AxVIDEOPLAYERLib._DVideoPlayerEvents_OnMessageEventHandler(this.axVideoPlayer_OnMessage);
            this.axVideoPlayer.OnSnapshot += new AxVIDEOPLAYERLib._DVideoPlayerEvents_OnSnapshotEventHandler(this.axVideoPlayer_OnSnapshot);
            this.axVideoPlayer.OnTarget += new System.EventHandler(this.axVideoPlayer_OnTarget);
            // 
            // Player
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.pnlControl);
            resources.ApplyResources(this, "$this");
            this.Name = "Player";
            this.Resize += new System.EventHandler(this.Player_Resize);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Player_Paint);
            this.tlsTools.ResumeLayout(false);
            this.tlsTools.PerformLayout();
            this.pnlControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axVideoPlayer)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region enum
        /// <summary>
        /// The named values match the codes that setDeviceStatus handles from the player's
        /// DeviceStatus event.
        /// </summary>
        public enum DeviceStatus : short
        {
            NoCamera = -1, Connecting = 0, Connected = 1, Playing = 2, NoVideo = 3, ConnectFail = 9,
            // The video is running (the green state of setDeviceStatus).
            RUNNING = Playing
        };
        /// <summary>
        /// ControlCamera sends the member's name, so renaming a member changes the command string
        /// the player receives.
        /// </summary>
        public enum PTZCommands : short
        {
            Pan = 1, Tilt = 2, Zoom = 3, Move = 4, Cruise = 5, Patrol = 6, Stop = 7, Focus = 8, Iris = 9
        };
        #endregion
    }
}
