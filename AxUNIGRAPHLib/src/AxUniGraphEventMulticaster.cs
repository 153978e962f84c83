/*
 * Receives COM events through the _DUniGraphEvents interface and forwards each one to the owning
 * AxUniGraph, passing that wrapper as sender with empty EventArgs.
 */
using System;
using System.Windows.Forms;

using System.Runtime.InteropServices;
using UNIGRAPHLib;



namespace AxUNIGRAPHLib
{
    /// <summary>
    /// With ClassInterfaceType.None, COM sees only the implemented event interface, with no
    /// generated class interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxUniGraphEventMulticaster : _DUniGraphEvents
    {
        private AxUniGraph parent;
        public AxUniGraphEventMulticaster(AxUniGraph parent)
        { 
            this.parent = parent;
        }        
        public virtual void DblClick()
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnDblClick(parent, e);
        }        
        public virtual void OnParseData()
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnOnParseData(parent, e);
        }
    }
}
