/*
 * A borderless confirmation dialog removes one map region, identified by its OID, from the
 * database and from the map tree. When rdoDelMap is checked, WriteData first moves every device in
 * that region to region OID 1 and marks each device's detail record as outside the map. It then
 * deletes the region, removes its tree node and rebuilds the region tree. The two-argument
 * constructor must be used so the region OID and tree are set before OK is clicked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.Sockets;
using UniBasic;
using TelvanorDB;
using Microsoft.Win32;
namespace SYBEVIO2._0
{
	/// <summary>
	/// Summary description for frmRemoveMap.
	/// </summary>
	public class frmRemoveMap : UniBasic.frmBasic
	{
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton rdoDelMapDevice;
        private System.Windows.Forms.RadioButton rdoDelMap;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.ToolTip toolTip;
        private usrButton btnOK;
        private usrButton btnCancel;
        /// <summary>
        /// OID of the region to remove. Only the two-argument constructor sets it; otherwise it
        /// stays 0.
        /// </summary>
        private int m_OID;
        private uniTree.Map unitree;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRemoveMap));
            this.rdoDelMapDevice = new System.Windows.Forms.RadioButton();
            this.rdoDelMap = new System.Windows.Forms.RadioButton();
            this.btnOK = new SYBEVIO2._0.usrButton();
            this.btnCancel = new SYBEVIO2._0.usrButton();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // rdoDelMapDevice
            // 
            resources.ApplyResources(this.rdoDelMapDevice, "rdoDelMapDevice");
            this.rdoDelMapDevice.BackColor = System.Drawing.Color.Transparent;
            this.rdoDelMapDevice.Name = "rdoDelMapDevice";
            this.helpProvider.SetShowHelp(this.rdoDelMapDevice, ((bool)(resources.GetObject("rdoDelMapDevice.ShowHelp"))));
            this.rdoDelMapDevice.TabStop = true;
            this.rdoDelMapDevice.UseVisualStyleBackColor = false;
            // 
            // rdoDelMap
            // 
            resources.ApplyResources(this.rdoDelMap, "rdoDelMap");
            this.rdoDelMap.BackColor = System.Drawing.Color.Transparent;
            this.rdoDelMap.Name = "rdoDelMap";
            this.helpProvider.SetShowHelp(this.rdoDelMap, ((bool)(resources.GetObject("rdoDelMap.ShowHelp"))));
            this.rdoDelMap.TabStop = true;
            this.rdoDelMap.UseVisualStyleBackColor = false;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOK.Image = global::SYBEVIO2._0.Properties.Resources.btnOK_active;
            this.btnOK.Name = "btnOK";
            this.helpProvider.SetShowHelp(this.btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnOK, resources.GetString("btnOK.ToolTip"));
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Image = global::SYBEVIO2._0.Properties.Resources.btnCancel_active;
            this.btnCancel.Name = "btnCancel";
            this.helpProvider.SetShowHelp(this.btnCancel, ((bool)(resources.GetObject("btnCancel.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // frmRemoveMap
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::SYBEVIO2._0.Properties.Resources.BG_S;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.rdoDelMap);
            this.Controls.Add(this.rdoDelMapDevice);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRemoveMap";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        public uniTree.Map Unitree
        {
            get { return unitree; }
            set { unitree = value; }
        }
        public frmRemoveMap()
		{
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

		}

        /// <summary>
        /// Both fields are stored before the controls are built. WriteData relies on Unitree, which
        /// the parameterless constructor leaves unset.
        /// </summary>
        public frmRemoveMap(int oid, uniTree.Map tree)
        {
            m_OID = oid;
            this.Unitree = tree;
            InitializeComponent();
        }


        /// <summary>
        /// If WriteData throws, the exception text is shown and the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                WriteData();
                this.Cursor = Cursors.Default;
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Common.strTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }

        private void WriteData()
        {
            if (rdoDelMap.Checked)
            {
                RegionDeviceList wlist = new RegionDeviceList();
                // For example, m_OID 7 gives the filter "RegionOID = 7".
                wlist.Filter = "RegionOID = " + m_OID;
                wlist.Execute();
                for (int i = 0; i < wlist.Count; i++)
                {
                    RegionDevice wrd = wlist.Item(i);
                    // Each matching device is moved to region OID 1 before its own region is
                    // deleted.
                    wrd.RegionOID = 1;
                    wrd.Save();

                    // A DeviceDetailOID of 0 means there is no detail record to update.
                    if (wrd.DeviceDetailOID != 0)
                    {
                        DeviceDetail wdd = new DeviceDetail(wrd.DeviceDetailOID);
                        wdd.IsInsideMap = "N";
                        wdd.Save();
                    }
                }
            }

            Unitree.DelRegion(m_OID);

            // Searches under the "Map" node for the "Region" node that carries m_OID.
            System.Windows.Forms.TreeNode wte = Unitree.FindNode(Unitree.Nodes["Map"], "Region", m_OID);
            wte.Remove();
            if (rdoDelMap.Checked)
            {
                // After devices move, the tree is rebuilt and its first map child is expanded and
                // selected.
                Unitree.GenRegionTree();
                Unitree.Nodes["Map"].Expand();
                Unitree.Nodes["Map"].Nodes[0].Expand();
                Unitree.SelectedNode = Unitree.Nodes["Map"].Nodes[0];
            }

        }

    }
}
