/*
 * Event data for RxVideoFrame; its public fields are writable, and the multicaster copies them
 * back to the control.
 */
namespace AxWISVIEWERLib
{
    public class _DWisViewerEvents_RxVideoFrameEvent
    {
        public int pHeader;
        public int pBody;

        public _DWisViewerEvents_RxVideoFrameEvent(int pHeader, int pBody)
        {
            this.pHeader = pHeader;
            this.pBody = pBody;
        }
    }
}
