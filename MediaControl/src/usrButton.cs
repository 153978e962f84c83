/*
 * Swaps a button's image on mouse enter, press, release and leave, loading it from the project
 * resources by the control's Name plus a state suffix. InitializeComponent hooks up all four
 * handlers.
 */
using System;
using System.Windows.Forms;

namespace MediaControl
{
    public partial class usrButton : Button
    {
        public usrButton()
        {
            InitializeComponent();          
        }

        private void button_MouseDown(object sender, MouseEventArgs e)
        {
            // A disabled button keeps its current image. For a control named play this loads
            // play_down; GetObject returns null for a missing name, clearing the image.
            if (this.Enabled)
            {
                ((Button)sender).Image = (System.Drawing.Image)Properties.Resources.ResourceManager.GetObject(this.Name + "_down");
            }
        }

        private void button_MouseEnter(object sender, EventArgs e)
        {
            if (this.Enabled)
            {
                ((Button)sender).Image = (System.Drawing.Image)Properties.Resources.ResourceManager.GetObject(this.Name + "_over");
            }
        }

        private void button_MouseLeave(object sender, EventArgs e)
        {
            if (this.Enabled)
            {
                ((Button)sender).Image = (System.Drawing.Image)Properties.Resources.ResourceManager.GetObject(this.Name + "_active");
            }
        }

        /// <summary>
        /// Release shows the _active image, the same one as leaving.
        /// </summary>
        private void button_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.Enabled)
            {
                ((Button)sender).Image = (System.Drawing.Image)Properties.Resources.ResourceManager.GetObject(this.Name + "_active");
            }

        }
    }
}
