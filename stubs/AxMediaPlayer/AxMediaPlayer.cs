// Stand-in for AxMEDIAPLAYERLib.AxMediaPlayer (AxMEDIAPLAYERLib), the AxHost wrapper of the
// recording player ActiveX control. There is no ActiveX hosting off Windows, so MediaControl
// compiles this plain Windows Forms control in instead of referencing AxMEDIAPLAYERLib:
// <Compile Include="../stubs/AxMediaPlayer/*.cs" Condition="'$(OS)' != 'Windows_NT'" />.
// It has the members MediaControl's Player calls.
//
// It decodes no video. It reads the clip file it is given (format: see DvfClip.cs, one line per
// frame holding the frame's time, and the .jpg beside it as the picture):
// - FileOpen reads ImageFilePath; TotalImageFrameNum, TotalTime and FrameTime answer from it.
//   A clip that cannot be read raises OnMessage("E1234", reason) and has no frames.
// - FilePlay(speed) / FilePlayBack(speed) step FrameIndex forward / back, 10 frames a second at
//   speed 1 (speed n: n times as fast), and raise OnNewImage for each frame shown; they stop at
//   either end. FileSnapshotImage(index) stops and shows that frame (its OnNewImage is raised
//   from the message loop, after the call has returned);
//   FileStop and Stop stop; FileClose forgets the clip.
// - It paints the picture with the frame time (ShowDateTime) over it.
// - SnapShoot writes the frame shown as a JPEG file in the temp folder and raises
//   OnSnapshot(file, "yyyy/MM/dd HH:mm:ss").
// - ConvertAVI(from, to, codec, quality, file) writes the frames whose times (FrameTime, "HH:mm:ss")
//   run from..to to the AVI file given (Motion-JPEG, see AviWriter.cs) a tenth at a time, raising
//   OnConvertAVI with the percentage done, up to 100. FileStop/EnableAviRecord(0)/CloseAviFile
//   end it early; the file then holds the frames written so far.
// - A double click raises OnDBClick and DblClick.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace AxMEDIAPLAYERLib
{
    [DefaultEvent("OnNewImage")]
    [DesignTimeVisible(true)]
    public class AxMediaPlayer : Control, ISupportInitialize
    {
        /// <summary>Milliseconds between frames at speed 1.</summary>
        private const int FrameInterval = 100;

        private DvfClip m_Clip;
        private int m_nFrameIndex;
        private int m_nStep = 1;
        private bool m_bShowCurrent;
        private readonly System.Windows.Forms.Timer m_PlayTimer = new System.Windows.Forms.Timer();
        private readonly System.Windows.Forms.Timer m_ConvertTimer = new System.Windows.Forms.Timer();
        private AviWriter m_Avi;
        private int m_nAviFrom, m_nAviTo, m_nAviNext;
        private AxHost.State m_OcxState;

        public AxMediaPlayer()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            this.BackColor = Color.Black;
            this.ForeColor = Color.White;
            m_PlayTimer.Tick += new EventHandler(PlayTimer_Tick);
            m_ConvertTimer.Interval = 50;
            m_ConvertTimer.Tick += new EventHandler(ConvertTimer_Tick);
        }

        #region Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual AxHost.State OcxState
        {
            get { return m_OcxState; }
            set { m_OcxState = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int FrameIndex
        {
            get { return m_nFrameIndex; }
            set { m_nFrameIndex = ClampIndex(value); Invalidate(); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int TotalImageFrameNum
        {
            get { return m_Clip == null ? 0 : m_Clip.Frames.Count; }
            set { }
        }

        private short m_nMediaType;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short MediaType
        {
            get { return m_nMediaType; }
            set { m_nMediaType = value; }
        }

        private string m_strImageFilePath = "";
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string ImageFilePath
        {
            get { return m_strImageFilePath; }
            set { m_strImageFilePath = value ?? ""; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string TotalTime
        {
            get { return m_Clip == null ? "00:00:00" : m_Clip.TotalTime(); }
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string FrameTime
        {
            get { return m_Clip == null ? "00:00:00" : m_Clip.FrameTime(m_nFrameIndex); }
            set { }
        }

        private bool m_bShowDateTime;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShowDateTime
        {
            get { return m_bShowDateTime; }
            set { m_bShowDateTime = value; Invalidate(); }
        }
        #endregion

        #region Events
        public event EventHandler OnNewImage;
        public event _DMediaPlayerEvents_OnMessageEventHandler OnMessage;
        public event _DMediaPlayerEvents_OnSnapshotEventHandler OnSnapshot;
        public event _DMediaPlayerEvents_OnConvertAVIEventHandler OnConvertAVI;
        public event _DMediaPlayerEvents_OnMotionImageEventHandler OnMotionImage;
        public event EventHandler DblClick;
        public event EventHandler OnDBClick;
        #endregion

        #region Methods
        public virtual bool Stop()
        {
            m_PlayTimer.Stop();
            return true;
        }

        public virtual void FileOpen()
        {
            m_PlayTimer.Stop();
            m_nFrameIndex = 0;
            m_bShowCurrent = true;
            try
            {
                m_Clip = DvfClip.Open(m_strImageFilePath);
            }
            catch (Exception e)
            {
                m_Clip = null;
                Invalidate();
                if (OnMessage != null)
                    OnMessage(this, new _DMediaPlayerEvents_OnMessageEvent("E1234", e.Message));
                return;
            }
            Invalidate();
        }

        public virtual void FilePlay(short nSpeed)
        {
            StartPlaying(nSpeed == 0 ? 1 : Math.Abs((int)nSpeed), 1);
        }

        public virtual void FilePlayBack(short nSpeed)
        {
            StartPlaying(nSpeed == 0 ? 1 : Math.Abs((int)nSpeed), -1);
        }

        public virtual void FileStop()
        {
            m_PlayTimer.Stop();
            m_ConvertTimer.Stop();
        }

        public virtual void FileClose()
        {
            m_PlayTimer.Stop();
            CloseAviFile();
            if (m_Clip != null && m_Clip.Picture != null)
                m_Clip.Picture.Dispose();
            m_Clip = null;
            m_nFrameIndex = 0;
            Invalidate();
        }

        public virtual void FileSnapshotImage(int dwFrameIndex)
        {
            m_PlayTimer.Stop();
            m_bShowCurrent = false;
            if (m_Clip == null)
                return;
            m_nFrameIndex = ClampIndex(dwFrameIndex);
            Invalidate();
            // The frame's OnNewImage follows once the caller has returned to the message loop, as
            // the control's own does: callers seek from inside their OnNewImage handler.
            SynchronizationContext context = SynchronizationContext.Current;
            if (context != null)
                context.Post(delegate { if (!IsDisposed) RaiseNewImage(); }, null);
        }

        public virtual bool SnapShoot()
        {
            if (m_Clip == null || m_Clip.Frames.Count == 0)
                return false;
            string strFile = Path.Combine(Path.GetTempPath(), "Snapshot_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".jpg");
            using (Bitmap bmp = RenderFrame(m_nFrameIndex))
                bmp.Save(strFile, ImageFormat.Jpeg);
            if (OnSnapshot != null)
                OnSnapshot(this, new _DMediaPlayerEvents_OnSnapshotEvent(strFile, m_Clip.Frames[m_nFrameIndex].ToString("yyyy/MM/dd HH:mm:ss")));
            return true;
        }

        public virtual void EnableAviRecord(int bRecord)
        {
            if (bRecord == 0)
                m_ConvertTimer.Stop();
        }

        public virtual void CloseAviFile()
        {
            m_ConvertTimer.Stop();
            if (m_Avi != null)
            {
                m_Avi.Close();
                m_Avi = null;
            }
        }

        public virtual short ConvertAVI(string szStartTime, string szEndTime, string szFccHandler, short nQuality, string szFileName)
        {
            CloseAviFile();
            if (m_Clip == null || m_Clip.Frames.Count == 0)
                return 0;
            m_nAviFrom = FindFrame(szStartTime, true);
            m_nAviTo = FindFrame(szEndTime, false);
            if (m_nAviFrom > m_nAviTo)
            {
                int n = m_nAviFrom; m_nAviFrom = m_nAviTo; m_nAviTo = n;
            }
            Size size = FrameSize();
            m_Avi = new AviWriter(DvfClip.LocalPath(szFileName), size.Width, size.Height, 1000 / FrameInterval);
            m_nAviNext = m_nAviFrom;
            m_ConvertTimer.Start();
            return 1;
        }
        #endregion

        #region ISupportInitialize
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
        #endregion

        #region Playing
        private void StartPlaying(int nSpeed, int nStep)
        {
            if (m_Clip == null)
                return;
            m_nStep = nStep;
            m_PlayTimer.Interval = Math.Max(10, FrameInterval / nSpeed);
            m_PlayTimer.Start();
        }

        private void PlayTimer_Tick(object sender, EventArgs e)
        {
            if (m_Clip == null || m_Clip.Frames.Count == 0)
            {
                m_PlayTimer.Stop();
                return;
            }
            // The first tick after FileOpen shows frame 0; each later one moves a frame on.
            if (m_bShowCurrent)
            {
                m_bShowCurrent = false;
            }
            else
            {
                int nNext = m_nFrameIndex + m_nStep;
                if (nNext < 0 || nNext >= m_Clip.Frames.Count)
                {
                    m_PlayTimer.Stop();
                    return;
                }
                m_nFrameIndex = nNext;
            }
            Invalidate();
            RaiseNewImage();
        }

        private void RaiseNewImage()
        {
            if (OnNewImage != null)
                OnNewImage(this, EventArgs.Empty);
        }

        private int ClampIndex(int nIndex)
        {
            int nCount = m_Clip == null ? 0 : m_Clip.Frames.Count;
            if (nIndex >= nCount)
                nIndex = nCount - 1;
            return nIndex < 0 ? 0 : nIndex;
        }

        /// <summary>
        /// The first (or last) frame whose FrameTime is the given "HH:mm:ss"; the clip's first (or
        /// last) frame when none is.
        /// </summary>
        private int FindFrame(string strTime, bool bFirst)
        {
            int nCount = m_Clip.Frames.Count;
            for (int i = 0; i < nCount; i++)
            {
                int n = bFirst ? i : nCount - 1 - i;
                if (m_Clip.FrameTime(n) == strTime)
                    return n;
            }
            return bFirst ? 0 : nCount - 1;
        }

        private void ConvertTimer_Tick(object sender, EventArgs e)
        {
            if (m_Avi == null)
            {
                m_ConvertTimer.Stop();
                return;
            }
            int nTotal = m_nAviTo - m_nAviFrom + 1;
            int nChunk = Math.Max(1, (nTotal + 9) / 10);
            for (int i = 0; i < nChunk && m_nAviNext <= m_nAviTo; i++, m_nAviNext++)
            {
                using (Bitmap bmp = RenderFrame(m_nAviNext))
                using (MemoryStream ms = new MemoryStream())
                {
                    bmp.Save(ms, ImageFormat.Jpeg);
                    m_Avi.AddFrame(ms.ToArray());
                }
            }
            short nPercentage = (short)((m_nAviNext - m_nAviFrom) * 100 / nTotal);
            if (m_nAviNext > m_nAviTo)
            {
                // Complete: the file is closed before the last report, as the caller may stop
                // everything on 100.
                CloseAviFile();
                nPercentage = 100;
            }
            if (OnConvertAVI != null)
                OnConvertAVI(this, new _DMediaPlayerEvents_OnConvertAVIEvent(nPercentage));
        }
        #endregion

        #region Drawing
        private Size FrameSize()
        {
            if (m_Clip != null && m_Clip.Picture != null)
                return m_Clip.Picture.Size;
            return new Size(320, 240);
        }

        private Bitmap RenderFrame(int nIndex)
        {
            Size size = FrameSize();
            Bitmap bmp = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(bmp))
                DrawFrame(g, new Rectangle(Point.Empty, size), nIndex);
            return bmp;
        }

        private void DrawFrame(Graphics g, Rectangle bounds, int nIndex)
        {
            g.FillRectangle(Brushes.Black, bounds);
            if (m_Clip == null)
                return;
            if (m_Clip.Picture != null)
                g.DrawImage(m_Clip.Picture, bounds);
            using (Font font = new Font(FontFamily.GenericSansSerif, 9f))
            {
                string strText = m_bShowDateTime && nIndex < m_Clip.Frames.Count
                    ? m_Clip.Frames[nIndex].ToString("yyyy/MM/dd HH:mm:ss")
                    : "";
                if (m_Clip.Picture == null)
                    strText = (strText + "  " + (nIndex + 1) + "/" + m_Clip.Frames.Count).Trim();
                if (strText != "")
                {
                    SizeF textSize = g.MeasureString(strText, font);
                    g.FillRectangle(Brushes.Black, bounds.Left + 2, bounds.Bottom - textSize.Height - 4, textSize.Width + 4, textSize.Height + 2);
                    g.DrawString(strText, font, Brushes.White, bounds.Left + 4, bounds.Bottom - textSize.Height - 3);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawFrame(e.Graphics, this.ClientRectangle, m_nFrameIndex);
            base.OnPaint(e);
        }
        #endregion

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (DblClick != null)
                DblClick(this, e);
            if (OnDBClick != null)
                OnDBClick(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_PlayTimer.Dispose();
                m_ConvertTimer.Dispose();
                CloseAviFile();
            }
            base.Dispose(disposing);
        }
    }
}
