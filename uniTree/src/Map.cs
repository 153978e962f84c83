/*
 * A Windows Forms user control that shows regions, devices and their video and I/O channels as a
 * tree, with an optional video player and picture box laid out beneath it. GenRegionTree rebuilds
 * the tree from the Region, RegionDevice and DeviceDetail tables. Selecting a node drives the
 * player (one camera, or every camera of a region in rotation) or shows a user picture. AddDevice,
 * DelDevice and DelRegion write and remove the device records, and AddDevice and DelDevice
 * announce each channel they add or remove to the logon server through SubmitMessage. Drag and
 * drop and the Delete key change the database and the tree together, and the AfterSelect, ItemDrag
 * and AfterDelete events pass these actions on to the host form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VideoControl;
using TelvanorDB;
using UNITASKLib;
using UniXML;
using Region = TelvanorDB.Region;

namespace uniTree
{
	/// <summary>
	/// Map 的摘要描述。
	/// </summary>
	public class Map : System.Windows.Forms.UserControl
	{
		#region class Define

		//DISPATCH_NOTIFICATION
		public enum Dispatch_Notification
		{
			/// <summary>
			/// Each value is sent as its number in the CmdID element that SubmitMessage builds; in
			/// this control DISPATCH_UPDATE_VIDEO and DISPATCH_DISCONNECT_VIDEO go with ServiceID
			/// "V" and DISPATCH_UPDATE_IO with "I".
			/// </summary>
			DISPATCH_NONE=0,                               
			DISPATCH_CONNECT_IO               = 101,       		
			DISPATCH_DISCONNECT_IO    = 102,		
			DISPATCH_UPDATE_IO             =103,		
			DISPATCH_CONNECT_VIDEO      = 301,		
			DISPATCH_DISCONNECT_VIDEO = 302,		
			DISPATCH_UPDATE_VIDEO           = 303,		
			DISPATCH_RECORDPATH           = 304,
			DISPATCH_ALARMRECORD      = 305,
			DISPATCH_UPDATE_PERIODPAN      = 306,
			DISPATCH_START_MANUAL      = 307,
			DISPATCH_STOP_MANUAL      = 308,			
			DISPATCH_AUTO_REFRESH           = 401,
			UPDATE_SCHEDULE = 402,
			ChangePageBack = 403,
			Auto_Save = 404,
			Configuration_List = 405,
			MailServerConfig = 406,
			SYSTEM_DATA_CHANGED = 407,
			J_Update_Camera_Status = 408
		}

		/// <summary>
		/// Same signature as TreeView.AfterSelect; trvMap_AfterSelect forwards the tree's own
		/// sender and arguments unchanged.
		/// </summary>
		public delegate void AfterSelectHandler(object sender, System.Windows.Forms.TreeViewEventArgs e);
		public delegate void ItemDragHandler(object sender, System.Windows.Forms.ItemDragEventArgs e);
		/// <summary>
		/// Receives the image key and Tag of a node removed with the Delete key, e.g. ("Device",
		/// 12).
		/// </summary>
		public delegate void AfterDeleteHandler(string DeleteImageKey, int DeleteOID);
		#endregion
    
		#region Event

		/// <summary>
		/// Backing delegates for the three events; the handlers below test them for null and invoke
		/// them directly, which the custom accessors make possible.
		/// </summary>
		private AfterSelectHandler AfterSelectEvent;
		private ItemDragHandler ItemDragEvent;
		private AfterDeleteHandler AfterDeleteEvent;

		/// <summary>
		/// The accessors lock on the control instance while combining or removing handlers.
		/// </summary>
		public event AfterSelectHandler AfterSelect
		{
			add
			{
				lock (this)
				{
					AfterSelectEvent += value;
				}
			}
			remove
			{
				lock (this)
				{
					AfterSelectEvent -= value;
				}
			}
		}

		public event ItemDragHandler ItemDrag 
		{
			add
			{
				lock (this)
				{
					ItemDragEvent += value;
				}
			}
			remove
			{
				lock (this)
				{
					ItemDragEvent -= value;
				}
			}
		}

		public event AfterDeleteHandler AfterDelete
		{
			add
			{
				lock (this)
				{
					AfterDeleteEvent += value;
				}
			}
			remove
			{
				lock (this)
				{
					AfterDeleteEvent -= value;
				}
			}
		}
		#endregion
		
		#region Object Define

		//播放視訊
		VideoControl.Player oPlayer = new VideoControl.Player();
		//展示圖檔
		System.Windows.Forms.PictureBox oPicture = new System.Windows.Forms.PictureBox();

		#endregion

		#region Property Define
		//存放, 登入Server IP
		private string m_strLogonServer = "127.0.0.1";
		//存放登入Port
		private int m_intLogonPort = 8000;
		//accept 結點的色彩
		System.Drawing.Color m_HeaderBackColor = System.Drawing.Color.White;
		//非accpet的結點色彩
		System.Drawing.Color m_DetailBackColor = System.Drawing.Color.White;
		//選取的結點色彩
		private System.Drawing.Color m_SelectColor = System.Drawing.Color.Black;
		//選取後的顯示色彩
		private System.Drawing.Color m_SelectTextColor = System.Drawing.Color.White;
		//結點文字色彩
		private System.Drawing.Color m_TextColor = System.Drawing.Color.Black;
		//是否允許刪除
		private bool m_AllowDelete = false;
		//是否展示相關的按鈕選單
		private bool m_ShowMenu = false;
		//是否展示視訊
		private bool m_ShowVideo = false;
		//是否展示圖檔
		private bool m_ShowPicture = false;
		//Video間隔時間
		private int m_RotationInterval = 3;
		//只抓取DVR Channel
		private bool m_RennoNorOnly = true;
		//是否允許Drag&Drop
		private bool m_AllowDrop = false;
		//跟正上方元件的Open高度差
		private int m_iControlMargionTop = 0;

		/// <summary>
		/// trvMap_AfterSelect compares a node's ForeColor with this value to decide whether the
		/// node is disabled, so changing it after nodes were greyed makes those nodes read as
		/// enabled.
		/// </summary>
		private System.Drawing.Color m_DisabledColor = Color.Gray;
		#endregion

        #region class Variable
        /// <summary>
        /// The menu root nodes that InitializeComponent loads from resources; the constructor
        /// captures them and GenRegionTree re-adds the same objects when the menu is shown, relying
        /// on roots named "User" and "Map" among them.
        /// </summary>
        TreeNode[] oRootNodes;
		/// <summary>
		/// The node the last full pass of trvMap_AfterSelect handled; it can differ from
		/// trvMap.SelectedNode, and SetPlayerReconnect, the Delete key and drag start read this
		/// one.
		/// </summary>
		private System.Windows.Forms.TreeNode m_SelectedNode;
        #endregion

		#region Constructors/Destructors

		public Map()
		{
			InitializeComponent();

			// The designer roots are copied out before Clear, so the tree starts empty until
			// GenRegionTree runs and the same node objects can be put back later.
			oRootNodes = new TreeNode[trvMap.Nodes.Count];
			for(int i=0;i<trvMap.Nodes.Count;i++)
			{
				oRootNodes[i] = trvMap.Nodes[i];
			}
			trvMap.Nodes.Clear();
            
			//
			// Video 播放器
			//
			oPlayer.AlarmStatus = 1;
			oPlayer.BackColor = System.Drawing.Color.Black;
			oPlayer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			oPlayer.BorderWitdth = 0;
			oPlayer.Brightness = 128;
			oPlayer.CameraStatus = 1;
			oPlayer.Compression = 3;
			oPlayer.Contrast = 71;
			oPlayer.DisplayCameraName = false;
			oPlayer.DisplayConnectTime = false;
			oPlayer.DisplayLogo = false;
			oPlayer.DisplayRecordTime = false;
			oPlayer.EnableMotion = false;
			oPlayer.Hue = 0;
			oPlayer.LocalPath = "";
			// The names "Player" and "Picture" are the keys ShowVideo and ShowPictureBox use to
			// find these controls in Controls, so they must stay in step.
			oPlayer.Name = "Player";
			oPlayer.Play = false;
			oPlayer.Saturation = 64;
			oPlayer.ShowTools = false;
			oPlayer.TabIndex = 1;
			oPlayer.ToolsBackColor = System.Drawing.SystemColors.Control;
			oPlayer.ToolsBackgroundImage = null;
			//
			// 展示圖檔
			//
			oPicture.Name = "Picture";
			oPicture.TabIndex = 0;
			oPicture.TabStop = false;
			oPicture.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		}

		~Map()
		{
		}
        
		#endregion

		#region Events

		/// <summary>
		/// Every resize re-lays out the tree, the player and the picture box.
		/// </summary>
		private void Map_Resize(object sender, System.EventArgs e)
		{
			ControlResize();
		}

		#endregion

		#region Properties

		/// <summary>
		/// 商業邏輯的Parent結點
		/// </summary>
		public System.Drawing.Color HeaderBackColor
		{
			get{return m_HeaderBackColor;}
			set{m_HeaderBackColor=value;}
		}

		/// <summary>
		/// 商業邏輯的葉結點
		/// </summary>
		public System.Drawing.Color DetailBackColor
		{
			get{return m_DetailBackColor;}
			set{m_DetailBackColor=value;}
		}

		/// <summary>
		/// 選取的結點的色彩
		/// </summary>
		public System.Drawing.Color SelectedColor
		{
			get{return m_SelectColor;}
			set
			{m_SelectColor=value;}
		}

		/// <summary>
		/// 選取的結點的文字色彩
		/// </summary>
		public System.Drawing.Color SelectedTextColor
		{
			get{return m_SelectTextColor;}
			set{m_SelectTextColor=value;}
		}

		public System.Drawing.Color TextColor
		{
			get{return m_TextColor;}
			set{m_TextColor=value;}
		}

		public System.Drawing.Color DisabledColor
		{
			get{return m_DisabledColor;}
			set{m_DisabledColor = value;}
		}

		//Property SelectedNode, read TreeNode, write TreeNode
		public System.Windows.Forms.TreeNode SelectedNode
		{
			// Reads and writes the tree's own selection; setting it raises the tree's AfterSelect
			// and so runs trvMap_AfterSelect.
			get{return trvMap.SelectedNode;}
			set{trvMap.SelectedNode=value;}
		}

		/// <summary>
		/// Returns the live node collection, so callers can add or remove nodes outside
		/// GenRegionTree.
		/// </summary>
		public System.Windows.Forms.TreeNodeCollection Nodes
		{
			get
			{
				return trvMap.Nodes;
			}
		}

		public bool AllowDelete
		{
			get
			{
				return m_AllowDelete;
			}
			set
			{
				m_AllowDelete = value;
			}
		}

		public bool ShowMenu
		{
			get
			{
				return m_ShowMenu;
			}
			set
			{
				m_ShowMenu = value;
			}
		}

		public bool ShowVideo
		{
			get
			{
				return m_ShowVideo;
			}
			set
			{
				m_ShowVideo = value;
				// The player is added only when no child named "Player" exists, so setting true
				// twice does not add it twice; each add or remove is followed by a re-layout.
				if(value)
				{
					#region Add Player To Controls

					if(this.Controls["Player"] == null)
					{
						this.Controls.Add(oPlayer);
						ControlResize();
						
						oPlayer.Visible = true;
						
					}

					#endregion
				}
				else
				{
					#region Remove Player From Controls

					if(this.Controls["Player"]!=null)
					{
						this.Controls.Remove(oPlayer);
						ControlResize();
					}

					#endregion
				}
			}
		}

		public bool ShowPictureBox
		{
			get
			{
				return m_ShowPicture;
			}
			set
			{
				m_ShowPicture = value;
				// Same pattern as ShowVideo, keyed on the child named "Picture".
				if(m_ShowPicture)
				{
					#region Add PictureBox To Controls

					if(this.Controls["Picture"] == null)
					{
						this.Controls.Add(oPicture);
						ControlResize();
					}

					#endregion
				}
				else
				{
					#region Remove PictureBox From Controls

					if(this.Controls["Picture"]!=null)
					{
						this.Controls.Remove(oPicture);
						ControlResize();
					}

					#endregion
				}
			}
		}

		/// <summary>
		/// Seconds between channel changes when a region with several cameras is shown;
		/// trvMap_AfterSelect multiplies it by 1000 for the timer.
		/// </summary>
		public int RotationInterval
		{
			get
			{
				return m_RotationInterval;
			}
			set
			{
				m_RotationInterval = value;
			}
		}

		/// <summary>
		/// 只抓取DVR Channel
		/// </summary>
		public bool RennoNorOnly
		{
			get
			{
				return m_RennoNorOnly;
			}
			set
			{
				m_RennoNorOnly=value;
			}
		}

		/// <summary>
		/// 是否允許Drag&Drop
		/// </summary>
		public override bool AllowDrop
		{
			get
			{
				return m_AllowDrop;
			}
			set
			{
				// Only the inner tree's AllowDrop and the stored flag change, not the base
				// control's; trvMap_ItemDrag reads the flag to decide whether the control starts
				// its own drag or hands it to the ItemDrag event.
				trvMap.AllowDrop = value;
				m_AllowDrop = value;
			}
		}

		/// <summary>
		/// 跟正上方元件的Open高度差
		/// </summary>
		public int ControlMargionTop
		{
			get
			{
				return m_iControlMargionTop;
			}
			set
			{
				m_iControlMargionTop=value;
				// A new margin re-lays out at once.
				ControlResize();
			}
		}

		/// <summary>
		/// LogonServer and LogonPort address both the dispatch messages and the remote player
		/// connections.
		/// </summary>
		public int LogonPort
		{
			get{return m_intLogonPort;}
			set{m_intLogonPort=value;}
		}

		public string LogonServer
		{
			get{return m_strLogonServer;}
			set{m_strLogonServer=value;}
		}

		/// <summary>
		/// When true the player is given camera OIDs only; when false it is also given LogonServer
		/// and LogonPort.
		/// </summary>
		bool m_bLocal = true;
		public bool IsLocal
		{
			get{return m_bLocal;}
			set{m_bLocal=value;}
		}

		// The split databases that hold the video lists DelDevice clears (the names the
		// workstation uses for them).
		private string m_strAlarmDBConnString = "D-ViewCamAlm.sdf";
		private string m_strEventDBConnString = "D-ViewCamEvent.sdf";
		private string m_strManualDBConnString = "D-ViewCamManual.sdf";
		private string m_strSchdDBConnString = "D-ViewCamSchd.sdf";

		public string AlarmDBConnString
		{
			get{return m_strAlarmDBConnString;}
			set{m_strAlarmDBConnString=value;}
		}

		public string EventDBConnString
		{
			get{return m_strEventDBConnString;}
			set{m_strEventDBConnString=value;}
		}

		public string ManualDBConnString
		{
			get{return m_strManualDBConnString;}
			set{m_strManualDBConnString=value;}
		}

		public string SchdDBConnString
		{
			get{return m_strSchdDBConnString;}
			set{m_strSchdDBConnString=value;}
		}

		#endregion

		#region Functions

		public void GenRegionTree()
		{
			// Reuses the stored ShowMenu value.
			GenRegionTree(m_ShowMenu);
		}

		/// <summary>
		/// ShowMenu false builds the reduced tree: regions and devices without the menu roots.
		/// </summary>
		public void GenRegionTree(bool ShowMenu)
		{
			// The argument replaces the stored flag, so later calls to the parameterless overload
			// build the same kind of tree.
			m_ShowMenu = ShowMenu;
			ControlResize();

			// The selection is taken before Clear so it can be looked up again by image key and
			// Tag after the rebuild.
			System.Windows.Forms.TreeNode oSelectNode = trvMap.SelectedNode;
			
			trvMap.Nodes.Clear();
			// Stopping the player and emptying its camera list drops cameras that came from the
			// old nodes.
			oPlayer.Play = false;
			oPlayer.DeleteCamList();

			if(ShowMenu)
			{
				// Puts the saved menu roots back and refills the user list; the Map root's
				// children are cleared because the regions are placed under it below.
				for(int i=0;i<oRootNodes.Length;i++)
				{
					trvMap.Nodes.Add(oRootNodes[i]);
				}

				//Add User TreeNode
				AddUserNodes();

				trvMap.Nodes["Map"].Nodes.Clear();
			}

			// Only top-level regions (ParentOID 0) are read here; GenSubLevel adds their devices
			// and sub-regions recursively.
			RegionList riList = new RegionList();
			riList.Filter = "ParentOID = 0";
			riList.Execute();

			for(int i=0;i<riList.Count;i++)
			{
				Region oRegion = riList.Item(i);
		
				System.Windows.Forms.TreeNode oNode = new TreeNode();
				oNode.BackColor = m_HeaderBackColor;

				//相關屬性設定
				oNode.Name = oRegion.NodeKey;
				oNode.Text = oRegion.Location;
				oNode.Tag = oRegion.OID;
				oNode.ImageKey="Region";
				oNode.SelectedImageKey="Region";
				
				GenSubLevel(oNode,oRegion);
				// With the menu, regions hang under the Map root; without it they become roots
				// themselves.
				if(m_ShowMenu)
				{
					trvMap.Nodes["Map"].Nodes.Add(oNode);
				}
				else
				{
					trvMap.Nodes.Add(oNode);
				}
				oNode.Expand();
			}

			// m_SelectedNode keeps the old node object, and the lookup searches only beneath the
			// first root; if it finds nothing the tree's selection is set to null.
			if(oSelectNode!=null)
			{
				m_SelectedNode = oSelectNode;
				if(oSelectNode.Tag!=null)
				{
					oSelectNode = FindNode(trvMap.Nodes[0],oSelectNode.ImageKey,int.Parse(oSelectNode.Tag.ToString()));
				}
				trvMap.SelectedNode = oSelectNode;
			}
		}

		/// <summary>
		/// Public function, for other assembly call, select a Tree Node.
		/// </summary>
		/// <param name="ImageKey">Select Image Key</param>
		/// <param name="OID">OID</param>
		/// <param name="TriggerAfterSelectEvent">Call AfterSelect event</param>
		public void SetSelectNode(string ImageKey, int OID,bool TriggerAfterSelectEvent)
		{
			// An OID of 0 means no node and is ignored.
			if(OID==0) return;

			TreeNode oSearchNode=null;
			// Roots are searched in order and the first match wins.
			for(int i=0;i<trvMap.Nodes.Count;i++)
			{
				oSearchNode = FindNode(trvMap.Nodes[i],ImageKey,OID);
				if(oSearchNode!=null) break;
			}

			if(oSearchNode!=null)
			{
				// Nothing happens if the node is already selected or was the last one handled;
				// otherwise setting SelectedNode runs trvMap_AfterSelect, which raises
				// AfterSelect.
				if(trvMap.SelectedNode == oSearchNode) return;
				if(m_SelectedNode!=null && m_SelectedNode == oSearchNode) return;
				
				trvMap.SelectedNode = oSearchNode;
			}
		}

		public int AddDevice(System.Windows.Forms.TreeNode RegionNode, string DeviceMaker, string DeviceModel, string NetworkIP, string DeviceName, string MacAddress, string ID, string Password, string DevicePort)
		{
			// A positive OID means the device was created; the device is then reloaded and its
			// port, account and password overwritten. DevicePort must parse as an int, or
			// int.Parse throws after the device already exists.
			int iDevOID = AddDevice( RegionNode,  DeviceMaker,  DeviceModel,  NetworkIP,  DeviceName,  MacAddress) ;
			if ( iDevOID > 0 )
			{
				Device oDevice = new Device(iDevOID);
				oDevice.NetworkPort = int.Parse(DevicePort);
				oDevice.DeviceAccount = ID;
				oDevice.DevicePassword = Password;
				oDevice.Save();
			}
			return iDevOID;
		}

		/// <summary>
		/// Returns -1 when the device type's XML cannot be loaded, 0 when filling or saving the
		/// Device throws, and otherwise the new Device OID; default account and password come from
		/// User/DefaultAccount and User/DefaultPwd in that XML.
		/// </summary>
		public int AddDevice(System.Windows.Forms.TreeNode RegionNode, string DeviceMaker, string DeviceModel, string NetworkIP, string DeviceName, string MacAddress)
		{
			//Get DeviceType
			DeviceType oDeviceType = new DeviceType(DeviceMaker,DeviceModel);

			uXML oXML = new uXML();
			if (!oXML.LoadXML(oDeviceType.DetailXML)) return -1;			

			//Add Device, and DevicePort = 0
			Device oDevice = new Device();
			try
			{
				oDevice.ServiceID = oDeviceType.ServiceID;
				oDevice.NetworkIP = NetworkIP;
				oDevice.NetworkPort = oDeviceType.NetworkPort;
				oDevice.DeviceAccount = oXML.ChildNodes.Item(0).ChildNodes.Item("User/DefaultAccount").Text;
				oDevice.DevicePassword = oXML.ChildNodes.Item(0).ChildNodes.Item("User/DefaultPwd").Text;
				oDevice.MacAddress = MacAddress;			
				oDevice.DeviceKey = oDeviceType.DeviceKey;
				oDevice.DeviceLib = oDeviceType.DeviceLib;
				oDevice.DeviceName = DeviceName;
				oDevice.AlarmDuration = 20;
				oDevice.Xpos = 0;
				oDevice.Ypos = 0;
				oDevice.Width = 0;
				oDevice.Height = 0;
				oDevice.IsInsideMap = "N";
				// Save assigns oDevice.OID, which the region link and every detail created below
				// refer to.
				oDevice.Save();
			}
			catch
			{
				// A failed save returns before any link, tree node or detail is created.
				return 0;
			}

			//Add RegionDevice
			AddRegionDevice((int)RegionNode.Tag,oDevice.OID,0,0);

			//Add Device Node
			System.Windows.Forms.TreeNode oDeviceNode = AddDeviceNode(RegionNode,oDevice);

			//Add DeviceDetail
			int iSeqNo = 0;
			// The device-level RegionDevice link uses detail OID 0 and SeqNo 0, the row
			// GenSubLevel and DelRegion look for; each channel below adds its own link with its
			// detail OID.
			int iDeviceKey = 0;
			string strDeviceName = "";

			//Add Video
			if(oXML.ChildNodes.Item(0).ChildNodes.Item("CameraType").Text == "0")	//Non-PTZ
			{
				// CameraType "0" gives device key 100 to every video channel and any other value
				// gives 104; the DeviceType for that key supplies the detail's port.
				iDeviceKey = 100;
			}
			else
			{
				iDeviceKey = 104;
			}
			// VideoCount is read and parsed again on each pass; video sequence numbers count on
			// from 1, so VideoCount 2 gives SeqNo 1 and 2.
			for(int i=0;i<int.Parse(oXML.ChildNodes.Item(0).ChildNodes.Item("VideoCount").Text);i++)
			{
				iSeqNo++;
				oDeviceType = new DeviceType(iDeviceKey);
				DeviceDetail oDeviceDetail = AddDeviceDetail(oDevice,DeviceName,oDeviceType.DevicePort,iSeqNo,iDeviceKey);
				DeviceVideo oDeviceVideo = new DeviceVideo();
				oDeviceVideo.DeviceDetailOID = oDeviceDetail.OID;
				oDeviceVideo.Compression = 3;
				oDeviceVideo.AlmFrameNum = 0;
				oDeviceVideo.AlmPreDuration = 5;
				oDeviceVideo.AlmPostDuration = 20;
				oDeviceVideo.SchdFrameNum = 0;
				oDeviceVideo.SchdRecordMethod = "0";
				oDeviceVideo.SchdRecordType = "0";
				oDeviceVideo.MotionSen = 0;
				oDeviceVideo.MotionFreq = 0;
				//Brightness
				if(oXML.ChildNodes.Item(0).ChildNodes.Item("Image/Bright").Attributes.Item("Enabled").Text == "Y")
				{
					// Each image setting is copied from its Default attribute only when its
					// Enabled attribute is "Y"; otherwise it is left unset here.
					oDeviceVideo.Brightness = int.Parse(oXML.ChildNodes.Item(0).ChildNodes.Item("Image/Bright").Attributes.Item("Default").Text);
				}
				//Contrast
				if(oXML.ChildNodes.Item(0).ChildNodes.Item("Image/Contrast").Attributes.Item("Enabled").Text == "Y")
				{
					oDeviceVideo.Contrast = int.Parse(oXML.ChildNodes.Item(0).ChildNodes.Item("Image/Contrast").Attributes.Item("Default").Text);
				}
				//Saturation
				if(oXML.ChildNodes.Item(0).ChildNodes.Item("Image/Saturation").Attributes.Item("Enabled").Text == "Y")
				{
					oDeviceVideo.Saturation = int.Parse(oXML.ChildNodes.Item(0).ChildNodes.Item("Image/Saturation").Attributes.Item("Default").Text);
				}
				//Hue
				if(oXML.ChildNodes.Item(0).ChildNodes.Item("Image/Hue").Attributes.Item("Enabled").Text == "Y")
				{
					oDeviceVideo.Hue = int.Parse(oXML.ChildNodes.Item(0).ChildNodes.Item("Image/Hue").Attributes.Item("Default").Text);
				}
				oDeviceVideo.Rotation = 0;
				oDeviceVideo.IsAlmRecordPath1 = "Y";
				oDeviceVideo.IsAlmRecordPath2 = "N";
				oDeviceVideo.IsSchdRecordPath1 = "Y";
				oDeviceVideo.IsSchdRecordPath2 = "N";
				oDeviceVideo.AutoPanPerFlag = "F";
				oDeviceVideo.AutoPatrolPerFlag = "F";
				oDeviceVideo.AutoPatrolPeriod = 0;
				oDeviceVideo.AutoPanPeriod = 0;

				// Audio is switched on only when the Audio/SupportAudio node exists and its text
				// is "2"; a missing node gives "N".
				if(oXML.ChildNodes.Item(0).ChildNodes.Item("Audio/SupportAudio")!=null && oXML.ChildNodes.Item(0).ChildNodes.Item("Audio/SupportAudio").Text == "2")
				{
					oDeviceVideo.AudioOn = "Y";
				}
				else
				{
					oDeviceVideo.AudioOn = "N";
				}

				oDeviceVideo.Save();
			
				//New RegionDevice
				AddRegionDevice((int)RegionNode.Tag,oDevice.OID,oDeviceDetail.OID,iSeqNo);

				//Add Device Detail Node
				AddDeviceDetailNode(oDeviceNode,oDeviceDetail);

				//	建立Rotation預設資料
				AddRotationData(oDeviceDetail.OID);

				// Each new video channel is announced to the logon server as a video update.
				SubmitMessage(oDeviceDetail.OID.ToString(),"V",Dispatch_Notification.DISPATCH_UPDATE_VIDEO);
			}

			//Add Sensor
			for(int i=0;i<int.Parse(oXML.ChildNodes.Item(0).ChildNodes.Item("SensorCount").Text);i++)
			{
				// Sensors and relays restart their sequence numbers at 1, so a device with 2
				// videos, 2 sensors and 1 relay numbers its details 1, 2 / 1, 2 / 1.
				iSeqNo = i+1;
				iDeviceKey = 201;
				// Channel names are built from the device name, e.g. "Gate" gives "Gate-Sensor1"
				// and later "Gate-Relay1".
				strDeviceName = DeviceName+"-Sensor"+(i+1).ToString();
				oDeviceType = new DeviceType(iDeviceKey);
				DeviceDetail oDeviceDetail = AddDeviceDetail(oDevice,strDeviceName,oDeviceType.DevicePort,iSeqNo,iDeviceKey);
				DeviceIO oDeviceIO = new DeviceIO();
				oDeviceIO.DeviceDetailOID = oDeviceDetail.OID;
				oDeviceIO.IOStatus = "0";
				oDeviceIO.IOType = "O";
				oDeviceIO.Save();
			
				//New RegionDevice
				AddRegionDevice((int)RegionNode.Tag,oDevice.OID,oDeviceDetail.OID,iSeqNo);

				//Add Device Detail Node
				AddDeviceDetailNode(oDeviceNode,oDeviceDetail);

				SubmitMessage(oDeviceDetail.OID.ToString(),"I",Dispatch_Notification.DISPATCH_UPDATE_IO);
			}

			//Add Relay
			for(int i=0;i<int.Parse(oXML.ChildNodes.Item(0).ChildNodes.Item("RelayCount").Text);i++)
			{
				iSeqNo = i+1;
				iDeviceKey = 203;
				oDeviceType = new DeviceType(iDeviceKey);
				strDeviceName = DeviceName+"-Relay"+(i+1).ToString();
				DeviceDetail oDeviceDetail = AddDeviceDetail(oDevice,strDeviceName,oDeviceType.DevicePort,iSeqNo,iDeviceKey);
				DeviceIO oDeviceIO = new DeviceIO();
				oDeviceIO.DeviceDetailOID = oDeviceDetail.OID;
				oDeviceIO.IOStatus = "0";
				oDeviceIO.IOType = "I";
				oDeviceIO.Save();

				//New RegionDevice
				AddRegionDevice((int)RegionNode.Tag,oDevice.OID,oDeviceDetail.OID,iSeqNo);

				//Add Device Detail Node
				AddDeviceDetailNode(oDeviceNode,oDeviceDetail);

				SubmitMessage(oDeviceDetail.OID.ToString(),"I",Dispatch_Notification.DISPATCH_UPDATE_IO);
			}

			return oDevice.OID;
		}

		/// <summary>
		/// Each detail's dependent rows go first, then the detail, then the device, and last every
		/// region link of the device at both levels. The video lists are cleared in their split
		/// databases. Returns true once all of it is removed (a failing command throws).
		/// </summary>
		public bool DelDevice(int DeviceOID)
		{
			//Delete DeviceVideo / AlarmConfig / AlarmPeriod / AlmVideoData / HolidayData / ManualVideoData / PresetConfig / RotationData / SchdVideoData / SchedulePeriod
			DeviceDetailList oDeviceDetailList = new DeviceDetailList();
			// All details of the device are loaded once and removed one at a time; the device row
			// follows only after the loop.
			oDeviceDetailList.Filter = "DeviceOID=" + DeviceOID.ToString();
			oDeviceDetailList.Execute();
			for(int iIndex=0;iIndex<oDeviceDetailList.Count;iIndex++)
			{
				DeviceDetail oDeviceDetail = oDeviceDetailList.Item(iIndex);

				//Audio & Video
				if(oDeviceDetail.DevicePort == 0 || oDeviceDetail.DevicePort == 1 )
				{
					DeviceVideo oDeviceVideo = new DeviceVideo(oDeviceDetail.OID);
					oDeviceVideo.Remove();

					AlarmConfigList oAlarmConfigList = new AlarmConfigList();
					oAlarmConfigList.Filter = "TriggerOID = " + oDeviceDetail.OID.ToString();
					// Alarm configurations are matched from either side, where the detail is the
					// trigger or the related OID.
					oAlarmConfigList.Filter += " OR RelateOID = " + oDeviceDetail.OID.ToString();
					oAlarmConfigList.Clear();

					AlarmPeriodList oAlarmPeriodList = new AlarmPeriodList();
					oAlarmPeriodList.Filter = "DeviceDetailOID = " + oDeviceDetail.OID.ToString();
					oAlarmPeriodList.Clear();

					AlmVideoDataList oAlmVideoDataList = new AlmVideoDataList();
					oAlmVideoDataList.Filter = "DeviceDetailOID = " + oDeviceDetail.OID.ToString();
					oAlmVideoDataList.Clear(m_strAlarmDBConnString);

					HolidayList oHolidayDataList = new HolidayList();
					oHolidayDataList.Filter = "DeviceDetailOID = " + oDeviceDetail.OID.ToString();
					oHolidayDataList.Clear();

					ManualVideoDataList oManualVideoDataList = new ManualVideoDataList();
					oManualVideoDataList.Filter = "DeviceDetailOID = " + oDeviceDetail.OID.ToString();
					oManualVideoDataList.Clear(m_strManualDBConnString);

					PresetConfigList oPresetConfigList = new PresetConfigList();
					oPresetConfigList.Filter = "DeviceDetailOID = " + oDeviceDetail.OID.ToString();
					oPresetConfigList.Clear();

					RotaionDataList oRotaionDataList = new RotaionDataList();
					oRotaionDataList.Filter = "DeviceDetailOID = " + oDeviceDetail.OID.ToString();
					oRotaionDataList.Clear();

					SchdVideoDataList oSchdVideoDataList = new SchdVideoDataList();
					oSchdVideoDataList.Filter = "DeviceDetailOID = " + oDeviceDetail.OID.ToString();
					oSchdVideoDataList.Clear(m_strSchdDBConnString);

					SchedulePeriodList oSchedulePeriodList = new SchedulePeriodList();
					oSchedulePeriodList.Filter = "DeviceDetailOID = " + oDeviceDetail.OID.ToString();
					oSchedulePeriodList.Clear();

					// A disconnect is dispatched for each removed video detail, and an IO update
					// for each removed I/O detail.
					SubmitMessage(oDeviceDetail.OID.ToString(),"V",Dispatch_Notification.DISPATCH_DISCONNECT_VIDEO);
				}
				else	//I/O
				{
					//Delet DeviceIO
					DeviceIO oDeviceIO = new DeviceIO(oDeviceDetail.OID);
					oDeviceIO.Remove();
					SubmitMessage(oDeviceDetail.OID.ToString(),"I",Dispatch_Notification.DISPATCH_UPDATE_IO);
				}
				oDeviceDetail.Remove();
			}


			//Delete Device
			Device oDevice = new Device(DeviceOID);
			oDevice.Remove();
		
			// Region links are matched on DeviceOID alone, so the device-level row and every
			// per-detail row are removed together.
			RegionDeviceList oRegionDeviceList = new RegionDeviceList();
			oRegionDeviceList.Filter = "DeviceOID=" + DeviceOID.ToString();
			oRegionDeviceList.Execute();
			for(int iIndex=0;iIndex<oRegionDeviceList.Count;iIndex++)
			{
				RegionDevice oRegionDevice = oRegionDeviceList.Item(iIndex);
				oRegionDevice.Remove();
			}
			return true;
		}

		/// <summary>
		/// Deletes the devices found through the region's device-level links (DeviceDetailOID 0)
		/// with DelDevice, then deletes each region in RegionList(RegionOID) recursively, and
		/// removes the region row last. Only the database changes; the caller removes the tree
		/// node.
		/// </summary>
		public void DelRegion(int RegionOID)
		{
			//Delete Region
			Region oRegion = new Region(RegionOID);
		
			RegionDeviceList oRegionDeviceList = new RegionDeviceList();
			oRegionDeviceList.Filter = "RegionOID=" + RegionOID.ToString() + " AND DeviceDetailOID = 0";
			oRegionDeviceList.Execute();

			for(int i=0;i<oRegionDeviceList.Count;i++)
			{
				DelDevice(oRegionDeviceList.Item(i).DeviceOID);
			}

			RegionList oRegionList = new RegionList(RegionOID);
			for(int iIndex=0;iIndex<oRegionList.Count;iIndex++)
			{
				DelRegion(oRegionList.Item(iIndex).OID);
			}
			oRegion.Remove();
		}


		/// <summary>
		/// Find Node By ImageKey and OID.
		/// </summary>
		/// <param name="Node"></param>
		/// <param name="ImageKey"></param>
		/// <param name="OID"></param>
		/// <returns></returns>
		public TreeNode FindNode(TreeNode Node, string ImageKey, int OID)
		{
			// A node matches when its image key equals ImageKey and its Tag's text equals OID's,
			// e.g. a "Video" node tagged 42 matches ("Video", 42); a null Tag never matches. The
			// search is depth first, so with duplicates the first in tree order wins.
			if(Node.Tag != null && Node.ImageKey == ImageKey && Node.Tag.ToString() == OID.ToString())
			{
				return Node;
			}
			else
			{
				foreach(System.Windows.Forms.TreeNode tm2 in Node.Nodes)
				{
					if(tm2.Tag != null && tm2.ImageKey == ImageKey && tm2.Tag.ToString() == OID.ToString())
					{
						return tm2;
					}
					else
					{
						if(Node.Nodes.Count>0)
						{
							TreeNode oNode = FindNode(tm2,ImageKey,OID);
							if(oNode!=null) return oNode;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Submit Dispatch
		/// </summary>
		/// <param name="OID">其他連接的OID</param>
		/// <param name="ServiceID">I:IO V:VIDEO A:AUTO PATROL</param>
		/// <param name="Cmd">Dispatch動作</param>
		public void SubmitMessage(string OID, string ServiceID, Dispatch_Notification Cmd)
		{
			// Builds a UniMSG document with MsgType, DeviceDetailOID, ServiceID and CmdID and
			// passes it to UNITASKLib.Task.Submit along with LogonServer and LogonPort.
			UNITASKLib.Task oTask = new UNITASKLib.Task();

			uXML oXML = new uXML();

			oXML.LoadXML("<UniMSG></UniMSG>");

			uNode oNode = oXML.ChildNodes.Item(0);

			oNode.AddNode("MsgType","DispatchMessage");
			oNode.AddNode("DeviceDetailOID",OID);
			oNode.AddNode("ServiceID",ServiceID);
			// For an int-backed enum GetHashCode returns the underlying value, so
			// DISPATCH_UPDATE_VIDEO is sent as "303".
			oNode.AddNode("CmdID",Cmd.GetHashCode().ToString());

			oTask.Submit(m_strLogonServer,m_intLogonPort,oXML.xml);

			oTask=null;
		}

		
		/// <summary>
		/// Copies the name and text of each child of XML's first element into UniMSG, in order,
		/// then appends MsgType and CmdID; only those names and texts are read from XML.
		/// </summary>
		public void SubmitMessage(Dispatch_Notification Cmd,string XML)
		{
			UNITASKLib.Task oTask = new UNITASKLib.Task();

			uXML oXML = new uXML();

			oXML.LoadXML("<UniMSG></UniMSG>");

			uNode oNode = oXML.ChildNodes.Item(0);

			uXML oXMLMessage = new uXML(XML);
			for(int i=0;i<oXMLMessage.ChildNodes.Item(0).ChildNodes.Count;i++)
			{
				oNode.AddNode(oXMLMessage.ChildNodes.Item(0).ChildNodes.Item(i).Name,oXMLMessage.ChildNodes.Item(0).ChildNodes.Item(i).Text);
			}
			oNode.AddNode("MsgType","DispatchMessage");
			oNode.AddNode("CmdID",Cmd.GetHashCode().ToString());

			oTask.Submit(m_strLogonServer,m_intLogonPort,oXML.xml);

			oTask=null;
		}

		/// <summary>
		/// Set when the node being disabled is the selected one; trvMap_AfterSelect then paints
		/// that node in DisabledColor once the selection moves on.
		/// </summary>
		private bool m_NodeDisabled=false;
		public void SetNodeDisable(string ImageKey, int OID, bool Disable)
		{
			if(OID==0) return;

			TreeNode oSearchNode=null;
			for(int i=0;i<trvMap.Nodes.Count;i++)
			{
				oSearchNode = FindNode(trvMap.Nodes[i],ImageKey,OID);
				if(oSearchNode!=null) break;
			}

			if(oSearchNode!=null)
			{
				if(Disable)
				{
					// While selected, a disabled node keeps SelectedTextColor and only the flag
					// records that it is disabled.
					if(oSearchNode.IsSelected)
					{
						m_NodeDisabled=true;
						oSearchNode.ForeColor = SelectedTextColor;
					}
					else
						oSearchNode.ForeColor = DisabledColor;
				}
				else
				{
					if(oSearchNode.IsSelected)
						m_NodeDisabled=false;
					// Enabling restores TextColor and clears the flag if the node is selected.
					oSearchNode.ForeColor = TextColor;
				}
			}
		}

		public void SetPlayerReconnect()
		{
			// Restarts the player on the camera whose OID is m_SelectedNode's Tag; the list is
			// emptied first so only that camera plays. m_SelectedNode must be set and hold an int
			// Tag.
			if(oPlayer == null) return;
			oPlayer.Play = false;
			oPlayer.Visible = true;
			oPlayer.BringToFront();
			oPlayer.DeleteCamList();
			if(m_bLocal)
				oPlayer.AddCam((int)m_SelectedNode.Tag);
			else
				oPlayer.AddCam((int)m_SelectedNode.Tag,m_strLogonServer,m_intLogonPort);
			oPlayer.DisplayCameraName=false;
			oPlayer.Play = true;
		}

		public void SetPlayerDisconnect()
		{
			// Stops playback and empties the camera list; Visible is left as it is.
			oPlayer.Play = false;
			oPlayer.DeleteCamList();
		}

		#endregion

		#region Private Functions
		private void AddUserNodes()
		{
			// Needs the root named "User", so GenRegionTree calls this only after the menu roots
			// are back in the tree.
			System.Windows.Forms.TreeNode oNode = trvMap.Nodes["User"];

			oNode.Nodes.Clear();

			UserList oUserlist = new UserList();
			oUserlist.Execute();

			for(int i=0;i<oUserlist.Count;i++)
			{
				if(i < oUserlist.Count)
				{
					User oUser = oUserlist.Item(i);
					// The node key is UserID and the text FullName; UserID "Admin" gets the
					// UserAdmin image, and Tag holds IntOID, which trvMap_AfterSelect uses to load
					// the user's picture.
					TreeNode oChildNode = oNode.Nodes.Add(oUser.UserID,oUser.FullName);
					if(oUser.UserID == "Admin")
					{
						oChildNode.ImageKey="UserAdmin";
						oChildNode.SelectedImageKey="UserAdmin";
					}
					else
					{
						oChildNode.ImageKey="User";
						oChildNode.SelectedImageKey=oNode.ImageKey;
					}
					oChildNode.Tag = oUser.IntOID;
					oChildNode.BackColor = m_DetailBackColor;
				}
				else
				{
					oNode.Nodes.Add("User" + i.ToString(),"User" + i.ToString());
				}
			}
		}

		private void AddMenuNode(TreeNode ParentNode, string Name, string Text, System.Drawing.Color BackColor, string ImageKey)
		{
			// The node shows the same image whether selected or not.
			System.Windows.Forms.TreeNode tm = ParentNode.Nodes.Add(Name,Text);
			tm.BackColor = BackColor;
			tm.ImageKey = ImageKey;
			tm.SelectedImageKey = ImageKey;
		}

		private void ShowPicture(string PicturePath)
		{
			// An empty path clears the box.
			if(PicturePath == "") 
			{
				oPicture.Image = null;
				return;
			}

			try
			{
				// The file is read from the RegionMap folder beside the startup folder, e.g.
				// "a.jpg" loads "<startup>\..\RegionMap\a.jpg".
				Image oOriginImage = Image.FromFile(Application.StartupPath + @"\..\RegionMap\" + PicturePath);

				// The thumbnail is scaled to the box's current size, and the original is disposed
				// so the file is released.
				oPicture.Image = oOriginImage.GetThumbnailImage(oPicture.Width,oPicture.Height,null,System.IntPtr.Zero);

				oOriginImage.Dispose();
			}
			catch
			{
				// Any load error, such as a missing file, leaves the box empty.
				oPicture.Image = null;
			}
		}

		private DeviceDetail AddDeviceDetail(Device Device, string DeviceName, int DevicePort, int SeqNo, int DeviceKey)
		{
			// DeviceNode receives the sequence number and ParentDeviceKey the device's DeviceKey;
			// the detail is saved at once so its OID is ready for the caller.
			DeviceDetail oDeviceDetail = new DeviceDetail();
			oDeviceDetail.DeviceOID = Device.OID;
			oDeviceDetail.DeviceName = DeviceName;
			oDeviceDetail.DevicePort = DevicePort;
			oDeviceDetail.DeviceNode = SeqNo;
			oDeviceDetail.DeviceKey = DeviceKey;
			oDeviceDetail.ParentDeviceKey = Device.DeviceKey;
			oDeviceDetail.Xpos = 0;
			oDeviceDetail.Ypos = 0;
			oDeviceDetail.Width = 0;
			oDeviceDetail.Height = 0;
			oDeviceDetail.IsInsideMap = "N";
			oDeviceDetail.AlarmMethod = "1";
			oDeviceDetail.AlarmDuration = 30;
			oDeviceDetail.ConnectStatus = "1";
			oDeviceDetail.ApplyHoliday = "Y";
			oDeviceDetail.Save();
			return oDeviceDetail;
		}

		private void AddRegionDevice(int RegionOID, int DeviceOID, int DeviceDetailOID, int SeqNo)
		{
			// With DeviceDetailOID 0 and SeqNo 0 this row is the device-level link; Direction is
			// set to 1 each time.
			RegionDevice oRegionDevice = new RegionDevice();
			oRegionDevice.RegionOID = RegionOID;
			oRegionDevice.DeviceOID = DeviceOID;
			oRegionDevice.DeviceDetailOID = DeviceDetailOID;
			oRegionDevice.SeqNo = SeqNo;
			oRegionDevice.Direction = 1;
			oRegionDevice.Save();
		}

		private System.Windows.Forms.TreeNode AddRegionNode(System.Windows.Forms.TreeNode oNode, Region Region)
		{
			//Add Node on Tree
			System.Windows.Forms.TreeNode oChildNode = new System.Windows.Forms.TreeNode();
			// Sets the same properties as the top-level region nodes in GenRegionTree, then
			// attaches the node under oNode.
			oChildNode.BackColor = m_HeaderBackColor;

			//相關屬性設定
			oChildNode.Name = Region.NodeKey;
			oChildNode.Text = Region.Location;
			oChildNode.Tag = Region.OID;
			oChildNode.ImageKey="Region";
			oChildNode.SelectedImageKey="Region";
                
			//加入子節點集合
			oNode.Nodes.Add(oChildNode);

			return oChildNode;
		}

		private System.Windows.Forms.TreeNode AddDeviceNode(System.Windows.Forms.TreeNode oNode, Device Device)
		{
			System.Windows.Forms.TreeNode oDeviceNode = new System.Windows.Forms.TreeNode();
			
			// Name holds the network IP and Tag the device OID; no background color is set.
			oDeviceNode.Name = Device.NetworkIP;
			oDeviceNode.Text = Device.DeviceName;
			oDeviceNode.Tag = Device.OID;
			oDeviceNode.ImageKey="Device";
			oDeviceNode.SelectedImageKey="Device";

			oNode.Nodes.Add(oDeviceNode);

			return oDeviceNode;
		}

		private System.Windows.Forms.TreeNode AddDeviceDetailNode(System.Windows.Forms.TreeNode oNode, DeviceDetail DeviceDetail)
		{
			System.Windows.Forms.TreeNode oDetailNode = new System.Windows.Forms.TreeNode();
			oDetailNode.BackColor = m_DetailBackColor;
			
			oDetailNode.Name = "DeviceDetail" + DeviceDetail.OID.ToString();
			oDetailNode.Text = DeviceDetail.DeviceName;
			oDetailNode.Tag = DeviceDetail.OID;
			// Ports 0 and 1 mark a camera, the same test DelDevice uses. With RennoNorOnly the detail
			// node is not attached: the device node itself is rewritten into the camera node, so
			// its Tag becomes the DeviceDetail OID. If a device has two video channels, the node
			// ends up showing the second one.
			if(DeviceDetail.DevicePort == 0 || DeviceDetail.DevicePort == 1)	//Camera
			{
				if(m_RennoNorOnly)
				{
					oNode.Name = DeviceDetail.OID.ToString();
					oNode.Text = DeviceDetail.DeviceName;
					oNode.Tag = DeviceDetail.OID;
					oNode.ImageKey="Video";
					oNode.SelectedImageKey="Video";
				}
				else
				{
					oDetailNode.ImageKey="Video";
					oDetailNode.SelectedImageKey="Video";
					oNode.Nodes.Add(oDetailNode);
				}
			}
			else
			{
				// DeviceKey 201, the key AddDevice gives sensors, gets "DI"; any other non-video
				// key, such as 203 for relays, gets "DO".
				if(DeviceDetail.DeviceKey==201)	//DI
				{
					oDetailNode.ImageKey="DI";
				}
				else	//DO
				{
					oDetailNode.ImageKey="DO";					
				}
				oDetailNode.SelectedImageKey=oDetailNode.ImageKey;
				oNode.Nodes.Add(oDetailNode);
			}
			// Under RennoNorOnly a camera detail's node is returned without being attached to the
			// tree.
			return oDetailNode;
		}

		private void AddRotationData(int DeviceDetailOID)
		{
			// Adds the new channel to each rotation group after the group's last entry, wrapping
			// at ChannelNumber: with ChannelNumber 4 and a last ChannelNo of 3 the entry gets
			// (3+1)%4 = 0, and an empty group starts at 0. A ChannelNumber of 0 would throw
			// DivideByZeroException.
			RotationGroupList oRotGroupList = new RotationGroupList();
			oRotGroupList.Execute();
			for(int i=0;i<oRotGroupList.Count;i++)
			{
				RotaionDataList oRotationList = new RotaionDataList();
				oRotationList.Filter = "RotationOID=" + oRotGroupList.Item(i).OID.ToString();
				// The order clause is appended to the filter so that the last item read is the one
				// with the highest OID.
				oRotationList.Filter += " Order by OID";
				oRotationList.Execute();

				RotationData oRotationData = new RotationData();
				oRotationData.RotaionOID = oRotGroupList.Item(i).OID;
				oRotationData.DeviceDetailOID = DeviceDetailOID;
				if(oRotationList.Count==0)
				{
					oRotationData.ChannelNo = 0;
				}
				else
				{
					oRotationData.ChannelNo = (oRotationList.Item(oRotationList.Count-1).ChannelNo+1) % oRotGroupList.Item(i).ChannelNumber;
				}
				oRotationData.Save();
				// The first Save assigns the OID, which is then copied into SeqNo and saved again.
				oRotationData.SeqNo=oRotationData.OID;
				oRotationData.Save();
			}
		}

		private void GenSubLevel(System.Windows.Forms.TreeNode oNode, Region Region)
		{
			// A region's devices are added through their device-level links before its
			// sub-regions, and each sub-region recurses depth first; details go through
			// AddDeviceDetailNode, so RennoNorOnly applies here too.
			RegionDeviceList oRegionDeviceList = new RegionDeviceList();
			oRegionDeviceList.Filter = "RegionOID=" + Region.OID.ToString() + " AND DeviceDetailOID = 0 ";
			oRegionDeviceList.Execute();
			for(int i=0;i<oRegionDeviceList.Count;i++)
			{
				Device oDevice = new Device(oRegionDeviceList.Item(i).DeviceOID);
				System.Windows.Forms.TreeNode oDeviceNode = AddDeviceNode(oNode,oDevice);

				//Search Device's Child
				DeviceDetailList oDeviceDetailList = new DeviceDetailList(oDevice.OID);
				for(int j=0;j<oDeviceDetailList.Count;j++)
				{
					AddDeviceDetailNode(oDeviceNode,oDeviceDetailList.Item(j));
				}
			}

			RegionList oRegionlist = new RegionList();
			oRegionlist.Filter = "ParentOID ="+Region.OID.ToString();
			oRegionlist.Execute();

			for(int i=0;i<oRegionlist.Count;i++)
			{
				Region oRegion = oRegionlist.Item(i);
				System.Windows.Forms.TreeNode oChildNode = AddRegionNode(oNode,oRegion);

				GenSubLevel(oChildNode,oRegion);
			}
		}

		private void ControlResize()
		{
			trvMap.Top = 0;
			trvMap.Left = 0;
			trvMap.Width = this.Width;
			if(m_ShowVideo || m_ShowPicture)
			{
				// The lower panel is three quarters of the width tall, with integer division:
				// width 201 gives 201/4*3 = 150; with height 500 and margin 10 the tree gets
				// 500-150-10 = 340 and the panel starts at 350.
				int iBoth = this.Width/4*3;
				trvMap.Height = this.Height - iBoth - m_iControlMargionTop;
				// Picture and player share the same rectangle when both are shown; the one brought
				// to front is the one seen.
				if(m_ShowPicture)
				{
					oPicture.Top = trvMap.Height + m_iControlMargionTop;
					oPicture.Left = 0;
					oPicture.Height = iBoth;
					oPicture.Width = this.Width;
				}

				if(m_ShowVideo)
				{
					oPlayer.Top = trvMap.Height + m_iControlMargionTop;
					oPlayer.Left = 0;
					oPlayer.Height = iBoth;
					oPlayer.Width = this.Width;
				}
			}
			else
			{
				trvMap.Height = this.Height;
			}
			
			// Refresh and DoEvents repaint at once, so setters and GenRegionTree show the new
			// layout before they go on.
			this.Refresh();
			Application.DoEvents();
		}

		#endregion

		#region Event Handlers

		private void trvMap_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Paints the previously handled node in DisabledColor if it was disabled, since
			// SetNodeDisable left it in SelectedTextColor while it was selected.
			if(m_SelectedNode !=null)
			{
				if(m_NodeDisabled)
					m_SelectedNode.ForeColor = DisabledColor;

				Application.DoEvents();
			}		

			if(trvMap.SelectedNode == null ) return;
			// Keyboard or programmatic reselection of the same node is ignored; a mouse action,
			// including a double click replayed as ByMouse, always goes on.
			if(e.Action!=System.Windows.Forms.TreeViewAction.ByMouse && m_SelectedNode==trvMap.SelectedNode ) return;
			
			m_SelectedNode = trvMap.SelectedNode;

            // Rotation stops on every change; only a region with more than one camera starts it
            // again below.
            tmrRotation.Enabled = false;

			// The disabled state is read back from the node's color.
			if(m_SelectedNode.ForeColor==DisabledColor)
			{
				m_NodeDisabled=true;
			}
			else
			{
				m_NodeDisabled=false;
			}

			switch(m_SelectedNode.ImageKey)
			{
				case "User":
				{
					// The picture box is brought in front of the player, and the picture loads
					// only when the node's Tag is set.
					oPicture.Visible = true;
					oPicture.BringToFront();
					if(m_SelectedNode.Tag!=null)
					{
						User oUser = new User((int)m_SelectedNode.Tag);
						ShowPicture(oUser.PicPath);
					}
				}
					break;
				case "Region":
				{
					int iChannelCount=0;
					// The player is stopped and emptied before the region's cameras are added, and
					// is then restarted with camera names shown.
					oPlayer.Play = false;
					oPlayer.Visible = true;
					oPlayer.BringToFront();
					oPlayer.DeleteCamList();

					//計算Channel個數
					for(int i=0;i<m_SelectedNode.Nodes.Count;i++)
					{
						// With RennoNorOnly each child node whose image key is "Video" is one
						// camera, because its Tag already holds a DeviceDetail OID; sub-regions and
						// devices without a camera are skipped. Otherwise only grandchildren whose
						// image key is "Video" are counted and added.
						if(m_RennoNorOnly)
						{
							if(m_SelectedNode.Nodes[i].ImageKey == "Video")
							{
								iChannelCount++;
								if(m_bLocal)
									oPlayer.AddCam((int)m_SelectedNode.Nodes[i].Tag);
								else
									oPlayer.AddCam((int)m_SelectedNode.Nodes[i].Tag,m_strLogonServer,m_intLogonPort);
							}
						}
						else
						{
							for(int j=0;j<m_SelectedNode.Nodes[i].Nodes.Count;j++)
							{
								if(m_SelectedNode.Nodes[i].Nodes[j].ImageKey == "Video")
								{	
									iChannelCount++;
									if(m_bLocal)
										oPlayer.AddCam((int)m_SelectedNode.Nodes[i].Nodes[j].Tag);
									else
										oPlayer.AddCam((int)m_SelectedNode.Nodes[i].Nodes[j].Tag,m_strLogonServer,m_intLogonPort);
								}
							}
						}
					}					
					oPlayer.Play = true;
					oPlayer.DisplayCameraName = true;

					// With the default interval of 3 the timer fires every 3000 ms, and
					// tmrRotation_Tick moves the player to its next camera.
					if(iChannelCount>1)
					{
						tmrRotation.Interval = 1000 * m_RotationInterval;
						tmrRotation.Enabled = true;
					}
				}
					break;
				case "Video":
				{
					// A Video node shows the same image when selected and restarts the player on
					// that one camera.
					m_SelectedNode.SelectedImageKey=m_SelectedNode.ImageKey;
					SetPlayerReconnect();
				}
					break;
			}
			// AfterSelect is raised for each selection that passes the early returns, including
			// node types the switch does not handle.
			Application.DoEvents();
			if(AfterSelectEvent!=null)
				AfterSelectEvent(sender,e);
		}

		private void trvMap_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			// Only a left-button drag, with some node already handled, does anything.
			if(m_SelectedNode!=null && e.Button == MouseButtons.Left)
			{
				if(m_AllowDrop)
				{
					this.DoDragDrop(e.Item, DragDropEffects.Copy | DragDropEffects.Move);
				}
				else
				{
					if(ItemDragEvent !=null)
						ItemDragEvent(sender,e);
				}
			}
		}

		private void trvMap_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			//假如Data不是TreeNode, 離開
			if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
			{
				//AddRegion, AddDevice 與Detail
				System.Windows.Forms.TreeNode oMMSourceNode = (TreeNode) e.Data.GetData("System.Windows.Forms.TreeNode");

				//暫時只接受Video Drag&Drop
				if (oMMSourceNode.ImageKey != "Video") return;
				// The drop point comes in screen coordinates and is converted to tree coordinates
				// to find the node under it; a drop on empty space does nothing.
				Point oPoint = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
				TreeNode oMMTargetNode = ((TreeView)sender).GetNodeAt(oPoint);
				if(oMMTargetNode == null) return;

				//target不是Region也不是Map離開
				if(oMMTargetNode.ImageKey != "Region" && oMMTargetNode.Name!="Map") return;

				// A node dropped on the Map root is accepted only if it is a region, which becomes
				// top level; any other node returns here.
				if(oMMTargetNode.Name=="Map")
				{
					if(oMMSourceNode.ImageKey=="Region")
					{
						Region oRegion = new Region((int)oMMSourceNode.Tag);
						oRegion.ParentOID=0;
						oRegion.Save();
					}
					else
					{
						return;
					}
				}
				else
				{
					RegionDeviceList oRegionDeviceList = new RegionDeviceList();
					switch(oMMSourceNode.ImageKey)
					{
						case "Region":
						{
							Region oRegion = new Region((int)oMMSourceNode.Tag);
							oRegion.ParentOID=(int)oMMTargetNode.Tag;
							oRegion.Save();
							break;
						}
						case "Device":
						{
							oRegionDeviceList.Filter="DeviceOID = "+(string)oMMSourceNode.Tag;
							oRegionDeviceList.Execute();
							for(int i=0;i<oRegionDeviceList.Count;i++)
							{
								RegionDevice oRegionDevice = oRegionDeviceList.Item(i); 
								oRegionDevice.RegionOID = (int)oMMTargetNode.Tag;
								oRegionDevice.Direction = 1;
								oRegionDevice.Save();
								if(oRegionDevice.DeviceDetailOID != 0)
								{
									DeviceDetail oDeviceDetail = new DeviceDetail(oRegionDevice.DeviceDetailOID);
									oDeviceDetail.IsInsideMap = "N";
									oDeviceDetail.Height = 0;
									oDeviceDetail.Width = 0;
									oDeviceDetail.Xpos = 0;
									oDeviceDetail.Ypos = 0;
									oDeviceDetail.Save();
								}
							}
							break;
						}
						case "Video":
						{
							// Under RennoNorOnly the dragged node's Tag is a DeviceDetail OID. Every
							// region link of its device, at both the device and the detail level,
							// moves to the target region.
							if(m_RennoNorOnly)
							{
								DeviceDetail oDeviceDetail = new DeviceDetail(int.Parse(oMMSourceNode.Tag.ToString()));
								oRegionDeviceList.Filter = "DeviceOID = " + oDeviceDetail.DeviceOID.ToString();
								oRegionDeviceList.Execute();
								for(int i=0;i<oRegionDeviceList.Count;i++)
								{
									RegionDevice oRegionDevice = oRegionDeviceList.Item(i); 
									oRegionDevice.RegionOID = (int)oMMTargetNode.Tag;
									oRegionDevice.Save();
									if(oRegionDevice.DeviceDetailOID != 0)
									{
										DeviceDetail oRegionDeviceDetail = new DeviceDetail(oRegionDevice.DeviceDetailOID);
										oRegionDeviceDetail.IsInsideMap = "N";
										oRegionDeviceDetail.Height = 0;
										oRegionDeviceDetail.Width = 0;
										oRegionDeviceDetail.Xpos = 0;
										oRegionDeviceDetail.Ypos = 0;
										oRegionDeviceDetail.Save();
									}
								}
							}
							break;
						}
					}
				}
				// The tree is updated by cloning the source under the target and removing the
				// original; selecting the clone runs trvMap_AfterSelect for it. Without
				// RennoNorOnly the Video case writes nothing, so only the tree changes.
				TreeNode myNewNode = (TreeNode)oMMSourceNode.Clone();
				oMMTargetNode.Nodes.Add(myNewNode);
				oMMTargetNode.Expand();
				oMMSourceNode.Remove();
				trvMap.SelectedNode=myNewNode;
			}
		}

		private void trvMap_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Any TreeNode payload is accepted as a move; trvMap_DragDrop filters further.
			if(e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
			{
				e.Effect = DragDropEffects.Move;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void trvMap_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(m_AllowDelete)
			{
				if(e.KeyCode == System.Windows.Forms.Keys.Delete)
				{
					if(m_SelectedNode!=null)
					{
						// 要顯示的訊息方塊按鈕樣式
						System.Windows.Forms.MessageBoxButtons style = System.Windows.Forms.MessageBoxButtons.OKCancel;
						System.Windows.Forms.MessageBoxIcon icon = System.Windows.Forms.MessageBoxIcon.Information;
						System.Windows.Forms.DialogResult result;

						switch(m_SelectedNode.ImageKey)
						{
							case "Region":
								// The region whose Tag is 1 cannot be deleted from here.
								if(m_SelectedNode.Tag.ToString() == "1") return;
								result=System.Windows.Forms.MessageBox.Show("Delete Region:["+m_SelectedNode.Text+"]?","Confirm window",style,icon);
								if(result == System.Windows.Forms.DialogResult.OK)
								{
									DelRegion((int)m_SelectedNode.Tag);
								}
								else
									return;
								break;
							case "Device":
								result=System.Windows.Forms.MessageBox.Show("Delete Device:["+m_SelectedNode.Text+"]?","Confirm window",style,icon);
								if(result == System.Windows.Forms.DialogResult.OK)
								{
									DelDevice((int)m_SelectedNode.Tag);
								}
								else
									return;
								break;
							case "Video":
								// Under RennoNorOnly a Video node stands for its whole device, so
								// deleting it deletes that device and all of its details.
								if(m_RennoNorOnly)
								{
									result=System.Windows.Forms.MessageBox.Show("Delete Video:["+m_SelectedNode.Text+"]?","Confirm window",style,icon);
									if(result == System.Windows.Forms.DialogResult.OK)
									{
										DeviceDetail oDeviceDetail = new DeviceDetail((int)m_SelectedNode.Tag);
										DelDevice(oDeviceDetail.DeviceOID);
									}
									else
										return;
								}
								else
									return;
								break;
							default:
								// Other nodes (users, sensors, relays, the menu roots) are not
								// deleted from here.
								return;
						}

						// Tag and image key are captured before the node is removed so AfterDelete
						// can report them; m_SelectedNode moves to the parent before the removal.
						int iDeleteTag=(int)m_SelectedNode.Tag;
						string strDeleteImageKey=m_SelectedNode.ImageKey;
						TreeNode TempNode=m_SelectedNode;
						m_SelectedNode = TempNode.Parent;
						TempNode.Remove();
						Application.DoEvents();

						if(this.AfterDeleteEvent!=null)
							this.AfterDeleteEvent(strDeleteImageKey,iDeleteTag);
					}
				}
			}
		}

		private void trvMap_DoubleClick(object sender, EventArgs e)
		{
			// Replays trvMap_AfterSelect as a mouse action for the current node, which reloads the
			// player even if the selection did not change; this happens only when a host has
			// subscribed to AfterSelect.
			System.Windows.Forms.TreeViewEventArgs Args = new TreeViewEventArgs(trvMap.SelectedNode, TreeViewAction.ByMouse);
			if(AfterSelectEvent!= null)
			{
				trvMap_AfterSelect(trvMap,Args);
			}
		}

		private void tmrRotation_Tick(object sender, System.EventArgs e)
		{
			// Moves the player to its next camera; the timer runs only for regions with more than
			// one camera.
			oPlayer.ChangeChannel();
		}

		#endregion
		#region WindowForms Create

		/// <summary>
		/// components owns the image list and the rotation timer, so Dispose releases them along
		/// with the control.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TreeView trvMap;
		private System.Windows.Forms.ImageList imlMap;
		private System.Windows.Forms.Timer tmrRotation;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer components are disposed here; the player and picture box are
			// children of Controls only while they are shown.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Map));
			this.trvMap = new System.Windows.Forms.TreeView();
			this.imlMap = new System.Windows.Forms.ImageList(this.components);
			this.tmrRotation = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// trvMap
			// 
			this.trvMap.AllowDrop = true;
			this.trvMap.BackColor = System.Drawing.SystemColors.Window;
			this.trvMap.FullRowSelect = true;
			this.trvMap.HideSelection = false;
			resources.ApplyResources(this.trvMap, "trvMap");
			this.trvMap.ImageList = this.imlMap;
			this.trvMap.Name = "trvMap";
			this.trvMap.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("trvMap.Nodes"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("trvMap.Nodes1"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("trvMap.Nodes2"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("trvMap.Nodes3")))});
			this.trvMap.DoubleClick += new System.EventHandler(this.trvMap_DoubleClick);
			this.trvMap.DragDrop += new System.Windows.Forms.DragEventHandler(this.trvMap_DragDrop);
			this.trvMap.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvMap_AfterSelect);
			this.trvMap.DragEnter += new System.Windows.Forms.DragEventHandler(this.trvMap_DragEnter);
			this.trvMap.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trvMap_KeyDown);
			this.trvMap.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.trvMap_ItemDrag);
			// 
			// imlMap
			// 
			this.imlMap.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlMap.ImageStream")));
			this.imlMap.TransparentColor = System.Drawing.Color.Transparent;
			this.imlMap.Images.SetKeyName(0, "Video");
			this.imlMap.Images.SetKeyName(1, "DI");
			this.imlMap.Images.SetKeyName(2, "DO");
			this.imlMap.Images.SetKeyName(3, "Wizard");
			this.imlMap.Images.SetKeyName(4, "Region");
			this.imlMap.Images.SetKeyName(5, "System");
			this.imlMap.Images.SetKeyName(6, "User");
			this.imlMap.Images.SetKeyName(7, "UserAdmin");
			this.imlMap.Images.SetKeyName(8, "Map");
			// 
			// tmrRotation
			// 
			this.tmrRotation.Tick += new System.EventHandler(this.tmrRotation_Tick);
			// 
			// Map
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.trvMap);
			resources.ApplyResources(this, "$this");
			this.Name = "Map";
			this.Resize += new System.EventHandler(this.Map_Resize);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
