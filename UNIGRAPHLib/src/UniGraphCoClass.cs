using System.Runtime.InteropServices;

namespace UNIGRAPHLib
{
    /// <summary>
    /// Coclass interface: new UniGraph() creates a UniGraphClass.
    /// </summary>
    [ComImport]
    [Guid("17560526-7DF7-4B61-917E-45330DE8AA2E")]
    [CoClass(typeof(UniGraphClass))]
    public interface UniGraph : _DUniGraph, _DUniGraphEvents_Event
    {
    }

    /// <summary>
    /// Managed view of _DUniGraphEvents; _DUniGraphEvents_EventProvider connects its events.
    /// </summary>
    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComEventInterface(typeof(_DUniGraphEvents), typeof(_DUniGraphEvents_EventProvider))]
    public interface _DUniGraphEvents_Event
    {
        event _DUniGraphEvents_DblClickEventHandler DblClick;
        event _DUniGraphEvents_OnParseDataEventHandler OnParseData;
    }

    internal sealed partial class _DUniGraphEvents_EventProvider
    {
        /// <summary>
        /// Run by Dispose (through reflection) and by the collector: every sink still advised is
        /// unadvised and the connection point released.
        /// </summary>
        ~_DUniGraphEvents_EventProvider()
        {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint != null)) {
                    foreach (_DUniGraphEvents_SinkHelper sh in this.m_aEventSinkHelpers) {
                        this.m_ConnectionPoint.Unadvise(sh.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
