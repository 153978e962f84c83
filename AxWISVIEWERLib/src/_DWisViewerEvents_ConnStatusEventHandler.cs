/*
 * Handler signature for ConnStatus, invoked through AxWisViewer.RaiseOnConnStatus.
 */
namespace AxWISVIEWERLib
{
    public delegate void _DWisViewerEvents_ConnStatusEventHandler(object sender, _DWisViewerEvents_ConnStatusEvent e);
}
