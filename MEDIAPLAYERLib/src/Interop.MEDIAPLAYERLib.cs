/*
 * Wraps a COM media player control for use from .NET. `MediaPlayerClass` is an imported COM class:
 * its extern members have no managed bodies, and each call goes out to the native object under the
 * dispatch id written beside it. Events run the other way. `ComSourceInterfaces` names
 * `_DMediaPlayerEvents` as the outgoing interface, and `_DMediaPlayerEvents_SinkHelper` implements
 * that interface so native event calls can reach managed code. Each sink method only forwards its
 * arguments to the matching delegate field, so events reach code only after those fields have been
 * assigned.
 */
namespace MEDIAPLAYERLib {
	using System ;
	using MulticastDelegate = System . MulticastDelegate ;
	using Attribute = System . Attribute ;
	using System . Runtime . InteropServices ;
	using System . Runtime . CompilerServices ;
	using System . Diagnostics ;
	using System . Reflection ;
	
	/// <summary>
	/// Hidden from type library browsers and with no generated class interface, so COM sees this
	/// object only through `_DMediaPlayerEvents`.
	/// </summary>
	[TypeLibType ( TypeLibTypeFlags . FHidden )]
	[ClassInterface ( ClassInterfaceType . None )]
	public sealed class _DMediaPlayerEvents_SinkHelper : _DMediaPlayerEvents {
		
		/// <summary>
		/// One delegate field per event method below; a field left null means that event is dropped
		/// when it arrives.
		/// </summary>
		public _DMediaPlayerEvents_OnNewImageEventHandler m_OnNewImageDelegate;
		
		public _DMediaPlayerEvents_OnConnectEventHandler m_OnConnectDelegate;
		
		public _DMediaPlayerEvents_OnMessageEventHandler m_OnMessageDelegate;
		
		public _DMediaPlayerEvents_OnSnapshotEventHandler m_OnSnapshotDelegate;
		
		public _DMediaPlayerEvents_OnConvertAVIEventHandler m_OnConvertAVIDelegate;
		
		public _DMediaPlayerEvents_OnMotionImageEventHandler m_OnMotionImageDelegate;
		
		public _DMediaPlayerEvents_DblClickEventHandler m_DblClickDelegate;
		
		public _DMediaPlayerEvents_OnDBClickEventHandler m_OnDBClickDelegate;
		
		/// <summary>
		/// Starts at 0 and is not changed anywhere in this class, so any other value must be
		/// assigned from outside.
		/// </summary>
		public int m_dwCookie = default ( int );
		
		/// <summary>
		/// Every handler below follows the same pattern: with no delegate assigned the call returns
		/// at once, otherwise the arguments pass through unchanged.
		/// </summary>
		public void OnNewImage ( ) {
			if ( m_OnNewImageDelegate != null )
				m_OnNewImageDelegate ( ) ;
		}
		
		public void OnConnect ( int a ) {
			if ( m_OnConnectDelegate != null )
				m_OnConnectDelegate ( a ) ;
		}
		
		/// <summary>
		/// Both strings are forwarded in the order received, `a` then `b`; nothing here checks them
		/// for null.
		/// </summary>
		public void OnMessage ( string a , string b ) {
			if ( m_OnMessageDelegate != null )
				m_OnMessageDelegate ( a , b ) ;
		}
		
		public void OnSnapshot ( string a , string b ) {
			if ( m_OnSnapshotDelegate != null )
				m_OnSnapshotDelegate ( a , b ) ;
		}
		
		/// <summary>
		/// The `short` argument is passed through without any range check.
		/// </summary>
		public void OnConvertAVI ( short a ) {
			if ( m_OnConvertAVIDelegate != null )
				m_OnConvertAVIDelegate ( a ) ;
		}
		
		public void OnMotionImage ( short a ) {
			if ( m_OnMotionImageDelegate != null )
				m_OnMotionImageDelegate ( a ) ;
		}
		
		/// <summary>
		/// `DblClick` and `OnDBClick` are separate entries in the event interface, each with its
		/// own delegate, so setting one does not raise the other.
		/// </summary>
		public void DblClick ( ) {
			if ( m_DblClickDelegate != null )
				m_DblClickDelegate ( ) ;
		}
		
		public void OnDBClick ( ) {
			if ( m_OnDBClickDelegate != null )
				m_OnDBClickDelegate ( ) ;
		}
		
		/// <summary>
		/// Internal, so only code in this assembly can create a sink. The constructor sets the same
		/// values the field defaults already give: a zero cookie and no subscribers.
		/// </summary>
		internal _DMediaPlayerEvents_SinkHelper ( ) {
			m_dwCookie = 0 ;
			m_OnNewImageDelegate = null ;
			m_OnConnectDelegate = null ;
			m_OnMessageDelegate = null ;
			m_OnSnapshotDelegate = null ;
			m_OnConvertAVIDelegate = null ;
			m_OnMotionImageDelegate = null ;
			m_DblClickDelegate = null ;
			m_OnDBClickDelegate = null ;
		}
	}
	
