using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VIDEOPLAYERLib
{
	/// <summary>
	/// Dispatch-only interface: every call goes through IDispatch.Invoke with the DispId given on
	/// each member, so the order of members here does not matter, but the DispIds do.
	/// </summary>
	[ComImport]
	[Guid("EB416B9D-574D-4966-B192-D76D9F4B1C74")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	public interface _DVideoPlayer
	{
		/// <summary>
		/// PreserveSig keeps the declared return types as they stand, so a failing call reports
		/// through the return value or the control's own events rather than as a COM HRESULT.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(37)]
		void AddCamToList([MarshalAs(UnmanagedType.BStr)][In] string szCameraIP, int nCameraPort, [MarshalAs(UnmanagedType.BStr)][In] string szProductLib, [MarshalAs(UnmanagedType.BStr)][In] string szDeviceModel, [MarshalAs(UnmanagedType.BStr)][In] string szParams);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(38)]
		void ChangeChannel();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(39)]
		void SnapShot();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(40)]
		void DeleteCamList();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(41)]
		void GoPreset([MarshalAs(UnmanagedType.BStr)][In] string szPresetName);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(42)]
		bool StartSaveImage();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(43)]
		void StopSaveImage();

		/// <summary>
		/// The two counts are marshalled as 16-bit integers, so values above 32767 do not fit in
		/// the parameters.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(44)]
		void SetupMotionWindow([MarshalAs(UnmanagedType.I2)][In] short nRectNoX, [MarshalAs(UnmanagedType.I2)][In] short nRectNoY);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(45)]
		bool AddMotionBlocks([MarshalAs(UnmanagedType.BStr)][In] string szMotionBlocks);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(46)]
		bool SaveSnapShot([MarshalAs(UnmanagedType.BStr)][In] string lpNewFileName);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(47)]
		void SetPreset([MarshalAs(UnmanagedType.BStr)][In] string szPresetName);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(48)]
		void RemovePreset([MarshalAs(UnmanagedType.BStr)][In] string szPresetName);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(49)]
		void SetSpeed([MarshalAs(UnmanagedType.I2)][In] short nSpeed);

		/// <summary>
		/// Zoom positions are 16-bit shorts, which limits them to the range −32768 to 32767.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(50)]
		void GoDZoomIn([MarshalAs(UnmanagedType.I2)][In] short Xpos, [MarshalAs(UnmanagedType.I2)][In] short Ypos);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(51)]
		void GoDZoomOut([MarshalAs(UnmanagedType.I2)][In] short Xpos, [MarshalAs(UnmanagedType.I2)][In] short Ypos);

		/// <summary>
		/// Talk takes a short flag instead of a bool, so the value is passed to the control
		/// unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(52)]
		void Talk([MarshalAs(UnmanagedType.I2)][In] short nStart);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(53)]
		void RefreshLocaleInfo();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(54)]
		void ControlCamera([MarshalAs(UnmanagedType.BStr)][In] string szCommand, [MarshalAs(UnmanagedType.I2)][In] short nValue);
	}

	/// <summary>
	/// Event interface the control raises through; the client receives these as sink calls and does
	/// not invoke them itself.
	/// </summary>
	[ComImport]
	[Guid("9A0A57A8-4EEF-4E26-A193-968658151AF5")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _DVideoPlayerEvents
	{
		/// <summary>
		/// Negative DispIds are the standard OLE stock event ids (−600 Click, −601 DblClick, −605
		/// MouseDown, −606 MouseMove, −607 MouseUp), so containers see these as the usual control
		/// events.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-600)]
		void Click();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-601)]
		void DblClick();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(1)]
		void OnSnapshot([MarshalAs(UnmanagedType.BStr)] string strSnapshotFile, [MarshalAs(UnmanagedType.BStr)] string strSnapshotTime);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(2)]
		void OnTarget();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(3)]
		void OnMotionClicked([MarshalAs(UnmanagedType.BStr)] string szMotionBlock);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(4)]
		void OnPTZClicked([MarshalAs(UnmanagedType.I2)] short nOffsetX, [MarshalAs(UnmanagedType.I2)] short nOffsetY);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(5)]
		void OnMessage([MarshalAs(UnmanagedType.BStr)] string szMsgCode, [MarshalAs(UnmanagedType.BStr)] string szMessage);

		/// <summary>
		/// Button and Shift arrive as 16-bit values while x and y are 32-bit pixel positions,
		/// matching the stdole OLE_XPOS/YPOS_PIXELS aliases.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-607)]
		void MouseUp([MarshalAs(UnmanagedType.I2)] short Button, [MarshalAs(UnmanagedType.I2)] short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")][MarshalAs(UnmanagedType.I4)] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")][MarshalAs(UnmanagedType.I4)] int y);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-605)]
		void MouseDown([MarshalAs(UnmanagedType.I2)] short Button, [MarshalAs(UnmanagedType.I2)] short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")][MarshalAs(UnmanagedType.I4)] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")][MarshalAs(UnmanagedType.I4)] int y);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-606)]
		void MouseMove([MarshalAs(UnmanagedType.I2)] short Button, [MarshalAs(UnmanagedType.I2)] short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")][MarshalAs(UnmanagedType.I4)] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")][MarshalAs(UnmanagedType.I4)] int y);

		/// <summary>
		/// The status code comes as a short with no meaning defined here, so handlers should pass
		/// unknown values through rather than reject them.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(6)]
		void DeviceStatus([MarshalAs(UnmanagedType.I2)] short nStatus);
	}

	/// <summary>
	/// Coclass for the viewer control. Its method DispIds must match those in _DVideoPlayer one for
	/// one, because calls are dispatched by DispId through IDispatch rather than by vtable slot;
	/// renumbering either side breaks the call silently or hits the wrong method.
	/// </summary>
	[ComImport]
	[Guid("E2318225-C993-42F0-924F-999452ADE1D4")]
	[ComSourceInterfaces("VIDEOPLAYERLib._DVideoPlayerEvents\0\0")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
	[ClassInterface(ClassInterfaceType.None)]
	public class VideoPlayerClass : _DVideoPlayer, VideoPlayer, _DVideoPlayerEvents_Event
	{
		/// <summary>
		/// extern with MethodCodeType.Runtime means the body is supplied by the COM interop layer
		/// at call time, and the attributes must mirror the interface declaration exactly.
		/// </summary>
		[DispId(37)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void AddCamToList([MarshalAs(UnmanagedType.BStr)] [In] string szCameraIP, [In] int nCameraPort, [MarshalAs(UnmanagedType.BStr)] [In] string szProductLib, [MarshalAs(UnmanagedType.BStr)] [In] string szDeviceModel, [MarshalAs(UnmanagedType.BStr)] [In] string szParams);

		[DispId(38)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void ChangeChannel();

		[DispId(39)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SnapShot();

		[DispId(40)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void DeleteCamList();

		[DispId(41)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GoPreset([MarshalAs(UnmanagedType.BStr)] [In] string szPresetName);

		[DispId(42)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern bool StartSaveImage();

		[DispId(43)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void StopSaveImage();

		[DispId(44)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SetupMotionWindow([MarshalAs(UnmanagedType.I2)] [In] short nRectNoX, [MarshalAs(UnmanagedType.I2)] [In] short nRectNoY);

		[DispId(45)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern bool AddMotionBlocks([MarshalAs(UnmanagedType.BStr)] [In] string szMotionBlocks);

		[DispId(46)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern bool SaveSnapShot([MarshalAs(UnmanagedType.BStr)] [In] string lpNewFileName);

		[DispId(47)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SetPreset([MarshalAs(UnmanagedType.BStr)] [In] string szPresetName);

		[DispId(48)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void RemovePreset([MarshalAs(UnmanagedType.BStr)] [In] string szPresetName);

		[DispId(49)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SetSpeed([MarshalAs(UnmanagedType.I2)] [In] short nSpeed);

		[DispId(50)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GoDZoomIn([MarshalAs(UnmanagedType.I2)] [In] short Xpos, [MarshalAs(UnmanagedType.I2)] [In] short Ypos);

		[DispId(51)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GoDZoomOut([MarshalAs(UnmanagedType.I2)] [In] short Xpos, [MarshalAs(UnmanagedType.I2)] [In] short Ypos);

		[DispId(52)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Talk([MarshalAs(UnmanagedType.I2)] [In] short nStart);

		[DispId(53)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void RefreshLocaleInfo();

		[DispId(54)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void ControlCamera([MarshalAs(UnmanagedType.BStr)] [In] string szCommand, [MarshalAs(UnmanagedType.I2)] [In] short nValue);
	}

	/// <summary>
	/// The delegates are hidden from COM, because they exist only for the managed event wrapper;
	/// their signatures must match the _DVideoPlayerEvents members parameter for parameter.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DVideoPlayerEvents_ClickEventHandler();

	[ComVisible(false)]
	public delegate void _DVideoPlayerEvents_DblClickEventHandler();

	[ComVisible(false)]
	public delegate void _DVideoPlayerEvents_OnSnapshotEventHandler([MarshalAs(UnmanagedType.BStr)][In] string strSnapshotFile, [MarshalAs(UnmanagedType.BStr)][In] string strSnapshotTime);

	[ComVisible(false)]
	public delegate void _DVideoPlayerEvents_OnTargetEventHandler();

	[ComVisible(false)]
	public delegate void _DVideoPlayerEvents_OnMotionClickedEventHandler([MarshalAs(UnmanagedType.BStr)][In] string szMotionBlock);

	[ComVisible(false)]
	public delegate void _DVideoPlayerEvents_OnPTZClickedEventHandler([MarshalAs(UnmanagedType.I2)][In] short nOffsetX, [MarshalAs(UnmanagedType.I2)][In] short nOffsetY);

	[ComVisible(false)]
	public delegate void _DVideoPlayerEvents_OnMessageEventHandler([MarshalAs(UnmanagedType.BStr)][In] string szMsgCode, [MarshalAs(UnmanagedType.BStr)][In] string szMessage);

	/// <summary>
	/// Keep the I2 and I4 marshalling identical to the event interface so the sink can forward
	/// arguments without conversion.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DVideoPlayerEvents_MouseUpEventHandler([MarshalAs(UnmanagedType.I2)] short Button, [MarshalAs(UnmanagedType.I2)] short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")][MarshalAs(UnmanagedType.I4)] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")][MarshalAs(UnmanagedType.I4)] int y);

	[ComVisible(false)]
	public delegate void _DVideoPlayerEvents_MouseDownEventHandler([MarshalAs(UnmanagedType.I2)] short Button, [MarshalAs(UnmanagedType.I2)] short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")][MarshalAs(UnmanagedType.I4)] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")][MarshalAs(UnmanagedType.I4)] int y);

	[ComVisible(false)]
	public delegate void _DVideoPlayerEvents_MouseMoveEventHandler([MarshalAs(UnmanagedType.I2)] short Button, [MarshalAs(UnmanagedType.I2)] short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")][MarshalAs(UnmanagedType.I4)] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")][MarshalAs(UnmanagedType.I4)] int y);

	[ComVisible(false)]
	public delegate void _DVideoPlayerEvents_DeviceStatusEventHandler([MarshalAs(UnmanagedType.I2)] short nStatus);
}
