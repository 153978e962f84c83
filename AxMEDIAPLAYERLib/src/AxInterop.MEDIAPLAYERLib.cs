/*
 * Wraps an ActiveX media player control so it can sit on a Windows Forms surface as an ordinary
 * control. AxHost creates the COM object from the class id, then AttachInterfaces stores its
 * dispatch interface in ocx. Every property and method of AxMediaPlayer forwards to ocx and throws
 * InvalidActiveXStateException while ocx is null. CreateSink connects a multicaster object to the
 * control's COM event interface through a ConnectionPointCookie, and DetachSink breaks that link.
 * The internal Raise methods pass events on to the .NET subscribers, using the delegate types and
 * argument classes declared after the class.
 */
namespace AxMEDIAPLAYERLib {
    
    
    /// <summary>
    /// AxHost class for MediaPlayer
    /// </summary>
    [System.ComponentModel.DefaultEvent("OnNewImage")]
    [System.Windows.Forms.AxHost.ClsidAttribute("{46dfce77-b043-4238-a97f-0e98a89ea5f8}")]
    [System.ComponentModel.DesignTimeVisible(true)]
    public class AxMediaPlayer : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Typed COM interface of the hosted control, set only by AttachInterfaces. While it is
        /// null, every property and method in this class throws instead of calling the control, so
        /// no call reaches COM before the control exists.
        /// </summary>
        private MEDIAPLAYERLib._DMediaPlayer ocx;
        
        /// <summary>
        /// Event sink object handed to the COM connection point; it is built with a reference to
        /// this host so incoming COM events can be routed back to the matching Raise method.
        /// </summary>
        private AxMEDIAPLAYERLib.AxMediaPlayerEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Handle for the COM event connection made in CreateSink. It is needed later to
        /// disconnect, and it stays null if CreateSink failed before assigning it.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// Passes the same class id as the ClsidAttribute to AxHost, which uses it to create the
        /// ActiveX object. Nothing here touches ocx, because the COM object does not exist yet when
        /// the constructor runs.
        /// </summary>
        public AxMediaPlayer() : 
                base("46dfce77-b043-4238-a97f-0e98a89ea5f8") {
        }

