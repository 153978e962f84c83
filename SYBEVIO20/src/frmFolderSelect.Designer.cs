namespace SYBEVIO2._0
{
    partial class frmFolderSelect
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFolderSelect));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.vLine1 = new UniLine.vLine();
            this.uLoadingMain1 = new UniLoading.uLoadingMain();
            this.btnCancel = new SYBEVIO2._0.usrButton();
            this.btnSelect = new SYBEVIO2._0.usrButton();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Cancel.ico");
            this.imageList1.Images.SetKeyName(1, "CDDisk.ico");
            this.imageList1.Images.SetKeyName(2, "Computer.ico");
            this.imageList1.Images.SetKeyName(3, "HardDisk.ico");
            this.imageList1.Images.SetKeyName(4, "NetWorkDisk.ico");
            this.imageList1.Images.SetKeyName(5, "Select.ico");
            this.imageList1.Images.SetKeyName(6, "ShareFolder.ico");
            this.imageList1.Images.SetKeyName(7, "SoftDisk.ico");
            this.imageList1.Images.SetKeyName(8, "FolderOpened.ico");
            this.imageList1.Images.SetKeyName(9, "FolderClosed.ico");
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Name = "treeView1";
            this.treeView1.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCollapse);
            this.treeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterExpand);
            // 
            // vLine1
            // 
            resources.ApplyResources(this.vLine1, "vLine1");
            this.vLine1.BackColor = System.Drawing.Color.Transparent;
            this.vLine1.Name = "vLine1";
            // 
            // uLoadingMain1
            // 
            this.uLoadingMain1.BackColor = System.Drawing.Color.Transparent;
            this.uLoadingMain1.EnableLoad = false;
            resources.ApplyResources(this.uLoadingMain1, "uLoadingMain1");
            this.uLoadingMain1.Name = "uLoadingMain1";
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BackgroundImage = global::SYBEVIO2._0.Properties.Resources.btnCancel_active;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.BackColor = System.Drawing.Color.Transparent;
            this.btnSelect.BackgroundImage = global::SYBEVIO2._0.Properties.Resources.btnOK_active;
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.FlatAppearance.BorderSize = 0;
            this.btnSelect.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSelect.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.UseVisualStyleBackColor = false;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // frmFolderSelect
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.ControlBox = true;
            this.Controls.Add(this.uLoadingMain1);
            this.Controls.Add(this.vLine1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.treeView1);
            this.Name = "frmFolderSelect";
            this.Shown += new System.EventHandler(this.frmFolderSelect_Shown);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TreeView treeView1;
        private usrButton btnCancel;
        private usrButton btnSelect;
        private UniLine.vLine vLine1;
        private UniLoading.uLoadingMain uLoadingMain1;
    }
}
