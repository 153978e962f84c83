/*
 * Shows live camera players in a grid on one panel. The grid follows a rotation group's channel
 * count, and when a channel has more entries than fit, a timer pages through them. Each camera
 * device gets one Player, kept in m_arlVideoPlayer by its DeviceDetailOID, and a pool of
 * placeholder players fills cells that have no camera. The ShowSplitPlayer overloads and
 * ShowAlarmPlayer fill m_arlShowPlayer, keyed by page times channel count plus channel, and
 * ResizePlayer then places the players and rebuilds m_arlPagePlayers, the map of cameras on the
 * visible page that selection, drops and rotation rely on. Clicks, drops and player closes change
 * the selection or swap cells and write channel changes back to the rotation data rows, while most
 * player events are re-raised to the host.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using VideoControl;
using TelvanorDB;

namespace VideoSplit
{
	/// <summary>
	/// Split 的摘要描述。
	/// </summary>
	public class Split : System.Windows.Forms.UserControl
	{
		private const byte CtrlMask = 0x08;  // Masks for CTRL.
		/// <summary>
		/// Pool of placeholder players named E0, E1 and so on, built by GenAllVideo with
		/// MaxChannelNo entries and handed out in order through eIndex to cells that have no
		/// camera.
		/// </summary>
		private ArrayList m_arlEVideoPlayer;
		/// <summary>
		/// Backing delegates for the public events below; each stays null until a handler is added,
		/// so every raise checks for null first.
		/// </summary>
		private System.EventHandler OnTargetEvent;
		private SnapshotHandler OnSnapshotEvent;
		private OnConfigClickHandler OnConfigClickEvent;
		private MessageHandler OnMessageEvent;
		private OnDeviceStatusHandler OnDeviceStatusEvent;
		private EventHandler OnMouseRightClickEvent;
		/// <summary>
		/// Every camera player, keyed by DeviceDetailOID and sorted by it, so the last key is the
		/// highest device id loaded; filled by GenAllVideo, CheckVideoDevice and AddCamera.
		/// </summary>
		private SortedList m_arlVideoPlayer = new SortedList();
		/// <summary>
		/// Players placed in the current layout, keyed by page * m_SplitChannelNo + channel; with 4
		/// channels, channel 2 on the second page has key 6. The enlarged view uses key 0 only.
		/// </summary>
		private SortedList m_arlShowPlayer = new SortedList();
		/// <summary>
		/// Players the user has picked; the last one added is normally the current player.
		/// </summary>
		private ArrayList m_arlSelectVideoPlayers = new ArrayList();
		/// <summary>
		/// Maps DeviceDetailOID to the player shown on the visible page; rebuilt by ResizePlayer
		/// and changed by the rotation timer, drops and closes, and used to find an already shown
		/// camera by its id.
		/// </summary>
		SortedList m_arlPagePlayers = new SortedList();
		private Color oSelectedBorderColor = Color.Gold;
		private Color oManualRecordColor = Color.Red;

		/// <summary>
		/// Size of the placeholder pool and initial capacity of m_arlVideoPlayer; GenAllVideo
		/// replaces it with the MaxChannelNo system setting.
		/// </summary>
		private int m_iMaxChannelNo=32;  
		/// <summary>
		/// Copied from the group row by GetRotaionGroupData; 0 means no group is loaded, which
		/// makes the Rotation setter, SplitRefresh and double-click in enlarged view return early.
		/// </summary>
		private int m_RotationGroupOID = 0;
		private int m_SplitChannelNo = 0;
		/// <summary>
		/// Seconds between page changes; ShowSplitPlayer multiplies it by 1000 for the timer.
		/// </summary>
		private int m_RotationInterval = 0;
		/// <summary>
		/// Player with the focus border; only SetCurrentPlayer, ClearPlayer and DeleteCamera change
		/// it.
		/// </summary>
		private Player m_oCurrentPlayer = null;
		private bool m_bAllowDrop = false;
		private bool m_bAllowMultiSelct = false;
        /// <summary>
        /// Page the rotation timer shows on its next tick; starts at 1 because a rotating layout
        /// opens on page 0, and wraps to 0 after m_RotationLevel.
        /// </summary>
        private int m_RotationIndex = 1;
		/// <summary>
		/// Remembers whether rotation ran when StopPlay paused playback, so resuming restarts the
		/// timer only in that case.
		/// </summary>
		private bool m_bRotation;
		/// <summary>
		/// Index of the last page, i.e. page count minus one; 0 means a single page and no
		/// rotation.
		/// </summary>
		private int m_RotationLevel = 0;
        /// <summary>
        /// Next free slot in the placeholder pool; reset to 0 at each layout build and advanced by
        /// getEmptyPlayer and VideoPlayer_OnClose.
        /// </summary>
        private int eIndex;
		/// <summary>
		/// 0 while the timer rotates pages, otherwise the fixed page number starting at 1.
		/// </summary>
		int m_CurrentPage = 0;
		int m_TotalPage = 0;
		/// <summary>
		/// True while one player fills the whole control; layout and rotation skip their normal
		/// work then.
		/// </summary>
		bool m_bEnlarge = false;
		/// <summary>
		/// Whether camera players may offer their config action; placeholders never get it.
		/// </summary>
		private bool m_AllowConfig = true;

		private System.Windows.Forms.Timer tmrRotaion;
		private System.Windows.Forms.Panel pnlSplit;
		private System.ComponentModel.IContainer components;
        private Timer tmrRecord;
		/// <summary>
		/// Delegate types for the public events; message and snapshot arguments are passed through
		/// unchanged from the player's own events.
		/// </summary>
		public delegate void MessageHandler(string CameraName, string MessageCode, string Message);
		public delegate void OnConfigClickHandler(int DeviceDetailOID);
		public delegate void SnapshotHandler(string CameraName ,string SnapshotFile,string SnapshotTime);
		public delegate void OnDeviceStatusHandler(int DeviceDetailOID,short DeviceStatus);

		public Split()
		{
			// 該項呼叫是設計工具的子系統需求的。
			InitializeComponent();
		}

		#region Destructor
		/// <summary>
		/// Empties and releases the player collections and stops the schedule-record timer when the
		/// control is finalized.
		/// </summary>
		~Split()
		{
			m_arlVideoPlayer.Clear();
			m_arlSelectVideoPlayers.Clear();
			m_arlPagePlayers.Clear();

			if (m_arlEVideoPlayer != null)
			{
				m_arlEVideoPlayer.Clear();
			}

			if (m_arlShowPlayer != null)
			{
				m_arlShowPlayer.Clear();
			}
            tmrRecord.Enabled=false;
			m_arlEVideoPlayer = null;
			m_arlVideoPlayer = null;
			m_arlShowPlayer = null;
			m_arlSelectVideoPlayers = null;
			m_arlPagePlayers = null;
		}

		/// <summary>
		/// Disposes the designer container, which owns both timers, then lets the base class
		/// dispose the child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Builds the panel and two timers: tmrRotaion starts at one second until a layout sets the
		/// group interval, and tmrRecord checks scheduled recording every 120000 ms, i.e. two
		/// minutes.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tmrRotaion = new System.Windows.Forms.Timer(this.components);
			this.pnlSplit = new System.Windows.Forms.Panel();
			this.tmrRecord = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// tmrRotaion
			// 
			this.tmrRotaion.Interval = 1000;
			this.tmrRotaion.Tick += new System.EventHandler(this.tmrRotaion_Tick);
			// 
			// pnlSplit
			// 
			this.pnlSplit.Location = new System.Drawing.Point(21, 12);
			this.pnlSplit.Margin = new System.Windows.Forms.Padding(4);
			this.pnlSplit.Name = "pnlSplit";
			this.pnlSplit.Size = new System.Drawing.Size(360, 234);
			this.pnlSplit.TabIndex = 0;
			this.pnlSplit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlSplit_MouseDown);
			// 
			// tmrRecord
			// 
			this.tmrRecord.Interval = 120000;
			this.tmrRecord.Tick += new System.EventHandler(this.tmrRecord_Tick);
			// 
			// Split
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.pnlSplit);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "Split";
			this.Size = new System.Drawing.Size(480, 360);
			this.Load += new System.EventHandler(this.Split_Load);
			this.Resize += new System.EventHandler(this.Split_Resize);
			this.ResumeLayout(false);
		}
		#endregion

		#region Public Event
		/// <summary>
		/// Raised by SetCurrentPlayer with the newly current player as sender, which may be null,
		/// and by oPlayer_DragDrop with the player after a tree node drop.
		/// </summary>
		public event System.EventHandler OnTarget
		{
			add {OnTargetEvent += value;}
			remove {OnTargetEvent -= value;}
		}
		/// <summary>
		/// Re-raised from any player's snapshot event with the same arguments.
		/// </summary>
		public event SnapshotHandler OnSnapshot
		{
			add {OnSnapshotEvent += value;}
			remove {OnSnapshotEvent -= value;}
		}
		/// <summary>
		/// Re-raised with the device id when a player's config action is clicked.
		/// </summary>
		public event OnConfigClickHandler OnConfigClick
		{
			add {OnConfigClickEvent += value;}
			remove {OnConfigClickEvent -= value;}
		}
		/// <summary>
		/// Re-raised from any player's message event with the same arguments.
		/// </summary>
		public event MessageHandler OnMessage
		{
			add {OnMessageEvent += value;}
			remove {OnMessageEvent -= value;}
		}
		/// <summary>
		/// Re-raised when a player reports a status change, carrying its DeviceDetailOID and
		/// CameraStatus.
		/// </summary>
		public event OnDeviceStatusHandler OnDeviceStatus
		{
			add {OnDeviceStatusEvent += value;}
			remove {OnDeviceStatusEvent -= value;}
		}
		/// <summary>
		/// Raised for a right click on a player, with that player as sender, or on bare panel area,
		/// with this control as sender.
		/// </summary>
		public event EventHandler OnMouseRightClick
		{
			add {OnMouseRightClickEvent += value;}
			remove {OnMouseRightClickEvent -= value;}
		}
		#endregion

		#region Public Property
		/// <summary>
		/// Player that last got focus; null after ClearPlayer, after deleting its camera, or when a
		/// selection by id finds nothing on the page.
		/// </summary>
		public Player LastSelectedVideoPlayer
		{
			get{return m_oCurrentPlayer;}
		}
		public ArrayList SelectVideoPlayers
		{
			get{return m_arlSelectVideoPlayers;}
		}
		/// <summary>
		/// Returns the live layout map itself, so callers see later rebuilds; VideoPlayers returns
		/// the same map.
		/// </summary>
		public SortedList ShowVideoPlayers
		{
			get{return m_arlShowPlayer;}
		}
		/// <summary>
		/// Returns the live map of every camera player, keyed by DeviceDetailOID.
		/// </summary>
		public SortedList AllVideoPlayers
		{
			get{return m_arlVideoPlayer;}
		}
		/// <summary>
		/// Channel count of the current layout: the group's ChannelNumber, or 4 after
		/// ShowAlarmPlayer.
		/// </summary>
		public int SplitChannelNo
		{
			get{return m_SplitChannelNo;}
		}
		public int RotationInterval
		{
			get{return m_RotationInterval;}
		}
		public Color SelectedBorderColor
		{
			get{return oSelectedBorderColor;}
			set{oSelectedBorderColor = value;}
		}
		public Color ManualRecordColor
		{
			get{return oManualRecordColor;}
			set{oManualRecordColor = value;}
		}
		/// <summary>
		/// Reading reports whether the page timer is running. Setting rebuilds the current group's
		/// layout and keeps the current camera selected: true uses the rotating overload, which
		/// starts the timer only when there is more than one page, and false shows fixed page 1.
		/// With no group loaded the setter does nothing.
		/// </summary>
		public bool Rotation
		{
			get{return tmrRotaion.Enabled;}
			set
			{
				if (m_RotationGroupOID == 0)
				{
					return;
				}
				int SelectedDeviceDetailOID = 0;
				if (m_oCurrentPlayer != null)
				{
					SelectedDeviceDetailOID = m_oCurrentPlayer.DeviceDetailOID;
				}
				if (value)
				{
					ShowSplitPlayer(m_RotationGroupOID,SelectedDeviceDetailOID);
				}
				else
				{
					ShowSplitPlayer(m_RotationGroupOID, SelectedDeviceDetailOID,1);
				}
			}
		}
		public SortedList VideoPlayers
		{
			get{return m_arlShowPlayer;}
		}
		/// <summary>
		/// Stores the flag and copies it to the first m_SplitChannelNo panel controls; players
		/// created later take it from CreateVideoControl, and layouts then set their own drop
		/// flags.
		/// </summary>
		public override bool AllowDrop
		{
			get{return m_bAllowDrop;}
			set
			{
				m_bAllowDrop = value;
				for (int i=0;i < m_SplitChannelNo && i < pnlSplit.Controls.Count;i++)
				{
					pnlSplit.Controls[i].AllowDrop = value;
				}
			}
		}
		public bool AllowMultiSelect
		{
			get{return m_bAllowMultiSelct;}
			set{m_bAllowMultiSelct = value;}
		}
		public int CurrentPage
		{
			get{return m_CurrentPage;}
		}
		public int TotalPage
		{
			get{return m_TotalPage;}
		}
		/// <summary>
		/// Seconds between scheduled-recording checks; the timer works in milliseconds, so 120 maps
		/// to 120000, and reading divides with integer division.
		/// </summary>
		public int ChkSchdRecordSec
		{
			get{return (this.tmrRecord.Interval/1000);}
			set{this.tmrRecord.Interval = 1000*value;}
		}
		/// <summary>
		/// Turning config on affects only shown players with a camera (DeviceDetailOID not 0);
		/// turning it off affects every shown player, placeholders included.
		/// </summary>
		public bool AllowConfig
		{
			get{return m_AllowConfig;}
			set
			{
				m_AllowConfig = value;
				Player oPlayer = null;
				for (int i=0;i < m_arlShowPlayer.Count;i++)
				{
					oPlayer = (Player)m_arlShowPlayer.GetByIndex(i);
					if (value)
					{
						if (oPlayer.DeviceDetailOID != 0)
						{
							oPlayer.AllowConfig = true;
						}
					}
					else
					{
						oPlayer.AllowConfig = false;
					}
				}
			}
		}
		#endregion
		#region Public Function
        /// <summary>
        /// Rebuilds the current group's layout only when CheckVideoDevice created new players,
        /// keeping the current camera selected. Page 0 rebuilds the rotating layout, and any fixed
        /// page returns to page 1.
        /// </summary>
        public void SplitRefresh()
		{
			int SelectedDeviceDetailOID = 0;
			if (m_oCurrentPlayer != null)
			{
				SelectedDeviceDetailOID = m_oCurrentPlayer.DeviceDetailOID;
			}
			if (!CheckVideoDevice()) return;
			
			if (m_RotationGroupOID != 0)
			{
				if (m_CurrentPage == 0)
				{
					ShowSplitPlayer(m_RotationGroupOID,SelectedDeviceDetailOID);
				}
				else
				{
					ShowSplitPlayer(m_RotationGroupOID, SelectedDeviceDetailOID,1);
				}
			}
		}
		/// <summary>
		/// Builds the rotating layout for a group. Each channel's rotation entries, ordered by OID,
		/// get slots at key page * channels + channel, and only page 0 is visible. Example: with 4
		/// channels and three entries on channel 1, the keys are 1, 5 and 9 and m_RotationLevel is
		/// 2, giving three pages. With more than one page the timer starts; otherwise page 1 is
		/// fixed and cells may be dragged.
		/// </summary>
		public void ShowSplitPlayer(int RotationGroupOID, int SelectedDeviceDetailOID)
		{
			// Creates players for any new devices before the group rows refer to them.
			CheckVideoDevice();
            // Pauses scheduled-recording checks while the layout is rebuilt; they restart once the
            // players are back in the panel.
            tmrRecord.Enabled=false;
			m_bEnlarge = false;
			m_CurrentPage = 0;
			//clear player first
			ClearPlayer();
			// ClearPlayer runs first because it walks m_arlShowPlayer to stop decoding the old
			// cameras before the map is emptied.
			m_arlShowPlayer.Clear();
			m_arlSelectVideoPlayers.Clear();
			// Processes pending window messages so the emptied panel is handled before the
			// database reads.
			Application.DoEvents();
			// Sets m_SplitChannelNo and m_RotationInterval, which the loop bound and the timer
			// interval below use.
			GetRotaionGroupData(RotationGroupOID);
			bool bVisible = false;
			eIndex = 0;
			for (int i=0;i < m_SplitChannelNo;i++)
			{
				TelvanorDB.RotaionDataList RotationDataList = new RotaionDataList();
				RotationDataList.Filter = "RotationOID =" + RotationGroupOID.ToString();
				RotationDataList.Filter = RotationDataList.Filter + " AND ChannelNo=" + i;
				// Appending the order clause fixes the page order of a channel's entries.
				RotationDataList.Filter = RotationDataList.Filter + " Order by OID ";
				RotationDataList.Execute();
				if (RotationDataList.Count > 0)
				{
					for (int j=0;j < RotationDataList.Count;j++)
					{
						int Key = (j*m_SplitChannelNo) + i;
						// Reuses the device's one player instance; the same Player moves between
						// layouts and is never copied.
						Player oPlayer = (Player)m_arlVideoPlayer[RotationDataList.Item(j).DeviceDetailOID];
						// A recording player keeps its border, which ClearBorder and rotation draw
						// in the manual-record color.
						if (!oPlayer.Recording)
						{
							oPlayer.ShowBorder = false;
						}
						oPlayer.AllowDrop = false;
						oPlayer.AllowDrag = false;
						oPlayer.AllowConfig = m_AllowConfig;
						oPlayer.Decode = true;
						// Only page 0 keys, those below the channel count, start visible.
						if (Key < m_SplitChannelNo)
						{
							oPlayer.Visible = true;
						}
						else
						{
							oPlayer.Visible = false;
						}
						oPlayer.RotationChannelNo = i;
						oPlayer.RotationDataOID = RotationDataList.Item(j).OID;
						m_arlShowPlayer.Add(Key,oPlayer);
					}
					// Keeps the largest entry count minus one over all channels, so a channel with
					// fewer entries has no slot on later pages. ClearPlayer reset the value to 0
					// beforehand.
					if ((RotationDataList.Count > 1) && (RotationDataList.Count > m_RotationLevel))
					{
						m_RotationLevel = RotationDataList.Count-1;
					}
				}
				else
				{
					if (i < m_SplitChannelNo)
					{
						bVisible = true;
					}
					else
					{
						bVisible = false;
					}
					// A channel with no entries gets one placeholder at its page 0 key and no
					// slots on later pages.
					Player oPlayer = getEmptyPlayer(false,bVisible,i,false,false);
					m_arlShowPlayer.Add(i,oPlayer);
				}
			}
			// Page count is the last page index plus one.
			m_TotalPage = m_RotationLevel+1;
			// Lays out before the players are added to the panel and rebuilds m_arlPagePlayers,
			// which the selection lookup below reads.
			ResizePlayer();
			// Adds every slot, hidden pages included, so rotation only toggles Visible.
			for (int i=0;i < m_arlShowPlayer.Count;i++)
			{
				pnlSplit.Controls.Add((Player)m_arlShowPlayer.GetByIndex(i));
			}
			Application.DoEvents();
			// With no wanted camera, or one not on page 0, the player at key 0 (the first one
			// added) becomes current.
			if (SelectedDeviceDetailOID == 0)
			{
				SetCurrentPlayer((Player)pnlSplit.Controls[0],false);
				m_arlSelectVideoPlayers.Add((Player)pnlSplit.Controls[0]);
			}
			else
			{
				// The camera is reselected only if ResizePlayer mapped it, i.e. it sits on page 0.
				if (m_arlPagePlayers[SelectedDeviceDetailOID] != null)
				{
					SetCurrentPlayer((Player)m_arlPagePlayers[SelectedDeviceDetailOID],false);
					m_arlSelectVideoPlayers.Add((Player)m_arlPagePlayers[SelectedDeviceDetailOID]);
				}
				else
				{
					SetCurrentPlayer((Player)pnlSplit.Controls[0],false);
					m_arlSelectVideoPlayers.Add((Player)pnlSplit.Controls[0]);
				}
			}
            tmrRecord.Enabled = true;
			Application.DoEvents();
			// With more than one page, rotation starts from page 0 and the next tick shows page 1.
			// A single page is treated as fixed page 1 and allows dragging and dropping between
			// cells.
			if (m_RotationLevel > 0)
			{
				m_CurrentPage = 0;
				tmrRotaion.Enabled=true;
				tmrRotaion.Interval = m_RotationInterval*1000;
				m_RotationIndex = 1;
			}
			else
			{
				m_CurrentPage = 1;
				tmrRotaion.Enabled=false;
				Player oPlayer;
				for (int i = 0; i < m_arlShowPlayer.Count; i++)
				{
					oPlayer = (Player)m_arlShowPlayer.GetByIndex(i);
					oPlayer.AllowDrag = true;
					oPlayer.AllowDrop = true;
				}
			}
		}
		/// <summary>
		/// Builds a fixed layout showing one page of a group: each channel shows its entry at index
		/// PageNo - 1, or a placeholder when it has fewer entries. Keys are just the channel
		/// numbers, so every cell is visible and the timer stays off, having been stopped by
		/// ClearPlayer. m_CurrentPage takes the passed value before a PageNo of 0 is read as page
		/// 1.
		/// </summary>
		public void ShowSplitPlayer(int RotationGroupOID, int SelectedDeviceDetailOID, int PageNo)
		{
			CheckVideoDevice();
            tmrRecord.Enabled=false;
			m_bEnlarge = false;
			m_CurrentPage = PageNo;
			//clear player first
			ClearPlayer();
			m_arlShowPlayer.Clear();
			m_arlSelectVideoPlayers.Clear();
			Application.DoEvents();
			GetRotaionGroupData(RotationGroupOID);
			eIndex = 0;
			if (PageNo == 0)
			{
				PageNo = 1;
			}
			// Zero-based entry index; page 2 picks each channel's second row by OID.
			int empty = PageNo-1;
			for (int i=0;i < m_SplitChannelNo;i++)
			{
				TelvanorDB.RotaionDataList RotationDataList = new RotaionDataList();
				RotationDataList.Filter = "RotationOID =" + RotationGroupOID.ToString();
				RotationDataList.Filter = RotationDataList.Filter + " AND ChannelNo=" + i;
				RotationDataList.Filter = RotationDataList.Filter + " Order by OID ";
				RotationDataList.Execute();
				// Example: page 3 needs at least three entries on the channel, so a channel with
				// two gets a placeholder.
				if (RotationDataList.Count > empty)
				{
					Player oPlayer = (Player)m_arlVideoPlayer[RotationDataList.Item(empty).DeviceDetailOID];
					if (!oPlayer.Recording)
					{
						oPlayer.ShowBorder = false;
					}
					// Fixed pages allow dragging and dropping so the user can rearrange cells.
					oPlayer.AllowDrop = true;
					oPlayer.AllowDrag = true;
					oPlayer.AllowConfig = m_AllowConfig;
					oPlayer.Decode = true;
					oPlayer.Visible = true;
					oPlayer.RotationChannelNo = i;
					oPlayer.RotationDataOID = RotationDataList.Item(empty).OID;
					m_arlShowPlayer.Add(i,oPlayer);

					// Still tracks the largest entry count so TotalPage reports the group's full
					// page count.
					if ((RotationDataList.Count > 1) && (RotationDataList.Count > m_RotationLevel))
					{
						m_RotationLevel = RotationDataList.Count-1;
					}
				}
				else
				{
					// Placeholders on a fixed page accept drops, so a camera can be dragged into
					// an empty cell.
					Player oPlayer = getEmptyPlayer(false,true,i,true,true);
					m_arlShowPlayer.Add(i,oPlayer);
				}
			}
			m_TotalPage = m_RotationLevel+1;
			ResizePlayer();
			for (int i=0;i < m_arlShowPlayer.Count;i++)
			{
				pnlSplit.Controls.Add((Player)m_arlShowPlayer.GetByIndex(i));
			}
            tmrRecord.Enabled=true;
			Application.DoEvents();
			if (SelectedDeviceDetailOID == 0)
			{
				SetCurrentPlayer((Player)pnlSplit.Controls[0],false);
				m_arlSelectVideoPlayers.Add((Player)pnlSplit.Controls[0]);
			}
			else
			{
				// The camera is reselected only if it is on the page just built.
				if (m_arlPagePlayers[SelectedDeviceDetailOID] != null)
				{
					SetCurrentPlayer((Player)m_arlPagePlayers[SelectedDeviceDetailOID],false);
					m_arlSelectVideoPlayers.Add((Player)m_arlPagePlayers[SelectedDeviceDetailOID]);
				}
				else
				{
					SetCurrentPlayer((Player)pnlSplit.Controls[0],false);
					m_arlSelectVideoPlayers.Add((Player)pnlSplit.Controls[0]);
				}
			}
		}
		/// <summary>
		/// Shows the cameras named in a comma-separated list of device ids in a 2x2 grid and fills
		/// a short list with placeholders. Example: "5,9" gives two camera cells and placeholders
		/// at keys 2 and 3; ten ids give keys 0 to 9 and m_RotationLevel 2, so the timer pages
		/// through them. Each entry must parse as an int and name a loaded camera player.
		/// </summary>
		public void ShowAlarmPlayer(string DeviceDetailOIDs)
		{
			CheckVideoDevice();
            tmrRecord.Enabled=false;
			m_bEnlarge = false;
			//clear player first
			ClearPlayer();
			m_arlShowPlayer.Clear();
			m_arlSelectVideoPlayers.Clear();
			Application.DoEvents();
			string AlarmDeviceOIDs = DeviceDetailOIDs;
			string[] AlarmDeviceOIDList = AlarmDeviceOIDs.Split(',');
			// The alarm view always uses four channels, replacing the group's count until the next
			// group load.
			m_SplitChannelNo = 4;
			int TotalPlayer = 0;
			if (AlarmDeviceOIDList.Length < m_SplitChannelNo)
			{
				TotalPlayer = m_SplitChannelNo;
			}
			else
			{
				TotalPlayer = AlarmDeviceOIDList.Length;
			}
			for (int i=0;i < TotalPlayer;i++)
			{
				Player oPlayer = null;
				if (i < AlarmDeviceOIDList.Length)
				{
					oPlayer = (Player)m_arlVideoPlayer[int.Parse(AlarmDeviceOIDList[i])];
				}
				else
				{
					// Placeholders come from the pool at the cell's own index, not through eIndex.
					oPlayer = (Player)m_arlEVideoPlayer[i];
				}
				oPlayer.AllowDrop = false;
				oPlayer.ShowTools = false;
				oPlayer.ShowBorder = false;
				oPlayer.AllowDrag = false;
				oPlayer.Decode = true;
				if (i > m_SplitChannelNo)
				{
					oPlayer.Visible = false;
				}
				else
				{
					oPlayer.Visible = true;
				}
				m_arlShowPlayer.Add(i,oPlayer);
			}
			// ResizePlayer sets Visible again by key, hiding every key from 4 up.
			ResizePlayer();
			for (int i=0;i < m_arlShowPlayer.Count;i++)
			{
				pnlSplit.Controls.Add((Player)m_arlShowPlayer.GetByIndex(i));
			}
            tmrRecord.Enabled=true;
			Application.DoEvents();
			// The player at key 0, the first alarm camera, becomes current and selected.
			SetCurrentPlayer((Player)pnlSplit.Controls[0],false);
			m_arlSelectVideoPlayers.Add(pnlSplit.Controls[0]);
			if (AlarmDeviceOIDList.Length > m_SplitChannelNo)
			{
				// The level is the last page index: 8 OIDs make pages 0 and 1.
				m_RotationLevel = AlarmDeviceOIDList.Length / m_SplitChannelNo;
				// An exact multiple has no partial last page; 9 ids give 9 / 4 = 2, which stays 2
				// for pages 0 to 2.
				if ((AlarmDeviceOIDList.Length % m_SplitChannelNo) == 0)
				{
					m_RotationLevel = m_RotationLevel - 1;
				}
				// The interval is not set here, so the timer keeps the interval it last had.
				tmrRotaion.Enabled = true;
			}
		}
		/// <summary>
		/// Clears the panel and enlarges one camera, or the next pool placeholder when the id is 0.
		/// </summary>
		public void ShowOnePlayer(int DeviceDetailOID)
		{
			CheckVideoDevice();
			pnlSplit.Controls.Clear();
			Player oPlayer = null;
			if (DeviceDetailOID == 0)
			{
				oPlayer = getEmptyPlayer(true,true,0,true,true);
			}
			else
			{
				oPlayer = (Player)m_arlVideoPlayer[DeviceDetailOID];
			}
			ShowSingleChannel(oPlayer);
		}
		/// <summary>
		/// Empties the panel, stops rotation, releases the current player (ending talk and audio)
		/// and turns off decoding for every shown camera, leaving m_arlShowPlayer filled for the
		/// caller to clear. Decode errors are swallowed so one failing player does not stop the
		/// rest.
		/// </summary>
		public void ClearPlayer()
		{
			m_RotationLevel = 0;
			tmrRotaion.Enabled = false;
			pnlSplit.Controls.Clear();
			if (m_oCurrentPlayer != null)
			{
				m_oCurrentPlayer.IsFocus = false;
				if (m_oCurrentPlayer.IsTalk)
				{
					// An active talk session ends before the player loses focus, as
					// SetCurrentPlayer also does.
					m_oCurrentPlayer.Talk((short)VideoKernal.EnumTalkStatus.Video4);
				}
				if (m_oCurrentPlayer.AudioEnabled)
				{
					m_oCurrentPlayer.AudioOn = false;
				}
				m_oCurrentPlayer = null;
			}
			for (int i = 0; i < m_arlShowPlayer.Count; i++)
			{
				Player oPlayer = (Player)m_arlShowPlayer.GetByIndex(i);
				if (oPlayer.DeviceDetailOID != 0)
				{
					try
					{
						oPlayer.Decode=false;
					}
					catch{}
				}
			}			
			System.Windows.Forms.Application.DoEvents(); 
		}
		/// <summary>
		/// Pauses (true) or resumes (false) every shown camera. Rotation state is saved on pause
		/// and restored on resume, so a resume without a prior pause uses whatever m_bRotation last
		/// held.
		/// </summary>
		public void StopPlay(bool Stop)
		{
			for(int i = 0; i < m_arlShowPlayer.Count; i++)
			{
				Player oPlayer = (Player)m_arlShowPlayer.GetByIndex(i);
				if (oPlayer.DeviceDetailOID != 0)
				{
					oPlayer.Pause = Stop;
				}
			}
			if (Stop)
			{
				// Saved even when false, so a later resume does not start a timer that was not
				// running.
				m_bRotation = tmrRotaion.Enabled;
				if (m_bRotation)
				{
					tmrRotaion.Enabled = false;
				}
			}
			else
			{
				if (m_bRotation)
				{
					tmrRotaion.Enabled = true;
				}
			}
		}
		/// <summary>
		/// Asks every loaded camera, shown or not, to re-read its alarm configuration.
		/// </summary>
		public void RefreshAlarmStatus()
		{
			for (int i=0;i < m_arlVideoPlayer.Count;i++)
			{
				Player oPlayer = (Player)m_arlVideoPlayer.GetByIndex(i);
				oPlayer.ChkAlmConfig();
			}
		}
		/// <summary>
		/// Shuts down a camera's player and removes it from m_arlVideoPlayer, ignoring unknown ids.
		/// The player stays in m_arlShowPlayer and the panel until the next layout build.
		/// </summary>
		public void DeleteCamera(int DeviceDetailOID)
		{
			if (m_arlVideoPlayer[DeviceDetailOID] != null)
			{
				Player oPlayer = (Player)m_arlVideoPlayer[DeviceDetailOID];
				if (oPlayer.IsTalk)
				{
					oPlayer.Talk((short)VideoKernal.EnumTalkStatus.Video4);
				}
				oPlayer.CameraStatus = (short)VideoKernal.EnumDeviceStatus.Unlink;
				oPlayer.AlarmStatus = (short)VideoKernal.EnumAlarmStatus.AlarmOff;
				oPlayer.Decode = false;
				oPlayer.Play = false;
				oPlayer.AudioOn = false;
				oPlayer.DeleteCamList(); 

				// Drops the focus reference so later selection changes do not touch the removed
				// player.
				if (m_oCurrentPlayer != null && m_oCurrentPlayer.DeviceDetailOID == DeviceDetailOID)
				{
					m_oCurrentPlayer = null;
				}

				m_arlVideoPlayer.Remove(DeviceDetailOID);
			}
		}
		/// <summary>
		/// Closes and reopens an existing player's camera connection and leaves it decoding and
		/// playing; unknown ids are ignored.
		/// </summary>
		public void CameraReconnect(int DeviceDetailOID)
		{
			if (m_arlVideoPlayer[DeviceDetailOID] != null)
			{
				Player oPlayer = (Player)m_arlVideoPlayer[DeviceDetailOID];
				oPlayer.Decode = false;
				oPlayer.Play = false; 
				// just close camera object
				oPlayer.DeleteCamList(); 

				// reopen camera
				oPlayer.AddCam(DeviceDetailOID);
				oPlayer.Decode = true;
				oPlayer.Play = true; 
				// A player still showing the record color afterwards gets the selected border if
				// it is current and no border otherwise.
				if (oPlayer.BorderColor == oManualRecordColor)
				{
					if (oPlayer == m_oCurrentPlayer)
					{
						oPlayer.BorderColor = oSelectedBorderColor;
						oPlayer.ShowBorder = true;
					}
					else
					{
						oPlayer.ShowBorder = false;
					}
				}
			}
		}
		/// <summary>
		/// Creates a player for a device that has a database row (OID not 0) and no player yet; it
		/// connects and plays but does not decode until a layout shows it.
		/// </summary>
		public void AddCamera(int DeviceDetailOID)
		{
			TelvanorDB.DeviceDetail oDeviceDetail = new DeviceDetail(DeviceDetailOID);
			if (oDeviceDetail.OID == 0)
			{
				return;
			}
			if (m_arlVideoPlayer[DeviceDetailOID] == null)
			{
				Player oPlayer = CreateVideoControl("V" + DeviceDetailOID.ToString());
				oPlayer.AddCam(DeviceDetailOID);
				oPlayer.Play= true;
				oPlayer.Decode = false;
				m_arlVideoPlayer.Add(DeviceDetailOID,oPlayer);
			}
		}
		/// <summary>
		/// Selects a camera by device id. In enlarged view it enlarges the page player if the
		/// camera is on the page, otherwise it calls ShowOnePlayer. In the grid the camera becomes
		/// the only selection; a camera not on the visible page leaves nothing selected and raises
		/// OnTarget with null.
		/// </summary>
		public void SetSelectedPlayer(int DeviceDetailOID)
		{
			Player oPlayer = (Player)m_arlPagePlayers[DeviceDetailOID];
			if (m_bEnlarge)
			{
				if (oPlayer == null)
				{
					ShowOnePlayer(DeviceDetailOID);
					return;
				}
				else
				{
					ShowSingleChannel(oPlayer);
				}
			}
			else
			{
				m_arlSelectVideoPlayers.Clear();
				// Resets every border before the new one is drawn; recording players keep a
				// record-color border.
				ClearBorder();

				if (oPlayer != null)
				{
					m_arlSelectVideoPlayers.Add(oPlayer);
				}
				SetCurrentPlayer(oPlayer,false);
			}
			
		}
		/// <summary>
		/// Same as the id overload, but takes the player itself, so in enlarged view it is always
		/// enlarged.
		/// </summary>
		public void SetSelectedPlayer(Player oPlayer)
		{
			if (m_bEnlarge)
			{
				ShowSingleChannel(oPlayer);
			}
			else
			{
				m_arlSelectVideoPlayers.Clear();
				ClearBorder();
				if (oPlayer != null)
				{
					m_arlSelectVideoPlayers.Add(oPlayer);
				}
				SetCurrentPlayer(oPlayer,false);
			}
			
		}
		#endregion

		/// <summary>
		/// Casts every panel control to Player, so the panel must hold only players.
		/// </summary>
		private void ClearBorder()
		{
			for (int i = 0; i < pnlSplit.Controls.Count; i++)
			{
				Player oPlayer = (Player)pnlSplit.Controls[i];
				if (oPlayer.Recording)
				{
					oPlayer.BorderColor = oManualRecordColor;
					oPlayer.ShowBorder = true;
				}
				else
				{
					oPlayer.ShowBorder = false;
				}
			}
		}
		/// <summary>
		/// Moves focus: the old player loses focus and any talk session, the new one gets focus and
		/// the selected-color border, then OnTarget is raised with the new player, which may be
		/// null. Other borders are left alone; callers that replace the whole selection clear them
		/// first.
		/// </summary>
		private void SetCurrentPlayer(Player oPlayer, bool isMulitiSelect)
		{
			if (m_oCurrentPlayer != null)
			{
				m_oCurrentPlayer.IsFocus = false;
				if (m_oCurrentPlayer.IsTalk)
				{
					m_oCurrentPlayer.Talk((short)VideoKernal.EnumTalkStatus.Video4);
				}
			}
			m_oCurrentPlayer = oPlayer;
			if (m_oCurrentPlayer != null)
			{
				m_oCurrentPlayer.IsFocus = true;
				m_oCurrentPlayer.BorderColor = oSelectedBorderColor;
				m_oCurrentPlayer.ShowBorder = true;
			}
			if (OnTargetEvent != null)
			{
				OnTargetEvent(m_oCurrentPlayer,null);
			}
		}
		
		/// <summary>
		/// Copies the group's OID, interval and channel count into the fields the layout code
		/// reads; the OID comes from the loaded row, not the argument.
		/// </summary>
		private void GetRotaionGroupData(int RotationGroupOID)
		{
			TelvanorDB.RotationGroup oRotationGroup = new RotationGroup(RotationGroupOID);
			m_RotationGroupOID = oRotationGroup.OID;
			m_RotationInterval = oRotationGroup.RotationInterval;
			m_SplitChannelNo = oRotationGroup.ChannelNumber;
		}
		/// <summary>
		/// Sizes and places the shown players for the layout's channel count using the control's
		/// size, and rebuilds m_arlPagePlayers from cameras whose key is on page 0. A slot's cell
		/// is its key modulo the channel count, so all pages share the same cells. In enlarged view
		/// only the current player is stretched to fill the control. Counts other than 4, 6, 9, 10,
		/// 16 and 32 leave positions unchanged.
		/// </summary>
		private void ResizePlayer()
		{
			if (m_arlShowPlayer.Count == 0)
			{
				return;
			}
			Player oPlayer;
			int Column=0;
			// The margin between cells is 0, so the margin terms in the formulas below add
			// nothing.
			int iMargin = 0;
			int VideoHeight = 0;
			int VideoWidth = 0;
			if (m_bEnlarge && m_oCurrentPlayer != null)
			{
				m_oCurrentPlayer.Location = new Point(iMargin,iMargin);
				m_oCurrentPlayer.Width = this.Width - (iMargin*2);
				m_oCurrentPlayer.Height = this.Height - (iMargin*2);
				return;
			}

			// Pre-pass turning off tool bars on the small cells of the 10-, 16- and 32-channel
			// layouts; it looks players up by keys 0 to count - 1, so only page 0 slots are
			// touched.
			switch (m_SplitChannelNo)
			{
				case 10:
					for (int i=2;i<m_SplitChannelNo;i++)
					{
						oPlayer = (Player)m_arlShowPlayer[i];
						oPlayer.ShowTools = false;
					}
					break;
				case 16:
					for (int i=0;i<m_SplitChannelNo;i++)
					{
						oPlayer = (Player)m_arlShowPlayer[i];
						oPlayer.ShowTools = false;
					}
					break;
				case 32:
					for (int i=4;i<m_SplitChannelNo;i++)
					{
						oPlayer = (Player)m_arlShowPlayer[i];
						oPlayer.ShowTools = false;
					}
					break;
			}
			//region 1a: calculate player width & height
			VideoWidth = 0;
			VideoHeight = 0;
			Column = 0;
			int CurIndex = 0;
			m_arlPagePlayers.Clear();
			Player oFstPlayer;
			// The slot at key 0 sorts first, so the 6-channel case sizes it before reading its
			// size for the other cells.
			oFstPlayer = (Player)m_arlShowPlayer[0];
			Player oPlayer1;
			switch (m_SplitChannelNo)
			{
				// 2x2 grid: cell c sits at column c % 2 and row c / 2. Example: a 480x360 control
				// gives 240x180 cells, and cell 3 lands at (240, 180).
				case 4:					
					Column = 2; 
					VideoWidth = (this.Width-(Column+1)*iMargin)/Column;
					VideoHeight = (this.Height-(Column+1)*iMargin)/Column;
				for (int i=0;i<m_arlShowPlayer.Count;i++)
				{				
					// Key 6 with four channels is cell 2 of page 1.
					CurIndex = (int) m_arlShowPlayer.GetKey(i) % m_SplitChannelNo;
					oPlayer1 = (Player)m_arlShowPlayer.GetByIndex(i);
					oPlayer1.ShowTools = true;
					oPlayer1.Width = VideoWidth;
					oPlayer1.Height = VideoHeight;
					oPlayer1.Left = iMargin*((CurIndex)%Column +1)+((CurIndex)%Column)*oPlayer1.Width;
					oPlayer1.Top = iMargin*((CurIndex)/Column +1)+((CurIndex)/Column)*oPlayer1.Height;
					// Page 0 is visible and mapped and later pages are hidden, so a resize during
					// rotation shows page 0 again.
					if ((int) m_arlShowPlayer.GetKey(i) < m_SplitChannelNo)
					{
						oPlayer1.Visible = true;
						if (oPlayer1.DeviceDetailOID != 0)
						{
							m_arlPagePlayers.Add(oPlayer1.DeviceDetailOID,oPlayer1);
						}
					}
					else
					{
						oPlayer1.Visible = false;
					}
				}
					break;
				// Grid of 3x3 units: cell 0 spans 2x2 at the top left, cells 1 and 2 fill the
				// right column, and cells 3 to 5 fill the bottom row.
				case 6:
					Column = 3;
					VideoWidth=(this.Width-(Column+1)*iMargin)/Column;
					VideoHeight=(this.Height-(Column+1)*iMargin)/Column;
					for (int i=0;i<m_arlShowPlayer.Count;i++)
					{				
						CurIndex = (int) m_arlShowPlayer.GetKey(i) % m_SplitChannelNo;
						oPlayer1 = (Player)m_arlShowPlayer.GetByIndex(i);
						oPlayer1.ShowTools = true;
						oPlayer1.Width = VideoWidth;
						oPlayer1.Height = VideoHeight;
						if ((int) m_arlShowPlayer.GetKey(i) < m_SplitChannelNo)
						{
							oPlayer1.Visible = true;
							if (oPlayer1.DeviceDetailOID != 0)
							{
								m_arlPagePlayers.Add(oPlayer1.DeviceDetailOID,oPlayer1);
							}
						}
						else
						{
							oPlayer1.Visible = false;
						}
						switch (CurIndex)
						{
							case 0:
								oPlayer1.Width = VideoWidth*2+iMargin;
								oPlayer1.Height = VideoHeight*2+iMargin;
								oPlayer1.Left = iMargin;
								oPlayer1.Top = iMargin;
								break;
							case 1:
								oPlayer1.Left = oFstPlayer.Width+2*iMargin;
								oPlayer1.Top = iMargin;
								break;
							case 2:
								oPlayer1.Left = oFstPlayer.Width+2*iMargin;
								oPlayer1.Top = VideoHeight+2*iMargin;
								break;
							case 3:
								oPlayer1.Left = iMargin;
								oPlayer1.Top = oFstPlayer.Height+2*iMargin;
								break;
							case 4:
								oPlayer1.Left = VideoWidth+2*iMargin;
								oPlayer1.Top = oFstPlayer.Height+2*iMargin;
								break;
							case 5:
								oPlayer1.Left = iMargin+oFstPlayer.Width+iMargin;
								oPlayer1.Top = oFstPlayer.Height+2*iMargin;
								break;
						}
					}
					break;
				// Plain 3x3 grid placed like the 2x2 case, with three columns.
				case 9:
					Column = 3;
					VideoWidth=(this.Width-(Column+1)*iMargin)/Column;
					VideoHeight=(this.Height-(Column+1)*iMargin)/Column;
					for (int i=0;i<m_arlShowPlayer.Count;i++)
					{				
						CurIndex = (int) m_arlShowPlayer.GetKey(i) % m_SplitChannelNo;
						oPlayer1 = (Player)m_arlShowPlayer.GetByIndex(i);
						oPlayer1.ShowTools = true;
						oPlayer1.Width = VideoWidth;
						oPlayer1.Height = VideoHeight;
						oPlayer1.Left = iMargin*((CurIndex)%Column +1)+((CurIndex)%Column)*oPlayer1.Width;
						oPlayer1.Top = iMargin*((CurIndex)/Column +1)+((CurIndex)/Column)*oPlayer1.Height;

						if ((int) m_arlShowPlayer.GetKey(i) < m_SplitChannelNo)
						{
							oPlayer1.Visible = true;
							if (oPlayer1.DeviceDetailOID != 0)
							{
								m_arlPagePlayers.Add(oPlayer1.DeviceDetailOID,oPlayer1);
							}
						}
						else
						{
							oPlayer1.Visible = false;
						}
					}
					break;
				// Grid of 4x4 units: cells 0 and 1 each span 2x2 down the left half, and cells 2
				// to 9 fill the right half two per row. Example: at 480x360 a unit is 120x90, and
				// cell 5 is odd, so it sits at Left 360 and Top ((5 - 2) / 2) * 90 = 90.
				case 10:
					Column = 4;
					VideoWidth=(this.Width-(Column+1)*iMargin)/Column;
					VideoHeight=(this.Height-(Column+1)*iMargin)/Column;
					for (int i=0;i<m_arlShowPlayer.Count;i++)
					{							
						CurIndex = (int) m_arlShowPlayer.GetKey(i) % m_SplitChannelNo;
						oPlayer1 = (Player)m_arlShowPlayer.GetByIndex(i);
						if ((int) m_arlShowPlayer.GetKey(i) < m_SplitChannelNo)
						{
							oPlayer1.Visible = true;
							if (oPlayer1.DeviceDetailOID != 0)
							{
								m_arlPagePlayers.Add(oPlayer1.DeviceDetailOID,oPlayer1);
							}
						}
						else
						{
							oPlayer1.Visible = false;
						}
						switch (CurIndex)
						{
							case 0:
								oPlayer1.ShowTools = true;
								oPlayer1.Width = VideoWidth*2+iMargin;
								oPlayer1.Height = VideoHeight*2+iMargin;
								oPlayer1.Left = iMargin;
								oPlayer1.Top = iMargin;
								break;
							case 1:
								oPlayer1.ShowTools = true;
								oPlayer1.Width = VideoWidth*2+iMargin;
								oPlayer1.Height = VideoHeight*2+iMargin;
								oPlayer1.Left = iMargin;
								oPlayer1.Top = iMargin+oPlayer1.Height;
								break;
							default:
								// Column is reused as the pair width for the right half; the unit
								// sizes were already computed with 4.
								Column = 2;
								oPlayer1.ShowTools = false;
								oPlayer1.Width = VideoWidth;
								oPlayer1.Height = VideoHeight;
								if (CurIndex%Column == 0)
								{
									oPlayer1.Left = VideoWidth*2+iMargin*2+iMargin;
								}
								else
								{
									oPlayer1.Left = VideoWidth*2+iMargin+iMargin*3+VideoWidth;
										
								}
								oPlayer1.Top = iMargin* ((CurIndex-2)/Column) + ((CurIndex-2)/Column)*VideoHeight;
								break;
						}
					}
					break;
				// Plain 4x4 grid of equal cells, all without tool bars.
				case 16:
					Column = 4;
					VideoWidth=(this.Width-(Column+1)*iMargin)/Column;
					VideoHeight=(this.Height-(Column+1)*iMargin)/Column;
					for (int i=0;i<m_arlShowPlayer.Count;i++)
					{				
						CurIndex = (int) m_arlShowPlayer.GetKey(i) % m_SplitChannelNo;
						oPlayer1 = (Player)m_arlShowPlayer.GetByIndex(i);
						oPlayer1.ShowTools = false;
						oPlayer1.Width = VideoWidth;
						oPlayer1.Height = VideoHeight;
						oPlayer1.Left = iMargin*((CurIndex)%Column +1)+((CurIndex)%Column)*oPlayer1.Width;
						oPlayer1.Top = iMargin*((CurIndex)/Column +1)+((CurIndex)/Column)*oPlayer1.Height;
						if ((int) m_arlShowPlayer.GetKey(i) < m_SplitChannelNo)
						{
							oPlayer1.Visible = true;
							if (oPlayer1.DeviceDetailOID != 0)
							{
								m_arlPagePlayers.Add(oPlayer1.DeviceDetailOID,oPlayer1);
							}
						}
						else
						{
							oPlayer1.Visible = false;
						}
					}
					break;
				// Grid of 8x8 units: cells 0 to 3 are 3x3 blocks in a 2x2 arrangement at the top
				// left, cells 4 to 15 fill the two right columns in pairs over six rows, and cells
				// 16 to 31 fill the bottom two rows. Example: at 480x360 a unit is 60x45, cell 17
				// lands at Left 0, Top 315, and cell 18 at Left 60, Top 270.
				case 32:
					Column = 8;
					VideoWidth=(this.Width-(Column+1)*iMargin)/Column;
					VideoHeight=(this.Height-(Column+1)*iMargin)/Column;
					for (int i=0;i<m_arlShowPlayer.Count;i++)
					{								
						CurIndex = (int) m_arlShowPlayer.GetKey(i) % m_SplitChannelNo;
						oPlayer1 = (Player)m_arlShowPlayer.GetByIndex(i);
						// Column becomes 2 for every cell: the big blocks form a 2x2 and the small
						// cells go in pairs.
						Column = 2;
						if ((int) m_arlShowPlayer.GetKey(i) < m_SplitChannelNo)
						{
							oPlayer1.Visible = true;
							if (oPlayer1.DeviceDetailOID != 0)
							{
								m_arlPagePlayers.Add(oPlayer1.DeviceDetailOID,oPlayer1);
							}
						}
						else
						{
							oPlayer1.Visible = false;
						}
						switch (CurIndex)
						{
							case 0:
							case 1:
							case 2:
							case 3:
								oPlayer1.ShowTools = true;
								
								oPlayer1.Width = VideoWidth*3+iMargin*2;
								oPlayer1.Height = VideoHeight*3+iMargin*2;
								oPlayer1.Left = iMargin*((CurIndex)%Column +1)+((CurIndex)%Column)*oPlayer1.Width;
								oPlayer1.Top = iMargin*((CurIndex)/Column +1)+((CurIndex)/Column)*oPlayer1.Height;
								break;
							default:
								if (CurIndex >= 4 && CurIndex < 16)
								{
									oPlayer1.ShowTools = false;
									oPlayer1.Width = VideoWidth;
									oPlayer1.Height = VideoHeight;
									if (CurIndex%Column==0)
									{
										oPlayer1.Left = (VideoWidth*3+iMargin*2)*2+iMargin*3;
									}
									else
									{
										oPlayer1.Left = (VideoWidth*3+iMargin*2)*2+iMargin*4+VideoWidth;
								
									}
									oPlayer1.Top = iMargin* ((CurIndex-4)/Column + 1) + ((CurIndex-4)/Column)*VideoHeight;
								}
								else
								{
									oPlayer1.ShowTools = false;
									oPlayer1.Width = VideoWidth;
									oPlayer1.Height = VideoHeight;
									if (CurIndex%Column==0)
									{
										oPlayer1.Top = (VideoHeight*3+iMargin*2)*2+iMargin*2;										
									}
									else
									{										
										oPlayer1.Top = (VideoHeight*3+iMargin*2)*2+iMargin*3+VideoHeight;
									}
									oPlayer1.Left = iMargin*((CurIndex-16)/Column + 1) + (CurIndex-16)/Column*VideoWidth;
								}
								break;
						}
					}					
					break;
			}
			// Raises the panel above the control's other children, then processes pending messages
			// so the new layout is drawn.
			pnlSplit.BringToFront();
			Application.DoEvents();
		}
		/// <summary>
		/// First build: reads MaxChannelNo from the system config, which must parse as an int,
		/// creates a connected, non-decoding player for each device with DevicePort 0 or 1 in OID
		/// order, and rebuilds the placeholder pool with MaxChannelNo players.
		/// </summary>
		private void GenAllVideo()
		{
			TelvanorDB.SystemConfig SystemConfig = new TelvanorDB.SystemConfig("MaxChannelNo");
			m_iMaxChannelNo = Int32.Parse(SystemConfig.Value);
			
			TelvanorDB.DeviceDetailList DeviceDetailList = new TelvanorDB.DeviceDetailList();
			DeviceDetailList.Filter = "DevicePort = 1 or DevicePort = 0  Order by OID";
			DeviceDetailList.Execute();
			// MaxChannelNo is only the initial capacity; more devices still fit.
			m_arlVideoPlayer = new SortedList(m_iMaxChannelNo);
			for (int i = 0;i < DeviceDetailList.Count;i++)
			{
				//產生Video Control
				Player oPlayer = CreateVideoControl("V"+DeviceDetailList.Item(i).OID.ToString());
				oPlayer.AddCam(DeviceDetailList.Item(i).OID);
				oPlayer.Play = true;
				oPlayer.Decode = false;
				m_arlVideoPlayer.Add(DeviceDetailList.Item(i).OID,oPlayer);
			}
			
			// Releases the old pool before building a new one.
			if (m_arlEVideoPlayer != null)
			{
				for (int i=0;i < m_arlEVideoPlayer.Count;i++)
				{
					m_arlEVideoPlayer[i] = null;
				}
				m_arlEVideoPlayer.Clear();
				m_arlEVideoPlayer = null;
			}
			m_arlEVideoPlayer = new ArrayList(m_iMaxChannelNo);
			for (int i = 0;i < m_iMaxChannelNo;i++)
			{
				
				// The E prefix keeps AllowConfig off in CreateVideoControl.
				m_arlEVideoPlayer.Add(CreateVideoControl("E"+i.ToString()));
			}
		}
		/// <summary>
		/// Creates a stopped player with fixed picture defaults and wires all its events to this
		/// control's handlers. Only names starting with V, the camera players, inherit AllowConfig.
		/// The name also lets VideoPlayer_OnClose find a camera player in the panel as V plus its
		/// device id.
		/// </summary>
		private Player CreateVideoControl(string VideoControlName)
		{
			Player oPlayer = new Player();
			oPlayer.AudioOn = false;
			oPlayer.AlarmStatus = (short)VideoKernal.EnumAlarmStatus.AlarmOff;
			oPlayer.AllowDrop = this.AllowDrop;
			if (VideoControlName.Substring(0, 1) == "V")
			{
				oPlayer.AllowConfig = m_AllowConfig;
			}
			else
			{
				oPlayer.AllowConfig = false;
			}
			oPlayer.BackColor = System.Drawing.Color.Black;
			oPlayer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			oPlayer.BorderColor = oSelectedBorderColor;
			oPlayer.BorderWitdth=3;
			oPlayer.Brightness = 128;
			oPlayer.CameraStatus = (short)VideoKernal.EnumDeviceStatus.Unlink;
			oPlayer.Compression = (short)VideoKernal.EnumCompressLevel.Middle; 
			oPlayer.Contrast=71;
			oPlayer.DisplayCameraName = false;
			oPlayer.DisplayConnectTime = false;
			oPlayer.DisplayLogo = false;
			oPlayer.DisplayRecordTime = false;
			oPlayer.EnableMotion = false;
			oPlayer.IsFocus = false;
			oPlayer.Hue = 0;
			oPlayer.LocalPath = "";
			oPlayer.Left = 0;
			oPlayer.Width=10;
			oPlayer.Height=10;
			oPlayer.Name = VideoControlName;
			oPlayer.RotationChannelNo = 0;
			oPlayer.Play = false;
			oPlayer.Saturation = 64;
			oPlayer.ShowTools = true;			
			oPlayer.TabIndex = 0;
			oPlayer.ToolsBackColor = SystemColors.Control;
			oPlayer.ToolsBackgroundImage = null;
			
			oPlayer.Click +=new EventHandler(VideoPlayer_Click);
			oPlayer.OnClose += new Player.OnHandler(VideoPlayer_OnClose);
			
			oPlayer.OnDblClicked += new EventHandler(VideoPlayer_DblClick);
			oPlayer.OnSnapshot += new Player.SnapshotHandler(VideoPlayer_OnSnapshot);
			oPlayer.DragEnter += new DragEventHandler(VideoPlayer_DragEnter);
			oPlayer.DragDrop +=new DragEventHandler(VideoPlayer_DragDrop);
			oPlayer.OnConfigClick += new Player.OnHandler(VideoPlayer_OnConfigClick);
			oPlayer.OnMessage +=new Player.MessageHandler(VideoPlayer_OnMessage);
			oPlayer.OnDeviceStatus +=new EventHandler(VideoPlayer_OnDeviceStatus);
			oPlayer.OnMouseRightClick += new EventHandler(VidoePlayer_OnMouseRightClick);
			return oPlayer;
		}
		/// <summary>
		/// Swaps two shown players' cells: size, location, channel number, tool bar and their
		/// values in m_arlShowPlayer, then saves each player's new channel to its rotation data
		/// row. Equal device ids return at once. TargetKey and SourceKey hold list indexes, which
		/// SetByIndex expects, so the slot keys stay and only the values trade places.
		/// </summary>
		private void ChangePlace(Player TargetPlayer, Player SourcePlayer)
		{
			if (TargetPlayer.DeviceDetailOID == SourcePlayer.DeviceDetailOID)
			{
				return;
			}
			int TargetRotationChannelNo = TargetPlayer.RotationChannelNo;
			int SourceRotationChannelNo = SourcePlayer.RotationChannelNo;
			Size TargetSize = TargetPlayer.Size;
			Point TargetLocation = TargetPlayer.Location;
			bool TargetShowTools = TargetPlayer.ShowTools;
			bool SourceShowTools = SourcePlayer.ShowTools;
			int TargetKey = m_arlShowPlayer.IndexOfValue(TargetPlayer);
			int SourceKey = m_arlShowPlayer.IndexOfValue(SourcePlayer);
			TargetPlayer.Size = SourcePlayer.Size;
			TargetPlayer.Location = SourcePlayer.Location;
			TargetPlayer.RotationChannelNo = SourceRotationChannelNo;
			TargetPlayer.ShowTools = SourceShowTools;
			m_arlShowPlayer.SetByIndex(SourceKey,TargetPlayer);
			
			SourcePlayer.Size = TargetSize;
			SourcePlayer.Location = TargetLocation;
			SourcePlayer.RotationChannelNo = TargetRotationChannelNo;
			SourcePlayer.ShowTools = TargetShowTools;
			m_arlShowPlayer.SetByIndex(TargetKey,SourcePlayer);
			// Placeholders have RotationDataOID 0 and no row to update.
			if (SourcePlayer.RotationDataOID != 0)
			{
				TelvanorDB.RotationData RotationData = new RotationData(SourcePlayer.RotationDataOID);
				RotationData.ChannelNo = TargetRotationChannelNo;
				RotationData.Save();
			}
			if (TargetPlayer.RotationDataOID != 0)
			{
				TelvanorDB.RotationData RotationData = new RotationData(TargetPlayer.RotationDataOID);
				RotationData.ChannelNo = SourceRotationChannelNo;
				RotationData.Save();
			}
		}
		/// <summary>
		/// Returns true when it created players. If players exist, it loads devices with DevicePort
		/// 0 or 1 and an OID above the largest key, adds players for them, and asks every player to
		/// check its recording schedule; otherwise it runs GenAllVideo. Example: with keys up to 12
		/// the query asks for OID &gt; 12.
		/// </summary>
		private bool CheckVideoDevice()
		{
			bool bGenFlag = false;
			int DeviceDetailOID = 0;
			if (m_arlVideoPlayer != null && m_arlVideoPlayer.Count > 0)
			{
				DeviceDetailOID = (int)m_arlVideoPlayer.GetKey(m_arlVideoPlayer.Count-1);
				TelvanorDB.DeviceDetailList DeviceDetailList = new DeviceDetailList();
				DeviceDetailList.Filter = "(DevicePort = 1 or DevicePort = 0) AND OID >" + DeviceDetailOID + " Order by OID";
				DeviceDetailList.Execute();
				for (int i=0;i < DeviceDetailList.Count;i++)
				{
					Player oPlayer = CreateVideoControl("V"+DeviceDetailList.Item(i).OID.ToString());
					oPlayer.AddCam(DeviceDetailList.Item(i).OID);
					oPlayer.Play = true;
					oPlayer.Decode = false;
					m_arlVideoPlayer.Add(DeviceDetailList.Item(i).OID,oPlayer);
					bGenFlag = true;
				}
				int iDevice;
				Player oVideoPlayer;
				for (int i=0;i < m_arlVideoPlayer.Count;i++)
				{
					iDevice = (int)m_arlVideoPlayer.GetKey(i);
					oVideoPlayer =(Player)m_arlVideoPlayer[iDevice];
					oVideoPlayer.ChkSchdRecording();
				}
			}
			else
			{
				GenAllVideo();
				bGenFlag = true;
			}
			return bGenFlag;
		}
		/// <summary>
		/// Hands out the pool player at eIndex, resets its flags and advances eIndex. The pool
		/// holds MaxChannelNo players, so eIndex must stay below that; it returns to 0 at each
		/// layout build.
		/// </summary>
		private Player getEmptyPlayer(bool showBorder,bool bVisible, int ChannelNo,bool DropFlag,bool DragFlag)
		{
			Player oPlayer = (Player)m_arlEVideoPlayer[eIndex];
			oPlayer.ShowBorder = showBorder;
			oPlayer.AllowDrop = DropFlag;
			oPlayer.AllowDrag = DragFlag;
			oPlayer.AllowConfig = false;
			oPlayer.Visible = bVisible;
			oPlayer.RotationChannelNo = ChannelNo;
			oPlayer.RotationDataOID = 0;
			eIndex++;
			return oPlayer;
		}
		/// <summary>
		/// Enlarged view: clears the layout, puts only this player in the panel at key 0 sized to
		/// the whole control, selects it and sets m_bEnlarge. m_arlPagePlayers still holds the
		/// previous page, and SetSelectedPlayer and drops use it to look up cameras.
		/// </summary>
		private void ShowSingleChannel(Player oPlayer)
		{
			ClearPlayer();
			m_arlShowPlayer.Clear();
			pnlSplit.Controls.Add(oPlayer);
			m_arlShowPlayer.Add(0,oPlayer);
			oPlayer.Size = new Size(this.Width, this.Height);
			oPlayer.Location = new Point(0,0);
			oPlayer.ShowTools = true;
			oPlayer.AllowDrop = true;
			oPlayer.AllowDrag = false;
			oPlayer.Decode = true;
			oPlayer.AllowConfig = m_AllowConfig;
			oPlayer.BringToFront();
			m_bEnlarge = true;
			m_arlSelectVideoPlayers.Clear();
			m_arlSelectVideoPlayers.Add(oPlayer);
			SetCurrentPlayer(oPlayer,false);
		}
		#region Player Event
		/// <summary>
		/// With multi-select on and Ctrl held, a click toggles the player in the selection and
		/// makes the last selected player current; otherwise it replaces the selection through
		/// SetSelectedPlayer. In the Ctrl path SetCurrentPlayer only adds the focus border, so each
		/// selected player keeps its border.
		/// </summary>
		public void VideoPlayer_Click(object sender, EventArgs e)
		{
			Player oPlayer = (Player)sender;
			if (m_bAllowMultiSelct)
			{
				// Reads the Ctrl state at click time through the Visual Basic keyboard helper.
				Microsoft.VisualBasic.Devices.Keyboard oKeyboard = new Microsoft.VisualBasic.Devices.Keyboard();
				if (oKeyboard.CtrlKeyDown)
				{
					if (m_arlSelectVideoPlayers.IndexOf(oPlayer) >= 0)
					{
						m_arlSelectVideoPlayers.Remove(oPlayer);
						if (m_arlSelectVideoPlayers.Count > 0)
						{
							SetCurrentPlayer((Player)m_arlSelectVideoPlayers[m_arlSelectVideoPlayers.Count-1],true);
						}
						else
						{
							SetCurrentPlayer(null,true);
						}

					}
					else
					{
						m_arlSelectVideoPlayers.Add(oPlayer);
						SetCurrentPlayer(oPlayer,true);
					}
				}
				else
				{
					SetSelectedPlayer(oPlayer);
				}
			}
			else
			{
				SetSelectedPlayer(oPlayer);
			}
		}
		
		/// <summary>
		/// Toggles between grid and enlarged view. From the grid the clicked player fills the
		/// control; from enlarged view the group is rebuilt with the current camera selected,
		/// rotating if m_CurrentPage is 0, otherwise on that page. Without a group the enlarged
		/// view stays.
		/// </summary>
		private void VideoPlayer_DblClick(object sender, EventArgs e)
		{
			if (!m_bEnlarge)	//單一視頻
			{
				ShowSingleChannel((Player)sender);
			}
			else
			{
				if (m_RotationGroupOID == 0)
				{
					return;
				}
				if (m_CurrentPage == 0)
				{
					ShowSplitPlayer(m_RotationGroupOID, m_oCurrentPlayer.DeviceDetailOID);
				}
				else
				{
					ShowSplitPlayer(m_RotationGroupOID, m_oCurrentPlayer.DeviceDetailOID,m_CurrentPage);
				}
				m_bEnlarge = false;
			}
		}
		/// <summary>
		/// Raises the panel above its sibling controls.
		/// </summary>
		private void oPlayer_OnDblClicked(object sender, EventArgs e)
		{
			pnlSplit.BringToFront();
		}

		/// <summary>
		/// For a dropped tree node whose ImageKey is Video, reconnects the target player to the
		/// device id in the node's Tag and raises OnTarget with the player and the drag arguments;
		/// an empty Tag is ignored.
		/// </summary>
		private void oPlayer_DragDrop(object sender, DragEventArgs e)
		{
			Player oPlayer = (Player)sender;
			int iDevice= 0;
			if(e.Data.GetDataPresent(typeof(TreeNode)))
			{
				// Extract the data from the DataObject-Container into a TreeNode
				TreeNode droppedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
				if (droppedNode.ImageKey == "Video")
				{
					if (droppedNode.Tag.ToString() == "")
					{
						return;
					}
					iDevice = int.Parse(droppedNode.Tag.ToString());
					oPlayer.Play = false;
					oPlayer.DeleteCamList();
					oPlayer.AddCam(iDevice);					
					oPlayer.Play = true; 
					if (OnTargetEvent != null)
					{
						OnTargetEvent(oPlayer,e);
					}
				}
			}
		}

		/// <summary>
		/// Forwards a player's snapshot to the host's handler.
		/// </summary>
		private void VideoPlayer_OnSnapshot(string CameraName ,string SnapshotFile,string SnapshotTime)
		{
			if (OnSnapshotEvent != null)
			{
				OnSnapshotEvent(CameraName, SnapshotFile,SnapshotTime);
			}
		}
		private void VideoPlayer_OnTarget(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Accepts a move for a tree node or for another player; dropping a player on itself is
		/// refused, and other data leaves e.Effect as it was.
		/// </summary>
		private void VideoPlayer_DragEnter(object sender, DragEventArgs e)	
		{
			if(e.Data.GetDataPresent(typeof(TreeNode)))
			{
				e.Effect = DragDropEffects.Move;
			}
			else if (e.Data.GetDataPresent(typeof(Player)))
			{
				if ((Player)e.Data.GetData(typeof(Player)) == (Player)sender)
				{
					e.Effect = DragDropEffects.None;
				}
				else
				{
					e.Effect = DragDropEffects.Move;
				}
			}
		}
		/// <summary>
		/// Handles drops on a shown player. A Video tree node in enlarged view enlarges that
		/// camera. In the grid, a camera already on the page swaps cells with the target, and any
		/// other camera replaces the target in its cell and gets a new rotation data row. A dropped
		/// player swaps cells with the target through ChangePlace.
		/// </summary>
		private void VideoPlayer_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Effect != DragDropEffects.Move)
			{
				return;
			}
			// Drops are ignored while the panel is hidden.
			if (!pnlSplit.Visible)
			{
				return;
			}
			Player targetPlayer = (Player) sender;
			int iDevice= 0;
			int PrePlayerKey = 0;
			if(e.Data.GetDataPresent(typeof(TreeNode)))
			{
				// Extract the data from the DataObject-Container into a TreeNode
				TreeNode droppedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
				if (droppedNode.ImageKey == "Video")
				{
					if (droppedNode.Tag.ToString() == "")
					{
						return;
					}
					iDevice = int.Parse(droppedNode.Tag.ToString());
					if (m_bEnlarge)
					{
						ShowSingleChannel((Player)m_arlVideoPlayer[iDevice]);
						return;
					}
					else
					{
						if (targetPlayer.DeviceDetailOID == iDevice)
						{
							return;
						}
						// The camera is already visible, so it swaps cells with the target instead
						// of appearing twice.
						if (m_arlPagePlayers[iDevice] != null)
						{
							ChangePlace(targetPlayer,(Player)m_arlPagePlayers[iDevice]);
						}
						else
						{
							// The dropped camera's player takes over the target's cell, channel
							// and flags and starts decoding.
							Player oNextPlayer = (Player)m_arlVideoPlayer[iDevice];
							PrePlayerKey = m_arlShowPlayer.IndexOfValue(targetPlayer);							
							oNextPlayer.RotationChannelNo = targetPlayer.RotationChannelNo;
							oNextPlayer.RotationDataOID = targetPlayer.RotationDataOID;
							oNextPlayer.Size = targetPlayer.Size;
							oNextPlayer.Location = targetPlayer.Location;
							oNextPlayer.AllowDrop = true;
							oNextPlayer.AllowDrag = true;
							oNextPlayer.ShowTools = targetPlayer.ShowTools;
							oNextPlayer.AllowConfig = m_AllowConfig;
							oNextPlayer.Decode = true;
							oNextPlayer.Play = true;
							oNextPlayer.Visible = true;

							pnlSplit.Controls.Remove(targetPlayer);
							pnlSplit.Controls.Add(oNextPlayer);
							m_arlShowPlayer.Remove(PrePlayerKey);
							m_arlShowPlayer.Add(PrePlayerKey,oNextPlayer);
							// m_arlPagePlayers now maps the dropped camera instead of the replaced
							// one.
							m_arlPagePlayers.Remove(targetPlayer.DeviceDetailOID);
							m_arlPagePlayers.Add(iDevice,oNextPlayer);
							SetCurrentPlayer(oNextPlayer,false);
							TelvanorDB.RotaionDataList RotationDataList = new RotaionDataList();
							RotationDataList.Filter = "RotationOID =" + m_RotationGroupOID.ToString();
							RotationDataList.Filter = RotationDataList.Filter + " AND DeviceDetailOID =" + iDevice.ToString();
							RotationDataList.Clear();
							// Saves a row placing the device on this channel of the group, and
							// stores the row's OID on the player after Save so later swaps update
							// that row.
							TelvanorDB.RotationData RotationData = new RotationData();
							RotationData.ChannelNo = oNextPlayer.RotationChannelNo;
							RotationData.DeviceDetailOID = iDevice;
							RotationData.RotaionOID = m_RotationGroupOID;
							RotationData.SeqNo = RotationDataList.Count+1;
							RotationData.Save();
							oNextPlayer.RotationDataOID = RotationData.OID;
						}
					}
				}
			}
			// A separate check after the tree node branch, for drag data that carries a Player.
			if(e.Data.GetDataPresent(typeof(Player)))
			{
				Player droppedPlayer = (Player)e.Data.GetData(typeof(Player));
				ChangePlace(targetPlayer,droppedPlayer);
			}
		}
		/// <summary>
		/// Forwards a player's config click to the host with its device id.
		/// </summary>
		private void VideoPlayer_OnConfigClick(int DeviceDetailOID)
		{
			if (OnConfigClickEvent != null)
			{
				OnConfigClickEvent(DeviceDetailOID);
			}
		}
		/// <summary>
		/// Forwards a player's message to the host with the same arguments.
		/// </summary>
		private void VideoPlayer_OnMessage(string CameraName, string MessageCode, string Message)
		{
			if (OnMessageEvent != null)
			{
				OnMessageEvent(CameraName,MessageCode,Message);
			}
		}
		/// <summary>
		/// When a camera player closes, the next pool placeholder takes its cell, unless the id is
		/// 0 or rotation is running. With a group loaded it also calls Clear on that device's
		/// rotation rows for the group. In enlarged view the placeholder fills the control instead.
		/// </summary>
		private void VideoPlayer_OnClose(int DeviceDetailOID)
		{
			if (DeviceDetailOID == 0)
			{
				return;
			}
			// Rotation reads tmrRotaion.Enabled; cells are not changed while pages rotate.
			if (Rotation)
			{
				return;
			}
			if (m_RotationGroupOID != 0)
			{
				TelvanorDB.RotaionDataList RotationDataList = new RotaionDataList();
				RotationDataList.Filter = "RotationOID = " + m_RotationGroupOID.ToString() + " AND DeviceDetailOID =" + DeviceDetailOID.ToString();
				RotationDataList.Clear();
			}
			// The closed player is found in the panel by its name, V plus the device id.
			Player targetPlayer = (Player)pnlSplit.Controls["V"+DeviceDetailOID.ToString()];
			Player oNextPlayer = (Player)m_arlEVideoPlayer[eIndex];
			eIndex++;
			int Key = m_arlShowPlayer.IndexOfValue(targetPlayer);
			if (m_bEnlarge)
			{
				ShowSingleChannel(oNextPlayer);
				return;
			}
			if (SelectVideoPlayers.IndexOf(targetPlayer) >= 0)
			{
				SelectVideoPlayers.Remove(targetPlayer);
			}
			m_arlPagePlayers.Remove(DeviceDetailOID);

			oNextPlayer.Size = targetPlayer.Size;
			oNextPlayer.Location = targetPlayer.Location;
			oNextPlayer.RotationChannelNo = targetPlayer.RotationChannelNo;
			oNextPlayer.ShowTools = targetPlayer.ShowTools;
			oNextPlayer.Visible = true;
			oNextPlayer.AllowDrag = true;
			oNextPlayer.AllowDrop = true;
			oNextPlayer.AllowConfig = false;
			// Replaces the value at the same index, so the cell keeps its key.
			m_arlShowPlayer.SetByIndex(Key,oNextPlayer);
			pnlSplit.Controls.Add(oNextPlayer);
			pnlSplit.Controls.Remove(targetPlayer);
			// Focus moves to the placeholder only if the closed player had it.
			if (targetPlayer == m_oCurrentPlayer)
			{
				SetCurrentPlayer(oNextPlayer,false);
			}
		}
		/// <summary>
		/// Reports the sender's device id and current CameraStatus to the host.
		/// </summary>
		private void VideoPlayer_OnDeviceStatus(object sender, EventArgs e)
		{
			Player oPlayer = (Player)sender;
			if (OnDeviceStatusEvent != null)
			{
				OnDeviceStatusEvent(oPlayer.DeviceDetailOID,oPlayer.CameraStatus);
			}
		}

		/// <summary>
		/// Passes a player's right click to the host with the player as sender.
		/// </summary>
		private void VidoePlayer_OnMouseRightClick(object sender, EventArgs e)
		{
			if (OnMouseRightClickEvent != null)
			{
				OnMouseRightClickEvent(sender,e);
			}
		}
		#endregion
		#region Splitter Event
		
		/// <summary>
		/// Stretches the panel to fill the control and lays the players out again; in enlarged view
		/// only the current player is resized.
		/// </summary>
		private void Split_Resize(object sender, System.EventArgs e)
		{
			pnlSplit.Size = this.Size;
			ResizePlayer();
		}

		/// <summary>
		/// Shows page m_RotationIndex and hides the page before it, channel by channel, wrapping
		/// from the last page to 0. Example: with 4 channels and level 2, index 1 shows keys 4 to 7
		/// and hides 0 to 3, and index 0 shows 0 to 3 and hides 8 to 11. A channel with no slot on
		/// the new page keeps its previous player visible. m_arlPagePlayers and the focus follow
		/// the players shown.
		/// </summary>
		private void tmrRotaion_Tick(object sender, System.EventArgs e)
		{
			if (m_RotationLevel == 0)
			{
				return;
			}
			if (m_bEnlarge)
			{
				return;
			}
			int NewID = 0;
			int OldID = 0;
			
			for (int i = 0; i < m_SplitChannelNo; i++)
			{
				NewID = m_SplitChannelNo * m_RotationIndex + i;
				if (m_RotationIndex > 0)
				{
					OldID = m_SplitChannelNo * (m_RotationIndex -1) + i;
				}
				else
				{
					OldID = m_SplitChannelNo * m_RotationLevel + i;
				}
				if (m_arlShowPlayer[NewID] != null)
				{
					Player oNewPlayer = (Player)m_arlShowPlayer[NewID];
					oNewPlayer.Visible = true;
					// Skips ids already in the map, since SortedList.Add rejects duplicate keys.
					if (m_arlPagePlayers[oNewPlayer.DeviceDetailOID] == null)
					{
						m_arlPagePlayers.Add(oNewPlayer.DeviceDetailOID,oNewPlayer);
					}
					if (m_arlShowPlayer[OldID] != null)
					{
						Player oOldPlayer = (Player)m_arlShowPlayer[OldID];
						oOldPlayer.Visible = false;
						if (oOldPlayer.Recording)
						{
							oOldPlayer.BorderColor = oManualRecordColor;
							oOldPlayer.ShowBorder = true;
							
						}
						else
						{
							oOldPlayer.ShowBorder = false;
						}
						m_arlPagePlayers.Remove(oOldPlayer.DeviceDetailOID);
						// The border was just reset, so the selection is known by the current player.
						if (oOldPlayer == m_oCurrentPlayer)
						{
							SetCurrentPlayer(oNewPlayer,false);
						}
					}
				}
			}
			// After the last page the next tick goes back to page 0.
			if (m_RotationIndex == m_RotationLevel)
			{
				m_RotationIndex = 0;
			}
			else
			{
				m_RotationIndex = m_RotationIndex + 1;
			}
		}

		#endregion

		/// <summary>
		/// Pins the panel to the top-left corner; Split_Resize keeps it the size of the control.
		/// </summary>
		private void Split_Load(object sender, System.EventArgs e)
		{
			pnlSplit.Location = new Point(0,0);
		}

		/// <summary>
		/// Every ChkSchdRecordSec seconds, asks each shown camera whose tool bar is visible to
		/// check its recording schedule; placeholders and cells without tool bars are skipped.
		/// </summary>
		private void tmrRecord_Tick(object sender, System.EventArgs e)
		{
			Player oPlayer = null;
			for (int j=0;j < m_arlShowPlayer.Count;j++)
			{
				oPlayer = (Player) m_arlShowPlayer.GetByIndex(j);
				if (oPlayer.DeviceDetailOID != 0 && oPlayer.ShowTools)
				{
					oPlayer.ChkSchdRecording();
				}
			}
		}

		/// <summary>
		/// Right clicks on bare panel area raise OnMouseRightClick with this control as sender;
		/// right clicks on players arrive through VidoePlayer_OnMouseRightClick.
		/// </summary>
		private void pnlSplit_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				if (OnMouseRightClickEvent != null)
				{
					OnMouseRightClickEvent(this,e);
				}
			}
		}
	}
	
}
