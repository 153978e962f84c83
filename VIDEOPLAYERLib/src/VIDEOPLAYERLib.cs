/*
 * Declares the managed COM interop surface for an ActiveX video viewer control: a dispatch
 * interface of properties and methods, an event source interface, the creatable coclass that
 * implements both, and one delegate per event. No member here has a managed body. Each call from
 * managed code becomes an IDispatch.Invoke request keyed by DispId and sent to the control
 * instance, which holds all of the state. Calls the control makes on _DVideoPlayerEvents come back
 * into managed code and reach whatever delegates were added to the class's events. The numeric
 * DispIds, the COM types chosen by MarshalAs, and the GUIDs are what bind these declarations to
 * the registered control; the C# names matter only to managed callers.
 */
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
		/// A property's getter and setter share one DispId, and IDispatch tells them apart by the
		/// DISPATCH_PROPERTYGET or DISPATCH_PROPERTYPUT flag, so the property and both accessors
		/// must carry the same number. A bool crosses IDispatch as a VARIANT_BOOL, where true is −1
		/// and false is 0.
		/// </summary>
		[DispId(1)]
		bool AudioOn { [DispId(1)] get; [DispId(1)] set; }

		/// <summary>
		/// Brightness, Contrast, Hue and Saturation are all 16-bit shorts sent as VT_I2. Nothing on
		/// the managed side limits a value beyond the short range of −32768 to 32767, so whatever
		/// is assigned is passed to the control as it stands.
		/// </summary>
		[DispId(2)]
		short Brightness { [DispId(2)] get; [DispId(2)] set; }

		/// <summary>
		/// Strings travel as BSTRs. A set converts the managed string, and a get builds a new
		/// managed string from the returned BSTR, so two reads give equal but separate string
		/// objects.
		/// </summary>
		[DispId(3)]
		string CameraName { [DispId(3)] get; [DispId(3)] set; }

		[DispId(4)]
		short CameraType { [DispId(4)] get; [DispId(4)] set; }

		[DispId(5)]
		string CenterText { [DispId(5)] get; [DispId(5)] set; }

		/// <summary>
		/// ChannelNumber is a plain short property; ChangeChannel takes no arguments of its own, so
		/// nothing links the two in this declaration beyond both being members of the same control.
		/// </summary>
		[DispId(6)]
		short ChannelNumber { [DispId(6)] get; [DispId(6)] set; }

		[DispId(7)]
		short Compression { [DispId(7)] get; [DispId(7)] set; }

		[DispId(8)]
		bool Connecting { [DispId(8)] get; [DispId(8)] set; }

		[DispId(9)]
		short ConnectionType { [DispId(9)] get; [DispId(9)] set; }

		[DispId(10)]
		short Contrast { [DispId(10)] get; [DispId(10)] set; }

		[DispId(11)]
		bool Decode { [DispId(11)] get; [DispId(11)] set; }

		/// <summary>
		/// DeviceAccount and DevicePassword are ordinary string properties with a getter and a
		/// setter each, marshalled as BSTRs like every other string here.
		/// </summary>
		[DispId(12)]
		string DeviceAccount { [DispId(12)] get; [DispId(12)] set; }

		/// <summary>
		/// DeviceID is a 16-bit short, so only values up to 32767 can be sent as positive numbers.
		/// </summary>
		[DispId(13)]
		short DeviceID { [DispId(13)] get; [DispId(13)] set; }

		[DispId(14)]
		string DeviceModel { [DispId(14)] get; [DispId(14)] set; }

		[DispId(15)]
		string DevicePassword { [DispId(15)] get; [DispId(15)] set; }

		[DispId(16)]
		bool DisplayCameraName { [DispId(16)] get; [DispId(16)] set; }

		[DispId(17)]
		bool DisplayConnectTime { [DispId(17)] get; [DispId(17)] set; }

		[DispId(18)]
		bool DisplayLogo { [DispId(18)] get; [DispId(18)] set; }

		[DispId(19)]
		bool DisplayRecordTime { [DispId(19)] get; [DispId(19)] set; }

		[DispId(20)]
		short DomeType { [DispId(20)] get; [DispId(20)] set; }

		[DispId(21)]
		bool EnableMotion { [DispId(21)] get; [DispId(21)] set; }

		[DispId(22)]
		short Hue { [DispId(22)] get; [DispId(22)] set; }

		[DispId(23)]
		string IpAddress { [DispId(23)] get; [DispId(23)] set; }

		[DispId(24)]
		bool IsFocus { [DispId(24)] get; [DispId(24)] set; }

		[DispId(25)]
		string LocalPath { [DispId(25)] get; [DispId(25)] set; }

		[DispId(26)]
		short NTSCPAL { [DispId(26)] get; [DispId(26)] set; }

		/// <summary>
		/// Pause and Play are separate bool properties, not methods. Each state change is a
		/// property put through Invoke, and reading either one asks the control for its current
		/// value rather than returning a cached managed copy.
		/// </summary>
		[DispId(27)]
		bool Pause { [DispId(27)] get; [DispId(27)] set; }

		[DispId(28)]
		bool Play { [DispId(28)] get; [DispId(28)] set; }

		/// <summary>
		/// PortNumber is a 16-bit short, so only ports 0 to 32767 are positive values. An int
		/// holding 40000 becomes −25536 when cast to short before it is assigned. AddCamToList
		/// takes its port as a 32-bit int, so the two paths do not share a range.
		/// </summary>
		[DispId(29)]
		short PortNumber { [DispId(29)] get; [DispId(29)] set; }

		[DispId(30)]
		string ProductLib { [DispId(30)] get; [DispId(30)] set; }

		[DispId(31)]
		short ProtocalType { [DispId(31)] get; [DispId(31)] set; }

		[DispId(32)]
		bool Recording { [DispId(32)] get; [DispId(32)] set; }

		[DispId(33)]
		short Saturation { [DispId(33)] get; [DispId(33)] set; }

		[DispId(34)]
		string ServerIp { [DispId(34)] get; [DispId(34)] set; }

		/// <summary>
		/// ServerPort has the same 16-bit limit as PortNumber; for example, an int of 32768 cast to
		/// short arrives at the control as −32768.
		/// </summary>
		[DispId(35)]
		short ServerPort { [DispId(35)] get; [DispId(35)] set; }

		/// <summary>
		/// SnapshotDir and LocalPath are plain strings; no path check is made on the managed side,
		/// and the BSTR is passed to the control as given.
		/// </summary>
		[DispId(36)]
		string SnapshotDir { [DispId(36)] get; [DispId(36)] set; }

		/// <summary>
		/// PreserveSig keeps the declared return types as they stand, so a failing call reports
		/// through the return value or the control's own events rather than as a COM HRESULT.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(37)]
		void AddCamToList([MarshalAs(UnmanagedType.BStr)][In] string szCameraIP, int nCameraPort, [MarshalAs(UnmanagedType.BStr)][In] string szProductLib, [MarshalAs(UnmanagedType.BStr)][In] string szDeviceModel, [MarshalAs(UnmanagedType.BStr)][In] string szParams);

		/// <summary>
		/// ChangeChannel is invoked with an empty argument list, so any input it uses must already
		/// be held by the control, for instance in its properties.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(38)]
		void ChangeChannel();

		/// <summary>
		/// SnapShot returns nothing to the caller. The only file-name-and-time pair declared in
		/// this file arrives through the OnSnapshot event.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(39)]
		void SnapShot();

		/// <summary>
		/// DeleteCamList takes no arguments, so it cannot name a single entry added through
		/// AddCamToList.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(40)]
		void DeleteCamList();

		/// <summary>
		/// GoPreset, SetPreset and RemovePreset all key a preset by a BSTR name rather than a
		/// number; that string is the only handle a caller passes for a preset.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(41)]
		void GoPreset([MarshalAs(UnmanagedType.BStr)][In] string szPresetName);

		/// <summary>
		/// The result comes back in the VARIANT that Invoke fills and is converted to bool. Of the
		/// start and stop pair, only this call returns a value; StopSaveImage reports nothing back.
		/// </summary>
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

		/// <summary>
		/// Motion blocks go in as a single BSTR, and OnMotionClicked hands a block back as a single
		/// string as well. The text format of that string belongs to the control and is not parsed
		/// or checked here.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(45)]
		bool AddMotionBlocks([MarshalAs(UnmanagedType.BStr)][In] string szMotionBlocks);

		/// <summary>
		/// SaveSnapShot takes one file name string and gives its outcome only as the bool converted
		/// from the returned VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(46)]
		bool SaveSnapShot([MarshalAs(UnmanagedType.BStr)][In] string lpNewFileName);

		/// <summary>
		/// SetPreset uses the same string-keyed scheme as GoPreset and RemovePreset, with no
		/// numeric slot parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(47)]
		void SetPreset([MarshalAs(UnmanagedType.BStr)][In] string szPresetName);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(48)]
		void RemovePreset([MarshalAs(UnmanagedType.BStr)][In] string szPresetName);

		/// <summary>
		/// SetSpeed passes its value as a VT_I2, so speeds outside −32768 to 32767 cannot be
		/// expressed.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(49)]
		void SetSpeed([MarshalAs(UnmanagedType.I2)][In] short nSpeed);

		/// <summary>
		/// Zoom positions are 16-bit shorts, which limits them to the range −32768 to 32767.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(50)]
		void GoDZoomIn([MarshalAs(UnmanagedType.I2)][In] short Xpos, [MarshalAs(UnmanagedType.I2)][In] short Ypos);

		/// <summary>
		/// GoDZoomOut takes the same pair of 16-bit positions as GoDZoomIn, each sent as a VT_I2.
		/// </summary>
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

		/// <summary>
		/// RefreshLocaleInfo has no parameters and no return value, so a caller learns nothing back
		/// from the call itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(53)]
		void RefreshLocaleInfo();

		/// <summary>
		/// ControlCamera names its command with a string and pairs it with one short value. The set
		/// of command strings the control accepts is not defined anywhere in this file.
		/// </summary>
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

		/// <summary>
		/// DblClick uses the stock id −601, so containers that understand OLE stock events can
		/// route it without reading this interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-601)]
		void DblClick();

		/// <summary>
		/// Event DispIds are looked up only on this source interface, so they restart at 1
		/// independently of the method DispIds on _DVideoPlayer. OnSnapshot at 1 does not clash
		/// with AudioOn at 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(1)]
		void OnSnapshot([MarshalAs(UnmanagedType.BStr)] string strSnapshotFile, [MarshalAs(UnmanagedType.BStr)] string strSnapshotTime);

		/// <summary>
		/// OnTarget carries no arguments, so a handler receives only the fact that it fired.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(2)]
		void OnTarget();

		/// <summary>
		/// OnMotionClicked passes the block as one string, in the same string form that
		/// AddMotionBlocks takes on the way in.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(3)]
		void OnMotionClicked([MarshalAs(UnmanagedType.BStr)] string szMotionBlock);

		/// <summary>
		/// Both offsets are signed 16-bit values, so handlers may receive negative numbers anywhere
		/// in −32768 to 32767.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(4)]
		void OnPTZClicked([MarshalAs(UnmanagedType.I2)] short nOffsetX, [MarshalAs(UnmanagedType.I2)] short nOffsetY);

		/// <summary>
		/// OnMessage delivers its code as a string rather than a number, so handlers compare it as
		/// text.
		/// </summary>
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

		/// <summary>
		/// MouseDown uses the stock id −605 and the same four-argument layout as MouseUp and
		/// MouseMove.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-605)]
		void MouseDown([MarshalAs(UnmanagedType.I2)] short Button, [MarshalAs(UnmanagedType.I2)] short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")][MarshalAs(UnmanagedType.I4)] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")][MarshalAs(UnmanagedType.I4)] int y);

		/// <summary>
		/// MouseMove, at stock id −606, shares the Button, Shift, x and y layout of the other mouse
		/// events.
		/// </summary>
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
		/// Each property here repeats the DispId of the matching _DVideoPlayer member on the
		/// property and on both accessors. InternalCall with MethodCodeType.Runtime leaves no IL
		/// body, so the runtime supplies a stub that forwards each get or set to the COM object
		/// created from the class Guid.
		/// </summary>
		[DispId(1)]
		public virtual extern bool AudioOn { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1)] set; }

		[DispId(2)]
		public virtual extern short Brightness { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(2)] set; }

		[DispId(3)]
		public virtual extern string CameraName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(3)] set; }

		[DispId(4)]
		public virtual extern short CameraType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(4)] set; }

		[DispId(5)]
		public virtual extern string CenterText { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(5)] set; }

		[DispId(6)]
		public virtual extern short ChannelNumber { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(6)] set; }

		[DispId(7)]
		public virtual extern short Compression { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(7)] set; }

		[DispId(8)]
		public virtual extern bool Connecting { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(8)] set; }

		[DispId(9)]
		public virtual extern short ConnectionType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(9)] set; }

		[DispId(10)]
		public virtual extern short Contrast { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(10)] set; }

		[DispId(11)]
		public virtual extern bool Decode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(11)] set; }

		[DispId(12)]
		public virtual extern string DeviceAccount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(12)] set; }

		[DispId(13)]
		public virtual extern short DeviceID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(13)] set; }

		[DispId(14)]
		public virtual extern string DeviceModel { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(14)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(14)] set; }

		[DispId(15)]
		public virtual extern string DevicePassword { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(15)] set; }

		[DispId(16)]
		public virtual extern bool DisplayCameraName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(16)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(16)] set; }

		[DispId(17)]
		public virtual extern bool DisplayConnectTime { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(17)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(17)] set; }

		[DispId(18)]
		public virtual extern bool DisplayLogo { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(18)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(18)] set; }

		[DispId(19)]
		public virtual extern bool DisplayRecordTime { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(19)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(19)] set; }

		[DispId(20)]
		public virtual extern short DomeType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(20)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(20)] set; }

		[DispId(21)]
		public virtual extern bool EnableMotion { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(21)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(21)] set; }

		[DispId(22)]
		public virtual extern short Hue { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(22)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(22)] set; }

		[DispId(23)]
		public virtual extern string IpAddress { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(23)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(23)] set; }

		[DispId(24)]
		public virtual extern bool IsFocus { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(24)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(24)] set; }

		[DispId(25)]
		public virtual extern string LocalPath { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(25)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(25)] set; }

		[DispId(26)]
		public virtual extern short NTSCPAL { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(26)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(26)] set; }

		[DispId(27)]
		public virtual extern bool Pause { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(27)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(27)] set; }

		[DispId(28)]
		public virtual extern bool Play { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(28)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(28)] set; }

		[DispId(29)]
		public virtual extern short PortNumber { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(29)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(29)] set; }

		[DispId(30)]
		public virtual extern string ProductLib { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(30)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(30)] set; }

		[DispId(31)]
		public virtual extern short ProtocalType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(31)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(31)] set; }

		[DispId(32)]
		public virtual extern bool Recording { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(32)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(32)] set; }

		[DispId(33)]
		public virtual extern short Saturation { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(33)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(33)] set; }

		[DispId(34)]
		public virtual extern string ServerIp { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(34)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(34)] set; }

		[DispId(35)]
		public virtual extern short ServerPort { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(35)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(35)] set; }

		[DispId(36)]
		public virtual extern string SnapshotDir { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(36)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(36)] set; }

		/// <summary>
		/// The events are extern, so adding a handler is how managed code receives the control's
		/// calls on _DVideoPlayerEvents. The ComSourceInterfaces entry, a null-separated list ended
		/// by two nulls, names that interface as the class's event source.
		/// </summary>
		public virtual extern event _DVideoPlayerEvents_ClickEventHandler Click;

		public virtual extern event _DVideoPlayerEvents_DblClickEventHandler DblClick;

		/// <summary>
		/// OnSnapshot hands a subscriber the snapshot file name and time as two strings, in that
		/// order.
		/// </summary>
		public virtual extern event _DVideoPlayerEvents_OnSnapshotEventHandler OnSnapshot;

		public virtual extern event _DVideoPlayerEvents_OnTargetEventHandler OnTarget;

		public virtual extern event _DVideoPlayerEvents_OnMotionClickedEventHandler OnMotionClicked;

		/// <summary>
		/// OnPTZClicked passes its two short offsets to the subscriber unchanged.
		/// </summary>
		public virtual extern event _DVideoPlayerEvents_OnPTZClickedEventHandler OnPTZClicked;

		public virtual extern event _DVideoPlayerEvents_OnMessageEventHandler OnMessage;

		public virtual extern event _DVideoPlayerEvents_MouseUpEventHandler MouseUp;

		public virtual extern event _DVideoPlayerEvents_MouseDownEventHandler MouseDown;

		public virtual extern event _DVideoPlayerEvents_MouseMoveEventHandler MouseMove;

		/// <summary>
		/// DeviceStatus delivers a single short status value to each subscriber.
		/// </summary>
		public virtual extern event _DVideoPlayerEvents_DeviceStatusEventHandler DeviceStatus;

		/// <summary>
		/// extern with MethodCodeType.Runtime means the body is supplied by the COM interop layer
		/// at call time, and the attributes must mirror the interface declaration exactly.
		/// </summary>
		[DispId(37)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void AddCamToList([MarshalAs(UnmanagedType.BStr)] [In] string szCameraIP, [In] int nCameraPort, [MarshalAs(UnmanagedType.BStr)] [In] string szProductLib, [MarshalAs(UnmanagedType.BStr)] [In] string szDeviceModel, [MarshalAs(UnmanagedType.BStr)] [In] string szParams);

		/// <summary>
		/// A call through a VideoPlayerClass reference and a call through _DVideoPlayer both end as
		/// an Invoke carrying DispId 38.
		/// </summary>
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

		/// <summary>
		/// The class member must keep the same bool return as the interface member, since this
		/// declaration is what the interface call resolves to.
		/// </summary>
		[DispId(42)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern bool StartSaveImage();

		[DispId(43)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void StopSaveImage();

		/// <summary>
		/// The grid counts are again sent as VT_I2, matching the interface declaration attribute
		/// for attribute.
		/// </summary>
		[DispId(44)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SetupMotionWindow([MarshalAs(UnmanagedType.I2)] [In] short nRectNoX, [MarshalAs(UnmanagedType.I2)] [In] short nRectNoY);

		[DispId(45)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern bool AddMotionBlocks([MarshalAs(UnmanagedType.BStr)] [In] string szMotionBlocks);

		/// <summary>
		/// SaveSnapShot keeps the interface's bool return and BStr parameter marshalling exactly.
		/// </summary>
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

		/// <summary>
		/// ControlCamera keeps the string-then-short parameter order of the interface, because
		/// IDispatch matches arguments by position, not by name.
		/// </summary>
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

	/// <summary>
	/// Like the Click delegate, DblClick takes no arguments, mirroring the stock event it handles.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DVideoPlayerEvents_DblClickEventHandler();

	/// <summary>
	/// Parameter order must follow the event interface, file name first and time second, since
	/// arguments are matched by position.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DVideoPlayerEvents_OnSnapshotEventHandler([MarshalAs(UnmanagedType.BStr)][In] string strSnapshotFile, [MarshalAs(UnmanagedType.BStr)][In] string strSnapshotTime);

	[ComVisible(false)]
	public delegate void _DVideoPlayerEvents_OnTargetEventHandler();

	/// <summary>
	/// OnMotionClicked's delegate takes the one block string exactly as the event interface
	/// declares it.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DVideoPlayerEvents_OnMotionClickedEventHandler([MarshalAs(UnmanagedType.BStr)][In] string szMotionBlock);

	/// <summary>
	/// The offsets stay I2 here so that the values forwarded from the event interface are not
	/// widened or narrowed.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DVideoPlayerEvents_OnPTZClickedEventHandler([MarshalAs(UnmanagedType.I2)][In] short nOffsetX, [MarshalAs(UnmanagedType.I2)][In] short nOffsetY);

	/// <summary>
	/// OnMessage's delegate keeps the code-then-message string order of the event interface.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DVideoPlayerEvents_OnMessageEventHandler([MarshalAs(UnmanagedType.BStr)][In] string szMsgCode, [MarshalAs(UnmanagedType.BStr)][In] string szMessage);

	/// <summary>
	/// Keep the I2 and I4 marshalling identical to the event interface so the sink can forward
	/// arguments without conversion.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DVideoPlayerEvents_MouseUpEventHandler([MarshalAs(UnmanagedType.I2)] short Button, [MarshalAs(UnmanagedType.I2)] short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")][MarshalAs(UnmanagedType.I4)] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")][MarshalAs(UnmanagedType.I4)] int y);

	/// <summary>
	/// MouseDown's delegate uses the same I2 and I4 layout as MouseUp, with Button and Shift first
	/// and the pixel positions after.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DVideoPlayerEvents_MouseDownEventHandler([MarshalAs(UnmanagedType.I2)] short Button, [MarshalAs(UnmanagedType.I2)] short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")][MarshalAs(UnmanagedType.I4)] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")][MarshalAs(UnmanagedType.I4)] int y);

	/// <summary>
	/// MouseMove's delegate matches the MouseMove member of the event interface argument for
	/// argument.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DVideoPlayerEvents_MouseMoveEventHandler([MarshalAs(UnmanagedType.I2)] short Button, [MarshalAs(UnmanagedType.I2)] short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")][MarshalAs(UnmanagedType.I4)] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")][MarshalAs(UnmanagedType.I4)] int y);

	/// <summary>
	/// DeviceStatus's delegate carries the status as a short, marshalled as I2 like the event
	/// member it mirrors.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DVideoPlayerEvents_DeviceStatusEventHandler([MarshalAs(UnmanagedType.I2)] short nStatus);
}
