/*
 * Connects a COM object's outgoing event interface to the .NET events DblClick and OnParseData.
 * The constructor keeps the object as a connection point container, and the first handler added
 * looks up the connection point. Every add creates one sink helper, advises it and keeps it in a
 * list. Removing a handler finds its helper by delegate equality and unadvises it by cookie,
 * releasing the connection point once the last helper goes so the next add starts over. Add and
 * remove both run under a lock on the provider itself.
 */
namespace UNIGRAPHLib {
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    /// <summary>
    ///This class supports the UNIGRAPHLib classes, and is not intended to be used directly from your code.
    ///</summary>
    internal sealed partial class _DUniGraphEvents_EventProvider : _DUniGraphEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Set by the constructor and used only by Init to find the connection point.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds one sink helper per added handler; null until the first add and again after the
        /// last remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null means no subscription is active, which is how the add accessors decide whether Init
        /// must run.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        
        private void Init() {
            IConnectionPoint cp = null;
            // Identifier of the outgoing interface whose connection point is requested.
            System.Guid g = new System.Guid(new byte[] {
                        153,
                        46,
                        150,
                        46,
                        200,
                        123,
                        209,
                        64,
                        188,
                        189,
                        178,
                        69,
                        80,
                        47,
                        231,
                        181});
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out cp);
            this.m_ConnectionPoint = ((IConnectionPoint)(cp));
            // A fresh list is made each time Init runs, so helpers from before a full teardown are
            // never mixed in.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public event _DUniGraphEvents_DblClickEventHandler DblClick {
            add {
                // Locking on the provider keeps concurrent adds and removes from interleaving with
                // Init or with the release of the connection point.
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    _DUniGraphEvents_SinkHelper sh = new _DUniGraphEvents_SinkHelper();
                    int cookie = 0;
                    // Each handler gets its own COM subscription; the cookie is stored so remove
                    // can unadvise exactly this helper.
                    this.m_ConnectionPoint.Advise(sh, out cookie);
                    sh.m_dwCookie = cookie;
                    sh.m_DblClickDelegate = value;
                    this.m_aEventSinkHelpers.Add(sh);
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove {
                System.Threading.Monitor.Enter(this);
                try {
                    // A null list means nothing was added or everything was removed, so the call
                    // does nothing.
                    if ((this.m_aEventSinkHelpers != null)) {
                        int cnt = this.m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < cnt); index = (index + 1)) {
                            _DUniGraphEvents_SinkHelper sh = ((_DUniGraphEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // Helpers made for OnParseData leave this delegate null and are
                            // skipped; a handler that matches nothing removes nothing.
                            if (((sh.m_DblClickDelegate != null) 
                                        && sh.m_DblClickDelegate.Equals(value))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sh.m_dwCookie);
                                // cnt is the count before RemoveAt, so 1 means the removed helper
                                // was the last: with a single DblClick handler, removing it
                                // releases the connection point and clears both fields.
                                if ((cnt == 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Only the first matching helper is removed, so a handler added
                                // twice needs two removes.
                                break;
                            }
                        }
                    }
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Uses the same add and remove steps as DblClick but stores and matches the delegate in
        /// the helper's OnParseData slot.
        /// </summary>
        public event _DUniGraphEvents_OnParseDataEventHandler OnParseData {
            add {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    _DUniGraphEvents_SinkHelper sh = new _DUniGraphEvents_SinkHelper();
                    int cookie = 0;
                    this.m_ConnectionPoint.Advise(sh, out cookie);
                    sh.m_dwCookie = cookie;
                    sh.m_OnParseDataDelegate = value;
                    this.m_aEventSinkHelpers.Add(sh);
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove {
                System.Threading.Monitor.Enter(this);
                try {
                    if ((this.m_aEventSinkHelpers != null)) {
                        int cnt = this.m_aEventSinkHelpers.Count;
                        for (int index = 0; (index < cnt); index = (index + 1)) {
                            _DUniGraphEvents_SinkHelper sh = ((_DUniGraphEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((sh.m_OnParseDataDelegate != null) 
                                        && sh.m_OnParseDataDelegate.Equals(value))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(sh.m_dwCookie);
                                if ((cnt == 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// The cast throws InvalidCastException when container is not a connection point container;
        /// no COM call happens until a handler is added.
        /// </summary>
        public _DUniGraphEvents_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }
        
        public void Dispose() {
            // Calls the non-public Finalize method by reflection, then suppresses finalization so
            // the collector does not run it again.
            this.GetType().GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
}
