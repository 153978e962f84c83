/*
 * Draws a horizontal etched divider, a grey line across the control's vertical middle with a
 * lighter line one pixel below it, on each Paint event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UniLine
{
    public partial class hLine : UserControl
    {
        public hLine()
        {
            InitializeComponent();
        }

        private void hLine_Paint(object sender, PaintEventArgs e)
        {
            using (Graphics g = this.CreateGraphics())
            using (Pen White_pen = new Pen(Color.FromArgb(247, 247, 247)))
            using (Pen Grey_pen = new Pen(Color.FromArgb(165, 165, 165)))
            {
                // Height / 2 is integer division, so the default 28-pixel height puts the grey
                // line at y 14 and the lighter one at y 15.
                g.DrawLine(Grey_pen, 0, this.Height / 2, this.Width, this.Height / 2);
                g.DrawLine(White_pen, 0, this.Height / 2 + 1, this.Width, this.Height / 2 + 1);
            }
        }

        private void hLine_Load(object sender, EventArgs e)
        {

        }
    }
}
