using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace MEDIAPLAYERLib
{
	/// <summary>
	/// Coclass interface: new MediaPlayer() creates a MediaPlayerClass.
	/// </summary>
	[ComImport, Guid("9392E863-E3F9-413B-B120-B2DD7B0C12E4"), CoClass(typeof(MediaPlayerClass))]
	public interface MediaPlayer : _DMediaPlayer, _DMediaPlayerEvents_Event
	{
	}

	/// <summary>
	/// Managed view of _DMediaPlayerEvents; _DMediaPlayerEvents_EventProvider connects its events.
	/// </summary>
	[ComVisible(false), TypeLibType(16), ComEventInterface(typeof(_DMediaPlayerEvents), typeof(_DMediaPlayerEvents_EventProvider))]
	public interface _DMediaPlayerEvents_Event
	{
		event _DMediaPlayerEvents_OnNewImageEventHandler OnNewImage;
		event _DMediaPlayerEvents_OnConnectEventHandler OnConnect;
		event _DMediaPlayerEvents_OnMessageEventHandler OnMessage;
		event _DMediaPlayerEvents_OnSnapshotEventHandler OnSnapshot;
		event _DMediaPlayerEvents_OnConvertAVIEventHandler OnConvertAVI;
		event _DMediaPlayerEvents_OnMotionImageEventHandler OnMotionImage;
		event _DMediaPlayerEvents_DblClickEventHandler DblClick;
		event _DMediaPlayerEvents_OnDBClickEventHandler OnDBClick;
	}

	internal sealed partial class _DMediaPlayerEvents_EventProvider
	{
		/// <summary>
		/// Called by Dispose: every sink still advised is unadvised and the connection point released.
		/// </summary>
		public void Finalize()
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint != null)
				{
					foreach (_DMediaPlayerEvents_SinkHelper helper in this.m_aEventSinkHelpers)
					{
						this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					}
					Marshal.ReleaseComObject(this.m_ConnectionPoint);
					this.m_ConnectionPoint = null;
					this.m_aEventSinkHelpers = null;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
	}
}
