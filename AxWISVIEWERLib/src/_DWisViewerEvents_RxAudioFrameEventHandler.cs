/*
 * Handler signature for RxAudioFrame; a handler may change the fields of e.
 */
namespace AxWISVIEWERLib
{
    public delegate void _DWisViewerEvents_RxAudioFrameEventHandler(object sender, _DWisViewerEvents_RxAudioFrameEvent e);
}
