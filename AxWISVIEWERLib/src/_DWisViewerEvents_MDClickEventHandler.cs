/*
 * Handler signature for MDClick, the control's designer default event.
 */
namespace AxWISVIEWERLib
{
    public delegate void _DWisViewerEvents_MDClickEventHandler(object sender, _DWisViewerEvents_MDClickEvent e);
}
