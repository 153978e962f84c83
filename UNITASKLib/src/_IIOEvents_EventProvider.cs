/*
 * Keeps a COM object as a connection point container and, through the private Init, looks up the
 * connection point for its event interface by a fixed interface ID and starts an empty sink list;
 * Dispose runs Finalize and then suppresses finalization.
 */
namespace UNITASKLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [ComVisible(false)]
    internal sealed partial class _IIOEvents_EventProvider : UNITASKLib._IIOEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Init sets this together with the sink list, so both stay null until Init runs.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        #region Ctor
        public _IIOEvents_EventProvider(Object container)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }
        #endregion

        #region Connection Points Init

        /// <summary>
        /// Uses the fixed GUID below as the interface ID; the cast in the constructor means the
        /// container is already known to support the lookup.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tempConnectionPoint = null;
            Guid tempGuid = new Guid(new byte[] {
                0xbe, 0x3d, 0x1a, 0x88, 0xec, 0xea, 0x56, 0x46, 0xa8, 0x87, 0x1e, 0x82, 0x19, 0xac, 0x94, 0xc6 });
            m_ConnectionPointContainer.FindConnectionPoint( ref tempGuid, out tempConnectionPoint );
            m_ConnectionPoint = (IConnectionPoint)tempConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }
        #endregion Connection Points Init

        #region IDisposable Members

        /// <summary>
        /// Runs the class's Finalize method, then stops the runtime from calling the finalizer
        /// again.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }

        #endregion
    }
}
