// UniScrollBar: the missing slider assembly of the workstation (used by MediaControl.Player
// and the motion-detection pages of SYBEVIO2.0). hBar is a horizontal slider drawn from images:
// a bar, a cursor on it, and cue-in/cue-out marks. Clicking or dragging moves the cursor to a
// value between Min and Max in steps of Step (or to the nearest of AllowValue when it is set)
// and raises valChange; setting value from code moves the cursor and raises nothing.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UniScrollBar
{
    /// <summary>
    /// Carries the new cursor value to valChange handlers; MoveTo creates one only when a click or
    /// drag actually changes the value.
    /// </summary>
    public class valChangeArgs : EventArgs
    {
        public int value;

        public valChangeArgs(int value)
        {
            this.value = value;
        }
    }

    public class hBar : UserControl
    {
        public delegate void valChangeEventHandler(object sender, valChangeArgs e);
        /// <summary>
        /// Raised from MoveTo after m_value is updated and a repaint is requested, so a handler
        /// that reads value sees the new one.
        /// </summary>
        public event valChangeEventHandler valChange;

        private int m_value = 0;
        private int m_Min = 0;
        private int m_Max = 100;
        private int m_Step = 1;
        /// <summary>
        /// Cue positions are in value units, not pixels; XOf clamps them to Min..Max when drawing,
        /// so a cue outside the range sits at an end of the track.
        /// </summary>
        private int m_cueIn = 0;
        private int m_cueOut = 100;
        private bool m_cueInVisible = false;
        private bool m_cueOutVisible = false;
        private Image m_cueInImage;
        private Image m_cueOutImage;
        private Image m_barImage;
        private Image m_cursorImage;
        private int[] m_AllowValue;
        /// <summary>
        /// True from a left-button press until the next button release; only while it is set do
        /// mouse moves change the value.
        /// </summary>
        private bool m_Dragging = false;

        public hBar()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        public int value
        {
            get { return m_value; }
            // The value is clamped to the Min and Max in force now, with no Step or AllowValue
            // snapping; a later change of Min or Max does not clamp it again.
            set { m_value = Math.Max(m_Min, Math.Min(m_Max, value)); Invalidate(); }
        }

        /// <summary>
        /// Min and Max are not checked against each other; with Max &lt;= Min, XOf puts every value
        /// at the left end of the track and ValueAt always returns Min.
        /// </summary>
        public int Min
        {
            get { return m_Min; }
            set { m_Min = value; Invalidate(); }
        }

        public int Max
        {
            get { return m_Max; }
            set { m_Max = value; Invalidate(); }
        }

        public int Step
        {
            get { return m_Step; }
            // A zero or negative step becomes 1, which keeps the division in ValueAt away from
            // zero.
            set { m_Step = value > 0 ? value : 1; }
        }

        public int cueIn
        {
            get { return m_cueIn; }
            set { m_cueIn = value; Invalidate(); }
        }

        public int cueOut
        {
            get { return m_cueOut; }
            set { m_cueOut = value; Invalidate(); }
        }

        public bool cueInVisible
        {
            get { return m_cueInVisible; }
            set { m_cueInVisible = value; Invalidate(); }
        }

        public bool cueOutVisible
        {
            get { return m_cueOutVisible; }
            set { m_cueOutVisible = value; Invalidate(); }
        }

        public Image cueInImage
        {
            get { return m_cueInImage; }
            set { m_cueInImage = value; Invalidate(); }
        }

        public Image cueOutImage
        {
            get { return m_cueOutImage; }
            set { m_cueOutImage = value; Invalidate(); }
        }

        public Image barImage
        {
            get { return m_barImage; }
            set { m_barImage = value; Invalidate(); }
        }

        public Image cursorImage
        {
            get { return m_cursorImage; }
            set { m_cursorImage = value; Invalidate(); }
        }

        /// <summary>The only values the cursor may take; null allows every step.</summary>
        public int[] AllowValue
        {
            get { return m_AllowValue; }
            // This setter requests no repaint, because the list only affects the next click or
            // drag.
            set { m_AllowValue = value; }
        }

        private int CursorWidth
        {
            // The width of 8 matches the cursor OnPaint draws when there is no image, so the
            // geometry and the drawing agree.
            get { return m_cursorImage != null ? m_cursorImage.Width : 8; }
        }

        private int TrackLeft
        {
            get { return CursorWidth / 2; }
        }

        /// <summary>
        /// The track is inset by half a cursor width on each side, so the cursor stays inside the
        /// control at Min and Max; the minimum of 1 keeps ValueAt from dividing by zero. Example:
        /// Width 108 and no cursor image give TrackLeft 4 and TrackWidth 100.
        /// </summary>
        private int TrackWidth
        {
            get { return Math.Max(1, Width - CursorWidth); }
        }

        private int XOf(int val)
        {
            if (m_Max <= m_Min) return TrackLeft;
            val = Math.Max(m_Min, Math.Min(m_Max, val));
            // The product is computed as a long so wide ranges cannot overflow an int. Example:
            // Min 0, Max 100, TrackLeft 4, TrackWidth 100 and val 50 give 4 + 50*100/100 = 54.
            return TrackLeft + (int)((long)(val - m_Min) * TrackWidth / (m_Max - m_Min));
        }

        private int ValueAt(int x)
        {
            if (m_Max <= m_Min) return m_Min;
            // This is the inverse of XOf, kept as a double so snapping rounds from the exact
            // position; an x left of the track gives raw below Min, which is clamped at the end.
            // Example: with the geometry above, x 54 gives raw 50.
            double raw = m_Min + (double)(x - TrackLeft) * (m_Max - m_Min) / TrackWidth;
            int val;
            if (m_AllowValue != null && m_AllowValue.Length > 0)
            {
                // The nearest allowed value wins. On a tie the earlier entry is kept, because the
                // comparison is strict; entries outside Min..Max are clamped afterwards.
                val = m_AllowValue[0];
                foreach (int a in m_AllowValue)
                    if (Math.Abs(a - raw) < Math.Abs(val - raw)) val = a;
            }
            else
            {
                // The value is rounded to the nearest multiple of Step counted from Min. Example:
                // Min 0, Step 5 and raw 52.6 give Math.Round(10.52) = 11, so 55. Halves round to
                // even, so raw 52.5 gives 10 steps, which is 50.
                val = m_Min + (int)Math.Round((raw - m_Min) / m_Step) * m_Step;
            }
            // This clamp also catches a grid step past Max. Example: Min 0, Max 98, Step 5 and raw
            // 97.6 round to 100 and are returned as 98.
            return Math.Max(m_Min, Math.Min(m_Max, val));
        }

        private void MoveTo(int x)
        {
            int val = ValueAt(x);
            // No event is raised when the snapped value is unchanged, so dragging within one step
            // raises nothing.
            if (val == m_value) return;
            m_value = val;
            Invalidate();
            if (valChange != null) valChange(this, new valChangeArgs(val));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            m_Dragging = true;
            MoveTo(e.X);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_Dragging) MoveTo(e.X);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // The release position is applied before the drag ends; MoveTo skips it when it snaps
            // to the current value. The flag is cleared on any button's release.
            if (m_Dragging) MoveTo(e.X);
            m_Dragging = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // The bar image's height is capped at the control's height, and the plain bar is 4
            // pixels; either is centred vertically across the track.
            int barHeight = m_barImage != null ? Math.Min(m_barImage.Height, Height) : 4;
            Rectangle bar = new Rectangle(TrackLeft, (Height - barHeight) / 2, TrackWidth, barHeight);
            if (m_barImage != null)
                g.DrawImage(m_barImage, bar);
            else
                g.FillRectangle(SystemBrushes.ControlDark, bar);

            // Cue marks are drawn before the cursor, so the cursor covers them where they overlap.
            if (m_cueInVisible) DrawMark(g, m_cueInImage, XOf(m_cueIn), Brushes.Green);
            if (m_cueOutVisible) DrawMark(g, m_cueOutImage, XOf(m_cueOut), Brushes.Red);

            int x = XOf(m_value);
            // The cursor image is centred on x; the plain cursor is an 8-pixel, full-height block,
            // matching the CursorWidth fallback.
            if (m_cursorImage != null)
                g.DrawImage(m_cursorImage, x - m_cursorImage.Width / 2, (Height - m_cursorImage.Height) / 2,
                    m_cursorImage.Width, m_cursorImage.Height);
            else
                g.FillRectangle(SystemBrushes.ControlText, x - 4, 0, 8, Height);
        }

        private void DrawMark(Graphics g, Image img, int x, Brush brush)
        {
            // Mark images are centred on x from the top, with the height capped at the control's
            // height; without an image a 3-pixel line of the given colour is drawn.
            if (img != null)
                g.DrawImage(img, x - img.Width / 2, 0, img.Width, Math.Min(img.Height, Height));
            else
                g.FillRectangle(brush, x - 1, 0, 3, Height);
        }
    }
}
