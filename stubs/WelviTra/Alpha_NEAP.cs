// Stand-in for WelviTra's Alpha_NEAP scanner (a vendor's own camera discovery protocol, which no
// file here shows). Compiled into the WelviTra assembly. It finds no camera: ScanAll returns the
// list found so far as it was given.
using System;

namespace WelviTra
{
	public class Alpha_NEAP : MarshalByRefObject
	{
		private string m_strXML;

		public Alpha_NEAP(string strXML)
		{
			m_strXML = strXML;
		}

		public string ScanAll()
		{
			return m_strXML;
		}
	}
}
