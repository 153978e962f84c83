using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using UniXML;

namespace WelviTra
{
	/// <summary>
	/// Finds cameras by UPnP: an SSDP search, then each answering device's description is read
	/// for its MAC (the serial number), address, model number, maker and description. Each
	/// device found is added to the list found so far (a root whose children hold Mac, IP,
	/// ModelNumber, ManufacturerName and Description).
	/// </summary>
	public class UPNP : MarshalByRefObject
	{
		/// <summary>
		/// Where the search is sent (address:port): the SSDP multicast address, unless the
		/// program's config names another in its appSettings ("UPNPSearchAddress").
		/// </summary>
		public static string SearchAddress = ConfigurationManager.AppSettings["UPNPSearchAddress"] ?? "239.255.255.250:1900";

		private string m_strXML;

		public UPNP(string strXML)
		{
			m_strXML = strXML;
		}

		/// <summary>
		/// Searches, waits for the answers (3 s after the last one) and returns the list with
		/// the devices found added. A device whose MAC is already listed is not added twice.
		/// </summary>
		public string ScanSync()
		{
			uXML uList = new uXML();
			if (string.IsNullOrEmpty(m_strXML) || !uList.LoadXML(m_strXML))
			{
				uList.LoadXML("<UniMSG></UniMSG>");
			}
			uNode RootPath = uList.ChildNodes.Item(0);

			List<string> listMac = new List<string>();
			foreach (XmlNode xmlMac in RootPath._XmlNode.SelectNodes("*/Mac"))
			{
				listMac.Add(xmlMac.InnerText.Replace(":", "").ToUpper());
			}

			foreach (string strLocation in Search())
			{
				try
				{
					XmlDocument xmlDesc = new XmlDocument();
					xmlDesc.XmlResolver = null;
					HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(strLocation);
					webRequest.Timeout = 5000;
					using (WebResponse webResponse = webRequest.GetResponse())
					{
						xmlDesc.Load(webResponse.GetResponseStream());
					}
					XmlNamespaceManager ns = new XmlNamespaceManager(xmlDesc.NameTable);
					ns.AddNamespace("tns", "urn:schemas-upnp-org:device-1-0");
					XmlNode xmlDevice = xmlDesc.SelectSingleNode("/tns:root/tns:device", ns);
					string strMac = DeviceValue(xmlDevice, "serialNumber", ns);
					if (strMac == "" || listMac.Contains(strMac.Replace(":", "").ToUpper()))
					{
						continue;
					}
					listMac.Add(strMac.Replace(":", "").ToUpper());

					uNode DeviceNode = RootPath.AddNode("Device");
					DeviceNode.AddNode("Mac", strMac);
					DeviceNode.AddNode("IP", new Uri(strLocation).Host);
					DeviceNode.AddNode("ModelNumber", DeviceValue(xmlDevice, "modelNumber", ns));
					DeviceNode.AddNode("ManufacturerName", DeviceValue(xmlDevice, "manufacturer", ns));
					DeviceNode.AddNode("Description", DeviceValue(xmlDevice, "modelDescription", ns));
				}
				catch (Exception)
				{
					// A device whose description cannot be read is left out.
				}
			}
			return uList.xml;
		}

		/// <summary>
		/// Sends the SSDP search for root devices and returns the description URL (LOCATION) of
		/// each distinct answer.
		/// </summary>
		private List<string> Search()
		{
			List<string> listLocation = new List<string>();
			string[] search = SearchAddress.Split(':');
			IPEndPoint ipe = new IPEndPoint(IPAddress.Parse(search[0]), int.Parse(search[1]));
			string req =
				"M-SEARCH * HTTP/1.1\r\n" +
				"HOST: 239.255.255.250:1900\r\n" +
				"ST: upnp:rootdevice\r\n" +
				"MAN: \"ssdp:discover\"\r\n" +
				"MX: 3\r\n\r\n";
			byte[] data = Encoding.ASCII.GetBytes(req);
			byte[] buffer = new byte[0x1000];

			using (Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
			{
				s.ReceiveTimeout = 3000;
				s.SendTo(data, ipe);
				while (true)
				{
					int length;
					try
					{
						length = s.Receive(buffer);
					}
					catch (SocketException)
					{
						break;
					}
					foreach (string strLine in Encoding.ASCII.GetString(buffer, 0, length).Split('\n'))
					{
						if (strLine.ToLower().StartsWith("location:"))
						{
							string strLocation = strLine.Substring(9).Trim();
							if (!listLocation.Contains(strLocation))
							{
								listLocation.Add(strLocation);
							}
						}
					}
				}
			}
			return listLocation;
		}

		private static string DeviceValue(XmlNode xmlDevice, string strName, XmlNamespaceManager ns)
		{
			XmlNode xmlValue = xmlDevice.SelectSingleNode("tns:" + strName, ns);
			return xmlValue == null ? "" : xmlValue.InnerText.Trim();
		}
	}
}
