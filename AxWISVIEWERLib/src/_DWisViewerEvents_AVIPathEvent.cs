/*
 * Event data for AVIPath, holding the index the control passed.
 */
namespace AxWISVIEWERLib
{
    public class _DWisViewerEvents_AVIPathEvent
    {
        public short index;

        public _DWisViewerEvents_AVIPathEvent(short index)
        {
            this.index = index;
        }
    }
}
