/*
 * Bridges a COM object's connection-point events to .NET events. The constructor keeps the
 * object's IConnectionPointContainer, and the first add of any event looks up one connection point
 * from it. Each add then creates its own sink helper, advises it on that point and records its
 * cookie. Each remove unadvises one matching helper, and removing the last helper of any kind
 * releases the point so that a later add looks it up again. Every add and remove holds a lock on
 * the provider instance, which serialises access to the shared point and helper list.
 */
namespace MEDIAPLAYERLib
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System;
    using System.Collections;
    using System.Threading;

    internal sealed partial class _DMediaPlayerEvents_EventProvider : _DMediaPlayerEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor and never cleared. It is used only by Init, so it must stay
        /// valid for as long as handlers may be added.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per live subscription across all eight events. It is null before
        /// the first add and again after the last remove, so the remove paths test it for null
        /// before scanning.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until the first add and again after the last remove. The add paths treat null as
        /// the signal to call Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point and creates an empty helper list. Callers run it only
        /// under the instance lock and only while m_ConnectionPoint is null, so repeated adds do
        /// not replace a live point or discard registered helpers.
        /// </summary>
        private void Init()
        {
            IConnectionPoint point = null;
            // The 16 bytes form the interface identifier of the outgoing event interface. That
            // identifier selects which connection point the container returns.
            Guid guid = new Guid(new byte[] { 240, 0xc0, 0, 0xc4, 0xcb, 120, 0xbd, 0x48, 150, 0xf2, 0x7c, 0x94, 0x3b, 0x79, 0xbb, 14 });
            // If the container has no point for this identifier, the COM call fails and surfaces
            // as an exception. Init then returns before the list is created, and the add that
            // called it fails too.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out point);
            this.m_ConnectionPoint = (IConnectionPoint) point;
            // A fresh list is made on every Init. Helpers from an earlier cycle do not survive,
            // but the last remove has already dropped that list anyway.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// The add methods mirror each other and differ only in which delegate slot they fill.
        /// The remove methods mirror each other and differ only in which delegate slot they
        /// compare.
        /// </summary>
        public event _DMediaPlayerEvents_OnNewImageEventHandler OnNewImage
        {
            add
            {
                // Locking on the instance itself means any outside code that also locks this
                // object will contend with subscription changes.
                Monitor.Enter(this);
                try
                {
                    // Lazily connects on the first subscription, or on the first one after every
                    // handler was removed.
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    // A new helper is made for every add, even when the same delegate was added
                    // before. Two adds of one handler give two advises and two cookies.
                    _DMediaPlayerEvents_SinkHelper helper = new _DMediaPlayerEvents_SinkHelper();
                    int pdwCookie = 0;
                    // Advise registers the helper as a sink and returns a cookie. If it throws,
                    // the helper is not stored and the finally still releases the lock.
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    // The cookie is kept on the helper because Unadvise in the remove path needs
                    // exactly this value to detach the same sink.
                    helper.m_dwCookie = pdwCookie;
                    // Only this one slot is filled on the new helper; the other event slots stay
                    // null. The remove paths rely on that to tell which event a helper serves.
                    helper.m_OnNewImageDelegate = value;
                    // The list count now counts subscriptions of every event kind. The remove
                    // paths use that count to decide when to release the connection point.
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    // Runs even when Init, Advise or the list add throws, so a failed subscription
                    // does not leave the instance locked.
                    Monitor.Exit(this);
                }
            }
            remove
            {
                // Uses the same instance lock as the add path, so a remove cannot interleave with
                // an Init or Advise.
                Monitor.Enter(this);
                try
                {
                    // A null list means nothing is subscribed, so removing any handler, or
                    // removing it twice, is a no-op.
                    if (this.m_aEventSinkHelpers != null)
                    {
                        // The count is taken before any removal. It is both the loop bound and,
                        // later, the test for whether this was the only remaining subscription.
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DMediaPlayerEvents_SinkHelper helper = (_DMediaPlayerEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            // Only helpers whose OnNewImage slot is set can match, so a handler of
                            // another event is never detached here. Delegate equality compares
                            // target and method, so a newly created delegate for the same method
                            // on the same object still matches, while a null value matches
                            // nothing.
                            if ((helper.m_OnNewImageDelegate != null) && helper.m_OnNewImageDelegate.Equals(value))
                            {
                                // Dropping the helper from the list before Unadvise means it is
                                // already gone from the list if Unadvise throws.
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                // Detaches the COM sink registered under the cookie stored at add
                                // time.
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: with one OnConnect and two OnMessage handlers, count is
                                // 3 and the point is kept. Only when the list held this single
                                // helper does the provider let the point go.
                                if (count == 1)
                                {
                                    // Releases the runtime wrapper's reference on the point. Both
                                    // fields are then nulled so the next add runs Init again.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Stops after the first match, so a handler added twice needs two
                                // removes. This also keeps the loop from reading past the
                                // shortened list.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    // Released on every path, including when Unadvise or the release throws.
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Follows the same lock, lazy connect and per-subscription advise pattern, storing the
        /// handler in the OnConnect slot.
        /// </summary>
        public event _DMediaPlayerEvents_OnConnectEventHandler OnConnect
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DMediaPlayerEvents_SinkHelper helper = new _DMediaPlayerEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    // The cookie is already stored when this slot is filled, matching the order
                    // used by every other add.
                    helper.m_OnConnectDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DMediaPlayerEvents_SinkHelper helper = (_DMediaPlayerEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            // Matches only helpers created by an OnConnect add, since other adds
                            // leave this slot null.
                            if ((helper.m_OnConnectDelegate != null) && helper.m_OnConnectDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, using the OnMessage slot of the helper.
        /// </summary>
        public event _DMediaPlayerEvents_OnMessageEventHandler OnMessage
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DMediaPlayerEvents_SinkHelper helper = new _DMediaPlayerEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_OnMessageDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DMediaPlayerEvents_SinkHelper helper = (_DMediaPlayerEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_OnMessageDelegate != null) && helper.m_OnMessageDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, using the OnSnapshot slot of the helper.
        /// </summary>
        public event _DMediaPlayerEvents_OnSnapshotEventHandler OnSnapshot
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DMediaPlayerEvents_SinkHelper helper = new _DMediaPlayerEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_OnSnapshotDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DMediaPlayerEvents_SinkHelper helper = (_DMediaPlayerEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_OnSnapshotDelegate != null) && helper.m_OnSnapshotDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, using the OnConvertAVI slot of the helper.
        /// </summary>
        public event _DMediaPlayerEvents_OnConvertAVIEventHandler OnConvertAVI
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DMediaPlayerEvents_SinkHelper helper = new _DMediaPlayerEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_OnConvertAVIDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DMediaPlayerEvents_SinkHelper helper = (_DMediaPlayerEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_OnConvertAVIDelegate != null) && helper.m_OnConvertAVIDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, using the OnMotionImage slot of the helper.
        /// </summary>
        public event _DMediaPlayerEvents_OnMotionImageEventHandler OnMotionImage
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DMediaPlayerEvents_SinkHelper helper = new _DMediaPlayerEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_OnMotionImageDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DMediaPlayerEvents_SinkHelper helper = (_DMediaPlayerEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            if ((helper.m_OnMotionImageDelegate != null) && helper.m_OnMotionImageDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// DblClick and OnDBClick are separate events with separate slots, so a handler removed
        /// from one stays attached to the other.
        /// </summary>
        public event _DMediaPlayerEvents_DblClickEventHandler DblClick
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DMediaPlayerEvents_SinkHelper helper = new _DMediaPlayerEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_DblClickDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DMediaPlayerEvents_SinkHelper helper = (_DMediaPlayerEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            // Compares only the DblClick slot, so a delegate subscribed to
                            // OnDBClick is not found here.
                            if ((helper.m_DblClickDelegate != null) && helper.m_DblClickDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern, using the OnDBClick slot, independent of DblClick.
        /// </summary>
        public event _DMediaPlayerEvents_OnDBClickEventHandler OnDBClick
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    _DMediaPlayerEvents_SinkHelper helper = new _DMediaPlayerEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                    helper.m_dwCookie = pdwCookie;
                    helper.m_OnDBClickDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            _DMediaPlayerEvents_SinkHelper helper = (_DMediaPlayerEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                            // Compares only the OnDBClick slot, so a delegate subscribed to
                            // DblClick is not found here.
                            if ((helper.m_OnDBClickDelegate != null) && helper.m_OnDBClickDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Stores the object but does not connect to it. No COM call is made until a handler is
        /// first added.
        /// </summary>
        public _DMediaPlayerEvents_EventProvider(object RCWObject)
        {
            // The cast throws InvalidCastException when the object does not expose
            // IConnectionPointContainer, so construction fails rather than the first subscription.
            this.m_ConnectionPointContainer = (IConnectionPointContainer) RCWObject;
        }

        /// <summary>
        /// Runs the finalization logic right away instead of waiting for the garbage collector.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            // The cleanup has just run, so the finalizer is suppressed to keep the collector from
            // running it a second time.
            GC.SuppressFinalize(this);
        }
    }
}
