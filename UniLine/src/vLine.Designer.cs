namespace UniLine
{
    partial class vLine
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // vLine
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "vLine";
            this.Size = new System.Drawing.Size(44, 150);
            this.Load += new System.EventHandler(this.vLine_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.vLine_Paint);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
