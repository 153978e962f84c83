/*
 * Connects .NET event handlers to the COM connection point of a video player control by giving
 * each subscribed handler its own sink helper object. The constructor keeps the control's
 * connection point container. The first add of any event looks up the connection point, and every
 * add then advises a new helper, stores the returned cookie and the handler in it, and lists it. A
 * remove finds the first helper holding an equal handler for that event, drops it from the list
 * and unadvises its cookie. When that helper was the last one of any kind, the connection point is
 * released and the state is reset. All eleven events share the one list, the one connection point
 * and a lock on this instance.
 */
namespace VIDEOPLAYERLib {
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    
    internal sealed partial class _DVideoPlayerEvents_EventProvider : _DVideoPlayerEvents_Event, IDisposable {
        
        /// <summary>
        /// Set once by the constructor and read only by Init. It is kept for the whole lifetime of
        /// the provider, so the connection point can be looked up again after it has been released.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds one sink helper per successful add, across all event kinds, in the order they were
        /// added. It is null before the first add and again after the last helper is removed; Init
        /// creates a new list each time it runs.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null means no connection point is held at the moment. Every add accessor tests it to
        /// decide whether to call Init, and the remove path that drops the last helper sets it back
        /// to null after releasing it.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Runs lazily, only from an add accessor while holding the lock and only when
        /// m_ConnectionPoint is null. It must run before Advise, because it is what fills both the
        /// connection point and the helper list.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp = null;
            // The Guid(byte[]) constructor needs exactly 16 bytes. The resulting identifier names
            // the outgoing interface whose connection point is asked for below.
            System.Guid g = new System.Guid(new byte[] {
                    168,
                    87,
                    10,
                    154,
                    239,
                    78,
                    38,
                    78,
                    161,
                    147,
                    150,
                    134,
                    88,
                    21,
                    26,
                    245});
            // The ComTypes interface does not preserve the HRESULT, so a failing lookup surfaces
            // as an exception. In that case neither field below is assigned, m_ConnectionPoint
            // stays null, and the next add tries Init again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tmp));
            // A new empty list replaces whatever was there. It is only reached when the connection
            // point was null, and in that state the list is also null after a full release, so no
            // helpers are lost here.
            this.m_aEventSinkHelpers = new ArrayList();
        }
        