        /// <summary>
        /// FrameIndex
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual int FrameIndex {
            // Reads the current frame index straight from the control on each call, with no
            // caching in this wrapper. The DispId of 1 is the dispatch id the COM interface uses
            // for this property.
            get {
                // ocx is null until AttachInterfaces has run, for example before the control's
                // handle is created. Throwing here gives a clear state error naming the property
                // and the access kind, instead of a NullReferenceException.
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FrameIndex", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                else {
                    return this.ocx.FrameIndex;
                }
            }
            // Writes the value through unchanged; this wrapper does no range check on the index,
            // so any checking is left to the control.
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FrameIndex", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                else {
                    this.ocx.FrameIndex = value;
                }
            }
        }

        /// <summary>
        /// TotalImageFrameNum
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual int TotalImageFrameNum {
            // Both get and set go straight to the control. Because the property is Hidden from
            // designer serialization, a value set in the designer is not written into the form's
            // generated initialization code and must be set at run time.
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TotalImageFrameNum", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                else {
                    return this.ocx.TotalImageFrameNum;
                }
            }
            // The setter lets callers overwrite the frame count on the control; the wrapper keeps
            // no copy, so a later get returns whatever the control reports.
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TotalImageFrameNum", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                else {
                    this.ocx.TotalImageFrameNum = value;
                }
            }
        }

        /// <summary>
        /// MediaType
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual short MediaType {
            // Exposed as a 16-bit short because that is the type of the COM property. Values pass
            // through unchanged in both directions.
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MediaType", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                else {
                    return this.ocx.MediaType;
                }
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MediaType", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                else {
                    this.ocx.MediaType = value;
                }
            }
        }

        /// <summary>
        /// ImageFilePath
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string ImageFilePath {
            // A string passed to and from COM as is; this wrapper applies no path checks, so a
            // null or empty value reaches the control unchanged.
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ImageFilePath", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                else {
                    return this.ocx.ImageFilePath;
                }
            }
            // Setting the path only stores it on the control through ocx; this wrapper does not
            // open or check the file.
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ImageFilePath", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                else {
                    this.ocx.ImageFilePath = value;
                }
            }
        }

        /// <summary>
        /// TotalTime
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual string TotalTime {
            // Returned as a string rather than a numeric or TimeSpan value, so callers must parse
            // it themselves; this wrapper does no conversion.
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TotalTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                else {
                    return this.ocx.TotalTime;
                }
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TotalTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                else {
                    this.ocx.TotalTime = value;
                }
            }
        }

        /// <summary>
        /// FrameTime
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual string FrameTime {
            // Like TotalTime, a string that is passed straight to and from the control with no
            // parsing here.
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FrameTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                else {
                    return this.ocx.FrameTime;
                }
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FrameTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                else {
                    this.ocx.FrameTime = value;
                }
            }
        }

        /// <summary>
        /// ShowDateTime
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShowDateTime {
            // A bool property; the COM boolean is marshaled to a .NET bool by the interop layer,
            // so callers see only true or false.
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowDateTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                else {
                    return this.ocx.ShowDateTime;
                }
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowDateTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                else {
                    this.ocx.ShowDateTime = value;
                }
            }
        }

        /// <summary>
        /// Holds the combined delegate of all OnNewImage subscribers; it is null when there are
        /// none, and RaiseOnOnNewImage checks for that.
        /// </summary>
        private System.EventHandler eventOnNewImage;

        /// <summary>
        /// OnNewImage
        /// </summary>
        public event System.EventHandler OnNewImage {
            // Synchronized on an instance method locks the instance, so concurrent add and remove
            // calls on one control cannot lose each other's updates to the delegate field.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Delegate.Combine appends the handler to the invocation list. Adding the same
                // handler twice makes it run twice per event, and combining with a null value
                // leaves the list unchanged.
                this.eventOnNewImage = ((System.EventHandler)(System.Delegate.Combine(this.eventOnNewImage, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // Delegate.Remove takes out the last matching entry only, so a handler added twice
                // must be removed twice. Removing the final handler sets the field back to null.
                this.eventOnNewImage = ((System.EventHandler)(System.Delegate.Remove(this.eventOnNewImage, value)));
            }
        }

        /// <summary>
        /// Backing delegate for OnConnect, whose arguments carry an int error code from the
        /// control.
        /// </summary>
        private AxMEDIAPLAYERLib._DMediaPlayerEvents_OnConnectEventHandler eventOnConnect;

        /// <summary>
        /// OnConnect
        /// </summary>
        public event AxMEDIAPLAYERLib._DMediaPlayerEvents_OnConnectEventHandler OnConnect {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.eventOnConnect = ((AxMEDIAPLAYERLib._DMediaPlayerEvents_OnConnectEventHandler)(System.Delegate.Combine(this.eventOnConnect, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.eventOnConnect = ((AxMEDIAPLAYERLib._DMediaPlayerEvents_OnConnectEventHandler)(System.Delegate.Remove(this.eventOnConnect, value)));
            }
        }

        /// <summary>
        /// Backing delegate for OnMessage; each raise passes a message code and a message text as
        /// strings.
        /// </summary>
        private AxMEDIAPLAYERLib._DMediaPlayerEvents_OnMessageEventHandler eventOnMessage;

        /// <summary>
        /// OnMessage
        /// </summary>
        public event AxMEDIAPLAYERLib._DMediaPlayerEvents_OnMessageEventHandler OnMessage {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.eventOnMessage = ((AxMEDIAPLAYERLib._DMediaPlayerEvents_OnMessageEventHandler)(System.Delegate.Combine(this.eventOnMessage, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.eventOnMessage = ((AxMEDIAPLAYERLib._DMediaPlayerEvents_OnMessageEventHandler)(System.Delegate.Remove(this.eventOnMessage, value)));
            }
        }

        /// <summary>
        /// Backing delegate for OnSnapshot; the arguments carry a snapshot file string and a time
        /// string.
        /// </summary>
        private AxMEDIAPLAYERLib._DMediaPlayerEvents_OnSnapshotEventHandler eventOnSnapshot;

        /// <summary>
        /// OnSnapshot
        /// </summary>
        public event AxMEDIAPLAYERLib._DMediaPlayerEvents_OnSnapshotEventHandler OnSnapshot {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.eventOnSnapshot = ((AxMEDIAPLAYERLib._DMediaPlayerEvents_OnSnapshotEventHandler)(System.Delegate.Combine(this.eventOnSnapshot, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.eventOnSnapshot = ((AxMEDIAPLAYERLib._DMediaPlayerEvents_OnSnapshotEventHandler)(System.Delegate.Remove(this.eventOnSnapshot, value)));
            }
        }

        /// <summary>
        /// Backing delegate for OnConvertAVI; its arguments hold a short percentage value as given
        /// by the control.
        /// </summary>
        private AxMEDIAPLAYERLib._DMediaPlayerEvents_OnConvertAVIEventHandler eventOnConvertAVI;

        /// <summary>
        /// OnConvertAVI
        /// </summary>
        public event AxMEDIAPLAYERLib._DMediaPlayerEvents_OnConvertAVIEventHandler OnConvertAVI {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.eventOnConvertAVI = ((AxMEDIAPLAYERLib._DMediaPlayerEvents_OnConvertAVIEventHandler)(System.Delegate.Combine(this.eventOnConvertAVI, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.eventOnConvertAVI = ((AxMEDIAPLAYERLib._DMediaPlayerEvents_OnConvertAVIEventHandler)(System.Delegate.Remove(this.eventOnConvertAVI, value)));
            }
        }

        /// <summary>
        /// Backing delegate for OnMotionImage; its arguments hold a short status value.
        /// </summary>
        private AxMEDIAPLAYERLib._DMediaPlayerEvents_OnMotionImageEventHandler eventOnMotionImage;

        /// <summary>
        /// OnMotionImage
        /// </summary>
        public event AxMEDIAPLAYERLib._DMediaPlayerEvents_OnMotionImageEventHandler OnMotionImage {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.eventOnMotionImage = ((AxMEDIAPLAYERLib._DMediaPlayerEvents_OnMotionImageEventHandler)(System.Delegate.Combine(this.eventOnMotionImage, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.eventOnMotionImage = ((AxMEDIAPLAYERLib._DMediaPlayerEvents_OnMotionImageEventHandler)(System.Delegate.Remove(this.eventOnMotionImage, value)));
            }
        }

        /// <summary>
        /// DblClick and OnDBClick further down are separate events with separate fields and raise
        /// methods, so a handler on one is not called when the other is raised.
        /// </summary>
        private System.EventHandler eventDblClick;

        /// <summary>
        /// DblClick
        /// </summary>
        public event System.EventHandler DblClick {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.eventDblClick = ((System.EventHandler)(System.Delegate.Combine(this.eventDblClick, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.eventDblClick = ((System.EventHandler)(System.Delegate.Remove(this.eventDblClick, value)));
            }
        }

        /// <summary>
        /// Backing delegate for OnDBClick, which uses plain EventArgs and is raised only through
        /// RaiseOnOnDBClick.
        /// </summary>
        private System.EventHandler eventOnDBClick;

        /// <summary>
        /// OnDBClick
        /// </summary>
        public event System.EventHandler OnDBClick {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.eventOnDBClick = ((System.EventHandler)(System.Delegate.Combine(this.eventOnDBClick, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.eventOnDBClick = ((System.EventHandler)(System.Delegate.Remove(this.eventOnDBClick, value)));
            }
        }

        /// <summary>
        /// RequestLTImage
        /// </summary>
        public virtual bool RequestLTImage(string pszFileName, string pszQueryFromDateTime, string pszQueryToDateTime) {
            // Throws when the control is not attached. Otherwise the file name and the two
            // date-time strings go to the control unchanged, and its bool result is returned as
            // is; this wrapper does not parse or check the strings.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RequestLTImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool rVal = this.ocx.RequestLTImage(pszFileName, pszQueryFromDateTime, pszQueryToDateTime);
            return rVal;
        }

        /// <summary>
        /// RequestSnapshotImage
        /// </summary>
        public virtual bool RequestSnapshotImage(int wFrameIndex) {
            // Passes the frame index unchanged and returns the control's bool answer; no range
            // check against TotalImageFrameNum is made here.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RequestSnapshotImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool rVal = this.ocx.RequestSnapshotImage(wFrameIndex);
            return rVal;
        }

        /// <summary>
        /// Play
        /// </summary>
        public virtual bool Play(short nSpeed) {
            // The speed is passed as a 16-bit short; its meaning and valid range are up to the
            // control. The bool result comes straight from COM.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Play", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool rVal = this.ocx.Play(nSpeed);
            return rVal;
        }

        /// <summary>
        /// Stop
        /// </summary>
        public virtual bool Stop() {
            // Returns the control's bool result unchanged; this wrapper keeps no playing state of
            // its own.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Stop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool rVal = this.ocx.Stop();
            return rVal;
        }

        /// <summary>
        /// Connect
        /// </summary>
        public virtual bool Connect(string szRemoteIP, int nRemotePort) {
            // The address string and port go to the control as given; no parsing or port range
            // check is done here, and the result is the control's bool.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Connect", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool rVal = this.ocx.Connect(szRemoteIP, nRemotePort);
            return rVal;
        }

        /// <summary>
        /// Close
        /// </summary>
        public virtual bool Close() {
            // Calls the control's Close and returns its bool. This does not release the ActiveX
            // object or detach the event sink; that happens only through AxHost teardown and
            // DetachSink.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Close", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool rVal = this.ocx.Close();
            return rVal;
        }

        /// <summary>
        /// ShowFileDialog
        /// </summary>
        public virtual void ShowFileDialog(string szFilePath) {
            // Returns nothing, so the caller gets no result from this call; the path string is
            // passed on unchanged.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowFileDialog", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ShowFileDialog(szFilePath);
        }

        /// <summary>
        /// FileOpen
        /// </summary>
        public virtual void FileOpen() {
            // A void call with no arguments; any outcome has to be read from the control's
            // properties or events.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FileOpen", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.FileOpen();
        }

        /// <summary>
        /// FilePlay
        /// </summary>
        public virtual void FilePlay(short nSpeed) {
            // The speed goes to the control as a short with no check, like Play, but this call
            // returns nothing.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FilePlay", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.FilePlay(nSpeed);
        }

        /// <summary>
        /// FileStop
        /// </summary>
        public virtual void FileStop() {
            // Void counterpart of Stop; it returns no result.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FileStop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.FileStop();
        }

        /// <summary>
        /// FileClose
        /// </summary>
        public virtual void FileClose() {
            // Void counterpart of Close; it returns no result and does not affect the event
            // connection.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FileClose", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.FileClose();
        }

        /// <summary>
        /// FileSnapshotImage
        /// </summary>
        public virtual void FileSnapshotImage(int dwFrameIndex) {
            // Unlike RequestSnapshotImage, this returns nothing, so the caller gets no success
            // flag from it.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FileSnapshotImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.FileSnapshotImage(dwFrameIndex);
        }

        /// <summary>
        /// FilePlayBack
        /// </summary>
        public virtual void FilePlayBack(short nSpeed) {
            // Void version of PlayBack; the short speed is forwarded unchanged.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FilePlayBack", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.FilePlayBack(nSpeed);
        }

        /// <summary>
        /// PlayBack
        /// </summary>
        public virtual bool PlayBack(short nSpeed) {
            // Returns the control's bool result; the speed argument is forwarded as a short
            // exactly as given.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PlayBack", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool rVal = this.ocx.PlayBack(nSpeed);
            return rVal;
        }

        /// <summary>
        /// OpenAviFile
        /// </summary>
        public virtual bool OpenAviFile() {
            // Takes no file name here; the bool result is the control's own report.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenAviFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool rVal = this.ocx.OpenAviFile();
            return rVal;
        }

        /// <summary>
        /// CloseAviFile
        /// </summary>
        public virtual void CloseAviFile() {
            // Void call forwarded to the control with no state kept in the wrapper.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CloseAviFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CloseAviFile();
        }

        /// <summary>
        /// SnapShoot
        /// </summary>
        public virtual bool SnapShoot() {
            // Returns the control's bool. Any snapshot details reach .NET code only through the
            // OnSnapshot event arguments, not through this return value.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SnapShoot", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool rVal = this.ocx.SnapShoot();
            return rVal;
        }

        /// <summary>
        /// EnableAviRecord
        /// </summary>
        public virtual void EnableAviRecord(int bRecord) {
            // The flag is an int, not a bool, so any int value reaches the control; this wrapper
            // does no mapping to true or false.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableAviRecord", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.EnableAviRecord(bRecord);
        }

        /// <summary>
        /// FilePlaySlow
        /// </summary>
        public virtual void FilePlaySlow(short nSpeed) {
            // Forwards the short speed unchanged and returns nothing.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FilePlaySlow", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.FilePlaySlow(nSpeed);
        }

        /// <summary>
        /// SetAVICompressor
        /// </summary>
        public virtual bool SetAVICompressor(string fccHandler, short nQuality) {
            // The handler string and quality short are passed on without checks; the result is the
            // control's bool.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetAVICompressor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool rVal = this.ocx.SetAVICompressor(fccHandler, nQuality);
            return rVal;
        }

        /// <summary>
        /// Clean
        /// </summary>
        public virtual void Clean() {
            // Void call forwarded to the control; it does not reset this wrapper's events or
            // fields.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Clean", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Clean();
        }

        /// <summary>
        /// ConvertAVI
        /// </summary>
        public virtual short ConvertAVI(string szStartTime, string szEndTime, string szFccHandler, short nQuality, string szFileName) {
            // Returns a short from the control rather than a bool, and this wrapper does not
            // interpret it. The five arguments go through in the order the COM method declares.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ConvertAVI", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short rVal = this.ocx.ConvertAVI(szStartTime, szEndTime, szFccHandler, nQuality, szFileName);
            return rVal;
        }
        
        /// <summary>
        /// AxHost calls this override to hook up COM events. It relies on ocx already being set by
        /// AttachInterfaces, because ocx is the event source passed to the cookie.
        /// </summary>
        protected override void CreateSink() {
            try {
                // The multicaster gets this host so it can call back into the internal Raise
                // methods.
                this.eventMulticaster = new AxMEDIAPLAYERLib.AxMediaPlayerEventMulticaster(this);
                // Connects the multicaster to the control's connection point for the
                // _DMediaPlayerEvents interface. If this throws, the exception is discarded and
                // cookie stays unassigned, so no control events reach .NET subscribers.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(MEDIAPLAYERLib._DMediaPlayerEvents));
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// Called by AxHost when the event connection is torn down. Disconnect stops COM from
        /// calling the multicaster.
        /// </summary>
        protected override void DetachSink() {
            try {
                // If CreateSink never assigned cookie, this call throws on the null field; the
                // catch discards that, so teardown goes on either way.
                this.cookie.Disconnect();
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// AxHost calls this once the ActiveX object exists, so the typed interface is available to
        /// all the wrapper members.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                // GetOcx returns the underlying COM object, and the cast gets its _DMediaPlayer
                // interface. If this fails, the exception is discarded and ocx stays null, so
                // every later property or method call throws InvalidActiveXStateException.
                this.ocx = ((MEDIAPLAYERLib._DMediaPlayer)(this.GetOcx()));
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// Internal so that only code in this assembly can raise the event. It does nothing when
        /// there are no subscribers; otherwise it calls each handler in order on the calling
        /// thread, and an exception from one handler stops the rest.
        /// </summary>
        internal void RaiseOnOnNewImage(object sender, System.EventArgs e) {
            if ((this.eventOnNewImage != null)) {
                this.eventOnNewImage(sender, e);
            }
        }
        
        /// <summary>
        /// Passes the sender and the OnConnect arguments object to the subscribers unchanged;
        /// handlers can read and overwrite its public field.
        /// </summary>
        internal void RaiseOnOnConnect(object sender, AxMEDIAPLAYERLib._DMediaPlayerEvents_OnConnectEvent e) {
            if ((this.eventOnConnect != null)) {
                this.eventOnConnect(sender, e);
            }
        }
        
        /// <summary>
        /// Same pattern for OnMessage: the arguments object is shared by all handlers in the list,
        /// so a change made by one handler is seen by the later ones.
        /// </summary>
        internal void RaiseOnOnMessage(object sender, AxMEDIAPLAYERLib._DMediaPlayerEvents_OnMessageEvent e) {
            if ((this.eventOnMessage != null)) {
                this.eventOnMessage(sender, e);
            }
        }
        
        /// <summary>
        /// Raises OnSnapshot only when at least one handler is attached; with none, the arguments
        /// are dropped.
        /// </summary>
        internal void RaiseOnOnSnapshot(object sender, AxMEDIAPLAYERLib._DMediaPlayerEvents_OnSnapshotEvent e) {
            if ((this.eventOnSnapshot != null)) {
                this.eventOnSnapshot(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards the conversion arguments unchanged to every OnConvertAVI handler in order.
        /// </summary>
        internal void RaiseOnOnConvertAVI(object sender, AxMEDIAPLAYERLib._DMediaPlayerEvents_OnConvertAVIEvent e) {
            if ((this.eventOnConvertAVI != null)) {
                this.eventOnConvertAVI(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards the motion arguments unchanged to every OnMotionImage handler in order.
        /// </summary>
        internal void RaiseOnOnMotionImage(object sender, AxMEDIAPLAYERLib._DMediaPlayerEvents_OnMotionImageEvent e) {
            if ((this.eventOnMotionImage != null)) {
                this.eventOnMotionImage(sender, e);
            }
        }
        
        /// <summary>
        /// Its name has a single On, unlike the other raise methods, and it feeds only DblClick.
        /// </summary>
        internal void RaiseOnDblClick(object sender, System.EventArgs e) {
            if ((this.eventDblClick != null)) {
                this.eventDblClick(sender, e);
            }
        }
        
        /// <summary>
        /// Feeds only OnDBClick; DblClick subscribers are not called from here.
        /// </summary>
        internal void RaiseOnOnDBClick(object sender, System.EventArgs e) {
            if ((this.eventOnDBClick != null)) {
                this.eventOnDBClick(sender, e);
            }
        }
    }

    /// <summary>
    ///_DMediaPlayerEvents_OnConnectEventHandler delegate
    /// </summary>
    public delegate void _DMediaPlayerEvents_OnConnectEventHandler(object sender, _DMediaPlayerEvents_OnConnectEvent e);

    /// <summary>
    ///_DMediaPlayerEvents_OnConnectEvent
    /// </summary>
    public class _DMediaPlayerEvents_OnConnectEvent {
        
        /// <summary>
        /// Public and writable, and set only by the constructor. Its value is the int error code
        /// given when the event object is built.
        /// </summary>
        public int nErrorCode;
        
        /// <summary>
        /// Stores the code as given, with no check.
        /// </summary>
        public _DMediaPlayerEvents_OnConnectEvent(int nErrorCode) {
            this.nErrorCode = nErrorCode;
        }
    }

    /// <summary>
    ///_DMediaPlayerEvents_OnMessageEventHandler delegate
    /// </summary>
    public delegate void _DMediaPlayerEvents_OnMessageEventHandler(object sender, _DMediaPlayerEvents_OnMessageEvent e);

    /// <summary>
    ///_DMediaPlayerEvents_OnMessageEvent
    /// </summary>
    public class _DMediaPlayerEvents_OnMessageEvent {
        
        /// <summary>
        /// Code string as given by the constructor; it may be null, since no check is made.
        /// </summary>
        public string szMsgCode;
        
        /// <summary>
        /// Message text stored unchanged next to the code.
        /// </summary>
        public string szMessage;
        
        /// <summary>
        /// Copies both strings into the public fields in argument order.
        /// </summary>
        public _DMediaPlayerEvents_OnMessageEvent(string szMsgCode, string szMessage) {
            this.szMsgCode = szMsgCode;
            this.szMessage = szMessage;
        }
    }

    /// <summary>
    ///_DMediaPlayerEvents_OnSnapshotEventHandler delegate
    /// </summary>
    public delegate void _DMediaPlayerEvents_OnSnapshotEventHandler(object sender, _DMediaPlayerEvents_OnSnapshotEvent e);

    /// <summary>
    ///_DMediaPlayerEvents_OnSnapshotEvent
    /// </summary>
    public class _DMediaPlayerEvents_OnSnapshotEvent {
        
        /// <summary>
        /// File string copied unchanged from the constructor argument.
        /// </summary>
        public string strSnapshotFile;
        
        /// <summary>
        /// Time kept as a string; no parsing happens in this class.
        /// </summary>
        public string strSnapshotTime;
        
        /// <summary>
        /// Stores the file string first, then the time string, with no checks.
        /// </summary>
        public _DMediaPlayerEvents_OnSnapshotEvent(string strSnapshotFile, string strSnapshotTime) {
            this.strSnapshotFile = strSnapshotFile;
            this.strSnapshotTime = strSnapshotTime;
        }
    }

    /// <summary>
    ///_DMediaPlayerEvents_OnConvertAVIEventHandler delegate
    /// </summary>
    public delegate void _DMediaPlayerEvents_OnConvertAVIEventHandler(object sender, _DMediaPlayerEvents_OnConvertAVIEvent e);

    /// <summary>
    ///_DMediaPlayerEvents_OnConvertAVIEvent
    /// </summary>
    public class _DMediaPlayerEvents_OnConvertAVIEvent {
        
        /// <summary>
        /// A short stored as given; this class does not clamp it to any range.
        /// </summary>
        public short nPercentage;
        
        /// <summary>
        /// Copies the value into the public field.
        /// </summary>
        public _DMediaPlayerEvents_OnConvertAVIEvent(short nPercentage) {
            this.nPercentage = nPercentage;
        }
    }

    /// <summary>
    ///_DMediaPlayerEvents_OnMotionImageEventHandler delegate
    /// </summary>
    public delegate void _DMediaPlayerEvents_OnMotionImageEventHandler(object sender, _DMediaPlayerEvents_OnMotionImageEvent e);

    /// <summary>
    ///_DMediaPlayerEvents_OnMotionImageEvent
    /// </summary>
    public class _DMediaPlayerEvents_OnMotionImageEvent {
        
        /// <summary>
        /// A short status code, stored exactly as passed to the constructor.
        /// </summary>
        public short nStatus;
        
        /// <summary>
        /// Copies the status into the public field with no checks.
        /// </summary>
        public _DMediaPlayerEvents_OnMotionImageEvent(short nStatus) {
            this.nStatus = nStatus;
        }
    }
}
