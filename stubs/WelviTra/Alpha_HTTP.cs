// Stand-in for WelviTra's Alpha_HTTP scanner (registered for remote use by the server, called by
// no file here). Compiled into the WelviTra assembly. It finds no camera: ScanAll returns the list
// found so far as it was given.
using System;

namespace WelviTra
{
	public class Alpha_HTTP : MarshalByRefObject
	{
		private string m_strXML;

		public Alpha_HTTP(string strXML)
		{
			m_strXML = strXML;
		}

		public string ScanAll()
		{
			return m_strXML;
		}
	}
}
