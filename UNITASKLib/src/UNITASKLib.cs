/*
 * Declares, for .NET, a COM dispatch interface ITask with a Submit call, the source interfaces for
 * task progress and completion, for alarm arrival, close and message arrival, and an empty IO
 * source interface. Each source interface has a sink helper that implements the COM side and
 * forwards every call to its delegate field when one is set. The matching _Event interfaces
 * present these as .NET events through the named event providers. Each provider's Finalize
 * unadvises every stored sink by its cookie and then releases the connection point once.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace UNITASKLib
{
    #region UNITASKLib Event Delegates

    /// <summary>
    /// These delegates are not exposed to COM. Each one matches the signature of one method of a
    /// source interface.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ITaskEvents_OnTaskProgressEventHandler(int lProgress);

    [ComVisible(false)]
    public delegate void _ITaskEvents_OnTaskCompleteEventHandler(object vResult);

    [ComVisible(false)]
    public delegate void _IAlarmEvents_OnAlarmArrivalEventHandler(string bstrXML);

    [ComVisible(false)]
    public delegate void _IAlarmEvents_OnCloseEventHandler();

    [ComVisible(false)]
    public delegate void _IAlarmEvents_OnMessageArrivalEventHandler(string bstrXML);

    #endregion

    #region UNITASKLib Interfaces

    /// <summary>
    /// A dual interface, so Submit can be called through the vtable or through IDispatch with
    /// DispId 1.
    /// </summary>
    [ComImport]
    [Guid("44B6C3F2-0726-417D-A981-2D679359B592")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ITask
    {
        /// <summary>
        /// Sends the XML message to the task server at server:port and returns its reply.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Submit([In, MarshalAs(UnmanagedType.BStr)] string server, [In] int port, [In, MarshalAs(UnmanagedType.BStr)] string xml);
    }

    /// <summary>
    /// A dispatch-only source interface. COM raises each event by the DispId shown.
    /// </summary>
    [ComImport]
    [Guid("500EEFF4-CA5D-4940-B147-B322907E9125")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ITaskEvents
    {
        [DispId(1)]
        void OnTaskProgress([In] int lProgress);

        [DispId(2)]
        void OnTaskComplete([In, MarshalAs(UnmanagedType.Struct)] object vResult);
    }

    /// <summary>
    /// ComEventInterface links the .NET events to the provider type that advises sinks on the COM
    /// object.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_ITaskEvents), typeof(_ITaskEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ITaskEvents_Event
    {
        event _ITaskEvents_OnTaskProgressEventHandler OnTaskProgress;
        event _ITaskEvents_OnTaskCompleteEventHandler OnTaskComplete;
    }

    [ComImport]
    [Guid("A1ED7214-7AAD-4906-BFD9-4A75889535BA")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IAlarmEvents
    {
        [DispId(1)]
        void OnAlarmArrival([In, MarshalAs(UnmanagedType.BStr)] string bstrXML);

        [DispId(2)]
        void OnClose();

        [DispId(3)]
        void OnMessageArrival([In, MarshalAs(UnmanagedType.BStr)] string bstrXML);
    }

    [ComVisible(false)]
    [ComEventInterface(typeof(_IAlarmEvents), typeof(_IAlarmEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IAlarmEvents_Event
    {
        event _IAlarmEvents_OnAlarmArrivalEventHandler OnAlarmArrival;
        event _IAlarmEvents_OnCloseEventHandler OnClose;
        event _IAlarmEvents_OnMessageArrivalEventHandler OnMessageArrival;
    }

    /// <summary>
    /// This interface has no members, so its provider has nothing to unadvise.
    /// </summary>
    [ComImport]
    [Guid("881A3DBE-EAEC-4656-A887-1E8219AC94C6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IIOEvents
    {
    }

    [ComVisible(false)]
    [ComEventInterface(typeof(_IIOEvents), typeof(_IIOEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IIOEvents_Event
    {
    }

    /// <summary>
    /// The coclass interface: new Task() creates a TaskClass.
    /// </summary>
    [ComImport]
    [Guid("44B6C3F2-0726-417D-A981-2D679359B592")]
    [CoClass(typeof(TaskClass))]
    public interface Task : ITask, _ITaskEvents_Event
    {
    }

    #endregion

    #region UNITASKLib Sink Helpers

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _ITaskEvents_SinkHelper : _ITaskEvents
    {
        /// <summary>
        /// Null until a handler is attached. An event that arrives with no handler is ignored.
        /// </summary>
        public _ITaskEvents_OnTaskProgressEventHandler m_OnTaskProgressDelegate;
        public _ITaskEvents_OnTaskCompleteEventHandler m_OnTaskCompleteDelegate;
        /// <summary>
        /// The cookie from advising this sink. Finalize passes it to Unadvise.
        /// </summary>
        public int m_dwCookie;

        internal _ITaskEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnTaskProgressDelegate = null;
            this.m_OnTaskCompleteDelegate = null;
        }

        public void OnTaskProgress(int lProgress)
        {
            if (this.m_OnTaskProgressDelegate != null)
            {
                this.m_OnTaskProgressDelegate(lProgress);
            }
        }

        public void OnTaskComplete(object vResult)
        {
            if (this.m_OnTaskCompleteDelegate != null)
            {
                this.m_OnTaskCompleteDelegate(vResult);
            }
        }
    }

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _IAlarmEvents_SinkHelper : _IAlarmEvents
    {
        public _IAlarmEvents_OnAlarmArrivalEventHandler m_OnAlarmArrivalDelegate;
        public _IAlarmEvents_OnCloseEventHandler m_OnCloseDelegate;
        public _IAlarmEvents_OnMessageArrivalEventHandler m_OnMessageArrivalDelegate;
        public int m_dwCookie;

        internal _IAlarmEvents_SinkHelper()
        {
            // All three handlers start out null and the cookie starts at zero, until the sink is
            // advised.
            this.m_dwCookie = 0;
            this.m_OnAlarmArrivalDelegate = null;
            this.m_OnCloseDelegate = null;
            this.m_OnMessageArrivalDelegate = null;
        }

        public void OnAlarmArrival(string bstrXML)
        {
            if (this.m_OnAlarmArrivalDelegate != null)
            {
                this.m_OnAlarmArrivalDelegate(bstrXML);
            }
        }

        public void OnClose()
        {
            if (this.m_OnCloseDelegate != null)
            {
                this.m_OnCloseDelegate();
            }
        }

        public void OnMessageArrival(string bstrXML)
        {
            if (this.m_OnMessageArrivalDelegate != null)
            {
                this.m_OnMessageArrivalDelegate(bstrXML);
            }
        }
    }

    #endregion

    #region Event Provider Cleanup

    // Finalize, called by each provider's Dispose: every sink still advised is unadvised and the
    // connection point released.
    internal sealed partial class _ITaskEvents_EventProvider
    {
        public void Finalize()
        {
            // The lock keeps cleanup from running at the same time as other code that locks the
            // provider. A second call returns at once because the connection point is already
            // null.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    return;
                // Every sink is unadvised before the connection point is released, because
                // Unadvise needs the live connection point.
                foreach (_ITaskEvents_SinkHelper aSink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
                // Drops the runtime wrapper's reference to the COM connection point.
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class _IAlarmEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    return;
                foreach (_IAlarmEvents_SinkHelper aSink in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class _IIOEvents_EventProvider
    {
        public void Finalize()
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    return;
                // This provider has no sink helper type, so it only releases the connection point.
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    #endregion
}
