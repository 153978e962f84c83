// Stand-in for WelviTra's Vivo_DLNK scanner (a vendor's own camera discovery protocol, which no
// file here shows). Compiled into the WelviTra assembly. It finds no camera: ScanAll starts the
// list that the later scanners add to, and returns it empty.
using System;
using UniXML;

namespace WelviTra
{
	public class Vivo_DLNK : MarshalByRefObject
	{
		public string ScanAll()
		{
			return new uXML().xml;
		}
	}
}
