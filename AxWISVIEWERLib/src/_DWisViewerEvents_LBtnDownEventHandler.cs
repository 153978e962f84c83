/*
 * Handler signature for LBtnDown; sender is the raising AxWisViewer.
 */
namespace AxWISVIEWERLib
{
    public delegate void _DWisViewerEvents_LBtnDownEventHandler(object sender, _DWisViewerEvents_LBtnDownEvent e);
}
