/*
 * Receives the media player's COM event callbacks and passes each one on to the wrapping
 * AxMediaPlayer control. Every callback packs its arguments into an event-args object and calls
 * the matching Raise method on the parent, with the parent as sender. The only shared state is the
 * parent reference given to the constructor.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxMEDIAPLAYERLib {
    /// <summary>
    /// With ClassInterfaceType.None, COM sees only the implemented event interface, not a generated
    /// class interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxMediaPlayerEventMulticaster : MEDIAPLAYERLib._DMediaPlayerEvents {
        private AxMediaPlayer parent;
        /// <summary>
        /// The parent is stored unchecked, so a null parent makes each callback throw
        /// NullReferenceException when it fires.
        /// </summary>
        public AxMediaPlayerEventMulticaster(AxMediaPlayer parent) {
            this.parent = parent;
        }
        public virtual void OnNewImage() {
            System.EventArgs e = new System.EventArgs();
            // The sender is the parent control, not this sink, so handlers see the control that
            // raised the event.
            parent.RaiseOnOnNewImage(parent, e);
        }
        public virtual void OnConnect(int nErrorCode) {
            _DMediaPlayerEvents_OnConnectEvent e = new _DMediaPlayerEvents_OnConnectEvent(nErrorCode);
            parent.RaiseOnOnConnect(parent, e);
        }
        public virtual void OnMessage(string szMsgCode, string szMessage) {
            _DMediaPlayerEvents_OnMessageEvent e = new _DMediaPlayerEvents_OnMessageEvent(szMsgCode, szMessage);
            parent.RaiseOnOnMessage(parent, e);
        }
        public virtual void OnSnapshot(string strSnapshotFile, string strSnapshotTime) {
            _DMediaPlayerEvents_OnSnapshotEvent e = new _DMediaPlayerEvents_OnSnapshotEvent(strSnapshotFile, strSnapshotTime);
            parent.RaiseOnOnSnapshot(parent, e);
        }
        public virtual void OnConvertAVI(short nPercentage) {
            _DMediaPlayerEvents_OnConvertAVIEvent e = new _DMediaPlayerEvents_OnConvertAVIEvent(nPercentage);
            parent.RaiseOnOnConvertAVI(parent, e);
        }
        public virtual void OnMotionImage(short nStatus) {
            _DMediaPlayerEvents_OnMotionImageEvent e = new _DMediaPlayerEvents_OnMotionImageEvent(nStatus);
            parent.RaiseOnOnMotionImage(parent, e);
        }
        public virtual void DblClick() {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnDblClick(parent, e);
        }
        /// <summary>
        /// DblClick and OnDBClick are separate callbacks, and each forwards to its own Raise
        /// method.
        /// </summary>
        public virtual void OnDBClick() {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnDBClick(parent, e);
        }
    }
}
