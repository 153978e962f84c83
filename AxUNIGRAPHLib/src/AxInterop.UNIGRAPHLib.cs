using System.ComponentModel;
using System.Runtime.InteropServices;

namespace AxUNIGRAPHLib
{
    /// <summary>
    /// The attributes keep the wrapper visible to the Windows Forms designer and make OnParseData
    /// the event the designer wires up by default. They also record the CLSID that AxHost uses,
    /// which must stay identical to the string passed to the base constructor below.
    /// </summary>
    [DesignTimeVisibleAttribute(true)]
    [DefaultEventAttribute("OnParseData")]
    [System.Windows.Forms.AxHost.ClsidAttribute("{0e3896aa-0caa-4dd8-81b2-95888bb2cbc3}")]
    public class AxUniGraph : System.Windows.Forms.AxHost
    {
        /// <summary>
        /// Typed interface to the live control. It is null until AttachInterfaces succeeds, and
        /// every property and method below checks it and throws InvalidActiveXStateException rather
        /// than calling through a null reference.
        /// </summary>
        private UNIGRAPHLib._DUniGraph ocx;
        /// <summary>
        /// Event sink built in CreateSink with a back reference to this wrapper; it is the object
        /// registered on the control's connection point.
        /// </summary>
        private AxUniGraphEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Registration handle returned when the sink is advised; DetachSink needs it to
        /// disconnect, and it stays null if CreateSink fails.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// AxHost uses this CLSID string to create the ActiveX control, so it has to match the
        /// ClsidAttribute on the class.
        /// </summary>
        public AxUniGraph() : 
                base("0e3896aa-0caa-4dd8-81b2-95888bb2cbc3")
        {
            // Hands AboutBox to the AxHost base so the host can show the control's about box when
            // asked.
            this.SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(this.AboutBox));
        }
        
        /// <summary>
        /// Each DispId matches the dispatch ID of the same member on the control. Hidden keeps the
        /// designer from writing the value into generated code, so the control is not read while
        /// the form is serialized.
        /// </summary>
        [DispId(1)]
        [DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string ImageFilePath
        {
            // Getter and setter forward straight to the control without caching, so each access is
            // a COM call and any validation of the value happens inside the control.
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ImageFilePath", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ImageFilePath;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ImageFilePath", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ImageFilePath = value;
            }
        }
        
        /// <summary>
        /// Same forwarding pattern as ImageFilePath; the wrapper applies no range check, so any int
        /// reaches the control as given.
        /// </summary>
        [DispId(2)]
        [DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int FrameIndex
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FrameIndex", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FrameIndex;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FrameIndex", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FrameIndex = value;
            }
        }
        
        [DispId(3)]
        [DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int FromIndex
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FromIndex", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FromIndex;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FromIndex", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FromIndex = value;
            }
        }
        
        [DispId(4)]
        [DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int ToIndex
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ToIndex", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ToIndex;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ToIndex", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ToIndex = value;
            }
        }
        
        /// <summary>
        /// The time travels as a string and is passed through untouched; any parsing or format
        /// check is left to the control.
        /// </summary>
        [DispId(5)]
        [DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string FromTime
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FromTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FromTime;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FromTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FromTime = value;
            }
        }
        
        [DispId(6)]
        [DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string ToTime
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ToTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ToTime;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ToTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ToTime = value;
            }
        }
        
        public event System.EventHandler DblClick;
        
        public event System.EventHandler OnParseData;
        
        /// <summary>
        /// Because bstrName is passed by ref, the control can replace the string, and the caller
        /// sees that new value once the call returns.
        /// </summary>
        public virtual void SetDrawData(double x, double y, ref string bstrName)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetDrawData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetDrawData(x, y, ref bstrName);
        }
        
        /// <summary>
        /// FileOpen and FileClose take no arguments, so whatever they act on is state already held
        /// by the control.
        /// </summary>
        public virtual void FileOpen()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FileOpen", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.FileOpen();
        }
        
        public virtual void FileClose()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FileClose", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.FileClose();
        }
        
        public virtual void AboutBox()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }
        
        /// <summary>
        /// AxHost calls this after the control exists, and it relies on ocx having been set by
        /// AttachInterfaces first. Any exception is swallowed. The wrapper then keeps working, but
        /// no events arrive through this sink.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxUniGraphEventMulticaster(this);
                // Advises the sink on the control's _DUniGraphEvents connection point; keeping the
                // returned cookie is what makes a later disconnect possible.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(UNIGRAPHLib._DUniGraphEvents));
            }
            catch (System.Exception )
            {
            }
        }
        
        /// <summary>
        /// Disconnects the sink during teardown. Any exception is caught so that teardown
        /// continues, including the one thrown when cookie was never assigned.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (System.Exception )
            {
            }
        }
        
        protected override void AttachInterfaces()
        {
            try
            {
                // A failed cast leaves ocx null. Every later member access then raises
                // InvalidActiveXStateException, rather than this method raising an error here.
                this.ocx = ((UNIGRAPHLib._DUniGraph)(this.GetOcx()));
            }
            catch (System.Exception )
            {
            }
        }
        
        /// <summary>
        /// Fires DblClick with the given sender and arguments unchanged. When there are no
        /// subscribers the call does nothing; being internal, it can only be invoked from inside
        /// this assembly.
        /// </summary>
        internal void RaiseOnDblClick(object sender, System.EventArgs e)
        {
            if ((this.DblClick != null))
            {
                this.DblClick(sender, e);
            }
        }
        
        /// <summary>
        /// Works like RaiseOnDblClick but for OnParseData: subscribers receive sender and e as
        /// passed, and nothing happens when none are attached.
        /// </summary>
        internal void RaiseOnOnParseData(object sender, System.EventArgs e)
        {
            if ((this.OnParseData != null))
            {
                this.OnParseData(sender, e);
            }
        }
    }
}
