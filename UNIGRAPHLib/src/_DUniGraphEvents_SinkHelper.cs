/*
 * Forwards the two _DUniGraphEvents callbacks to delegate fields. DblClick and OnParseData each
 * call their matching delegate when one is assigned, and return without effect when it is not.
 */
namespace UNIGRAPHLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _DUniGraphEvents_SinkHelper : _DUniGraphEvents
    {
        public _DUniGraphEvents_DblClickEventHandler m_DblClickDelegate;
        public _DUniGraphEvents_OnParseDataEventHandler m_OnParseDataDelegate;
        public int m_dwCookie;

        internal _DUniGraphEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_DblClickDelegate = null;
            this.m_OnParseDataDelegate = null;
        }

        public void DblClick()
        {
            // This null check means a callback that arrives before any handler is attached returns
            // instead of throwing.
            if (this.m_DblClickDelegate != null)
            {
                this.m_DblClickDelegate();
            }
        }

        public void OnParseData()
        {
            // Same guard as DblClick: with no handler set, the call returns silently.
            if (this.m_OnParseDataDelegate != null)
            {
                this.m_OnParseDataDelegate();
            }
        }
    }
}
