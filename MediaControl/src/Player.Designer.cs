namespace MediaControl
{
    partial class Player
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

         /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">有受控資源須被處置時為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// 此為設計工具所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Player));
            this.txtStartTime = new System.Windows.Forms.Label();
            this.txtEndTime = new System.Windows.Forms.Label();
            this.lblTotalTime = new System.Windows.Forms.Label();
            this.txtTotalTime = new System.Windows.Forms.Label();
            this.grpControl = new System.Windows.Forms.GroupBox();
            this.btnHead = new MediaControl.usrButton();
            this.btnRewind = new MediaControl.usrButton();
            this.btnStop = new MediaControl.usrButton();
            this.btnPlay = new System.Windows.Forms.Button();
            this.btnForward = new MediaControl.usrButton();
            this.chkToLarge = new System.Windows.Forms.CheckBox();
            this.btnSnapshot = new MediaControl.usrButton();
            this.txtSpeed = new System.Windows.Forms.Label();
            this.grpVideoExport = new System.Windows.Forms.GroupBox();
            this.prgProgress = new UniProgress.imgProgress();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCueIn = new System.Windows.Forms.Label();
            this.btnCueIn = new MediaControl.usrButton();
            this.btnCueOut = new MediaControl.usrButton();
            this.btnViewResult = new MediaControl.usrButton();
            this.btnExport = new MediaControl.usrButton();
            this.txtCueOut = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.txtFrameTime = new System.Windows.Forms.Label();
            this.axMediaPlayer1 = new AxMEDIAPLAYERLib.AxMediaPlayer();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.axUniGraph = new AxUNIGRAPHLib.AxUniGraph();
            this.pnlUniGraph = new System.Windows.Forms.Panel();
            this.picStillImage = new System.Windows.Forms.PictureBox();
            this.trackBar = new UniScrollBar.hBar();
            this.grpControl.SuspendLayout();
            this.grpVideoExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axMediaPlayer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axUniGraph)).BeginInit();
            this.pnlUniGraph.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStillImage)).BeginInit();
            this.SuspendLayout();
            // 
            // txtStartTime
            // 
            resources.ApplyResources(this.txtStartTime, "txtStartTime");
            this.txtStartTime.Name = "txtStartTime";
            // 
            // txtEndTime
            // 
            resources.ApplyResources(this.txtEndTime, "txtEndTime");
            this.txtEndTime.Name = "txtEndTime";
            this.txtEndTime.Resize += new System.EventHandler(this.txtEndTime_Resize);
            // 
            // lblTotalTime
            // 
            resources.ApplyResources(this.lblTotalTime, "lblTotalTime");
            this.lblTotalTime.Name = "lblTotalTime";
            // 
            // txtTotalTime
            // 
            resources.ApplyResources(this.txtTotalTime, "txtTotalTime");
            this.txtTotalTime.Name = "txtTotalTime";
            // 
            // grpControl
            // 
            this.grpControl.Controls.Add(this.btnHead);
            this.grpControl.Controls.Add(this.btnRewind);
            this.grpControl.Controls.Add(this.btnStop);
            this.grpControl.Controls.Add(this.btnPlay);
            this.grpControl.Controls.Add(this.btnForward);
            this.grpControl.Controls.Add(this.chkToLarge);
            this.grpControl.Controls.Add(this.btnSnapshot);
            resources.ApplyResources(this.grpControl, "grpControl");
            this.grpControl.Name = "grpControl";
            this.grpControl.TabStop = false;
            // 
            // btnHead
            // 
            this.btnHead.FlatAppearance.BorderSize = 0;
            this.btnHead.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnHead.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnHead, "btnHead");
            this.btnHead.Image = global::MediaControl.Properties.Resources.btnHead_active;
            this.btnHead.Name = "btnHead";
            this.toolTip1.SetToolTip(this.btnHead, resources.GetString("btnHead.ToolTip"));
            this.btnHead.Click += new System.EventHandler(this.btnHead_Click);
            // 
            // btnRewind
            // 
            this.btnRewind.FlatAppearance.BorderSize = 0;
            this.btnRewind.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRewind.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnRewind, "btnRewind");
            this.btnRewind.Image = global::MediaControl.Properties.Resources.btnRewind_active;
            this.btnRewind.Name = "btnRewind";
            this.toolTip1.SetToolTip(this.btnRewind, resources.GetString("btnRewind.ToolTip"));
            this.btnRewind.Click += new System.EventHandler(this.btnRewind_Click);
            // 
            // btnStop
            // 
            this.btnStop.FlatAppearance.BorderSize = 0;
            this.btnStop.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnStop.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.Image = global::MediaControl.Properties.Resources.btnStop_active;
            this.btnStop.Name = "btnStop";
            this.toolTip1.SetToolTip(this.btnStop, resources.GetString("btnStop.ToolTip"));
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnPlay
            // 
            this.btnPlay.FlatAppearance.BorderSize = 0;
            this.btnPlay.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPlay.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnPlay, "btnPlay");
            this.btnPlay.Image = global::MediaControl.Properties.Resources.btnPlay_active;
            this.btnPlay.Name = "btnPlay";
            this.toolTip1.SetToolTip(this.btnPlay, resources.GetString("btnPlay.ToolTip"));
            this.btnPlay.MouseLeave += new System.EventHandler(this.btnPlay_MouseLeave);
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            this.btnPlay.MouseEnter += new System.EventHandler(this.btnPlay_MouseEnter);
            // 
            // btnForward
            // 
            this.btnForward.FlatAppearance.BorderSize = 0;
            this.btnForward.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnForward.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnForward, "btnForward");
            this.btnForward.Image = global::MediaControl.Properties.Resources.btnForward_active;
            this.btnForward.Name = "btnForward";
            this.toolTip1.SetToolTip(this.btnForward, resources.GetString("btnForward.ToolTip"));
            this.btnForward.Click += new System.EventHandler(this.btnForward_Click);
            // 
            // chkToLarge
            // 
            resources.ApplyResources(this.chkToLarge, "chkToLarge");
            this.chkToLarge.FlatAppearance.BorderSize = 0;
            this.chkToLarge.Image = global::MediaControl.Properties.Resources.toLarge_active;
            this.chkToLarge.Name = "chkToLarge";
            this.chkToLarge.Tag = "Switch to default mode";
            this.toolTip1.SetToolTip(this.chkToLarge, resources.GetString("chkToLarge.ToolTip"));
            this.chkToLarge.UseVisualStyleBackColor = true;
            this.chkToLarge.MouseLeave += new System.EventHandler(this.chkToLarge_MouseLeave);
            this.chkToLarge.Click += new System.EventHandler(this.chkToLarge_Click);
            this.chkToLarge.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chkToLarge_MouseDown);
            this.chkToLarge.MouseEnter += new System.EventHandler(this.chkToLarge_MouseEnter);
            // 
            // btnSnapshot
            // 
            this.btnSnapshot.FlatAppearance.BorderSize = 0;
            this.btnSnapshot.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSnapshot.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnSnapshot, "btnSnapshot");
            this.btnSnapshot.Image = global::MediaControl.Properties.Resources.btnSnapshot_active;
            this.btnSnapshot.Name = "btnSnapshot";
            this.toolTip1.SetToolTip(this.btnSnapshot, resources.GetString("btnSnapshot.ToolTip"));
            this.btnSnapshot.Click += new System.EventHandler(this.btnSnapshot_Click);
            // 
            // txtSpeed
            // 
            resources.ApplyResources(this.txtSpeed, "txtSpeed");
            this.txtSpeed.Name = "txtSpeed";
            this.txtSpeed.SizeChanged += new System.EventHandler(this.txtSpeed_TextChanged);
            // 
            // grpVideoExport
            // 
            this.grpVideoExport.Controls.Add(this.prgProgress);
            this.grpVideoExport.Controls.Add(this.label1);
            this.grpVideoExport.Controls.Add(this.txtCueIn);
            this.grpVideoExport.Controls.Add(this.btnCueIn);
            this.grpVideoExport.Controls.Add(this.btnCueOut);
            this.grpVideoExport.Controls.Add(this.btnViewResult);
            this.grpVideoExport.Controls.Add(this.btnExport);
            this.grpVideoExport.Controls.Add(this.txtCueOut);
            resources.ApplyResources(this.grpVideoExport, "grpVideoExport");
            this.grpVideoExport.Name = "grpVideoExport";
            this.grpVideoExport.TabStop = false;
            // 
            // prgProgress
            // 
            this.prgProgress.FullBar = global::MediaControl.Properties.Resources.fullbar;
            resources.ApplyResources(this.prgProgress, "prgProgress");
            this.prgProgress.Max = 100;
            this.prgProgress.Min = 0;
            this.prgProgress.Name = "prgProgress";
            this.prgProgress.NullBar = global::MediaControl.Properties.Resources.nullbar;
            this.prgProgress.value = 0;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtCueIn
            // 
            resources.ApplyResources(this.txtCueIn, "txtCueIn");
            this.txtCueIn.Name = "txtCueIn";
            // 
            // btnCueIn
            // 
            this.btnCueIn.FlatAppearance.BorderSize = 0;
            this.btnCueIn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCueIn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnCueIn, "btnCueIn");
            this.btnCueIn.Image = global::MediaControl.Properties.Resources.btnCueIn_active;
            this.btnCueIn.Name = "btnCueIn";
            this.btnCueIn.Tag = "0";
            this.toolTip1.SetToolTip(this.btnCueIn, resources.GetString("btnCueIn.ToolTip"));
            this.btnCueIn.UseVisualStyleBackColor = true;
            this.btnCueIn.Click += new System.EventHandler(this.btnCueIn_Click);
            // 
            // btnCueOut
            // 
            this.btnCueOut.FlatAppearance.BorderSize = 0;
            this.btnCueOut.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCueOut.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnCueOut, "btnCueOut");
            this.btnCueOut.Image = global::MediaControl.Properties.Resources.btnCueOut_active;
            this.btnCueOut.Name = "btnCueOut";
            this.btnCueOut.Tag = "0";
            this.toolTip1.SetToolTip(this.btnCueOut, resources.GetString("btnCueOut.ToolTip"));
            this.btnCueOut.UseVisualStyleBackColor = true;
            this.btnCueOut.Click += new System.EventHandler(this.btnCueOut_Click);
            // 
            // btnViewResult
            // 
            this.btnViewResult.FlatAppearance.BorderSize = 0;
            this.btnViewResult.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnViewResult.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnViewResult, "btnViewResult");
            this.btnViewResult.Image = global::MediaControl.Properties.Resources.btnViewResult_active;
            this.btnViewResult.Name = "btnViewResult";
            this.toolTip1.SetToolTip(this.btnViewResult, resources.GetString("btnViewResult.ToolTip"));
            this.btnViewResult.UseVisualStyleBackColor = true;
            this.btnViewResult.Click += new System.EventHandler(this.btnViewResult_Click);
            // 
            // btnExport
            // 
            this.btnExport.FlatAppearance.BorderSize = 0;
            this.btnExport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Image = global::MediaControl.Properties.Resources.btnExport_active;
            this.btnExport.Name = "btnExport";
            this.btnExport.Tag = "0";
            this.toolTip1.SetToolTip(this.btnExport, resources.GetString("btnExport.ToolTip"));
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // txtCueOut
            // 
            resources.ApplyResources(this.txtCueOut, "txtCueOut");
            this.txtCueOut.Name = "txtCueOut";
            // 
            // txtFrameTime
            // 
            resources.ApplyResources(this.txtFrameTime, "txtFrameTime");
            this.txtFrameTime.Name = "txtFrameTime";
            // 
            // axMediaPlayer1
            // 
            resources.ApplyResources(this.axMediaPlayer1, "axMediaPlayer1");
            this.axMediaPlayer1.Name = "axMediaPlayer1";
            this.axMediaPlayer1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axMediaPlayer1.OcxState")));
            this.axMediaPlayer1.OnConvertAVI += new AxMEDIAPLAYERLib._DMediaPlayerEvents_OnConvertAVIEventHandler(this.axMediaPlayer1_OnConvertAVI);
            this.axMediaPlayer1.OnDBClick += new System.EventHandler(this.axMediaPlayer1_OnDBClick);
            this.axMediaPlayer1.OnMessage += new AxMEDIAPLAYERLib._DMediaPlayerEvents_OnMessageEventHandler(this.axMediaPlayer1_OnMessage);
            this.axMediaPlayer1.OnSnapshot += new AxMEDIAPLAYERLib._DMediaPlayerEvents_OnSnapshotEventHandler(this.axMediaPlayer1_OnSnapshot);
            this.axMediaPlayer1.OnNewImage += new System.EventHandler(this.axMediaPlayer1_OnNewImage);
            this.axMediaPlayer1.OnMotionImage += new AxMEDIAPLAYERLib._DMediaPlayerEvents_OnMotionImageEventHandler(this.axMediaPlayer1_OnMotionImage);
            // 
            // axUniGraph
            // 
            resources.ApplyResources(this.axUniGraph, "axUniGraph");
            this.axUniGraph.Name = "axUniGraph";
            this.axUniGraph.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axUniGraph.OcxState")));
            this.axUniGraph.DblClick += new System.EventHandler(this.axUniGraph_DblClick);
            this.axUniGraph.OnParseData += new System.EventHandler(this.axUniGraph_OnParseData);
            // 
            // pnlUniGraph
            // 
            this.pnlUniGraph.Controls.Add(this.axUniGraph);
            resources.ApplyResources(this.pnlUniGraph, "pnlUniGraph");
            this.pnlUniGraph.Name = "pnlUniGraph";
            // 
            // picStillImage
            // 
            this.picStillImage.BackColor = System.Drawing.Color.White;
            this.picStillImage.Image = global::MediaControl.Properties.Resources.camera;
            resources.ApplyResources(this.picStillImage, "picStillImage");
            this.picStillImage.Name = "picStillImage";
            this.picStillImage.TabStop = false;
            // 
            // trackBar
            // 
            this.trackBar.AllowValue = null;
            this.trackBar.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.trackBar, "trackBar");
            this.trackBar.barImage = global::MediaControl.Properties.Resources.draw_bar;
            this.trackBar.cueIn = 0;
            this.trackBar.cueInImage = global::MediaControl.Properties.Resources.cue_in;
            this.trackBar.cueInVisible = false;
            this.trackBar.cueOut = 100;
            this.trackBar.cueOutImage = global::MediaControl.Properties.Resources.cue_out;
            this.trackBar.cueOutVisible = false;
            this.trackBar.cursorImage = global::MediaControl.Properties.Resources.draw_bar_ball;
            this.trackBar.Max = 100;
            this.trackBar.Min = 0;
            this.trackBar.Name = "trackBar";
            this.trackBar.Step = 1;
            this.trackBar.value = 0;
            this.trackBar.Load += new System.EventHandler(this.trackBar_Load);
            this.trackBar.Click += new System.EventHandler(this.trackBar_Click);
            this.trackBar.valChange += new UniScrollBar.hBar.valChangeEventHandler(this.trackBar_valChange);
            // 
            // Player
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlUniGraph);
            this.Controls.Add(this.txtSpeed);
            this.Controls.Add(this.picStillImage);
            this.Controls.Add(this.txtTotalTime);
            this.Controls.Add(this.trackBar);
            this.Controls.Add(this.txtFrameTime);
            this.Controls.Add(this.grpVideoExport);
            this.Controls.Add(this.grpControl);
            this.Controls.Add(this.lblTotalTime);
            this.Controls.Add(this.txtEndTime);
            this.Controls.Add(this.txtStartTime);
            this.Controls.Add(this.axMediaPlayer1);
            this.MinimumSize = new System.Drawing.Size(330, 510);
            this.Name = "Player";
            this.Load += new System.EventHandler(this.Player_Load);
            this.Resize += new System.EventHandler(this.Player_Resize);
            this.grpControl.ResumeLayout(false);
            this.grpVideoExport.ResumeLayout(false);
            this.grpVideoExport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axMediaPlayer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axUniGraph)).EndInit();
            this.pnlUniGraph.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picStillImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private AxUNIGRAPHLib.AxUniGraph axUniGraph;
        private System.Windows.Forms.Label txtStartTime;
        private System.Windows.Forms.Label txtEndTime;
        private System.Windows.Forms.Label lblTotalTime;
        private System.Windows.Forms.GroupBox grpControl;
        private System.Windows.Forms.GroupBox grpVideoExport;
        private System.Windows.Forms.Label txtCueOut;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label txtCueIn;
        private System.Windows.Forms.PictureBox picStillImage;
        private System.Windows.Forms.Label label1;
        private AxMEDIAPLAYERLib.AxMediaPlayer axMediaPlayer1;
        private System.Windows.Forms.Label txtSpeed;
        internal System.Windows.Forms.Label txtTotalTime;
        private System.Windows.Forms.Label txtFrameTime;
        private UniScrollBar.hBar trackBar;
        private UniProgress.imgProgress prgProgress;
        private usrButton btnCueIn;
        private usrButton btnCueOut;
        private usrButton btnViewResult;
        private usrButton btnExport;
        private usrButton btnSnapshot;
        private System.Windows.Forms.CheckBox chkToLarge;
        private System.Windows.Forms.Panel pnlUniGraph;
        private usrButton btnHead;
        private usrButton btnRewind;
        private usrButton btnStop;
        private System.Windows.Forms.Button btnPlay;
        private usrButton btnForward;
    }
}
