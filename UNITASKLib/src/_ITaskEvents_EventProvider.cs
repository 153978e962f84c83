/*
 * Bridges a COM object's outgoing task event interface to two .NET events, task progress and task
 * completion. The first add finds the connection point by a fixed interface ID, and each handler
 * then gets its own sink helper registered with Advise, with its cookie kept for Unadvise. Both
 * events share one connection point and one sink list under a lock on the instance, and removing
 * the last sink of either kind releases the connection and resets both fields.
 */
namespace UNITASKLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [ComVisible(false)]
    internal sealed partial class _ITaskEvents_EventProvider : UNITASKLib._ITaskEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds the sinks for both events in the order added; it is null before the first add and
        /// after the last removal.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        private IConnectionPoint m_ConnectionPoint;

        #region Ctor
        public _ITaskEvents_EventProvider(Object container)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }
        #endregion

        #region Connection Points Init

        /// <summary>
        /// Called from the add accessors under the lock; it resets the list as well, so a reconnect
        /// after full removal starts empty.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tempConnectionPoint = null;
            Guid tempGuid = new Guid(new byte[] {
                0xf4, 0xef, 0x0e, 0x50, 0x5d, 0xca, 0x40, 0x49, 0xb1, 0x47, 0xb3, 0x22, 0x90, 0x7e, 0x91, 0x25 });
            m_ConnectionPointContainer.FindConnectionPoint( ref tempGuid, out tempConnectionPoint );
            m_ConnectionPoint = (IConnectionPoint)tempConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }
        #endregion Connection Points Init

        #region _ITaskEvents Members

        #region OnTaskProgress Members
        /// <summary>
        /// Every add, including a repeat of the same handler, makes a fresh sink and cookie; remove
        /// takes out only the first match.
        /// </summary>
        public event _ITaskEvents_OnTaskProgressEventHandler OnTaskProgress
        {
            add
            {
                lock(this)
                {
                    if (m_ConnectionPoint == null)
                        Init();
                    _ITaskEvents_SinkHelper aSink = new _ITaskEvents_SinkHelper();
                    int aCookie = 0;
                    // The cookie from Advise is the only handle remove has for Unadvise, so it is
                    // stored on the sink.
                    m_ConnectionPoint.Advise((object)aSink, out aCookie);
                    aSink.m_dwCookie = aCookie;
                    aSink.m_OnTaskProgressDelegate = value;
                    m_aEventSinkHelpers.Add((object)aSink);
                }
            }
            remove
            {
                lock(this)
                {
                    // A remove before any add, or after everything was removed, returns without
                    // effect.
                    if (m_aEventSinkHelpers == null)
                        return;
                    // Read before RemoveAt, so a value of 1 means the sink being removed was the
                    // last one of either event.
                    int aCount = m_aEventSinkHelpers.Count;
                    for (int i=0; i<aCount; i++)
                    {
                        _ITaskEvents_SinkHelper aSink = (_ITaskEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Sinks created for task completion have a null progress delegate and are
                        // skipped here.
                        if (aSink.m_OnTaskProgressDelegate != null && aSink.m_OnTaskProgressDelegate.Equals(value))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
                            // With one progress handler and one completion handler, removing
                            // either one sees a count of 2, so the connection stays open.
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
        #region OnTaskComplete Members
        /// <summary>
        /// Mirrors the progress event, using the sink's completion slot for both storing and
        /// matching.
        /// </summary>
        public event _ITaskEvents_OnTaskCompleteEventHandler OnTaskComplete
        {
            add
            {
                lock(this)
                {
                    if (m_ConnectionPoint == null)
                        Init();
                    _ITaskEvents_SinkHelper aSink = new _ITaskEvents_SinkHelper();
                    int aCookie = 0;
                    m_ConnectionPoint.Advise((object)aSink, out aCookie);
                    aSink.m_dwCookie = aCookie;
                    aSink.m_OnTaskCompleteDelegate = value;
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
                        _ITaskEvents_SinkHelper aSink = (_ITaskEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Only the first sink whose completion delegate equals the handler is
                        // removed; if none match, nothing changes.
                        if (aSink.m_OnTaskCompleteDelegate != null && aSink.m_OnTaskCompleteDelegate.Equals(value) )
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
        #endregion _ITaskEvents Members

        #region IDisposable Members

        /// <summary>
        /// Runs the class's Finalize method, then tells the runtime not to finalize this object
        /// later.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }

        #endregion
    }
}
