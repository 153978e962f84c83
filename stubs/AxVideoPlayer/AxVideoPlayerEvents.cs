// Event argument classes and delegates of the AxVideoPlayer stand-in (see AxVideoPlayer.cs),
// in the form the ActiveX wrapper generator gives them: one class per event with its arguments
// as public fields, and a delegate (object sender, event class).
namespace AxVIDEOPLAYERLib
{
    /// <summary>
    /// Each class only holds the values given to its constructor in public fields, and no code here
    /// raises any of these events, so a handler runs only when other code builds the event object
    /// and calls the delegate itself.
    /// </summary>
    public delegate void _DVideoPlayerEvents_OnSnapshotEventHandler(object sender, _DVideoPlayerEvents_OnSnapshotEvent e);

    public class _DVideoPlayerEvents_OnSnapshotEvent
    {
        public string strSnapshotFile;
        public string strSnapshotTime;

        public _DVideoPlayerEvents_OnSnapshotEvent(string strSnapshotFile, string strSnapshotTime)
        {
            this.strSnapshotFile = strSnapshotFile;
            this.strSnapshotTime = strSnapshotTime;
        }
    }

    public delegate void _DVideoPlayerEvents_OnMotionClickedEventHandler(object sender, _DVideoPlayerEvents_OnMotionClickedEvent e);

    public class _DVideoPlayerEvents_OnMotionClickedEvent
    {
        public string szMotionBlock;

        public _DVideoPlayerEvents_OnMotionClickedEvent(string szMotionBlock)
        {
            this.szMotionBlock = szMotionBlock;
        }
    }

    public delegate void _DVideoPlayerEvents_OnPTZClickedEventHandler(object sender, _DVideoPlayerEvents_OnPTZClickedEvent e);

    public class _DVideoPlayerEvents_OnPTZClickedEvent
    {
        public short nOffsetX;
        public short nOffsetY;

        public _DVideoPlayerEvents_OnPTZClickedEvent(short nOffsetX, short nOffsetY)
        {
            this.nOffsetX = nOffsetX;
            this.nOffsetY = nOffsetY;
        }
    }

    public delegate void _DVideoPlayerEvents_OnMessageEventHandler(object sender, _DVideoPlayerEvents_OnMessageEvent e);

    public class _DVideoPlayerEvents_OnMessageEvent
    {
        public string szMsgCode;
        public string szMessage;

        public _DVideoPlayerEvents_OnMessageEvent(string szMsgCode, string szMessage)
        {
            this.szMsgCode = szMsgCode;
            this.szMessage = szMessage;
        }
    }

    public delegate void _DVideoPlayerEvents_MouseUpEventHandler(object sender, _DVideoPlayerEvents_MouseUpEvent e);

    public class _DVideoPlayerEvents_MouseUpEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DVideoPlayerEvents_MouseUpEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public delegate void _DVideoPlayerEvents_MouseDownEventHandler(object sender, _DVideoPlayerEvents_MouseDownEvent e);

    public class _DVideoPlayerEvents_MouseDownEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DVideoPlayerEvents_MouseDownEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public delegate void _DVideoPlayerEvents_MouseMoveEventHandler(object sender, _DVideoPlayerEvents_MouseMoveEvent e);

    public class _DVideoPlayerEvents_MouseMoveEvent
    {
        public short button;
        public short shift;
        public int x;
        public int y;

        public _DVideoPlayerEvents_MouseMoveEvent(short button, short shift, int x, int y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public delegate void _DVideoPlayerEvents_DeviceStatusEventHandler(object sender, _DVideoPlayerEvents_DeviceStatusEvent e);

    public class _DVideoPlayerEvents_DeviceStatusEvent
    {
        public short nStatus;

        public _DVideoPlayerEvents_DeviceStatusEvent(short nStatus)
        {
            this.nStatus = nStatus;
        }
    }
}
