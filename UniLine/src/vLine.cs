/*
 * Draws a vertical etched divider, a grey line down the control's horizontal middle with a lighter
 * line one pixel to its right, on each Paint event.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace UniLine
{
    public partial class vLine : UserControl
    {
        public vLine()
        {
            InitializeComponent();
        }

        private void vLine_Paint(object sender, PaintEventArgs e)
        {
            using (Graphics g = this.CreateGraphics())
            using (Pen White_pen = new Pen(Color.FromArgb(247, 247, 247)))
            using (Pen Grey_pen = new Pen(Color.FromArgb(165, 165, 165)))
            {
            // Width / 2 truncates, so the default 44-pixel width puts the grey line at x 22 and
            // the lighter one at x 23.
            g.DrawLine(Grey_pen, this.Width / 2, 0, this.Width / 2, this.Height);
            g.DrawLine(White_pen, this.Width / 2 + 1, 0, this.Width / 2 + 1, this.Height);          
            }
        }

        private void vLine_Load(object sender, EventArgs e)
        {

        }
    }
}