	/// <summary>
	/// `ComImport` with this Guid makes instantiation go through COM instead of managed
	/// construction. The type library flags mark it as creatable and as a control.
	/// </summary>
	[ComImport]
	[Guid ( "46DFCE77-B043-4238-A97F-0E98A89EA5F8" )]
	[ComSourceInterfaces ( typeof ( _DMediaPlayerEvents ) )]
	[TypeLibType ( TypeLibTypeFlags . FCanCreate | TypeLibTypeFlags . FControl )]
	[ClassInterface ( ClassInterfaceType . None )]
	public class MediaPlayerClass : _DMediaPlayer , MediaPlayer , _DMediaPlayerEvents_Event {
		
		/// <summary>
		/// Extern events have no managed storage; subscribing and unsubscribing go through the
		/// runtime's COM event plumbing, which uses the source interface named above.
		/// </summary>
		public virtual extern event _DMediaPlayerEvents_OnNewImageEventHandler OnNewImage ;
		
		public virtual extern event _DMediaPlayerEvents_OnConnectEventHandler OnConnect ;
		
		public virtual extern event _DMediaPlayerEvents_OnMessageEventHandler OnMessage ;
		
		public virtual extern event _DMediaPlayerEvents_OnSnapshotEventHandler OnSnapshot ;
		
		public virtual extern event _DMediaPlayerEvents_OnConvertAVIEventHandler OnConvertAVI ;
		
		public virtual extern event _DMediaPlayerEvents_OnMotionImageEventHandler OnMotionImage ;
		
		public virtual extern event _DMediaPlayerEvents_DblClickEventHandler DblClick ;
		
		public virtual extern event _DMediaPlayerEvents_OnDBClickEventHandler OnDBClick ;
		
		/// <summary>
		/// The getter and setter share dispatch id 1; COM tells reads from writes by invoke kind,
		/// not by id.
		/// </summary>
		[DispId ( 1 )]
		public virtual extern int FrameIndex { [MethodImpl ( MethodImplOptions . InternalCall )] [DispId ( 1 )] get ; [MethodImpl ( MethodImplOptions . InternalCall )] [DispId ( 1 )] set ; }
		
		[DispId ( 2 )]
		public virtual extern int TotalImageFrameNum { [MethodImpl ( MethodImplOptions . InternalCall )] [DispId ( 2 )] get ; [MethodImpl ( MethodImplOptions . InternalCall )] [DispId ( 2 )] set ; }
		
		[DispId ( 3 )]
		public virtual extern short MediaType { [MethodImpl ( MethodImplOptions . InternalCall )] [DispId ( 3 )] get ; [MethodImpl ( MethodImplOptions . InternalCall )] [DispId ( 3 )] set ; }
		
		/// <summary>
		/// A string property, so values cross the boundary as COM strings in both directions.
		/// </summary>
		[DispId ( 4 )]
		public virtual extern string ImageFilePath { [MethodImpl ( MethodImplOptions . InternalCall )] [DispId ( 4 )] get ; [MethodImpl ( MethodImplOptions . InternalCall )] [DispId ( 4 )] set ; }
		
		[DispId ( 5 )]
		public virtual extern string TotalTime { [MethodImpl ( MethodImplOptions . InternalCall )] [DispId ( 5 )] get ; [MethodImpl ( MethodImplOptions . InternalCall )] [DispId ( 5 )] set ; }
		
		[DispId ( 6 )]
		public virtual extern string FrameTime { [MethodImpl ( MethodImplOptions . InternalCall )] [DispId ( 6 )] get ; [MethodImpl ( MethodImplOptions . InternalCall )] [DispId ( 6 )] set ; }
		
		[DispId ( 7 )]
		public virtual extern bool ShowDateTime { [MethodImpl ( MethodImplOptions . InternalCall )] [DispId ( 7 )] get ; [MethodImpl ( MethodImplOptions . InternalCall )] [DispId ( 7 )] set ; }
		
		/// <summary>
		/// With `PreserveSig`, the native return value comes back as the `bool` result instead of
		/// being checked as a status code, so a false result must be handled by the caller. All
		/// three query arguments are marshalled as BSTR.
		/// </summary>
		[MethodImpl ( MethodImplOptions . PreserveSig | MethodImplOptions . InternalCall )]
		[DispId ( 8 )]
		public virtual extern bool RequestLTImage ( [MarshalAs ( UnmanagedType . BStr )] string pszFileName , [MarshalAs ( UnmanagedType . BStr )] string pszQueryFromDateTime , [MarshalAs ( UnmanagedType . BStr )] string pszQueryToDateTime ) ;
		
		[MethodImpl ( MethodImplOptions . PreserveSig | MethodImplOptions . InternalCall )]
		[DispId ( 9 )]
		public virtual extern bool RequestSnapshotImage ( int wFrameIndex ) ;
		
		/// <summary>
		/// `nSpeed` is a `short` on the COM side, so callers must stay within that range.
		/// </summary>
		[MethodImpl ( MethodImplOptions . PreserveSig | MethodImplOptions . InternalCall )]
		[DispId ( 10 )]
		public virtual extern bool Play ( short nSpeed ) ;
		
