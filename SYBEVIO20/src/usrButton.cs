/*
 * Button that swaps its image on mouse events, loading a bitmap from the project resources whose
 * key is the control's Name plus a state suffix. For a button named btnClose, entering loads
 * btnClose_over, pressing loads btnClose_down, and leaving or releasing loads btnClose_active.
 * Buttons that are disabled or have text keep their image unchanged.
 */
using System;
using System.Windows.Forms;

namespace SYBEVIO2._0
{
    public class usrButton : Button
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.HelpProvider helpProvider1;

        public usrButton()
        {

            InitializeComponent();
            
        }

            

        /// <summary>
        /// Name is read when the event fires, so the key follows whatever Name the hosting form
        /// assigned after construction.
        /// </summary>
        private void button_MouseDown(object sender , MouseEventArgs e)
        {
            if (this.Enabled && this.Text == "")
            {
                ((Button)sender).Image = (System.Drawing.Bitmap)SYBEVIO2._0.Properties.Resources.ResourceManager.GetObject((this.Name) + "_down");
            }
            
        }

        private void button_MouseEnter(object sender, EventArgs e)
        {
            if (this.Enabled && this.Text == "")
            {
                ((Button)sender).Image = (System.Drawing.Bitmap)SYBEVIO2._0.Properties.Resources.ResourceManager.GetObject((this.Name) + "_over");
            }

        }

        private void button_MouseLeave(object sender, EventArgs e)
        {
            if (this.Enabled && this.Text == "")
            {
                ((Button)sender).Image = (System.Drawing.Bitmap)SYBEVIO2._0.Properties.Resources.ResourceManager.GetObject((this.Name) + "_active");
            }

        }

        /// <summary>
        /// Release returns to the active image, not the hover one, even while the pointer is still
        /// over the button.
        /// </summary>
        private void button_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.Enabled && this.Text == "")
            {
                ((Button)sender).Image = (System.Drawing.Bitmap)SYBEVIO2._0.Properties.Resources.ResourceManager.GetObject((this.Name) + "_active");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(usrButton));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.SuspendLayout();
            // 
            // usrButton
            // 
            resources.ApplyResources(this, "$this");
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.UseVisualStyleBackColor = false;
            this.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_MouseDown);
            this.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
            this.ResumeLayout(false);

        }

    }
}
