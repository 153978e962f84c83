namespace UniLine
{
    partial class hLine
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
            // hLine
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "hLine";
            this.Size = new System.Drawing.Size(304, 28);
            this.Load += new System.EventHandler(this.hLine_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.hLine_Paint);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
