/*
 * Handler signature for AVIPath; sender is the AxWisViewer raising it.
 */
namespace AxWISVIEWERLib
{
    public delegate void _DWisViewerEvents_AVIPathEventHandler(object sender, _DWisViewerEvents_AVIPathEvent e);
}
