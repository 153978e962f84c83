// Event argument classes and delegates of the AxMediaPlayer stand-in (see AxMediaPlayer.cs), the
// same as those of AxMEDIAPLAYERLib, which is not referenced where this stand-in is used.
namespace AxMEDIAPLAYERLib
{
    public delegate void _DMediaPlayerEvents_OnMessageEventHandler(object sender, _DMediaPlayerEvents_OnMessageEvent e);

    public class _DMediaPlayerEvents_OnMessageEvent
    {
        public string szMsgCode;
        public string szMessage;

        public _DMediaPlayerEvents_OnMessageEvent(string szMsgCode, string szMessage)
        {
            this.szMsgCode = szMsgCode;
            this.szMessage = szMessage;
        }
    }

    public delegate void _DMediaPlayerEvents_OnSnapshotEventHandler(object sender, _DMediaPlayerEvents_OnSnapshotEvent e);

    public class _DMediaPlayerEvents_OnSnapshotEvent
    {
        public string strSnapshotFile;
        public string strSnapshotTime;

        public _DMediaPlayerEvents_OnSnapshotEvent(string strSnapshotFile, string strSnapshotTime)
        {
            this.strSnapshotFile = strSnapshotFile;
            this.strSnapshotTime = strSnapshotTime;
        }
    }

    public delegate void _DMediaPlayerEvents_OnConvertAVIEventHandler(object sender, _DMediaPlayerEvents_OnConvertAVIEvent e);

    public class _DMediaPlayerEvents_OnConvertAVIEvent
    {
        public short nPercentage;

        public _DMediaPlayerEvents_OnConvertAVIEvent(short nPercentage)
        {
            this.nPercentage = nPercentage;
        }
    }

    public delegate void _DMediaPlayerEvents_OnMotionImageEventHandler(object sender, _DMediaPlayerEvents_OnMotionImageEvent e);

    public class _DMediaPlayerEvents_OnMotionImageEvent
    {
        public short nStatus;

        public _DMediaPlayerEvents_OnMotionImageEvent(short nStatus)
        {
            this.nStatus = nStatus;
        }
    }
}
