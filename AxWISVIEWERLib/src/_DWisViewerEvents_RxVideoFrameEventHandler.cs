/*
 * Handler signature for RxVideoFrame; a handler may change the fields of e.
 */
namespace AxWISVIEWERLib
{
    public delegate void _DWisViewerEvents_RxVideoFrameEventHandler(object sender, _DWisViewerEvents_RxVideoFrameEvent e);
}
