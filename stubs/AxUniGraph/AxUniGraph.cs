// Stand-in for AxUNIGRAPHLib.AxUniGraph (AxUNIGRAPHLib), the AxHost wrapper of the recording
// time graph ActiveX control. There is no ActiveX hosting off Windows, so MediaControl
// compiles this plain Windows Forms control in instead of referencing AxUNIGRAPHLib:
// <Compile Include="../stubs/AxUniGraph/*.cs" Condition="'$(OS)' != 'Windows_NT'" />.
// It has the members MediaControl's Player calls.
//
// It reads the clip the player is given (ImageFilePath, a .dvf of one line per frame holding the
// frame's time; the format is described in stubs/AxMediaPlayer/DvfClip.cs):
// - FileOpen sets FromIndex 1, ToIndex the frame count, FromTime/ToTime the first and last
//   frame's time ("HH:mm:ss"), and raises OnParseData. FileClose forgets the clip.
// - It paints the clip as a time line: one bar per stretch of time that holds frames.
// - A double click picks the frame nearest to that point of the time line as FrameIndex
//   (0 for the first frame) and raises DblClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace AxUNIGRAPHLib
{
    [DefaultEvent("OnParseData")]
    [DesignTimeVisible(true)]
    public class AxUniGraph : Control, ISupportInitialize
    {
        private readonly List<DateTime> m_Frames = new List<DateTime>();
        private AxHost.State m_OcxState;
        private int m_nLastX;

        public AxUniGraph()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            this.BackColor = Color.White;
        }

        #region Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual AxHost.State OcxState
        {
            get { return m_OcxState; }
            set { m_OcxState = value; }
        }

        private string m_strImageFilePath = "";
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string ImageFilePath
        {
            get { return m_strImageFilePath; }
            set { m_strImageFilePath = value ?? ""; }
        }

        private int m_nFrameIndex;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int FrameIndex
        {
            get { return m_nFrameIndex; }
            set { m_nFrameIndex = value; Invalidate(); }
        }

        private int m_nFromIndex;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int FromIndex
        {
            get { return m_nFromIndex; }
            set { m_nFromIndex = value; }
        }

        private int m_nToIndex;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int ToIndex
        {
            get { return m_nToIndex; }
            set { m_nToIndex = value; }
        }

        private string m_strFromTime = "00:00:00";
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string FromTime
        {
            get { return m_strFromTime; }
            set { m_strFromTime = value ?? ""; }
        }

        private string m_strToTime = "00:00:00";
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string ToTime
        {
            get { return m_strToTime; }
            set { m_strToTime = value ?? ""; }
        }
        #endregion

        #region Events
        public event EventHandler DblClick;
        public event EventHandler OnParseData;
        #endregion

        #region Methods
        public virtual void FileOpen()
        {
            m_Frames.Clear();
            m_nFrameIndex = 0;
            try
            {
                ReadClip(m_strImageFilePath);
            }
            catch (Exception)
            {
                // A clip that cannot be read shows an empty graph; the player reports it.
                m_Frames.Clear();
                Invalidate();
                return;
            }
            m_nFromIndex = 1;
            m_nToIndex = m_Frames.Count;
            m_strFromTime = m_Frames.Count > 0 ? m_Frames[0].ToString("HH:mm:ss") : "00:00:00";
            m_strToTime = m_Frames.Count > 0 ? m_Frames[m_Frames.Count - 1].ToString("HH:mm:ss") : "00:00:00";
            Invalidate();
            if (OnParseData != null)
                OnParseData(this, EventArgs.Empty);
        }

        public virtual void FileClose()
        {
            m_Frames.Clear();
            m_nFrameIndex = 0;
            m_nFromIndex = 0;
            m_nToIndex = 0;
            m_strFromTime = "00:00:00";
            m_strToTime = "00:00:00";
            Invalidate();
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

        /// <summary>
        /// One frame per non-empty line, each holding the frame's time; a line that is not a time
        /// is one second after the line before it.
        /// </summary>
        private void ReadClip(string strPath)
        {
            string strFile = Path.DirectorySeparatorChar != '\\' ? strPath.Replace('\\', Path.DirectorySeparatorChar) : strPath;
            DateTime previous = DateTime.Today.AddSeconds(-1);
            foreach (string strLine in File.ReadAllLines(strFile))
            {
                string strText = strLine.Trim();
                if (strText == "")
                    continue;
                DateTime time;
                if (!DateTime.TryParse(strText, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out time))
                    time = previous.AddSeconds(1);
                m_Frames.Add(time);
                previous = time;
            }
        }

        #region Drawing and mouse
        private Rectangle GraphBounds()
        {
            return new Rectangle(4, 4, Math.Max(1, ClientSize.Width - 8), Math.Max(1, ClientSize.Height - 20));
        }

        /// <summary>Where a frame lies on the time line, from 0 to the graph's width.</summary>
        private float FrameX(int nIndex, Rectangle bounds)
        {
            double total = (m_Frames[m_Frames.Count - 1] - m_Frames[0]).TotalSeconds;
            if (total <= 0)
                return bounds.Left + (m_Frames.Count > 1 ? (float)nIndex * bounds.Width / (m_Frames.Count - 1) : 0);
            return bounds.Left + (float)((m_Frames[nIndex] - m_Frames[0]).TotalSeconds / total * bounds.Width);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            Rectangle bounds = GraphBounds();
            g.DrawRectangle(Pens.Gray, bounds);
            if (m_Frames.Count > 0)
            {
                using (Brush bar = new SolidBrush(Color.SteelBlue))
                {
                    for (int i = 0; i < m_Frames.Count; i++)
                        g.FillRectangle(bar, FrameX(i, bounds), bounds.Top + 1, 1.5f, bounds.Height - 1);
                }
                int nIndex = Math.Max(0, Math.Min(m_nFrameIndex, m_Frames.Count - 1));
                g.DrawLine(Pens.Red, FrameX(nIndex, bounds), bounds.Top, FrameX(nIndex, bounds), bounds.Bottom);
            }
            using (Font font = new Font(FontFamily.GenericSansSerif, 7f))
            {
                g.DrawString(m_strFromTime, font, Brushes.Black, bounds.Left, bounds.Bottom + 1);
                SizeF size = g.MeasureString(m_strToTime, font);
                g.DrawString(m_strToTime, font, Brushes.Black, bounds.Right - size.Width, bounds.Bottom + 1);
            }
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            m_nLastX = e.X;
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (m_Frames.Count > 0)
            {
                Rectangle bounds = GraphBounds();
                int nNearest = 0;
                float best = float.MaxValue;
                for (int i = 0; i < m_Frames.Count; i++)
                {
                    float distance = Math.Abs(FrameX(i, bounds) - m_nLastX);
                    if (distance < best)
                    {
                        best = distance;
                        nNearest = i;
                    }
                }
                m_nFrameIndex = nNearest;
                Invalidate();
            }
            if (DblClick != null)
                DblClick(this, e);
        }
        #endregion
    }
}
