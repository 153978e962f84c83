using System;
using System.Drawing;
using System.Windows.Forms;

namespace UniProgress
{
    /// <summary>
    /// Draws NullBar as the background and a left-hand crop of FullBar sized by where the value
    /// sits between Min and Max.
    /// </summary>
    public class imgProgress : UserControl
    {
        private Image m_nullBar;         // progress bar when value is null
        public Image NullBar             // get/set for the property nullBar
        {
            get { return m_nullBar; }
            set 
            {
                m_nullBar = value; 
                // Invalidate queues a repaint, so the Paint handler draws with the new image.
                this.Invalidate();      // tell the system to re-draw the control
            }
        }
        private Image m_fullBar;   // progress bar when value is not null  
        public Image FullBar
        {
            get { return m_fullBar; }
            set
            {
                m_fullBar = value;
                this.Invalidate();      // tell the system to re-draw the control
            }
        }


        private int m_value;                // current value
        private int m_min;                  // minimal value
        private int m_max;                  // maximal value
        public int value                    // get/set for the property value
        {
            get { return m_value; }
            set
            {
                m_value = value;            // re-set the progressbar status according to the value
                // Only values above the current Max are clamped. Values below Min are stored
                // unchanged, and changing Max later does not clamp them again.
                if (m_value > m_max)
                    m_value = m_max;

                this.Invalidate();      // tell the system to re-draw the control
            }
        }
        public int Min                      // get/set for the property min
        {
            get { return m_min; }
            set 
            { 
                m_min = value; 
                this.Invalidate();      // tell the system to re-draw the control
            }
        }
        public int Max                      // get/set for the property max
        {
            get { return m_max; }
            set 
            {
                m_max = value;
                this.Invalidate();      // tell the system to re-draw the control
            }
        }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;   

        // construtor of the class
        public imgProgress()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            //init values
            this.m_min = 0;
            this.m_max = 100;
            this.m_value = 0;
        }

        // the event handler for the Load event
        private void imgProgress_Load(object sender, System.EventArgs e)
        {
            // do nothing
        }


        // the event handler for the Paint event
        private void imgProgress_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Graphics gr = e.Graphics;
            // 1. first, we draw the white bar
            bool Validated;

            Validated = m_nullBar != null;
            if (Validated)
                gr.DrawImage(this.m_nullBar, 0, 0, this.Width, this.Height);
            else
                gr.Clear(Color.Silver);

            // 2. find the length of the responsed color bar
            int barLength;

            Validated = m_nullBar != null;
            // The length is scaled by how far NullBar is stretched to fit the control. For
            // example, halfway between Min and Max with Width equal to the image width gives 0.5 *
            // 250 + 7 = 132.
            if (Validated)
                barLength = (int)((double)(this.m_value - this.m_min) / (this.m_max - this.m_min)
                    * (250.0 * (this.Width / (double)m_nullBar.Width)) + 7.0 * (Width / (double)m_nullBar.Width));
            else
                barLength = (int)((double)(this.m_value - this.m_min) / (this.m_max - this.m_min)
                    * (this.Width));

            // 3. draw the responsed bar (note the length of buttons should be used to ensure the image quality)
            Validated = m_fullBar != null && m_nullBar != null;
            // The crop width depends on NullBar's scale, so FullBar is drawn only when both images
            // are set.
            if (Validated)
            {
                Point top = new Point(0, 0);
                Point topright = new Point(barLength, 0);
                Point topleft = new Point(0, Height);

                // DrawImage reads these three points as the destination's upper-left, upper-right
                // and lower-left corners, so the crop is stretched to barLength wide and the full
                // control height.
                Point[] destinationPoints = { top, topright, topleft };

                int responsedBar;
                // Converts barLength from control pixels back to FullBar pixels, keeping the
                // 7-pixel start fixed. For example, barLength 132, Width 264 and a 264-pixel-wide
                // FullBar give a 132-pixel crop.
                responsedBar = (int)((double)(barLength - 7) / Width * m_fullBar.Width + 7);
                Rectangle sourceRect = new Rectangle(0, 0, responsedBar, (int)m_fullBar.Height);

                GraphicsUnit units = GraphicsUnit.Pixel;

                gr.DrawImage(m_fullBar, destinationPoints, sourceRect, units);
            }
            else
                gr.DrawRectangle(Pens.Aquamarine, 0, 3, barLength, this.Height);

        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // imgProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "imgProgress";
            this.Size = new System.Drawing.Size(200, 24);
            this.Load += new System.EventHandler(this.imgProgress_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.imgProgress_Paint);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
