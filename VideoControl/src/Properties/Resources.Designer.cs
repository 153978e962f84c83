//------------------------------------------------------------------------------
// Strongly typed access to Resources.resx (the toolbar images of Player). The images are blank
// placeholders; the originals were not shipped.
//------------------------------------------------------------------------------

namespace VideoControl.Properties {
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VideoControl.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap btnClose_active {
            get {
                object obj = ResourceManager.GetObject("btnClose_active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap btnClose_over {
            get {
                object obj = ResourceManager.GetObject("btnClose_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap btnConfig_active {
            get {
                object obj = ResourceManager.GetObject("btnConfig_active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap btnConfig_over {
            get {
                object obj = ResourceManager.GetObject("btnConfig_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap btnVideoStatus_greem {
            get {
                object obj = ResourceManager.GetObject("btnVideoStatus_greem", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap btnVideoStatus_gray {
            get {
                object obj = ResourceManager.GetObject("btnVideoStatus_gray", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap btnVideoStatus_red {
            get {
                object obj = ResourceManager.GetObject("btnVideoStatus_red", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap btnAlarmStatus_gray {
            get {
                object obj = ResourceManager.GetObject("btnAlarmStatus_gray", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap btnAlarmStatus_green {
            get {
                object obj = ResourceManager.GetObject("btnAlarmStatus_green", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap btnAlarmStatus_red {
            get {
                object obj = ResourceManager.GetObject("btnAlarmStatus_red", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
