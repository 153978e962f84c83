/*
 * Event data for LBtnDown, holding the stepx and stepy values the control sent.
 */
namespace AxWISVIEWERLib
{
    public class _DWisViewerEvents_LBtnDownEvent
    {
        public short stepx;
        public short stepy;

        public _DWisViewerEvents_LBtnDownEvent(short stepx, short stepy)
        {
            this.stepx = stepx;
            this.stepy = stepy;
        }
    }
}
