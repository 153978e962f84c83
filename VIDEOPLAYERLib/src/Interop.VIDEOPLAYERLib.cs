/*
 * Receives the event calls that the ActiveX control makes through the _DVideoPlayerEvents
 * interface and passes each one on to a matching delegate held in a public field. Other code
 * assigns those delegates, and any event whose delegate is null is dropped without effect. The
 * integer cookie field is only set to zero here and is never read by this class.
 */
namespace VIDEOPLAYERLib
{


    /// <summary>
    /// _DVideoPlayerEvents_SinkHelper
    /// </summary>
    /// <remarks> This class contains event information for the events originating from the ActiveX control.</remarks>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _DVideoPlayerEvents_SinkHelper : _DVideoPlayerEvents
    {
        /// <summary>
        /// Every delegate field starts null. Assigning with = replaces any handler already stored,
        /// while += chains several handlers onto the same event.
        /// </summary>
        public _DVideoPlayerEvents_ClickEventHandler m_ClickDelegate;
        public _DVideoPlayerEvents_DblClickEventHandler m_DblClickDelegate;
        public _DVideoPlayerEvents_OnSnapshotEventHandler m_OnSnapshotDelegate;
        public _DVideoPlayerEvents_OnTargetEventHandler m_OnTargetDelegate;
        public _DVideoPlayerEvents_OnMotionClickedEventHandler m_OnMotionClickedDelegate;
        public _DVideoPlayerEvents_OnPTZClickedEventHandler m_OnPTZClickedDelegate;
        public _DVideoPlayerEvents_OnMessageEventHandler m_OnMessageDelegate;
        public _DVideoPlayerEvents_MouseUpEventHandler m_MouseUpDelegate;
        public _DVideoPlayerEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _DVideoPlayerEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _DVideoPlayerEvents_DeviceStatusEventHandler m_DeviceStatusDelegate;

        /// <summary>
        /// The constructor sets this to 0, and no method in this class reads or changes it
        /// afterwards.
        /// </summary>
        public int m_dwCookie;

        public void Click()
        {
            // The null check turns a call with no handler into a no-op instead of a
            // NullReferenceException. Each method below follows the same pattern.
            if (m_ClickDelegate != null) m_ClickDelegate();
        }

        public void DblClick()
        {
            if (m_DblClickDelegate != null) m_DblClickDelegate();
        }

        /// <summary>
        /// Both strings are passed through unchanged and in the same order, so a handler receives
        /// exactly what the control sent.
        /// </summary>
        public void OnSnapshot(string first, string second)
        {
            if (m_OnSnapshotDelegate != null) m_OnSnapshotDelegate(first, second);
        }

        public void OnTarget()
        {
            if (m_OnTargetDelegate != null) m_OnTargetDelegate();
        }

        public void OnMotionClicked(string value)
        {
            if (m_OnMotionClickedDelegate != null) m_OnMotionClickedDelegate(value);
        }

        public void OnPTZClicked(short first, short second)
        {
            if (m_OnPTZClickedDelegate != null) m_OnPTZClickedDelegate(first, second);
        }

        public void OnMessage(string first, string second)
        {
            if (m_OnMessageDelegate != null) m_OnMessageDelegate(first, second);
        }

        /// <summary>
        /// The three mouse methods forward button, shift, x and y unchanged, with the same types
        /// and in the same order as they arrive.
        /// </summary>
        public void MouseUp(short button, short shift, int x, int y)
        {
            if (m_MouseUpDelegate != null) m_MouseUpDelegate(button, shift, x, y);
        }

        public void MouseDown(short button, short shift, int x, int y)
        {
            if (m_MouseDownDelegate != null) m_MouseDownDelegate(button, shift, x, y);
        }

        public void MouseMove(short button, short shift, int x, int y)
        {
            if (m_MouseMoveDelegate != null) m_MouseMoveDelegate(button, shift, x, y);
        }

        public void DeviceStatus(short status)
        {
            if (m_DeviceStatusDelegate != null) m_DeviceStatusDelegate(status);
        }


        /// <summary>
        /// Being internal, only code in the same assembly can create a sink. It sets the cookie to
        /// zero and all eleven delegates to null, which match the fields' default values.
        /// </summary>
        internal _DVideoPlayerEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ClickDelegate = null;
            m_DblClickDelegate = null;
            m_OnSnapshotDelegate = null;
            m_OnTargetDelegate = null;
            m_OnMotionClickedDelegate = null;
            m_OnPTZClickedDelegate = null;
            m_OnMessageDelegate = null;
            m_MouseUpDelegate = null;
            m_MouseDownDelegate = null;
            m_MouseMoveDelegate = null;
            m_DeviceStatusDelegate = null;
        }
    }
}
