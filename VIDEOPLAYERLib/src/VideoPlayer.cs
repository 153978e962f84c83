/*
 * Declares the managed interop side of the VideoPlayer ActiveX control. VideoPlayer joins the
 * dispatch and event interfaces, so one reference can both call the control and subscribe to its
 * events. _DVideoPlayerEvents_Event maps the COM source interface onto .NET events through the
 * event provider, whose Finalize tears that connection down.
 */
using System.Runtime.InteropServices;
using System.Threading;

namespace VIDEOPLAYERLib
{
	/// <summary>
	/// Coclass interface: new VideoPlayer() creates a VideoPlayerClass.
	/// </summary>
	[ComImport]
	[Guid("EB416B9D-574D-4966-B192-D76D9F4B1C74")]
	[CoClass(typeof(VideoPlayerClass))]
	public interface VideoPlayer : _DVideoPlayer, _DVideoPlayerEvents_Event
	{
	}

	/// <summary>
	/// Managed view of _DVideoPlayerEvents; _DVideoPlayerEvents_EventProvider connects its events.
	/// </summary>
	[ComVisible(false)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComEventInterface(typeof(_DVideoPlayerEvents), typeof(_DVideoPlayerEvents_EventProvider))]
	public interface _DVideoPlayerEvents_Event
	{
		event _DVideoPlayerEvents_ClickEventHandler Click;
		event _DVideoPlayerEvents_DblClickEventHandler DblClick;
		event _DVideoPlayerEvents_OnSnapshotEventHandler OnSnapshot;
		event _DVideoPlayerEvents_OnTargetEventHandler OnTarget;
		event _DVideoPlayerEvents_OnMotionClickedEventHandler OnMotionClicked;
		event _DVideoPlayerEvents_OnPTZClickedEventHandler OnPTZClicked;
		event _DVideoPlayerEvents_OnMessageEventHandler OnMessage;
		event _DVideoPlayerEvents_MouseUpEventHandler MouseUp;
		event _DVideoPlayerEvents_MouseDownEventHandler MouseDown;
		event _DVideoPlayerEvents_MouseMoveEventHandler MouseMove;
		event _DVideoPlayerEvents_DeviceStatusEventHandler DeviceStatus;
	}

	internal sealed partial class _DVideoPlayerEvents_EventProvider
	{
		/// <summary>
		/// Called by Dispose: every sink still advised is unadvised and the connection point released.
		/// </summary>
		public void Finalize()
		{
			Monitor.Enter(this);
			// The finally block releases the monitor even when Unadvise or ReleaseComObject
			// throws.
			try
			{
				// Without a connection point nothing is done, and the fields are cleared at the
				// end, so a second call does nothing.
				if (this.m_ConnectionPoint != null)
				{
					foreach (_DVideoPlayerEvents_SinkHelper helper in this.m_aEventSinkHelpers)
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
