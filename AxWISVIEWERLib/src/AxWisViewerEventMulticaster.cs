/*
 * Receives event calls from the hosted COM control and turns each into a call on the owning
 * AxWisViewer. Each method wraps its arguments in a new event object and passes the parent as
 * sender. For the two frame events, the object's fields are copied back into the ref parameters
 * after handlers run, so the control sees their changes.
 */
using System.Runtime.InteropServices;

namespace AxWISVIEWERLib
{
    /// <summary>
    /// With ClassInterface None no class interface is generated, so COM reaches this object through
    /// the event interface it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxWisViewerEventMulticaster : WISVIEWERLib._DWisViewerEvents
    {
        private AxWisViewer parent;

        public AxWisViewerEventMulticaster(AxWisViewer parent)
        {
            this.parent = parent;
        }

        public virtual void MDClick(short index)
        {
            _DWisViewerEvents_MDClickEvent e = new _DWisViewerEvents_MDClickEvent(index);
            parent.RaiseOnMDClick(parent, e);

        }

        public virtual void AVIPath(short index)
        {
            _DWisViewerEvents_AVIPathEvent e = new _DWisViewerEvents_AVIPathEvent(index);
            parent.RaiseOnAVIPath(parent, e);

        }

        public virtual void LBtnDown(short stepx, short stepy)
        {
            _DWisViewerEvents_LBtnDownEvent e = new _DWisViewerEvents_LBtnDownEvent(stepx, stepy);
            parent.RaiseOnLBtnDown(parent, e);

        }

        public virtual void ConnStatus(short status)
        {
            _DWisViewerEvents_ConnStatusEvent e = new _DWisViewerEvents_ConnStatusEvent(status);
            parent.RaiseOnConnStatus(parent, e);

        }

        /// <summary>
        /// Example: the control passes pHeader 10, and a handler sets e.pHeader to 20; the
        /// copy-back then leaves 20 in the control's variable.
        /// </summary>
        public virtual void RxVideoFrame(ref int pHeader, ref int pBody)
        {
            _DWisViewerEvents_RxVideoFrameEvent e = new _DWisViewerEvents_RxVideoFrameEvent(pHeader, pBody);
            parent.RaiseOnRxVideoFrame(parent, e);
            pHeader = e.pHeader;
            pBody = e.pBody;
        }

        public virtual void RxAudioFrame(ref int pHeader, ref int pBody)
        {
            _DWisViewerEvents_RxAudioFrameEvent e = new _DWisViewerEvents_RxAudioFrameEvent(pHeader, pBody);
            parent.RaiseOnRxAudioFrame(parent, e);
            pHeader = e.pHeader;
            pBody = e.pBody;
        }
    }
}
