/*
 * Hosts a media player ActiveX control and a graph ActiveX control in one user control, opens the
 * same file in both, and turns button clicks into playback, seeking, snapshot and AVI export calls
 * on the player. Each handler reads and updates the shared play state in m_nPlayStatus. The
 * player's OnNewImage event moves the track bar and frame time, and reaching the last frame
 * returns the control to INITIAL. Cue points set on the track bar feed ConvertAVI, whose progress
 * events fill the progress bar until 100 percent calls StopAVI. AdjustSize re-lays out the
 * controls on load, on resize and when double-click switches between the small and full player
 * sizes.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace MediaControl
{
    public partial class Player : UserControl
    {
        /// <summary>
        /// Caption used for every message box this control shows.
        /// </summary>
        private string m_strTitle = "BrireRen";  //視窗標題列字串
        /// <summary>
        /// 商品播放狀態
        /// </summary>
        private enum PLAYSTATUS
        {
            /// <summary>
            /// First member, so value 0; a newly created control starts in INITIAL because
            /// m_nPlayStatus defaults to 0.
            /// </summary>
            INITIAL,       //初始狀態
            PLAY_NORMAL,   //正常播放狀態
            PLAY_BACK,     //倒播狀態
            PLAY_FAST,     //快速播放狀態
            PLAY_SLOW,     //慢速播放狀態
            PAUSE,         //暫停狀態
            PLAY_END,      //結束播放狀態
            /// <summary>
            /// Set by btnExport_Click. While it holds, OnNewImage ignores frames and Stop/Close end
            /// the conversion first; StopAVI leaves the state at PAUSE.
            /// </summary>
            CONVERT_AVI    //轉換AVI檔格式的狀態
        };

        /// <summary>
        /// Backing delegate for OnSnapshot. It stays null until something subscribes, and
        /// axMediaPlayer1_OnSnapshot checks for null before calling it.
        /// </summary>
        private Player.SnapshotHandler snapshotHandler;

        public event Player.SnapshotHandler OnSnapshot
        {
            add { snapshotHandler += value; }
            remove { snapshotHandler -= value; }
        }        

        /// <summary>
        /// CameraName is the name given to the two-argument OpenFile, or an empty string if only
        /// the one-argument overload was used; the file and time strings come straight from the
        /// player's snapshot event.
        /// </summary>
        public delegate void SnapshotHandler(string CameraName, string SnapshotFile, string SnapshotTime);

        public enum PlayerSize : short 
        {
            SIZE_VGA = 1,
            SIZE_QVGA = 2,
            SIZE_QQVGA = 3        
        }

        /// <summary>
        /// Backing delegate for OnPlayerSizeChange. axMediaPlayer1_OnDBClick calls it with 2 after
        /// growing to full size and with 1 after shrinking.
        /// </summary>
        private Player.PlayerSizeChangeHandler playerSizeChangeHandler;
        
        public event Player.PlayerSizeChangeHandler OnPlayerSizeChange
        {
            add { playerSizeChangeHandler += value; }
            remove { playerSizeChangeHandler -= value; }
        }

        public delegate void PlayerSizeChangeHandler(int nPlayerSize);

        /// <summary>
        /// While true, the next OnNewImage resets the track bar range from the player's frame count
        /// and fills in the total time. OpenFile and btnStop_Click set it to true; CloseFile sets
        /// it to false.
        /// </summary>
        private bool m_bFirstImage = true;      //是否為開啟的第一張圖檔
        /// <summary>
        /// Cue times hold the player's FrameTime text. An empty string means the cue is not set,
        /// and btnExport_Click refuses to export while either one is empty.
        /// </summary>
        private string m_szCueInTime = "";
        private string m_szCueOutTime = "";

        private string m_szImageFile;
        /// <summary>
        /// Last frame index reported by OnNewImage. Pausing and StopAVI show this frame again.
        /// </summary>
        private long m_nFrameIndex;
        /// <summary>
        /// Compressor code and quality passed to ConvertAVI; SetCompressor overwrites both.
        /// </summary>
        private string m_szFccHandler = "cvid";
        /// <summary>
        /// btnExport_Click sets this to -1 before showing the compressor dialog and cancels the
        /// export if it is still -1 afterwards.
        /// </summary>
        private int m_nQuality = 50;
        /// <summary>
        /// Output path of the last export. btnViewResult_Click opens this file.
        /// </summary>
        private string m_szAVIFile;
        /// <summary>
        /// Pixel gap placed between controls that are laid out one after another.
        /// </summary>
        private int nInterval = 5;
        private int nTop = 10;

        /// <summary>
        /// Mode 0 stacks the button groups under the player. Any other value puts the control group
        /// to the left of the player and the export group to its right.
        /// </summary>
        private int m_nLayoutMode;
        private int m_nPlayStatus;

        private bool m_bFullSize;
        /// <summary>
        /// Last speed passed to Play. A value of 0 means paused or stopped. A track bar seek or a
        /// graph double-click restarts playback at this speed if it is not 0.
        /// </summary>
        private short nLastSpeed = 0;

        private string m_szCameraName = "";    //相機名稱
        
        /// <summary>
        /// btnRewind_Click cycles through these magnitudes and negates each one before calling
        /// Play.
        /// </summary>
        private short[] aryRewindSpeed = { 1, 2, 4, 8 };
        private short[] aryForwardSpeed = { 2, 4, 8 };
        /// <summary>
        /// Each index points at the next speed to use. It wraps to 0 once it reaches the array
        /// length, and pausing or playing resets it.
        /// </summary>
        private int m_ForwardSpeedIndex;
        private int m_RewindSpeedIndex;

        /// <summary>
        /// Scale factors applied to the 320x240 and 640x480 player sizes and to the sizes in
        /// AdjustLayout. At 1 the sizes stay unchanged.
        /// </summary>
        float rw = 1f;
        float rh = 1f;

        /// <summary>
        /// InitializeComponent must run first because it creates every control used below. After
        /// that, the export Tag changes from the designer's string "0" to the integer 0;
        /// Convert.ToInt16 accepts either form.
        /// </summary>
        public Player()
        {
            InitializeComponent();
            btnExport.Tag = 0;

            trackBar.cueInImage = MediaControl.Properties.Resources.cue_in;
            trackBar.cueOutImage = MediaControl.Properties.Resources.cue_out;
            
        }

        /// <summary>
        /// Reads the path back from the player control, not from m_szImageFile.
        /// </summary>
        public string ImageFilePath
        {
            get { return axMediaPlayer1.ImageFilePath; }
        }

        /// <summary>
        /// In mode 1, stacks the transport buttons vertically inside grpControl and places the
        /// export group to the right of the player. In the other mode, scales the player and graph
        /// panel by rw and rh. Each call multiplies the current sizes again, so rw = 1.5 turns a
        /// 320 width into 480 and a second call turns it into 720.
        /// </summary>
        private void AdjustLayout()
        {
            if (1 == m_nLayoutMode) //tile mode
            {
                grpControl.Left = 10;
                grpControl.Top = nTop;
                grpControl.Width = txtSpeed.Width + nInterval;
                // Six button heights plus six gaps plus the speed label plus 20. For example, with
                // a 30-pixel button, gap 5 and a 15-pixel label: 180 + 30 + 15 + 20 = 245.
                grpControl.Height = btnPlay.Height * 6 + nInterval * 6 + txtSpeed.Height + 20;
                axMediaPlayer1.Left = grpControl.Left + nInterval;
                btnRewind.Top = chkToLarge.Bottom + 1;
                btnStop.Top = btnRewind.Bottom + 1;
                btnPlay.Top = btnStop.Bottom + 1;
                btnForward.Top = btnPlay.Bottom + 1;
                btnSnapshot.Top = btnForward.Bottom + 1;
                txtSpeed.Top = btnSnapshot.Bottom + nInterval;

                //set coordinate
                btnSnapshot.Left = btnForward.Left = btnPlay.Left = btnStop.Left= btnRewind.Left = btnForward.Left;
                txtSpeed.Left = btnSnapshot.Left;

                //video export area
                grpVideoExport.Width = prgProgress.Width + nInterval;
                // Height is five cue-button widths plus four gaps plus 20. With a width of 30 and
                // gap 5, that gives 150 + 20 + 20 = 190.
                grpVideoExport.Height = btnCueIn.Width * 5 + nInterval * 4 + 20;

                grpVideoExport.Left = axMediaPlayer1.Right + nInterval;
                grpVideoExport.Top = nTop;
                btnCueOut.Top = btnCueIn.Bottom + 1;
                btnExport.Top = btnCueOut.Bottom +1 ;
                label1.Top = btnExport.Bottom + 1;
                txtCueIn.Top = label1.Top;
                txtCueOut.Top = label1.Top;
                prgProgress.Top = label1.Bottom + 1;
                btnViewResult.Top = prgProgress.Bottom + 1;

                //-- coordinate
                btnViewResult.Left = btnExport.Left = btnCueOut.Left = btnCueIn.Left;
                prgProgress.Left = btnCueIn.Left;
                // label1 starts at the progress bar's midpoint. The cue-in time is right-aligned
                // to its left edge and the cue-out time starts just after its right edge.
                label1.Left = prgProgress.Left + prgProgress.Width / 2;
                txtCueIn.Left = label1.Left - txtCueIn.Width;
                txtCueOut.Left = label1.Right + 1;               
                trackBar.Left = axMediaPlayer1.Left;
                txtStartTime.Left = trackBar.Left;
                txtEndTime.Left = trackBar.Width - txtEndTime.Width;
                txtFrameTime.Left = trackBar.Left + (trackBar.Width / 2 - txtFrameTime.Width / 2);
            
            }
            else //horizontal mode
            {                
                axMediaPlayer1.Left = 10;
                axMediaPlayer1.Top = nTop;

                //大小修正
                axMediaPlayer1.Width = (int)(axMediaPlayer1.Width * rw);
                axMediaPlayer1.Height = (int)(axMediaPlayer1.Height * rh);

                pnlUniGraph.Width = (int)(pnlUniGraph.Width * rw);
                pnlUniGraph.Height = (int)(pnlUniGraph.Height * rh);
                // The graph panel's top is fixed at 300 pixels times rh.
                pnlUniGraph.Top = (int)(300 * rh);
                pnlUniGraph.Left = (int)(pnlUniGraph.Left);
            }
        }

        /// <summary>
        /// Centres the player horizontally, then places each control below the previous one with
        /// nInterval gaps: track bar, time labels, graph panel, totals and speed, then the button
        /// groups. For example, with a control width of 800 and a player width of 640, the player's
        /// left is (800 - 640) / 2 = 80. When the control is narrower than the player, the left is
        /// 0 instead of a negative value.
        /// </summary>
        private void AdjustSize()
        {
            axMediaPlayer1.Top = 10;

            int i = (this.Width - axMediaPlayer1.Width) / 2;

            if (this.Width < axMediaPlayer1.Width)
            {
                axMediaPlayer1.Left = 0;
            }
            else
            {
                axMediaPlayer1.Left = i;
            }
            // The track bar and graph panel take the player's width and left, so their frame
            // positions line up under the video.
            trackBar.Width = axMediaPlayer1.Width;
            trackBar.Left = axMediaPlayer1.Left;
            trackBar.Top = axMediaPlayer1.Bottom + nInterval;
            txtStartTime.Left = trackBar.Left;
            txtStartTime.Top = trackBar.Bottom + nInterval;
            // Centres the current frame time under the track bar: bar left + bar width / 2 - label
            // width / 2.
            txtFrameTime.Left = trackBar.Left + (trackBar.Width / 2 - txtFrameTime.Width / 2);
            txtFrameTime.Top = txtStartTime.Top;
            txtEndTime.Left = axMediaPlayer1.Left + axMediaPlayer1.Width - txtEndTime.Width;
            txtEndTime.Top = txtFrameTime.Top;
            
            //full size layout
            pnlUniGraph.Width = axMediaPlayer1.Width;
            pnlUniGraph.Left = trackBar.Left;
            pnlUniGraph.Top = txtStartTime.Bottom + nInterval * 2;
            lblTotalTime.Left = axMediaPlayer1.Left;
            lblTotalTime.Top = pnlUniGraph.Bottom + nInterval;
            txtTotalTime.Left = lblTotalTime.Left + lblTotalTime.Width + nInterval;
            txtTotalTime.Top = lblTotalTime.Top;
            txtSpeed.Left = axMediaPlayer1.Left + axMediaPlayer1.Width - txtSpeed.Width;
            txtSpeed.Top = lblTotalTime.Top;
            // In stacked mode at full size, the export group sits beside the control group
            // starting at the player's left. At small size, the control group is centred and the
            // export group goes below it.
            if (0 == m_nLayoutMode)
            {
                if (m_bFullSize)
                    grpControl.Left = axMediaPlayer1.Left;
                else
                    grpControl.Left = (this.Width - grpControl.Width) / 2;

                grpControl.Top = txtSpeed.Bottom + nInterval;
                if (m_bFullSize)
                {
                    grpVideoExport.Left = grpControl.Right + nInterval;
                    grpVideoExport.Top = grpControl.Top;
                }
                else
                {
                    grpVideoExport.Left = grpControl.Left;
                    grpVideoExport.Top = grpControl.Bottom + nInterval;
                }
            }
            else
            {
                // In side mode, the control group moves to the left edge and the player moves to
                // its right. Every control already placed under the player then shifts by the same
                // margin. For example, if the player was at 80 and grpControl ends at 100, the new
                // left is 105, the margin is 25, and the track bar moves from 80 to 105.
                grpControl.Left = 0;
                grpControl.Top = axMediaPlayer1.Top;

                axMediaPlayer1.Left = grpControl.Right + nInterval;
                grpVideoExport.Left = axMediaPlayer1.Right + nInterval;
                grpVideoExport.Top = 0;

                int margin = axMediaPlayer1.Left - trackBar.Left;
                trackBar.Left = trackBar.Left + margin;
                txtStartTime.Left = txtStartTime.Left + margin;
                txtFrameTime.Left = txtFrameTime.Left + margin;
                txtEndTime.Left = txtEndTime.Left + margin;
                
                pnlUniGraph.Left = pnlUniGraph.Left + margin;

                txtTotalTime.Left = txtTotalTime.Left + margin;
                lblTotalTime.Left = lblTotalTime.Left + margin;
            
            }
            

        }

        /// <summary>
        /// After the compressor dialog opens in btnExport_Click, a call here with a quality other
        /// than -1 is what lets the export continue.
        /// </summary>
        public void SetCompressor(string szFccHandler, int nQuality)
        {
            m_szFccHandler = szFccHandler;
            m_nQuality = nQuality;
        }

        //關閉多媒體檔案
        public void CloseFile()
        {
            // A running conversion is stopped first. StopAVI leaves the state at PAUSE, so the
            // next check then also runs the play handler before the player is stopped and closed.
            // If any step throws, the remaining steps are skipped and only a trace line is
            // written.
            try
            {
                if (m_nPlayStatus == (int)PLAYSTATUS.CONVERT_AVI)
                {
                    //強制中止轉檔
                    StopAVI();
                    btnExport.Tag = 0;
                    btnExport.Image = MediaControl.Properties.Resources.btnExport_active;
                }
                if (m_nPlayStatus == (int)PLAYSTATUS.PAUSE)  //在暫停狀態下時，需按一下播放鈕啟動播放
                {
                    //-- 釋放檔案資源
                    btnPlay_Click(btnPlay, null);
                }
                    m_szImageFile = "";
                    txtTotalTime.Text = "00:00:00";
                    txtStartTime.Text = "00:00:00";
                    txtEndTime.Text = "00:00:00";
                    txtFrameTime.Text = "00:00:00";
                    trackBar.Min = 0;
                    trackBar.Max = 100;
                    trackBar.value = 0;

                    // Both ActiveX controls opened the same path in OpenFile, so both are closed
                    // here.
                    axMediaPlayer1.Stop();
                    axMediaPlayer1.FileClose();
                    axUniGraph.FileClose(); 

                    // With the flag false, the track bar range is not rebuilt until OpenFile sets
                    // it to true again.
                    m_bFirstImage = false;
                    grpControl.Enabled = false;
                    grpVideoExport.Enabled = false;
                    trackBar.Enabled = false;
                    SetControlGroup(false);
                    ClearCueIn();
                    ClearCueOut();
                    prgProgress.value = 0;
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.Source + e.Message);
            }
        }

        /// <summary>
        /// 開啟多媒體檔案
        /// </summary>
        /// <param name="szCameraName">Camera名稱</param>
        /// <param name="szFileName">檔案路徑</param>
        public void OpenFile(string szCameraName, string szFileName)
        {
            // Stores the camera name reported with later snapshots, then delegates to the
            // one-argument overload.
            m_szCameraName = szCameraName;
            OpenFile(szFileName);
        }

        /// <summary>
        /// 開啟多媒體檔案
        /// </summary>
        /// <param name="szFileName">路徑名稱</param>
        public void OpenFile(string szFileName)
        {
            // A Tag of 1 means an export is running. It is stopped, and controls are re-enabled
            // before the new file opens.
            try
            {
                if (Convert.ToInt16(btnExport.Tag) == 1)
                {
                    //強制中止轉檔
                    StopAVI();
                    btnExport.Tag = 0;
                    btnExport.Image = MediaControl.Properties.Resources.btnExport_active;
                    SetControlEnabled(true);
                }
                m_szImageFile = szFileName;
                // The path must be set on both controls before either FileOpen call.
                axMediaPlayer1.ImageFilePath = m_szImageFile;
                axUniGraph.ImageFilePath = m_szImageFile;
                axMediaPlayer1.FileOpen();
                axUniGraph.FileOpen();
                // Playback starts at normal speed before m_bFirstImage is set, so the next
                // OnNewImage event rebuilds the track bar range for this file.
                Play(1);
                m_bFirstImage = true;
                grpControl.Enabled = true;
                txtSpeed.Text = MediaMessage.IDS_PLAY;
                trackBar.Enabled = true;
                SetControlGroup(true);
                //-- 清除剪輯點
                ClearCueIn();
                ClearCueOut();
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.Source + e.Message);
            }
        }

        /// <summary>
        /// Acts like a click on the play button: it plays from INITIAL or PAUSE and pauses from the
        /// playing states.
        /// </summary>
        public void Play()
        {
            this.btnPlay_Click(null,null);
        }

        /// <summary>
        /// Positive speeds call FilePlay: 1 gives PLAY_NORMAL and any other value PLAY_FAST. Zero
        /// or negative speeds call FilePlayBack with the value unchanged. The -1 to -8 values from
        /// btnRewind_Click are not equal to 1, so they set PLAY_FAST.
        /// </summary>
        public void Play(short nSpeed)
        {
            // Stored so a track bar seek or graph double-click can resume at this speed.
            nLastSpeed = nSpeed;

            if (nSpeed > 0)
            {
                //播放                
                axMediaPlayer1.FilePlay(nSpeed);
                if (nSpeed == 1)
                {
                    m_nPlayStatus = (int)PLAYSTATUS.PLAY_NORMAL;
                }
                else
                {
                    m_nPlayStatus = (int)PLAYSTATUS.PLAY_FAST;
                }
            }
            else
            {
                //倒播
                axMediaPlayer1.FilePlayBack(nSpeed);
                if (nSpeed == 1)
                {
                    m_nPlayStatus = (int)PLAYSTATUS.PLAY_BACK;
                }
                else
                {
                    m_nPlayStatus = (int)PLAYSTATUS.PLAY_FAST;
                }
            }
            // While playing, the button shows the pause image and tooltip, and the export group is
            // disabled until the next pause or stop.
            btnPlay.Image = MediaControl.Properties.Resources.btnPause_active;
            toolTip1.SetToolTip(btnPlay, MediaMessage.IDS_PAUSE);
            SetControlGroup(false);
            grpVideoExport.Enabled = false;
        }

        /// <summary>
        /// Toggles the size once, so it reaches full size only when called from the small size. It
        /// then hides the toggle and detaches the double-click handler, leaving no way to switch
        /// back from this control.
        /// </summary>
        public void ToLarge()
        {
            chkToLarge_Click(this, null);
            chkToLarge.Visible = false;
            axMediaPlayer1.OnDBClick -= new EventHandler(axMediaPlayer1_OnDBClick);
        }

        /// <summary>
        /// Sets the checkbox to match m_bFullSize. It takes the tooltip from the "chkToLarge.Tag"
        /// resource when at full size and from "chkToLarge.ToolTip" otherwise, and swaps the image
        /// to match.
        /// </summary>
        private void chageChkLarge()
        {
            //-- Chagne photo and tooltip for button Check Larger
            chkToLarge.Checked = m_bFullSize;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Player));
            switch (chkToLarge.Checked)
            {
                case true:
                    toolTip1.SetToolTip(chkToLarge, resources.GetString("chkToLarge.Tag"));
                    chkToLarge.Image = MediaControl.Properties.Resources.toSmall_active;
                    break;
                case false:
                    toolTip1.SetToolTip(chkToLarge, resources.GetString("chkToLarge.ToolTip"));
                    chkToLarge.Image = MediaControl.Properties.Resources.toLarge_active;
                    break;
            }
        }

        private void SetControlGroup(bool bFlag)
        {
        }

        /// <summary>
        /// Parses a time string and counts only hours, minutes and seconds, so "01:02:03" gives
        /// 3600 + 120 + 3 = 3723. Any parse failure returns 1.
        /// </summary>
        private int GetTotalSecond(string szTotalTime)
        {
            try
            {
                DateTime dt = DateTime.Parse(szTotalTime);
                TimeSpan span = new TimeSpan(dt.Hour, dt.Minute, dt.Second);
                return (int)span.TotalSeconds;
            }
            catch (Exception)
            {
                return 1;
            }

        }

        /// <summary>
        /// Called with false when an export starts, and with true by StopAVI and by OpenFile after
        /// an interrupted export.
        /// </summary>
        private void SetControlEnabled(bool bFlag)
        {
            btnViewResult.Enabled = bFlag;
            pnlUniGraph.Enabled = bFlag;
            grpControl.Enabled = bFlag;
            trackBar.Enabled = bFlag;
            btnCueIn.Enabled = bFlag;
            btnCueOut.Enabled = bFlag;
        }

        /// <summary>
        /// The track bar stays disabled until OpenFile. AdjustSize gives the first layout.
        /// </summary>
        private void Player_Load(object sender, EventArgs e)
        {
            m_nFrameIndex = 0;
            m_szImageFile = "";
            axMediaPlayer1.ShowDateTime = true;
            trackBar.Enabled = false;
            AdjustSize();
        }

        /// <summary>
        /// Plays or pauses depending on the current state. INITIAL or PAUSE starts normal playback
        /// and resets the forward speed cycle. Any playing state freezes on the last reported
        /// frame, enables export, and clears nLastSpeed. PLAY_END and CONVERT_AVI match no case, so
        /// the click does nothing.
        /// </summary>
        private void btnPlay_Click(object sender, EventArgs e)
        {
            // Loaded to get the designer's default play tooltip for the pause case.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Player));
            switch (m_nPlayStatus)
            {
                case (int)PLAYSTATUS.INITIAL:
                case (int)PLAYSTATUS.PAUSE:
                    txtSpeed.Text = MediaMessage.IDS_PLAY;
                    btnPlay.Image = MediaControl.Properties.Resources.btnPause_active;
                    toolTip1.SetToolTip(btnPlay, MediaMessage.IDS_PAUSE);
                    Play(1);
                    m_nPlayStatus = (int)PLAYSTATUS.PLAY_NORMAL;
                    m_ForwardSpeedIndex = 0;    //恢復正常播放速度為1倍速
                    break;
                case (int)PLAYSTATUS.PLAY_NORMAL:
                case (int)PLAYSTATUS.PLAY_BACK:
                case (int)PLAYSTATUS.PLAY_FAST:
                case (int)PLAYSTATUS.PLAY_SLOW:
                    txtSpeed.Text = MediaMessage.IDS_PAUSE;
                    // Shows the frame at m_nFrameIndex, the last one reported by OnNewImage.
                    axMediaPlayer1.FileSnapshotImage(Convert.ToInt32(m_nFrameIndex));
                    m_nPlayStatus = (int)PLAYSTATUS.PAUSE;
                    m_RewindSpeedIndex = 0; //恢復倒放速度為1倍速                
                    grpVideoExport.Enabled = true;
                    // Cleared so a track bar seek while paused does not restart playback.
                    nLastSpeed = 0;
                    btnPlay.Image = MediaControl.Properties.Resources.btnPlay_active;
                    toolTip1.SetToolTip(btnPlay, resources.GetString("btnPlay.ToolTip"));
                    break;
            }
        }

        /// <summary>
        /// Hover images for the play button. PLAY_BACK, PLAY_END and CONVERT_AVI leave the image
        /// unchanged.
        /// </summary>
        private void btnPlay_MouseEnter(object sender, EventArgs e)
        {
            switch (m_nPlayStatus)
            {
                case (int)PLAYSTATUS.INITIAL:
                case (int)PLAYSTATUS.PAUSE:
                    btnPlay.Image = MediaControl.Properties.Resources.btnPlay_over;
                    break;
                case (int)PLAYSTATUS.PLAY_NORMAL:
                case (int)PLAYSTATUS.PLAY_FAST:
                case (int)PLAYSTATUS.PLAY_SLOW:
                    btnPlay.Image = MediaControl.Properties.Resources.btnPause_over;
                    break;
            }
        }

        private void btnPlay_MouseLeave(object sender, EventArgs e)
        {
            switch (m_nPlayStatus)
            {
                case (int)PLAYSTATUS.INITIAL:
                case (int)PLAYSTATUS.PAUSE:
                    btnPlay.Image = MediaControl.Properties.Resources.btnPlay_active;
                    break;
                case (int)PLAYSTATUS.PLAY_NORMAL:
                case (int)PLAYSTATUS.PLAY_FAST:
                case (int)PLAYSTATUS.PLAY_SLOW:
                    btnPlay.Image = MediaControl.Properties.Resources.btnPause_active;
                    break;
            }
        }

        /// <summary>
        /// Pressed image: only PLAY_NORMAL shows the pressed pause image; the other listed states
        /// show the pressed play image.
        /// </summary>
        private void btnPlay_MouseDown(object sender, MouseEventArgs e)
        {
            switch (m_nPlayStatus)
            {
                case (int)PLAYSTATUS.INITIAL:
                case (int)PLAYSTATUS.PLAY_FAST:
                case (int)PLAYSTATUS.PLAY_SLOW:
                case (int)PLAYSTATUS.PAUSE:
                    btnPlay.Image = MediaControl.Properties.Resources.btnPlay_down;
                    break;
                case (int)PLAYSTATUS.PLAY_NORMAL:
                    btnPlay.Image = MediaControl.Properties.Resources.btnPause_down;
                    break;
            }        
        }

        /// <summary>
        /// Stops an export first. It runs the play handler if paused, the same order CloseFile
        /// uses. It then shows frame 0 and returns to INITIAL without closing the file, so the next
        /// play starts from the beginning. m_bFirstImage is set so the next image rebuilds the
        /// track bar range.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Player));
            try
            {
                if (m_nPlayStatus == (int)PLAYSTATUS.CONVERT_AVI)
                {
                    //強制中止轉檔
                    StopAVI();
                    btnExport.Tag = 0;
                    btnExport.Image = MediaControl.Properties.Resources.btnExport_active;
                }
                if (m_nPlayStatus == (int)PLAYSTATUS.PAUSE)
                {
                    btnPlay_Click(btnPlay, null);
                }
                txtSpeed.Text = MediaMessage.IDS_STOP;
                m_szImageFile = "";
                trackBar.Min = 0;
                trackBar.Max = 100;
                trackBar.value = 0;
                axMediaPlayer1.FileSnapshotImage(0);
                grpVideoExport.Enabled = true;
                m_bFirstImage = true;
                ClearCueIn();
                ClearCueOut();
                prgProgress.value = 0;
                m_nPlayStatus = (int)PLAYSTATUS.INITIAL;
                nLastSpeed = 0;
                btnPlay.Image = MediaControl.Properties.Resources.btnPlay_active;
                toolTip1.SetToolTip(btnPlay, resources.GetString("btnPlay.ToolTip"));
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Source + ex.Message);
            }
        }

        /// <summary>
        /// The snapshot result arrives later through the player's OnSnapshot event.
        /// </summary>
        private void btnSnapshot_Click(object sender, EventArgs e)
        {
            axMediaPlayer1.SnapShoot();
        }

        /// <summary>
        /// Frames that arrive during conversion are ignored. The first frame after opening or
        /// stopping sets the track bar range to 0..TotalImageFrameNum and the total time. If that
        /// first frame is index 0, nothing else is updated.
        /// </summary>
        private void axMediaPlayer1_OnNewImage(object sender, EventArgs e)
        {
            if (m_nPlayStatus == (int)PLAYSTATUS.CONVERT_AVI)
            {
                return;
            }

            if (m_bFirstImage)
            {
                m_bFirstImage = false;
                trackBar.Max = axMediaPlayer1.TotalImageFrameNum;
                trackBar.Min = 0;
                trackBar.value = 0;
                txtTotalTime.Text = axMediaPlayer1.TotalTime;
                if (axMediaPlayer1.FrameIndex == 0)
                {
                    return;
                }
            }


            m_nFrameIndex = axMediaPlayer1.FrameIndex;
            trackBar.value = Convert.ToInt32(m_nFrameIndex);
            toolTip1.SetToolTip(trackBar, axMediaPlayer1.FrameTime);
            txtFrameTime.Text = axMediaPlayer1.FrameTime;

            if (m_nPlayStatus != (int)PLAYSTATUS.PAUSE)
            {
                // Detects the last frame. With 300 frames, index 299 gives 299 + 1 >= 300.
                if (axMediaPlayer1.FrameIndex + 1 >= axMediaPlayer1.TotalImageFrameNum)
                {
                    trackBar.value = 0;
                    // The play handler pauses from a playing state. The state is then overwritten
                    // to INITIAL and frame 0 is shown, so the next play click starts from the
                    // beginning.
                    btnPlay_Click(null, null);
                    axMediaPlayer1.FileSnapshotImage(0);
                     m_nPlayStatus = (int)PLAYSTATUS.INITIAL;

                }
            }

        }

        /// <summary>
        /// Passes the snapshot to subscribers along with the camera name stored by OpenFile.
        /// </summary>
        private void axMediaPlayer1_OnSnapshot(object sender, AxMEDIAPLAYERLib._DMediaPlayerEvents_OnSnapshotEvent e)
        {
            // 回傳快照資訊
            if (snapshotHandler != null)
                snapshotHandler(m_szCameraName, e.strSnapshotFile, e.strSnapshotTime);
        }

        /// <summary>
        /// Limits the track bar to the range the graph parsed. For example, FromIndex 10 and
        /// ToIndex 50 give Min 9, Max 50, and a value of 9.
        /// </summary>
        private void axUniGraph_OnParseData(object sender, EventArgs e)
        {
            trackBar.Min = axUniGraph.FromIndex - 1;
            trackBar.Max = axUniGraph.ToIndex;
            trackBar.value = trackBar.Min;
            txtStartTime.Text = axUniGraph.FromTime;
            txtEndTime.Text = axUniGraph.ToTime;
        }

        /// <summary>
        /// Shows the frame the graph points at and updates the frame time. If the last recorded
        /// speed is not 0, playback resumes at that speed.
        /// </summary>
        private void axUniGraph_DblClick(object sender, EventArgs e)
        {
            axMediaPlayer1.FileSnapshotImage(axUniGraph.FrameIndex);
            toolTip1.SetToolTip(trackBar, axMediaPlayer1.FrameTime);
            txtFrameTime.Text = axMediaPlayer1.FrameTime;

            //-- recover play speed
            if (nLastSpeed != 0)
            {
                txtSpeed.Text = MediaMessage.IDS_PLAY;
                Play(nLastSpeed);
            }
           
        }
         
        /// <summary>
        /// Each click picks the next magnitude: 1, 2, 4, 8, then back to 1. The label shows the
        /// positive value while Play receives the negated one. The int product is turned into a
        /// short through its string form.
        /// </summary>
        private void btnRewind_Click(object sender, EventArgs e)
        {

            if (m_RewindSpeedIndex == aryRewindSpeed.Length)
            {
                m_RewindSpeedIndex = 0;
            }
            txtSpeed.Text = MediaMessage.IDS_REWIND + " X " + aryRewindSpeed[m_RewindSpeedIndex].ToString();
            Play((short.Parse((aryRewindSpeed[m_RewindSpeedIndex] * -1).ToString())));
            m_RewindSpeedIndex++;
        }

        /// <summary>
        /// Each click picks the next forward speed: 2, 4, 8, then back to 2.
        /// </summary>
        private void btnForward_Click(object sender, EventArgs e)
        {
            if (m_ForwardSpeedIndex == aryForwardSpeed.Length)
            {
                m_ForwardSpeedIndex = 0;
            }
            txtSpeed.Text = MediaMessage.IDS_FORWARD + " X " + aryForwardSpeed[m_ForwardSpeedIndex].ToString();
            Play(aryForwardSpeed[m_ForwardSpeedIndex]);
            m_ForwardSpeedIndex++;
        }

        private void trackBar_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A Tag of 0 means no cue-in is set. If cue-out is also unset, cueOut moves to the current
        /// value so the next check passes. Otherwise, a position past the cue-out is rejected; for
        /// example, cue-out 200 and position 250 returns without setting anything. A second click
        /// clears the cue.
        /// </summary>
        private void btnCueIn_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt16(btnCueIn.Tag) == 0)
            {
                if (Convert.ToInt16(btnCueOut.Tag) == 0)
                    trackBar.cueOut = trackBar.value;
                if (trackBar.value > trackBar.cueOut) return;
                m_szCueInTime = axMediaPlayer1.FrameTime;
                btnCueIn.Tag = 1;
                btnCueIn.Image = MediaControl.Properties.Resources.btnCueIn_down;
                txtCueIn.Text = m_szCueInTime;
                trackBar.cueIn = trackBar.value;
                trackBar.cueInVisible = true;
            }
            else
            {
                ClearCueIn();
            }
        }

        /// <summary>
        /// Restores the unset state that btnExport_Click checks through the empty time string.
        /// </summary>
        private void ClearCueIn()
        {
            m_szCueInTime = "";
            btnCueIn.Tag = 0;
            btnCueIn.Image = MediaControl.Properties.Resources.btnCueIn_active;
            txtCueIn.Text = "00:00:00";
            trackBar.cueInVisible = false;
            trackBar.cueIn = 0;
        }

        /// <summary>
        /// Rejects a cue-out before the cue-in; for example, cue-in 120 and position 100 returns.
        /// When no cue-in is set, cueIn is 0, so any position is accepted.
        /// </summary>
        private void btnCueOut_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt16(btnCueOut.Tag) == 0)
            {
               if (trackBar.value < trackBar.cueIn) return;
                m_szCueOutTime = axMediaPlayer1.FrameTime;
                btnCueOut.Tag = 1;
                btnCueOut.Image = MediaControl.Properties.Resources.btnCueOut_down;
                txtCueOut.Text = m_szCueOutTime;
                trackBar.cueOut = trackBar.value;
                trackBar.cueOutVisible = true;
            }
            else
            {
                ClearCueOut();
            }
        }

        /// <summary>
        /// Resets cueOut to 0, not to the designer's starting value of 100.
        /// </summary>
        private void ClearCueOut()
        {
            m_szCueOutTime = "";
            btnCueOut.Tag = 0;
            btnCueOut.Image = MediaControl.Properties.Resources.btnCueOut_active;
            txtCueOut.Text = "00:00:00";
            trackBar.cueOutVisible = false;
            trackBar.cueOut = 0;
        }

        /// <summary>
        /// Tag 0 starts an export and Tag 1 stops the one in progress. Starting requires both cue
        /// times, a compressor choice and an output file. It then converts the cued range, switches
        /// to CONVERT_AVI and disables the other controls until StopAVI runs.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt16(btnExport.Tag) == 0)
            {
                if (m_szCueInTime == "")
                {
                    MessageBox.Show(MediaMessage.IDS_CUEIN, m_strTitle);
                    return;
                }
                if (m_szCueOutTime == "")
                {
                    MessageBox.Show(MediaMessage.IDS_CUEOUT, m_strTitle);
                    return;
                }

                //-- 設定壓縮方式
                m_nQuality = -1;                
                // The dialog receives this control. Quality stays at the -1 set above unless the
                // dialog changes it.
                frmCompressor frm = new frmCompressor(this);
                frm.ShowDialog();
                if (m_nQuality == -1) return;


                saveFileDialog1.Filter = "AVI File (*.avi)|*.avi";
                saveFileDialog1.FilterIndex = 1;
                if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;
                // An empty file name after OK is reported and the export is cancelled.
                m_szAVIFile = saveFileDialog1.FileName;
                if (m_szAVIFile == "")
                {
                    MessageBox.Show(MediaMessage.IDS_AVIFILE, m_strTitle);
                    return;
                }
                prgProgress.value = 0;
                // Quality is narrowed to short for the player call.
                axMediaPlayer1.ConvertAVI(m_szCueInTime, m_szCueOutTime, m_szFccHandler, (short)m_nQuality, m_szAVIFile);
                m_nPlayStatus = (int)PLAYSTATUS.CONVERT_AVI;
                SetControlEnabled(false);

                btnExport.Tag = 1;
                btnExport.Image = MediaControl.Properties.Resources.btnExport_down;
            }
            else
            {
                //強制中止
                StopAVI();

                btnExport.Tag = 0;
                btnExport.Image = MediaControl.Properties.Resources.btnExport_active;
            }
        }

        /// <summary>
        /// Order matters here: stop the file, stop recording, close the AVI, and only then set
        /// PAUSE. Setting PAUSE makes later progress events reset the bar instead of reading as a
        /// running export. The cues are cleared, so another export needs new cue points. DoEvents
        /// lets pending window messages run before returning.
        /// </summary>
        private void StopAVI()
        {
            axMediaPlayer1.FileStop();
            axMediaPlayer1.EnableAviRecord(0);
            axMediaPlayer1.CloseAviFile();            
            m_nPlayStatus = (int)PLAYSTATUS.PAUSE;
            axMediaPlayer1.FileSnapshotImage(Convert.ToInt32(m_nFrameIndex));
            SetControlEnabled(true);
            ClearCueIn();
            ClearCueOut();
            prgProgress.value = 0;
            Application.DoEvents();
        }

        /// <summary>
        /// Progress events that arrive after StopAVI (state PAUSE) only zero the bar. At 100
        /// percent or more, the export is finished and the button is reset. Any lower value moves
        /// the progress bar, and DoEvents keeps the UI repainting.
        /// </summary>
        private void axMediaPlayer1_OnConvertAVI(object sender, AxMEDIAPLAYERLib._DMediaPlayerEvents_OnConvertAVIEvent e)
        {
            if (m_nPlayStatus == (int)PLAYSTATUS.PAUSE)
            {
                prgProgress.value = 0;
                return;
            }
            if (e.nPercentage >= 100)
            {
                StopAVI();
                MessageBox.Show(MediaMessage.IDS_CONVERTOK, m_strTitle);

                btnExport.Tag = 0;
                btnExport.Image = MediaControl.Properties.Resources.btnExport_active;
            }
            else
            {
                prgProgress.value = Convert.ToInt32(e.nPercentage);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// A status of 1 shows the still-image picture; any other status hides it.
        /// </summary>
        private void axMediaPlayer1_OnMotionImage(object sender, AxMEDIAPLAYERLib._DMediaPlayerEvents_OnMotionImageEvent e)
        {
            if (e.nStatus == 1)
            {
                picStillImage.Visible = true;
            }
            else
            {
                picStillImage.Visible = false;
            }
        }

        /// <summary>
        /// Only this one message code shows an error box; all other codes are ignored.
        /// </summary>
        private void axMediaPlayer1_OnMessage(object sender, AxMEDIAPLAYERLib._DMediaPlayerEvents_OnMessageEvent e)
        {
            if (e.szMsgCode == "E1234")
            {
                MessageBox.Show(MediaMessage.IDS_ERROR, m_strTitle);
            }
        }

        /// <summary>
        /// Starts an external process with the exported path as its argument. The path is wrapped
        /// in quotes so spaces stay in one argument. A start failure is shown in a message box.
        /// </summary>
        private void btnViewResult_Click(object sender, EventArgs e)
        {
            try
            {
                Process myProcess = new Process();
                myProcess.EnableRaisingEvents = false;
                myProcess.StartInfo.FileName = "wmplayer";
                myProcess.StartInfo.Arguments = "\"" + m_szAVIFile + "\"";
                myProcess.Start();
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Source + e1.Message, m_strTitle);
            }
        }

        /// <summary>
        /// Shows frame 0 with the track bar at 0, then plays at normal speed. The speed cycle
        /// indexes are not reset.
        /// </summary>
        private void btnHead_Click(object sender, EventArgs e)
        {
            trackBar.value = 0;
            axMediaPlayer1.FileSnapshotImage(0);
            Play(1);
            txtSpeed.Text = MediaMessage.IDS_PLAY;
        }

        /// <summary>
        /// Toggles size. From full size, it shrinks the player to 320x240 times rw/rh, undocks, and
        /// reports 1. From small size, it grows the player to 640x480 times rw/rh, re-lays out,
        /// fills the parent, and reports 2. In both cases the checkbox is then synced.
        /// </summary>
        private void axMediaPlayer1_OnDBClick(object sender, EventArgs e)
        {
            if (m_bFullSize)
            {
                m_bFullSize = false;
                axMediaPlayer1.Height = (int)(240 * rh);
                axMediaPlayer1.Width = (int)(320 * rw);
                this.Dock = DockStyle.None;                
                if (playerSizeChangeHandler != null)
                    playerSizeChangeHandler(1);
            }
            else
            {
                m_bFullSize = true;
                axMediaPlayer1.Height = (int)(480 * rh);
                axMediaPlayer1.Width = (int)(640 * rw);                
                AdjustSize();
                this.Dock = DockStyle.Fill;                
                if (playerSizeChangeHandler != null)
                    playerSizeChangeHandler(2);
            }
            chageChkLarge();
        }

        /// <summary>
        /// Every resize repositions the controls around the player's current size.
        /// </summary>
        private void Player_Resize(object sender, EventArgs e)
        {
            AdjustSize();
        }

    

        /// <summary>
        /// Pausing here means the valChange that follows a drag shows the chosen frame.
        /// </summary>
        private void trackBar_Click(object sender, EventArgs e)
        {
            //說明使用者由拖拉而改變影像檔時，則
            //播放狀態調整為暫停狀態
            m_nPlayStatus = (int)PLAYSTATUS.PAUSE;
        }

        /// <summary>
        /// Uses the same toggle as a double-click on the player.
        /// </summary>
        private void chkToLarge_Click(object sender, EventArgs e)
        {
            axMediaPlayer1_OnDBClick(null, null);
        }

        /// <summary>
        /// Seeks only while paused. After a click during playback, nLastSpeed still holds the old
        /// speed, so the chosen frame is shown and playback resumes at that speed. After a pause
        /// from the play button, nLastSpeed is 0, so it stays paused.
        /// </summary>
        private void trackBar_valChange(object sender, UniScrollBar.valChangeArgs e)
        {
            if (m_nPlayStatus == (int)PLAYSTATUS.PAUSE)
            {
                axMediaPlayer1.FileSnapshotImage(trackBar.value);
                toolTip1.SetToolTip(trackBar, axMediaPlayer1.FrameTime);
                txtFrameTime.Text = axMediaPlayer1.FrameTime;

                //-- recover play speed
                if (nLastSpeed != 0)
                {
                    txtSpeed.Text = MediaMessage.IDS_PLAY;
                    Play(nLastSpeed);
                }
            }
        }

        /// <summary>
        /// Hover image follows the checkbox state, which chageChkLarge keeps in step with
        /// m_bFullSize.
        /// </summary>
        private void chkToLarge_MouseEnter(object sender, EventArgs e)
        {
            if (chkToLarge.Checked)
                chkToLarge.Image = MediaControl.Properties.Resources.toSmall_over;
            else
                chkToLarge.Image = MediaControl.Properties.Resources.toLarge_over;
        }

        private void chkToLarge_MouseDown(object sender, MouseEventArgs e)
        {
            if (chkToLarge.Checked)
                chkToLarge.Image = MediaControl.Properties.Resources.toSmal_down;
            else
                chkToLarge.Image = MediaControl.Properties.Resources.toLarge_down;
        }

        private void chkToLarge_MouseLeave(object sender, EventArgs e)
        {
            if (chkToLarge.Checked)
                chkToLarge.Image = MediaControl.Properties.Resources.toSmall_active;
            else
                chkToLarge.Image = MediaControl.Properties.Resources.toLarge_active;
        }

        /// <summary>
        /// Keeps the end time right-aligned with the track bar's right edge as its text width
        /// changes.
        /// </summary>
        private void txtEndTime_Resize(object sender, EventArgs e)
        {
            txtEndTime.Left = trackBar.Left + trackBar.Width - txtEndTime.Width;
        }

        /// <summary>
        /// Attached to the label's SizeChanged event in the designer. It keeps the speed text
        /// right-aligned with the player's right edge.
        /// </summary>
        private void txtSpeed_TextChanged(object sender, EventArgs e)
        {
            txtSpeed.Left = axMediaPlayer1.Left + axMediaPlayer1.Width - txtSpeed.Width;
        }
    }
}
