/*
 * Event data for ConnStatus, carrying the control's status code unchanged.
 */
namespace AxWISVIEWERLib
{
    public class _DWisViewerEvents_ConnStatusEvent
    {
        public short status;

        public _DWisViewerEvents_ConnStatusEvent(short status)
        {
            this.status = status;
        }
    }
}
