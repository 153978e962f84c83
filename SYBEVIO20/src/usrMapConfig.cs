/*
 * Hosts a map control for configuring one region. The hashtable constructor takes the region id
 * from the table's keys, loads that region into the map and enables the remove button except for
 * the region whose NodeKey is "A1". Toolbar buttons open modal dialogs for changing the region's
 * map image, adding or removing regions and adding cameras, and some then refresh the map or the
 * region tree. Clicks on device icons in the map are looked up as device records and mirrored as a
 * selection in that tree. The region id and the tree are set by the constructor and read by the
 * handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using UniBasic;
using UniXML;
using System.Collections;
using TelvanorDB;
using UniMap;
using Region = TelvanorDB.Region;

namespace SYBEVIO2._0
{
    public partial class usrMapConfig : usrBasic
    {
        public string mapPath;
        public int m_intOID;
        public Region m_oRegion;
        private uniTree.Map uniMap;
        public bool m_bDown = false;
        public Point m_orignPoint;
        public Point m_lastPoint;
        public int m_intRegionOID = 0;
        public TreeNodeCollection m_NodeCollection;
        public Hashtable m_oHashTable;
        frmNewConfiguration oNewConfiguration;

        public string HelpString
        {
            get
            {
                // The stored help text holds backslash-r-backslash-n as literal characters; this
                // turns each of those four-character runs into a real line break.
                return this.helpProvider.GetHelpString(this).Replace(@"\r\n", "\r\n");
            }
        }

        /// <summary>
        /// This constructor loads no region: m_intRegionOID stays 0 and the tree and hashtable stay
        /// null.
        /// </summary>
        public usrMapConfig()
        {
            InitializeComponent();

            Map.IsLocal = Common.Local;
            Map.RemoteServer = Common.Server;
        }

        /// <summary>
        /// Any form with another Name is ignored, so oNewConfiguration stays null and btnAddDevice
        /// passes null on to the camera dialog.
        /// </summary>
        public void SetParent(Form frm)
        {
            if (frm.Name == "frmNewConfiguration")
            {
                oNewConfiguration = (frmNewConfiguration)frm;
            }
        }
        
        public usrMapConfig(Hashtable hashTable, uniTree.Map uniMap)
        {
            InitializeComponent();
            Map.IsLocal = Common.Local;
            Map.RemoteServer = Common.Server;   
            m_oHashTable = hashTable;
            // Each key overwrites the last, so only the final key the enumeration yields is kept;
            // an empty table leaves the id at 0.
            foreach (int nodeoid in hashTable.Keys)
            {
                m_intRegionOID = nodeoid;
            }
            m_oRegion = new Region(m_intRegionOID);
            if (m_oRegion.NodeKey == "A1")
            {
                this.btnRemoveMap.Enabled = false;
            }
            else
            {
                this.btnRemoveMap.Enabled = true;
            }
            this.uniMap = uniMap;
            ReadData();
        }

        #region Event

        private void btnUpload_Click(object sender, EventArgs e)
        {
            Region oRegion = new Region(m_intRegionOID);
            frmAddMap frmAddMap = new frmAddMap(oRegion,this.uniMap,"Modify");
            frmAddMap.ShowDialog();
            // This reads MapURL from the same instance that was handed to the dialog (frmAddMap
            // updates it). RefleshRegionMap reloads the region instead.
            this.Map.ChangeRegionMap(RegionMapFile(oRegion.MapURL));
        }

        public void RefleshRegionMap()
        {
            this.m_oRegion = new Region(this.m_intRegionOID);
            this.Map.ChangeRegionMap(RegionMapFile(this.m_oRegion.MapURL));
        }

        /// <summary>
        /// MapURL names a file of the RegionMap folder beside the program (where ShowMap reads it);
        /// ChangeRegionMap takes the file's path.
        /// </summary>
        private static string RegionMapFile(string MapURL)
        {
            // An empty MapURL gives an empty path rather than the RegionMap folder itself.
            return MapURL == "" ? "" : System.IO.Path.Combine(Application.StartupPath, System.IO.Path.Combine("..", System.IO.Path.Combine("RegionMap", MapURL)));
        }

        private void btnCopyTo_Click(object sender, EventArgs e)
        {
            frmCopyDeviceDetail frmCopyDeviceDetail = new frmCopyDeviceDetail(this.m_oHashTable, this.uniMap);
            frmCopyDeviceDetail.ShowDialog();
        }

        private void btnRemoveMap_Click(object sender, EventArgs e)
        {
            frmRemoveMap frmRemoveMap = new frmRemoveMap(this.m_intRegionOID,this.uniMap);
            frmRemoveMap.ShowDialog();
        }

        private void btnAddDevice_Click(object sender, EventArgs e)
        {
            
            frmBasicAddCamera frmAddCam = new frmBasicAddCamera();
            
            frmAddCam.SetParent(this.oNewConfiguration);
            
            frmAddCam.ShowDialog();
            // The selection is captured before GenRegionTree so it can be restored afterwards by
            // ImageKey and Tag.
            TreeNode selectNode = uniMap.SelectedNode;

            uniMap.GenRegionTree();
            // Without a node keyed "Map", the first root node is expanded instead, which needs the
            // tree to hold at least one node.
            if (uniMap.Nodes["Map"] == null)
            {
                uniMap.Nodes[0].Expand();
            }
            else
            {
                uniMap.Nodes["Map"].Expand();
                uniMap.Nodes["Map"].Nodes[0].Expand();
            }
            if (selectNode != null)
            {
                // The cast requires the old node's Tag to hold an int.
                uniMap.SetSelectNode(selectNode.ImageKey, (int)selectNode.Tag, false);
            }
          }

        private void btnAddMap_Click(object sender, EventArgs e)
        {
            Region oRegion = new Region();
            frmAddMap frmAddMap = new frmAddMap(oRegion, this.uniMap, "Add");
            frmAddMap.ShowDialog();
        }
        #endregion

        #region Method
        private void ReadData()
        {
            this.Map.ShowMap(this.m_intRegionOID);
        }
        #endregion
        #region 自定事件

        private void Map_AfterClicked(int DeviceDetailOID)
        {
            DeviceDetail oDeviceDetail = new DeviceDetail(DeviceDetailOID);
            // A record that loads with OID 0 stops the handler before any tree selection.
            if (oDeviceDetail.OID == 0)
            {
                return;
            }
            // Keys 100 and 104 select a Video node, 201 a DI node and 203 a DO node; 202 and any
            // other key change nothing.
            switch (oDeviceDetail.DeviceKey)
            {
                case 100:
                case 104:
                    this.uniMap.SetSelectNode("Video", DeviceDetailOID, false);
                    break;
                case 201:
                    this.uniMap.SetSelectNode("DI", DeviceDetailOID, false);
                    break;
                case 202:
                    break;
                case 203:
                    this.uniMap.SetSelectNode("DO", DeviceDetailOID, false);
                    break;
            }
        }

        private void Map_OnLinkDevice(int DeviceDetailOID)
        {
            // Links are only followed when Common.Local is set; otherwise the click is ignored.
            if (!Common.Local)
            {
                return;
            }
            DeviceDetail oDeviceDetail = new DeviceDetail(DeviceDetailOID);
            if (oDeviceDetail.OID == 0)
            {
                return;
            }
            switch (oDeviceDetail.DeviceKey)
            {
                case 100:
                case 104:
                    this.uniMap.SetSelectNode("Video", DeviceDetailOID, false);
                    // Besides selecting the Video node, these keys open a browser dialog for the
                    // device and wait until it is closed.
                    frmBrowser frmBrowser = new frmBrowser();
                    frmBrowser.Init(DeviceDetailOID);
                    frmBrowser.ShowDialog();
                    break;
                case 201:
                    this.uniMap.SetSelectNode("DI", DeviceDetailOID, false);
                    break;
                case 202:
                    break;
                case 203:
                    this.uniMap.SetSelectNode("DO", DeviceDetailOID, false);
                    break;
            }
        }

        #endregion
    }
}
