/*
 * A Windows Forms panel that shows an animated loading indicator by drawing a sequence of bitmap
 * resources over whatever lies beneath it. Setting EnableLoad starts or stops a UI timer. Each
 * tick invalidates the parent's area under the panel, which repaints the parent and then this
 * panel. OnPaint draws the current frame scaled to the panel and advances the frame counter, so
 * the frames cycle while the timer runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace UniLoading
{
    public class uLoadingMain : Panel
    {
        private bool m_EnableLoad;
        private Thread oThread;

        private Graphics gfx;
        private Bitmap newImage;
        private IContainer components;
        /// <summary>
        /// A frame's resource name is mPrix followed by mCount, for example "wait_3".
        /// </summary>
        private string mPrix = "wait_";
        private int mTotal = 8;
        private int mCount = 1;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so the invalidation runs where
        /// painting happens.
        /// </summary>
        private System.Windows.Forms.Timer Wriggler = new System.Windows.Forms.Timer();
        public uLoadingMain()
        {
            InitializeComponent();
            Wriggler.Tick += new EventHandler(TickHandler);
            Wriggler.Interval = 100;
            Wriggler.Enabled = false;
        }
        protected void TickHandler(Object sender, EventArgs e)
        {
                InvalidateEx();
        }
        ~uLoadingMain()
        {
            try
            {
                oThread.Abort();
            }
            catch { }
        }
        /// <summary>
        /// Turning this off only stops the timer, so the last drawn frame stays on screen until
        /// something else repaints.
        /// </summary>
        public bool EnableLoad
        {
            get
            {
                return this.m_EnableLoad;
            }
            set
            {
                this.m_EnableLoad = value;
                if (value)
                {
                    Wriggler.Enabled = true;
                }
                else
                {
                    Wriggler.Enabled = false;
                }
            }
        }
        private void uDrawImage()
        {
            try
            {
                while (m_EnableLoad)
                {
                    this.InvalidateEx();
                    Application.DoEvents();
                    Thread.Sleep(1000 / mTotal);
                }
            }
            catch
            {
            }
        }
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams prams = base.CreateParams;
                // With this style, and with OnPaintBackground left empty, the parent's content
                // stays visible wherever the frame is transparent.
                prams.ExStyle |= 0x20; // Turn on WS_EX_TRANSPARENT
                return prams;
            }
        }
        protected void InvalidateEx()
        {
            if (Parent == null)
                return;
            // Location is in the parent's coordinates, so this rectangle is the panel's area on
            // the parent. Passing true also repaints child controls there, including this panel.
            Rectangle rc = new Rectangle(this.Location, this.Size);
            Parent.Invalidate(rc, true);
        }
        protected override void OnPaintBackground(
           PaintEventArgs pevent)
        {
            //Do not allow the background to be painted 
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // Any failure here is swallowed, such as a missing resource. In that case mCount is
            // not advanced.
            try
            {
                Application.DoEvents();

                // The counter is reset once it reaches mTotal, before drawing. With mTotal 8 the
                // frames drawn are 1 through 7.
                if (mCount == mTotal)
                {
                    mCount = 1;
                }
                // Drawing goes through CreateGraphics rather than e.Graphics. A new bitmap is
                // loaded on every paint and both are released afterwards.
                gfx = CreateGraphics();
                newImage = (Bitmap)global::UniLoading.Properties.Resources.ResourceManager.GetObject(mPrix + mCount.ToString());
                Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
                Application.DoEvents();
                newImage.MakeTransparent();
                gfx.DrawImage(newImage, rect);
                Application.DoEvents();
                newImage.Dispose();
                gfx.Dispose();
                mCount++;
            }
            catch { }
        }
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 组件设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // loadingMain
            // 
            this.BackColor = System.Drawing.Color.Red;
            this.Size = new Size(300, 300);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
