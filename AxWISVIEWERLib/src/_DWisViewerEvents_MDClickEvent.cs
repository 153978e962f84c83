/*
 * Event data for MDClick, holding the index the control reported.
 */
namespace AxWISVIEWERLib
{
    public class _DWisViewerEvents_MDClickEvent
    {
        public short index;

        public _DWisViewerEvents_MDClickEvent(short index)
        {
            this.index = index;
        }
    }
}