		[MethodImpl ( MethodImplOptions . PreserveSig | MethodImplOptions . InternalCall )]
		[DispId ( 11 )]
		public virtual extern bool Stop ( ) ;
		
		/// <summary>
		/// The address goes over as a BSTR and the port as a plain `int`; the boolean result is the
		/// native return value.
		/// </summary>
		[MethodImpl ( MethodImplOptions . PreserveSig | MethodImplOptions . InternalCall )]
		[DispId ( 12 )]
		public virtual extern bool Connect ( [MarshalAs ( UnmanagedType . BStr )] string szRemoteIP , int nRemotePort ) ;
		
		[MethodImpl ( MethodImplOptions . PreserveSig | MethodImplOptions . InternalCall )]
		[DispId ( 13 )]
		public virtual extern bool Close ( ) ;
		
		/// <summary>
		/// Methods declared `void` under `PreserveSig` give the caller no status value.
		/// </summary>
		[MethodImpl ( MethodImplOptions . PreserveSig | MethodImplOptions . InternalCall )]
		[DispId ( 14 )]
		public virtual extern void ShowFileDialog ( [MarshalAs ( UnmanagedType . BStr )] string szFilePath ) ;
		
		[MethodImpl ( MethodImplOptions . PreserveSig | MethodImplOptions . InternalCall )]
		[DispId ( 15 )]
		public virtual extern void FileOpen ( ) ;
		
		[MethodImpl ( MethodImplOptions . PreserveSig | MethodImplOptions . InternalCall )]
		[DispId ( 16 )]
		public virtual extern void FilePlay ( short nSpeed ) ;
		
		[MethodImpl ( MethodImplOptions . PreserveSig | MethodImplOptions . InternalCall )]
		[DispId ( 17 )]
		public virtual extern void FileStop ( ) ;
		
		[MethodImpl ( MethodImplOptions . PreserveSig | MethodImplOptions . InternalCall )]
		[DispId ( 18 )]
		public virtual extern void FileClose ( ) ;
		
		[MethodImpl ( MethodImplOptions . PreserveSig | MethodImplOptions . InternalCall )]
		[DispId ( 19 )]
		public virtual extern void FileSnapshotImage ( int dwFrameIndex ) ;
		
		[MethodImpl ( MethodImplOptions . PreserveSig | MethodImplOptions . InternalCall )]
		[DispId ( 20 )]
		public virtual extern void FilePlayBack ( short nSpeed ) ;
		
		[MethodImpl ( MethodImplOptions . PreserveSig | MethodImplOptions . InternalCall )]
		[DispId ( 21 )]
		public virtual extern bool PlayBack ( short nSpeed ) ;
		
		[MethodImpl ( MethodImplOptions . PreserveSig | MethodImplOptions . InternalCall )]
		[DispId ( 22 )]
		public virtual extern bool OpenAviFile ( ) ;
		
		[MethodImpl ( MethodImplOptions . PreserveSig | MethodImplOptions . InternalCall )]
		[DispId ( 23 )]
		public virtual extern void CloseAviFile ( ) ;
		
		[MethodImpl ( MethodImplOptions . PreserveSig | MethodImplOptions . InternalCall )]
		[DispId ( 24 )]
		public virtual extern bool SnapShoot ( ) ;
		
		/// <summary>
		/// The flag is declared as an `int`, not a `bool`, so the caller picks the numeric value
		/// sent.
		/// </summary>
		[MethodImpl ( MethodImplOptions . PreserveSig | MethodImplOptions . InternalCall )]
		[DispId ( 25 )]
		public virtual extern void EnableAviRecord ( int bRecord ) ;
		
		[MethodImpl ( MethodImplOptions . PreserveSig | MethodImplOptions . InternalCall )]
		[DispId ( 26 )]
		public virtual extern void FilePlaySlow ( short nSpeed ) ;
		
		/// <summary>
		/// `fccHandler` goes over as a BSTR and `nQuality` as a `short`.
		/// </summary>
		[MethodImpl ( MethodImplOptions . PreserveSig | MethodImplOptions . InternalCall )]
		[DispId ( 27 )]
		public virtual extern bool SetAVICompressor ( [MarshalAs ( UnmanagedType . BStr )] string fccHandler , short nQuality ) ;
		
		[MethodImpl ( MethodImplOptions . PreserveSig | MethodImplOptions . InternalCall )]
		[DispId ( 28 )]
		public virtual extern void Clean ( ) ;
		
		/// <summary>
		/// Unlike the other methods, this one returns a `short`; its meaning is set by the native
		/// control. All text arguments are marshalled as BSTR.
		/// </summary>
		[MethodImpl ( MethodImplOptions . PreserveSig | MethodImplOptions . InternalCall )]
		[DispId ( 29 )]
		public virtual extern short ConvertAVI ( [MarshalAs ( UnmanagedType . BStr )] string szStartTime , [MarshalAs ( UnmanagedType . BStr )] string szEndTime , [MarshalAs ( UnmanagedType . BStr )] string szFccHandler , short nQuality , [MarshalAs ( UnmanagedType . BStr )] string szFileName ) ;
	}
}