        /// <summary>
        /// Each handler added here gets its own advise connection, so a handler subscribed twice is
        /// called through two helpers.
        /// </summary>
        public event _DVideoPlayerEvents_ClickEventHandler Click {
            add {
                // The lock is taken on this instance by every add and remove accessor. This keeps
                // the list, the connection point and the lazy Init consistent when subscribers on
                // different threads overlap.
                System.Threading.Monitor.Enter(this);
                try {
                    // This is true on the first add ever and again after the last helper was
                    // removed, which released the connection point.
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    // A fresh helper is created per subscription rather than one shared sink,
                    // which is why each handler has its own cookie.
                    _DVideoPlayerEvents_SinkHelper helper = new _DVideoPlayerEvents_SinkHelper();
                    int tmp = 0;
                    // Advise registers the helper as a sink with the control and returns a cookie
                    // identifying this connection. If it throws, the helper is never listed and
                    // the finally block still releases the lock.
                    this.m_ConnectionPoint.Advise(helper, out tmp);
                    // The cookie is the only way the remove accessor can later call Unadvise for
                    // this particular helper.
                    helper.m_dwCookie = tmp;
                    helper.m_ClickDelegate = value;
                    // Only the Click field of this helper is set, so every remove accessor for
                    // another event skips it through its null check.
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally {
                    // Exit sits in finally so that an exception from Init or Advise cannot leave
                    // the instance locked for later subscribers.
                    System.Threading.Monitor.Exit(this);
                }
            }
            // Removes at most one helper per call: the first one, in list order, whose Click
            // delegate equals the given value.
            remove {
                System.Threading.Monitor.Enter(this);
                try {
                    // Null means nothing was ever added or the last helper was already removed. A
                    // remove in that state does nothing.
                    if ((this.m_aEventSinkHelpers != null)) {
                        // The count is taken before any removal and includes helpers of every
                        // event kind, not just Click ones.
                        int numSinks = this.m_aEventSinkHelpers.Count;
                        int i = 0;
                        // An empty list gives a count of zero here, and the do-while loop is
                        // skipped entirely.
                        if ((0 < numSinks)) {
                            do {
                                _DVideoPlayerEvents_SinkHelper helper = ((_DVideoPlayerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                                // The null check skips helpers that were created for other events.
                                // Equals on delegates matches the same method and the same target,
                                // so a newly built delegate for the same handler also matches.
                                if (((helper.m_ClickDelegate != null) 
                                            && helper.m_ClickDelegate.Equals(value))) {
                                    // The helper is taken out of the list before Unadvise is
                                    // called. Because the loop stops right after this, index i
                                    // never has to be adjusted.
                                    this.m_aEventSinkHelpers.RemoveAt(i);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    // numSinks is the count before removal. Example: with three
                                    // helpers [Click A, MouseUp B, Click C], removing C matches at
                                    // i = 2; since 1 < 3, the loop breaks and the connection stays
                                    // for A and B.
                                    if ((1 < numSinks)) {
                                        break;
                                    }
                                    // This point is reached only when the helper just removed was
                                    // the only one left, so no advised sink still depends on the
                                    // connection point.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    // Setting the list to null as well makes later removes no-ops.
                                    // The next add sees a null connection point and runs Init,
                                    // which builds a new list.
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                                // If no helper matches by the time i reaches numSinks, the loop
                                // ends and the list and connection are left as they were.
                                i = (i + 1);
                            }
                            while ((i < numSinks));
                        }
                    }
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Follows the same rules as add_Click, with the handler kept in m_DblClickDelegate.
        /// Follows the same rules as remove_Click. The connection point is released only when the
        /// last helper of any kind goes.
        /// </summary>
        public event _DVideoPlayerEvents_DblClickEventHandler DblClick {
            add {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    // Adding the same delegate twice creates two helpers with two cookies, so it
                    // takes two removes to detach it completely.
                    _DVideoPlayerEvents_SinkHelper helper = new _DVideoPlayerEvents_SinkHelper();
                    int tmp = 0;
                    this.m_ConnectionPoint.Advise(helper, out tmp);
                    helper.m_dwCookie = tmp;
                    helper.m_DblClickDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            // Example: with helpers [DblClick X, Click Y], removing X gives numSinks = 2. X
            // matches at i = 0, and because 1 < 2 the connection is kept for Y.
            remove {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int numSinks = this.m_aEventSinkHelpers.Count;
                        int i = 0;
                        if ((0 < numSinks)) {
                            do {
                                _DVideoPlayerEvents_SinkHelper helper = ((_DVideoPlayerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                                // A helper added for Click has a null DblClick field, so it is
                                // passed over here even if it wraps the same method.
                                if (((helper.m_DblClickDelegate != null) 
                                            && helper.m_DblClickDelegate.Equals(value))) {
                                    this.m_aEventSinkHelpers.RemoveAt(i);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    if ((1 < numSinks)) {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                                i = (i + 1);
                            }
                            while ((i < numSinks));
                        }
                    }
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Follows the same rules as add_Click, with the handler kept in m_OnSnapshotDelegate.
        /// Follows the same rules as remove_Click, matching on m_OnSnapshotDelegate.
        /// </summary>
        public event _DVideoPlayerEvents_OnSnapshotEventHandler OnSnapshot {
            add {
                System.Threading.Monitor.Enter(this);
                try {
                    // If an earlier Init threw, this check still finds null and retries the lookup
                    // on this add.
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    _DVideoPlayerEvents_SinkHelper helper = new _DVideoPlayerEvents_SinkHelper();
                    int tmp = 0;
                    this.m_ConnectionPoint.Advise(helper, out tmp);
                    helper.m_dwCookie = tmp;
                    helper.m_OnSnapshotDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            // Removing a handler that was never added leaves everything unchanged, because no
            // helper's OnSnapshot field equals it.
            remove {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int numSinks = this.m_aEventSinkHelpers.Count;
                        int i = 0;
                        if ((0 < numSinks)) {
                            do {
                                _DVideoPlayerEvents_SinkHelper helper = ((_DVideoPlayerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                                if (((helper.m_OnSnapshotDelegate != null) 
                                            && helper.m_OnSnapshotDelegate.Equals(value))) {
                                    this.m_aEventSinkHelpers.RemoveAt(i);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    if ((1 < numSinks)) {
                                        break;
                                    }
                                    // After this release, adding a handler for any event, not just
                                    // OnSnapshot, runs Init again against the same container.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                                i = (i + 1);
                            }
                            while ((i < numSinks));
                        }
                    }
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Follows the same rules as add_Click, with the handler kept in m_OnTargetDelegate.
        /// Follows the same rules as remove_Click, matching on m_OnTargetDelegate.
        /// </summary>
        public event _DVideoPlayerEvents_OnTargetEventHandler OnTarget {
            add {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    _DVideoPlayerEvents_SinkHelper helper = new _DVideoPlayerEvents_SinkHelper();
                    int tmp = 0;
                    // Subscribing n handlers to this event makes n Advise calls and holds n
                    // cookies, one per helper.
                    this.m_ConnectionPoint.Advise(helper, out tmp);
                    helper.m_dwCookie = tmp;
                    helper.m_OnTargetDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int numSinks = this.m_aEventSinkHelpers.Count;
                        int i = 0;
                        if ((0 < numSinks)) {
                            do {
                                _DVideoPlayerEvents_SinkHelper helper = ((_DVideoPlayerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                                if (((helper.m_OnTargetDelegate != null) 
                                            && helper.m_OnTargetDelegate.Equals(value))) {
                                    this.m_aEventSinkHelpers.RemoveAt(i);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    // Example: if the only helper is this OnTarget one, numSinks
                                    // is 1, the test fails, and the code falls through to release
                                    // the connection point.
                                    if ((1 < numSinks)) {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                                i = (i + 1);
                            }
                            while ((i < numSinks));
                        }
                    }
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Follows the same rules as add_Click, with the handler kept in m_OnMotionClickedDelegate.
        /// Follows the same rules as remove_Click, matching on m_OnMotionClickedDelegate.
        /// </summary>
        public event _DVideoPlayerEvents_OnMotionClickedEventHandler OnMotionClicked {
            add {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    _DVideoPlayerEvents_SinkHelper helper = new _DVideoPlayerEvents_SinkHelper();
                    int tmp = 0;
                    this.m_ConnectionPoint.Advise(helper, out tmp);
                    helper.m_dwCookie = tmp;
                    // The delegate is stored after Advise has returned the cookie. A helper is
                    // only listed once both are set.
                    helper.m_OnMotionClickedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int numSinks = this.m_aEventSinkHelpers.Count;
                        int i = 0;
                        if ((0 < numSinks)) {
                            do {
                                // The cast holds because only add accessors insert into the list,
                                // and each of them inserts a sink helper.
                                _DVideoPlayerEvents_SinkHelper helper = ((_DVideoPlayerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                                if (((helper.m_OnMotionClickedDelegate != null) 
                                            && helper.m_OnMotionClickedDelegate.Equals(value))) {
                                    this.m_aEventSinkHelpers.RemoveAt(i);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    if ((1 < numSinks)) {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                                i = (i + 1);
                            }
                            while ((i < numSinks));
                        }
                    }
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Follows the same rules as add_Click, with the handler kept in m_OnPTZClickedDelegate.
        /// Follows the same rules as remove_Click, matching on m_OnPTZClickedDelegate.
        /// </summary>
        public event _DVideoPlayerEvents_OnPTZClickedEventHandler OnPTZClicked {
            add {
                System.Threading.Monitor.Enter(this);
                try {
                    // A null value is not rejected. A helper is still advised and listed, with a
                    // null OnPTZClicked field.
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    _DVideoPlayerEvents_SinkHelper helper = new _DVideoPlayerEvents_SinkHelper();
                    int tmp = 0;
                    this.m_ConnectionPoint.Advise(helper, out tmp);
                    helper.m_dwCookie = tmp;
                    helper.m_OnPTZClickedDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int numSinks = this.m_aEventSinkHelpers.Count;
                        int i = 0;
                        if ((0 < numSinks)) {
                            do {
                                _DVideoPlayerEvents_SinkHelper helper = ((_DVideoPlayerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                                // Because a null field is skipped, removing null never matches. A
                                // helper added with null therefore stays listed and keeps the
                                // connection point from being released.
                                if (((helper.m_OnPTZClickedDelegate != null) 
                                            && helper.m_OnPTZClickedDelegate.Equals(value))) {
                                    this.m_aEventSinkHelpers.RemoveAt(i);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    if ((1 < numSinks)) {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                                i = (i + 1);
                            }
                            while ((i < numSinks));
                        }
                    }
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Follows the same rules as add_Click, with the handler kept in m_OnMessageDelegate.
        /// Follows the same rules as remove_Click, matching on m_OnMessageDelegate.
        /// </summary>
        public event _DVideoPlayerEvents_OnMessageEventHandler OnMessage {
            add {
                System.Threading.Monitor.Enter(this);
                try {
                    // The connection point is shared by all events, so an earlier Click or
                    // MouseMove subscription already satisfies this check.
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    _DVideoPlayerEvents_SinkHelper helper = new _DVideoPlayerEvents_SinkHelper();
                    int tmp = 0;
                    this.m_ConnectionPoint.Advise(helper, out tmp);
                    helper.m_dwCookie = tmp;
                    helper.m_OnMessageDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int numSinks = this.m_aEventSinkHelpers.Count;
                        int i = 0;
                        if ((0 < numSinks)) {
                            do {
                                _DVideoPlayerEvents_SinkHelper helper = ((_DVideoPlayerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                                if (((helper.m_OnMessageDelegate != null) 
                                            && helper.m_OnMessageDelegate.Equals(value))) {
                                    // Only the first equal helper in list order is removed. Any
                                    // later duplicates of the same handler stay advised.
                                    this.m_aEventSinkHelpers.RemoveAt(i);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    if ((1 < numSinks)) {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                                i = (i + 1);
                            }
                            while ((i < numSinks));
                        }
                    }
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Follows the same rules as add_Click, with the handler kept in m_MouseUpDelegate.
        /// Follows the same rules as remove_Click, matching on m_MouseUpDelegate.
        /// </summary>
        public event _DVideoPlayerEvents_MouseUpEventHandler MouseUp {
            add {
                System.Threading.Monitor.Enter(this);
                try {
                    // Monitor locks are reentrant, so code already holding this instance's lock on
                    // the same thread can still subscribe.
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    _DVideoPlayerEvents_SinkHelper helper = new _DVideoPlayerEvents_SinkHelper();
                    int tmp = 0;
                    this.m_ConnectionPoint.Advise(helper, out tmp);
                    helper.m_dwCookie = tmp;
                    helper.m_MouseUpDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int numSinks = this.m_aEventSinkHelpers.Count;
                        int i = 0;
                        if ((0 < numSinks)) {
                            do {
                                _DVideoPlayerEvents_SinkHelper helper = ((_DVideoPlayerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                                if (((helper.m_MouseUpDelegate != null) 
                                            && helper.m_MouseUpDelegate.Equals(value))) {
                                    this.m_aEventSinkHelpers.RemoveAt(i);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    if ((1 < numSinks)) {
                                        // Leaving the loop here keeps the captured count and index
                                        // from being used after the list has shrunk.
                                        break;
                                    }
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                                i = (i + 1);
                            }
                            while ((i < numSinks));
                        }
                    }
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Follows the same rules as add_Click, with the handler kept in m_MouseDownDelegate.
        /// Follows the same rules as remove_Click, matching on m_MouseDownDelegate.
        /// </summary>
        public event _DVideoPlayerEvents_MouseDownEventHandler MouseDown {
            add {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    _DVideoPlayerEvents_SinkHelper helper = new _DVideoPlayerEvents_SinkHelper();
                    int tmp = 0;
                    this.m_ConnectionPoint.Advise(helper, out tmp);
                    helper.m_dwCookie = tmp;
                    // As in every add accessor, exactly one delegate field of the new helper is
                    // set; the other event fields stay null.
                    helper.m_MouseDownDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int numSinks = this.m_aEventSinkHelpers.Count;
                        int i = 0;
                        if ((0 < numSinks)) {
                            do {
                                _DVideoPlayerEvents_SinkHelper helper = ((_DVideoPlayerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                                if (((helper.m_MouseDownDelegate != null) 
                                            && helper.m_MouseDownDelegate.Equals(value))) {
                                    this.m_aEventSinkHelpers.RemoveAt(i);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    if ((1 < numSinks)) {
                                        break;
                                    }
                                    // ReleaseComObject drops the runtime wrapper's reference to
                                    // the connection point. The field is cleared next, so it is
                                    // not used again.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                                i = (i + 1);
                            }
                            while ((i < numSinks));
                        }
                    }
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Follows the same rules as add_Click, with the handler kept in m_MouseMoveDelegate.
        /// Follows the same rules as remove_Click, matching on m_MouseMoveDelegate.
        /// </summary>
        public event _DVideoPlayerEvents_MouseMoveEventHandler MouseMove {
            add {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    _DVideoPlayerEvents_SinkHelper helper = new _DVideoPlayerEvents_SinkHelper();
                    int tmp = 0;
                    this.m_ConnectionPoint.Advise(helper, out tmp);
                    helper.m_dwCookie = tmp;
                    // Each mouse-move handler gets its own helper, and therefore its own
                    // connection, just like handlers of the other events.
                    helper.m_MouseMoveDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int numSinks = this.m_aEventSinkHelpers.Count;
                        int i = 0;
                        if ((0 < numSinks)) {
                            do {
                                // All helpers are scanned from index 0 whatever their kind. The
                                // match test is the only thing that picks out MouseMove helpers.
                                _DVideoPlayerEvents_SinkHelper helper = ((_DVideoPlayerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                                if (((helper.m_MouseMoveDelegate != null) 
                                            && helper.m_MouseMoveDelegate.Equals(value))) {
                                    this.m_aEventSinkHelpers.RemoveAt(i);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    if ((1 < numSinks)) {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                                i = (i + 1);
                            }
                            while ((i < numSinks));
                        }
                    }
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Follows the same rules as add_Click, with the handler kept in m_DeviceStatusDelegate.
        /// Follows the same rules as remove_Click, matching on m_DeviceStatusDelegate.
        /// </summary>
        public event _DVideoPlayerEvents_DeviceStatusEventHandler DeviceStatus {
            add {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    _DVideoPlayerEvents_SinkHelper helper = new _DVideoPlayerEvents_SinkHelper();
                    int tmp = 0;
                    this.m_ConnectionPoint.Advise(helper, out tmp);
                    helper.m_dwCookie = tmp;
                    // Once the cookie and delegate are stored, the helper is listed so that the
                    // remove accessor can find it by delegate equality.
                    helper.m_DeviceStatusDelegate = value;
                    this.m_aEventSinkHelpers.Add(helper);
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int numSinks = this.m_aEventSinkHelpers.Count;
                        int i = 0;
                        if ((0 < numSinks)) {
                            do {
                                _DVideoPlayerEvents_SinkHelper helper = ((_DVideoPlayerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                                if (((helper.m_DeviceStatusDelegate != null) 
                                            && helper.m_DeviceStatusDelegate.Equals(value))) {
                                    this.m_aEventSinkHelpers.RemoveAt(i);
                                    // Unadvise uses the cookie that Advise returned for this
                                    // helper, ending only that helper's connection.
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    if ((1 < numSinks)) {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                                i = (i + 1);
                            }
                            while ((i < numSinks));
                        }
                    }
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Takes the control object whose events are wanted. An object that does not implement
        /// IConnectionPointContainer makes the cast throw InvalidCastException here. A null
        /// container passes the cast but makes Init throw NullReferenceException on the first add.
        /// </summary>
        public _DVideoPlayerEvents_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Runs this instance's Finalize cleanup directly, then tells the garbage collector not to
        /// finalize it again.
        /// </summary>
        public void Dispose() {
            this.Finalize();
            // Suppressing finalization after the explicit call keeps the same cleanup from running
            // a second time on the finalizer thread.
            System.GC.SuppressFinalize(this);
        }
    }
}
