/*
 * Declares the managed view of a COM control that is reached only through IDispatch. The first
 * interface carries the control's properties and methods. The second lists the callbacks the
 * control raises. A set of delegates gives those callbacks .NET signatures. Because calls are
 * routed by the DispId on each member rather than by member order, every number here must match
 * the control's type library. Each delegate's parameter list mirrors the matching member of
 * _DMediaPlayerEvents, eight for eight.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace MEDIAPLAYERLib
{
	/// <summary>
	/// ComImport with this Guid binds the interface to an existing COM type rather than defining a
	/// new one. InterfaceType(2) marks it as dispatch-only, and TypeLibType 4112 combines the
	/// dispatchable flag 4096 with the hidden flag 16.
	/// </summary>
	[TypeLibType(4112), Guid("9392E863-E3F9-413B-B120-B2DD7B0C12E4"), InterfaceType(2), ComImport]
	public interface _DMediaPlayer
	{
		/// <summary>
		/// Each property uses one DispId for both accessors. A read and a write differ only in the
		/// invoke kind (property get versus property put), so sharing the id is required and is not
		/// a clash.
		/// </summary>
		[DispId(1)]
		int FrameIndex { [DispId(1)] get; [DispId(1)] set; }
		[DispId(2)]
		int TotalImageFrameNum { [DispId(2)] get; [DispId(2)] set; }
		[DispId(3)]
		short MediaType { [DispId(3)] get; [DispId(3)] set; }
		[DispId(4)]
		string ImageFilePath { [DispId(4)] get; [DispId(4)] set; }
		[DispId(5)]
		string TotalTime { [DispId(5)] get; [DispId(5)] set; }
		[DispId(6)]
		string FrameTime { [DispId(6)] get; [DispId(6)] set; }
		[DispId(7)]
		bool ShowDateTime { [DispId(7)] get; [DispId(7)] set; }
		/// <summary>
		/// The strings go to the control as BSTRs marked [In], so they travel in one direction only
		/// and nothing the control writes back reaches these arguments.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool RequestLTImage([MarshalAs(UnmanagedType.BStr)] [In] string pszFileName, [MarshalAs(UnmanagedType.BStr)] [In] string pszQueryFromDateTime, [MarshalAs(UnmanagedType.BStr)] [In] string pszQueryToDateTime);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(9)]
		bool RequestSnapshotImage(int wFrameIndex);
		[DispId(10)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool Play(short nSpeed);
		[DispId(11)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool Stop();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(12)]
		bool Connect([MarshalAs(UnmanagedType.BStr)] [In] string szRemoteIP, int nRemotePort);
		[DispId(13)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool Close();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(14)]
		void ShowFileDialog([MarshalAs(UnmanagedType.BStr)] [In] string szFilePath);
		[DispId(15)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void FileOpen();
		[DispId(16)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void FilePlay(short nSpeed);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(17)]
		void FileStop();
		[DispId(18)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void FileClose();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(19)]
		void FileSnapshotImage(int dwFrameIndex);
		[DispId(20)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void FilePlayBack(short nSpeed);
		[DispId(21)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool PlayBack(short nSpeed);
		[DispId(22)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool OpenAviFile();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(23)]
		void CloseAviFile();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(24)]
		bool SnapShoot();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(25)]
		void EnableAviRecord(int bRecord);
		[DispId(26)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void FilePlaySlow(short nSpeed);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(27)]
		bool SetAVICompressor([MarshalAs(UnmanagedType.BStr)] [In] string fccHandler, short nQuality);
		[DispId(28)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void Clean();
		/// <summary>
		/// Returns a short, unlike the bool or void results of the other members. The five
		/// arguments are passed by position under this single DispId, so their order must stay as
		/// declared.
		/// </summary>
		[DispId(29)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		short ConvertAVI([MarshalAs(UnmanagedType.BStr)] [In] string szStartTime, [MarshalAs(UnmanagedType.BStr)] [In] string szEndTime, [MarshalAs(UnmanagedType.BStr)] [In] string szFccHandler, short nQuality, [MarshalAs(UnmanagedType.BStr)] [In] string szFileName);
	}
}
namespace MEDIAPLAYERLib
{
	/// <summary>
	/// The control calls these members on a sink object through IDispatch. A sink is therefore
	/// matched by the DispIds below rather than by member names, and TypeLibType 4096 marks the
	/// interface as dispatchable only.
	/// </summary>
	[TypeLibType(4096), Guid("C400C0F0-78CB-48BD-96F2-7C943B79BB0E"), InterfaceType(2), ComImport]
	public interface _DMediaPlayerEvents
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnNewImage();
		[DispId(2)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnConnect(int nErrorCode);
		[DispId(3)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnMessage([MarshalAs(UnmanagedType.BStr)] [In] string szMsgCode, [MarshalAs(UnmanagedType.BStr)] [In] string szMessage);
		[DispId(4)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnSnapshot([MarshalAs(UnmanagedType.BStr)] [In] string strSnapshotFile, [MarshalAs(UnmanagedType.BStr)] [In] string strSnapshotTime);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(5)]
		void OnConvertAVI(short nPercentage);
		[DispId(6)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnMotionImage(short nStatus);
		/// <summary>
		/// -601 is the standard COM stock double-click dispatch id, so DblClick arrives through the
		/// stock event path. OnDBClick at id 7 is a separate custom event with the same empty
		/// signature.
		/// </summary>
		[DispId(-601)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void DblClick();
		[DispId(7)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnDBClick();
	}
	/// <summary>
	/// These delegates are hidden from COM because only .NET subscribers use them. Each takes the
	/// same parameters as the event member it is named after, including the BSTR marshaling of
	/// string arguments, as in the OnSnapshot handler at the end.
	/// </summary>
	[ComVisible(false)]
	public delegate void _DMediaPlayerEvents_DblClickEventHandler();
	[ComVisible(false)]
	public delegate void _DMediaPlayerEvents_OnConnectEventHandler(int nErrorCode);
	[ComVisible(false)]
	public delegate void _DMediaPlayerEvents_OnConvertAVIEventHandler(short nPercentage);
	[ComVisible(false)]
	public delegate void _DMediaPlayerEvents_OnDBClickEventHandler();
	[ComVisible(false)]
	public delegate void _DMediaPlayerEvents_OnMessageEventHandler([MarshalAs(UnmanagedType.BStr)] string szMsgCode, [MarshalAs(UnmanagedType.BStr)] string szMessage);
	[ComVisible(false)]
	public delegate void _DMediaPlayerEvents_OnMotionImageEventHandler(short nStatus);
	[ComVisible(false)]
	public delegate void _DMediaPlayerEvents_OnNewImageEventHandler();
	[ComVisible(false)]
	public delegate void _DMediaPlayerEvents_OnSnapshotEventHandler([MarshalAs(UnmanagedType.BStr)] string strSnapshotFile, [MarshalAs(UnmanagedType.BStr)] string strSnapshotTime);
}
