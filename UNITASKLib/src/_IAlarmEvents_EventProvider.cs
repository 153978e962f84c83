/*
 * Bridges a COM object's outgoing alarm event interface to .NET events. The constructor keeps the
 * object as a connection point container, and the first handler added to any of the three events
 * finds the connection point by a fixed interface ID. Each added handler gets its own sink helper,
 * registered with Advise, and the returned cookie is kept so that remove can Unadvise it later.
 * All three events share one connection point and one sink list, guarded by a lock on the
 * instance. When the last sink goes, the connection point is released and both fields are reset,
 * so the next add starts over.
 */
namespace UNITASKLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [ComVisible(false)]
    internal sealed partial class _IAlarmEvents_EventProvider : UNITASKLib._IAlarmEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor; the cast there throws if the object passed in is not a
        /// connection point container.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds the sink helpers for every event of this provider, in the order they were added.
        /// It is null until the first add, and null again after the last sink is removed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null means not connected; each add accessor checks this to decide whether Init must run
        /// first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        #region Ctor
        public _IAlarmEvents_EventProvider(Object container)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }
        #endregion

        #region Connection Points Init

        /// <summary>
        /// Looks up the connection point for the interface whose ID is the fixed GUID below and
        /// starts an empty sink list. It is called only from the add accessors while the lock is
        /// held, so both fields are set together.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tempConnectionPoint = null;
            Guid tempGuid = new Guid(new byte[] {
                0x14, 0x72, 0xed, 0xa1, 0xad, 0x7a, 0x06, 0x49, 0xbf, 0xd9, 0x4a, 0x75, 0x88, 0x95, 0x35, 0xba });
            m_ConnectionPointContainer.FindConnectionPoint( ref tempGuid, out tempConnectionPoint );
            m_ConnectionPoint = (IConnectionPoint)tempConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }
        #endregion Connection Points Init

        #region _IAlarmEvents Members

        #region OnAlarmArrival Members
        /// <summary>
        /// Each add makes a new sink and a separate Advise call. Adding the same handler twice
        /// therefore gives two sinks with two cookies, and one remove takes away only the first.
        /// </summary>
        public event _IAlarmEvents_OnAlarmArrivalEventHandler OnAlarmArrival
        {
            add
            {
                lock(this)
                {
                    if (m_ConnectionPoint == null)
                        Init();
                    _IAlarmEvents_SinkHelper aSink = new _IAlarmEvents_SinkHelper();
                    int aCookie = 0;
                    // Advise hands back the cookie that identifies this sink's connection, and
                    // storing it on the sink is what lets remove call Unadvise.
                    m_ConnectionPoint.Advise((object)aSink, out aCookie);
                    aSink.m_dwCookie = aCookie;
                    aSink.m_OnAlarmArrivalDelegate = value;
                    m_aEventSinkHelpers.Add((object)aSink);
                }
            }
            remove
            {
                lock(this)
                {
                    // Removing when nothing was ever added, or after the last sink was removed,
                    // does nothing.
                    if (m_aEventSinkHelpers == null)
                        return;
                    // The count is taken before removal, so a value of 1 below means the list is
                    // now empty.
                    int aCount = m_aEventSinkHelpers.Count;
                    for (int i=0; i<aCount; i++)
                    {
                        _IAlarmEvents_SinkHelper aSink = (_IAlarmEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Only sinks whose alarm-arrival delegate is set are compared, so sinks
                        // made for the other two events are skipped. A handler that is not found
                        // leaves everything unchanged.
                        if (aSink.m_OnAlarmArrivalDelegate != null && aSink.m_OnAlarmArrivalDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
                            // Because the list is shared, this runs only when no sink for any
                            // event is left. For example, with one alarm handler and one close
                            // handler, removing the alarm handler sees a count of 2 and keeps the
                            // connection.
                            if (aCount == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Stops at the first match, since the indexes after RemoveAt have
                            // shifted.
                            break;
                        }
                    }
                }
            }
        }
        #endregion // OnAlarmArrival
        #region OnClose Members
        /// <summary>
        /// Follows the same pattern as the alarm event, but stores the delegate in the sink's close
        /// slot and matches on that slot when removing.
        /// </summary>
        public event _IAlarmEvents_OnCloseEventHandler OnClose
        {
            add
            {
                lock(this)
                {
                    if (m_ConnectionPoint == null)
                        Init();
                    _IAlarmEvents_SinkHelper aSink = new _IAlarmEvents_SinkHelper();
                    int aCookie = 0;
                    m_ConnectionPoint.Advise((object)aSink, out aCookie);
                    aSink.m_dwCookie = aCookie;
                    aSink.m_OnCloseDelegate = value;
                    m_aEventSinkHelpers.Add((object)aSink);
                }
            }
            remove
            {
                lock(this)
                {
                    if (m_aEventSinkHelpers == null)
                        return;
                    int aCount = m_aEventSinkHelpers.Count;
                    for (int i=0; i<aCount; i++)
                    {
                        _IAlarmEvents_SinkHelper aSink = (_IAlarmEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (aSink.m_OnCloseDelegate != null && aSink.m_OnCloseDelegate.Equals(value) )
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
                            if (aCount == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        #endregion // OnClose
        #region OnMessageArrival Members
        /// <summary>
        /// Follows the same pattern, using the sink's message-arrival slot; message sinks also
        /// count toward the shared total that decides when the connection is released.
        /// </summary>
        public event _IAlarmEvents_OnMessageArrivalEventHandler OnMessageArrival
        {
            add
            {
                lock(this)
                {
                    if (m_ConnectionPoint == null)
                        Init();
                    _IAlarmEvents_SinkHelper aSink = new _IAlarmEvents_SinkHelper();
                    int aCookie = 0;
                    m_ConnectionPoint.Advise((object)aSink, out aCookie);
                    aSink.m_dwCookie = aCookie;
                    aSink.m_OnMessageArrivalDelegate = value;
                    m_aEventSinkHelpers.Add((object)aSink);
                }
            }
            remove
            {
                lock(this)
                {
                    if (m_aEventSinkHelpers == null)
                        return;
                    int aCount = m_aEventSinkHelpers.Count;
                    for (int i=0; i<aCount; i++)
                    {
                        _IAlarmEvents_SinkHelper aSink = (_IAlarmEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (aSink.m_OnMessageArrivalDelegate != null && aSink.m_OnMessageArrivalDelegate.Equals(value) )
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
                            if (aCount == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        #endregion
        #endregion _IAlarmEvents Members

        #region IDisposable Members

        /// <summary>
        /// Runs the class's Finalize method, then tells the runtime not to call the finalizer on
        /// this object later.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }

        #endregion
    }
}
