namespace UniMap
{
    partial class Control
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Control));
            this.tlsTool = new System.Windows.Forms.ToolStrip();
            this.tlsPointer = new System.Windows.Forms.ToolStripLabel();
            this.tlsAreaZoom = new System.Windows.Forms.ToolStripLabel();
            this.tlsMove = new System.Windows.Forms.ToolStripLabel();
            this.tlsZoomIn = new System.Windows.Forms.ToolStripLabel();
            this.tlsZoomOut = new System.Windows.Forms.ToolStripLabel();
            this.tlsDefaultScale = new System.Windows.Forms.ToolStripLabel();
            this.pnlMap = new System.Windows.Forms.Panel();
            this.btnGetFocus = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.cMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tlsRight = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsRightDown = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsDown = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsLeftDown = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsUpLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsUp = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsUpRight = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tlsDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tlsTool.SuspendLayout();
            this.pnlMap.SuspendLayout();
            this.cMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlsTool
            // 
            resources.ApplyResources(this.tlsTool, "tlsTool");
            this.tlsTool.BackColor = System.Drawing.Color.LightGray;
            this.tlsTool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tlsTool.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tlsTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlsPointer,
            this.tlsAreaZoom,
            this.tlsMove,
            this.tlsZoomIn,
            this.tlsZoomOut,
            this.tlsDefaultScale});
            this.tlsTool.Name = "tlsTool";
            this.tlsTool.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tlsTool_MouseDown);
            // 
            // tlsPointer
            // 
            this.tlsPointer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsPointer.Image = global::UniMap.Properties.Resources.tlsPointer_active;
            resources.ApplyResources(this.tlsPointer, "tlsPointer");
            this.tlsPointer.Name = "tlsPointer";
            this.tlsPointer.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.tlsPointer.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.tlsPointer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.tlsPointer.Click += new System.EventHandler(this.tlsPointer_Click);
            // 
            // tlsAreaZoom
            // 
            this.tlsAreaZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsAreaZoom.Image = global::UniMap.Properties.Resources.tlsAreaZoom_active;
            resources.ApplyResources(this.tlsAreaZoom, "tlsAreaZoom");
            this.tlsAreaZoom.Name = "tlsAreaZoom";
            this.tlsAreaZoom.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.tlsAreaZoom.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.tlsAreaZoom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.tlsAreaZoom.Click += new System.EventHandler(this.tlsAreaZoom_Click);
            // 
            // tlsMove
            // 
            this.tlsMove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsMove.Image = global::UniMap.Properties.Resources.tlsMove_active;
            resources.ApplyResources(this.tlsMove, "tlsMove");
            this.tlsMove.Name = "tlsMove";
            this.tlsMove.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.tlsMove.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.tlsMove.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.tlsMove.Click += new System.EventHandler(this.tlsMove_Click);
            // 
            // tlsZoomIn
            // 
            this.tlsZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsZoomIn.Image = global::UniMap.Properties.Resources.tlsZoomIn_active;
            resources.ApplyResources(this.tlsZoomIn, "tlsZoomIn");
            this.tlsZoomIn.Name = "tlsZoomIn";
            this.tlsZoomIn.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.tlsZoomIn.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.tlsZoomIn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.tlsZoomIn.Click += new System.EventHandler(this.tlsZoomIn_Click);
            // 
            // tlsZoomOut
            // 
            this.tlsZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsZoomOut.Image = global::UniMap.Properties.Resources.tlsZoomOut_active;
            resources.ApplyResources(this.tlsZoomOut, "tlsZoomOut");
            this.tlsZoomOut.Name = "tlsZoomOut";
            this.tlsZoomOut.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.tlsZoomOut.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.tlsZoomOut.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.tlsZoomOut.Click += new System.EventHandler(this.tlsZoomOut_Click);
            // 
            // tlsDefaultScale
            // 
            this.tlsDefaultScale.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tlsDefaultScale.Image = global::UniMap.Properties.Resources.tlsDefaultScale_active;
            resources.ApplyResources(this.tlsDefaultScale, "tlsDefaultScale");
            this.tlsDefaultScale.Name = "tlsDefaultScale";
            this.tlsDefaultScale.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.tlsDefaultScale.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.tlsDefaultScale.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.tlsDefaultScale.Click += new System.EventHandler(this.tlsDefaultScale_Click);
            // 
            // pnlMap
            // 
            this.pnlMap.AllowDrop = true;
            this.pnlMap.BackColor = System.Drawing.SystemColors.Control;
            this.pnlMap.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlMap.Controls.Add(this.btnGetFocus);
            resources.ApplyResources(this.pnlMap, "pnlMap");
            this.pnlMap.ForeColor = System.Drawing.Color.Transparent;
            this.pnlMap.Name = "pnlMap";
            this.pnlMap.DragDrop += new System.Windows.Forms.DragEventHandler(this.pnlMap_DragDrop);
            this.pnlMap.DragEnter += new System.Windows.Forms.DragEventHandler(this.pnlMap_DragEnter);
            // 
            // btnGetFocus
            // 
            resources.ApplyResources(this.btnGetFocus, "btnGetFocus");
            this.btnGetFocus.Name = "btnGetFocus";
            this.btnGetFocus.UseVisualStyleBackColor = true;
            // 
            // toolTip
            // 
            this.toolTip.ShowAlways = true;
            // 
            // cMenuStrip
            // 
            this.cMenuStrip.AllowMerge = false;
            this.cMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlsRight,
            this.tlsRightDown,
            this.tlsDown,
            this.tlsLeftDown,
            this.tlsLeft,
            this.tlsUpLeft,
            this.tlsUp,
            this.tlsUpRight,
            this.toolStripSeparator1,
            this.tlsDelete});
            this.cMenuStrip.Name = "cMenuStrip";
            this.cMenuStrip.ShowCheckMargin = true;
            this.cMenuStrip.ShowImageMargin = false;
            this.cMenuStrip.ShowItemToolTips = false;
            resources.ApplyResources(this.cMenuStrip, "cMenuStrip");
            this.cMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cMenuStrip_ItemClicked);
            this.cMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.cMenuStrip_Opening);
            // 
            // tlsRight
            // 
            this.tlsRight.CheckOnClick = true;
            this.tlsRight.Name = "tlsRight";
            resources.ApplyResources(this.tlsRight, "tlsRight");
            this.tlsRight.Tag = "2";
            // 
            // tlsRightDown
            // 
            this.tlsRightDown.CheckOnClick = true;
            this.tlsRightDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tlsRightDown.Name = "tlsRightDown";
            resources.ApplyResources(this.tlsRightDown, "tlsRightDown");
            this.tlsRightDown.Tag = "3";
            // 
            // tlsDown
            // 
            this.tlsDown.Name = "tlsDown";
            resources.ApplyResources(this.tlsDown, "tlsDown");
            this.tlsDown.Tag = "4";
            // 
            // tlsLeftDown
            // 
            this.tlsLeftDown.Name = "tlsLeftDown";
            resources.ApplyResources(this.tlsLeftDown, "tlsLeftDown");
            this.tlsLeftDown.Tag = "5";
            // 
            // tlsLeft
            // 
            this.tlsLeft.Name = "tlsLeft";
            resources.ApplyResources(this.tlsLeft, "tlsLeft");
            this.tlsLeft.Tag = "6";
            // 
            // tlsUpLeft
            // 
            this.tlsUpLeft.Name = "tlsUpLeft";
            resources.ApplyResources(this.tlsUpLeft, "tlsUpLeft");
            this.tlsUpLeft.Tag = "7";
            // 
            // tlsUp
            // 
            this.tlsUp.Name = "tlsUp";
            resources.ApplyResources(this.tlsUp, "tlsUp");
            this.tlsUp.Tag = "8";
            // 
            // tlsUpRight
            // 
            this.tlsUpRight.CheckOnClick = true;
            this.tlsUpRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tlsUpRight.Name = "tlsUpRight";
            resources.ApplyResources(this.tlsUpRight, "tlsUpRight");
            this.tlsUpRight.Tag = "1";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tlsDelete
            // 
            this.tlsDelete.Name = "tlsDelete";
            resources.ApplyResources(this.tlsDelete, "tlsDelete");
            // 
            // Control
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.CausesValidation = false;
            this.Controls.Add(this.pnlMap);
            this.Controls.Add(this.tlsTool);
            this.Name = "Control";
            this.Load += new System.EventHandler(this.Control_Load);
            this.tlsTool.ResumeLayout(false);
            this.tlsTool.PerformLayout();
            this.pnlMap.ResumeLayout(false);
            this.cMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripLabel tlsPointer;
        private System.Windows.Forms.ToolStripLabel tlsAreaZoom;
        private System.Windows.Forms.ToolStripLabel tlsMove;
        private System.Windows.Forms.ToolStripLabel tlsZoomIn;
        private System.Windows.Forms.ToolStripLabel tlsZoomOut;
        private System.Windows.Forms.ToolStripLabel tlsDefaultScale;
        private System.Windows.Forms.Panel pnlMap;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ContextMenuStrip cMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem tlsUpRight;
        private System.Windows.Forms.ToolStripMenuItem tlsRight;
        private System.Windows.Forms.ToolStripMenuItem tlsRightDown;
        private System.Windows.Forms.ToolStripMenuItem tlsDown;
        private System.Windows.Forms.ToolStripMenuItem tlsLeftDown;
        private System.Windows.Forms.ToolStripMenuItem tlsLeft;
        private System.Windows.Forms.ToolStripMenuItem tlsUpLeft;
        private System.Windows.Forms.ToolStripMenuItem tlsUp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tlsDelete;
        private System.Windows.Forms.Button btnGetFocus;
        private System.Windows.Forms.ToolStrip tlsTool;
    }
}
