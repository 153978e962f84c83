/*
 * A read-only, borderless rich text box that re-applies its paragraph indents on every text
 * change, so text set later gets the same layout.
 */
namespace SYBEVIO2._0
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class usrInstruction : RichTextBox
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(usrInstruction));
            this.SuspendLayout();
            // 
            // This
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this, "$this");
            this.CausesValidation = false;
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.DetectUrls = false;
            this.Name = "UsrInstruction";
            this.ReadOnly = true;
            this.ShortcutsEnabled = false;
            this.TabStop = false;
            this.TextChanged += new System.EventHandler(this.usrInstruction_TextChanged);
            this.ResumeLayout(false);

        }

        public usrInstruction()
        {
            InitializeComponent();
            ReFormat();
            // A RightMargin of 0 wraps text at the control's right edge.
            this.RightMargin = 0;
        }

        private void usrInstruction_TextChanged(object sender, System.EventArgs e)
        {
            ReFormat();
        }

        /// <summary>
        /// Selects all text and sets indents in pixels: 6 on the left and right, with lines after
        /// the first in each paragraph set 13 further in.
        /// </summary>
        private void ReFormat()
        {
            this.SelectAll();
            this.SelectionIndent = 6;
            this.SelectionHangingIndent = 13;
            this.SelectionRightIndent = 6;
        }
    }
}
