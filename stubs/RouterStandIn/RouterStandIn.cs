// Stand-in for the router (a UPnP Internet Gateway Device) that the server maps its ports on
// through UniIGD. It listens on 127.0.0.1 only: it answers the SSDP search (UDP, default port
// 1900) with the address of its description, serves that description over HTTP (default port
// 49152) and answers the WANIPConnection SOAP calls AddPortMapping, DeletePortMapping and
// GetSpecificPortMappingEntry from a mapping table it keeps in memory; it prints the table after
// each change. It forwards nothing.
// Usage: RouterStandIn.exe [ssdp-port] [http-port]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

namespace RouterStandIn
{
	public static class Program
	{
		const string ServiceType = "urn:schemas-upnp-org:service:WANIPConnection:1";

		class Mapping
		{
			public string Client;
			public int InternalPort;
			public string Enabled;
			public string Description;
			public string Lease;
		}

		// Keyed by "external port/protocol".
		static readonly SortedDictionary<string, Mapping> Table = new SortedDictionary<string, Mapping>();
		static int HttpPort;

		public static void Main(string[] args)
		{
			int ssdpPort = args.Length > 0 ? int.Parse(args[0]) : 1900;
			HttpPort = args.Length > 1 ? int.Parse(args[1]) : 49152;

			HttpListener http = new HttpListener();
			http.Prefixes.Add("http://127.0.0.1:" + HttpPort + "/");
			http.Start();
			new Thread(() => { while (true) { Serve(http.GetContext()); } }) { IsBackground = true }.Start();

			UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, ssdpPort));
			Console.WriteLine("Router stand-in: SSDP on 127.0.0.1:" + ssdpPort + ", HTTP on 127.0.0.1:" + HttpPort);
			while (true)
			{
				IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
				string req = Encoding.ASCII.GetString(udp.Receive(ref from));
				string lower = req.ToLower();
				if (!lower.StartsWith("m-search") || !(lower.Contains("upnp:rootdevice") || lower.Contains("ssdp:all") || lower.Contains("internetgatewaydevice")))
				{
					continue;
				}
				// The reply always carries ST upnp:rootdevice whatever target was searched for,
				// where a real device echoes the ST it was searched by.
				string resp =
					"HTTP/1.1 200 OK\r\n" +
					"CACHE-CONTROL: max-age=1800\r\n" +
					"EXT:\r\n" +
					"LOCATION: http://127.0.0.1:" + HttpPort + "/rootDesc.xml\r\n" +
					"SERVER: RouterStandIn UPnP/1.0\r\n" +
					"ST: upnp:rootdevice\r\n" +
					"USN: uuid:00000000-0000-0000-0000-000000000001::upnp:rootdevice\r\n\r\n";
				byte[] data = Encoding.ASCII.GetBytes(resp);
				udp.Send(data, data.Length, from);
			}
		}

		static void Serve(HttpListenerContext ctx)
		{
			string body;
			int status = 200;
			try
			{
				// Any GET path, the SCPD URL included, returns the device description, and a POST
				// to any path is handled as a WANIPConnection control call.
				if (ctx.Request.HttpMethod == "GET")
				{
					body = Description();
				}
				else
				{
					string action = (ctx.Request.Headers["SOAPACTION"] ?? "").Trim('"');
					action = action.Substring(action.IndexOf('#') + 1);
					XmlDocument doc = new XmlDocument();
					doc.XmlResolver = null;
					doc.Load(ctx.Request.InputStream);
					body = Call(action, doc, out status);
				}
			}
			catch (Exception ex)
			{
				status = 500;
				body = Fault(501, "ActionFailed: " + ex.Message);
			}
			byte[] data = Encoding.UTF8.GetBytes(body);
			ctx.Response.StatusCode = status;
			ctx.Response.ContentType = "text/xml; charset=\"utf-8\"";
			ctx.Response.ContentLength64 = data.Length;
			ctx.Response.OutputStream.Write(data, 0, data.Length);
			ctx.Response.Close();
		}

		static string Arg(XmlDocument doc, string name)
		{
			XmlNode n = doc.SelectSingleNode("//*[local-name()='" + name + "']");
			return n == null ? "" : n.InnerText.Trim();
		}

		static string Call(string action, XmlDocument doc, out int status)
		{
			status = 200;
			string key = Arg(doc, "NewExternalPort") + "/" + Arg(doc, "NewProtocol").ToUpper();
			string result = "";
			lock (Table)
			{
				Mapping m;
				switch (action)
				{
					case "AddPortMapping":
						string client = Arg(doc, "NewInternalClient");
						if (Table.TryGetValue(key, out m) && m.Client != client)
						{
							status = 500;
							return Fault(718, "ConflictInMappingEntry");
						}
						// NewLeaseDuration is only stored and returned by
						// GetSpecificPortMappingEntry; no mapping ever expires, so each stays
						// until DeletePortMapping or the process ends.
						Table[key] = new Mapping
						{
							Client = client,
							InternalPort = int.Parse(Arg(doc, "NewInternalPort")),
							Enabled = Arg(doc, "NewEnabled"),
							Description = Arg(doc, "NewPortMappingDescription"),
							Lease = Arg(doc, "NewLeaseDuration")
						};
						Print(action + " " + key);
						break;
					case "DeletePortMapping":
						if (!Table.Remove(key))
						{
							status = 500;
							return Fault(714, "NoSuchEntryInArray");
						}
						Print(action + " " + key);
						break;
					case "GetSpecificPortMappingEntry":
						if (!Table.TryGetValue(key, out m))
						{
							status = 500;
							return Fault(714, "NoSuchEntryInArray");
						}
						result =
							"<NewInternalPort>" + m.InternalPort + "</NewInternalPort>" +
							"<NewInternalClient>" + m.Client + "</NewInternalClient>" +
							"<NewEnabled>" + m.Enabled + "</NewEnabled>" +
							"<NewPortMappingDescription>" + System.Security.SecurityElement.Escape(m.Description) + "</NewPortMappingDescription>" +
							"<NewLeaseDuration>" + m.Lease + "</NewLeaseDuration>";
						break;
					// Other WANIPConnection actions, such as GetExternalIPAddress or
					// GetGenericPortMappingEntry, get fault 401 here.
					default:
						status = 500;
						return Fault(401, "Invalid Action");
				}
			}
			return Envelope("<u:" + action + "Response xmlns:u=\"" + ServiceType + "\">" + result + "</u:" + action + "Response>");
		}

		static void Print(string what)
		{
			Console.WriteLine(DateTime.Now + "  " + what + "; mappings:");
			foreach (KeyValuePair<string, Mapping> e in Table)
			{
				Console.WriteLine("  " + e.Key.PadRight(10) + " -> " + e.Value.Client + ":" + e.Value.InternalPort + "  \"" + e.Value.Description + "\"");
			}
		}

		static string Envelope(string inner)
		{
			return "<?xml version=\"1.0\"?><s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\" s:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\"><s:Body>" + inner + "</s:Body></s:Envelope>";
		}

		static string Fault(int code, string text)
		{
			return Envelope("<s:Fault><faultcode>s:Client</faultcode><faultstring>UPnPError</faultstring><detail><UPnPError xmlns=\"urn:schemas-upnp-org:control-1-0\"><errorCode>" + code + "</errorCode><errorDescription>" + text + "</errorDescription></UPnPError></detail></s:Fault>");
		}

		static string Description()
		{
			return "<?xml version=\"1.0\"?>" +
				"<root xmlns=\"urn:schemas-upnp-org:device-1-0\"><specVersion><major>1</major><minor>0</minor></specVersion>" +
				"<device><deviceType>urn:schemas-upnp-org:device:InternetGatewayDevice:1</deviceType>" +
				"<friendlyName>Router stand-in</friendlyName><manufacturer>stand-in</manufacturer><modelName>RouterStandIn</modelName>" +
				"<UDN>uuid:00000000-0000-0000-0000-000000000001</UDN>" +
				"<deviceList><device><deviceType>urn:schemas-upnp-org:device:WANDevice:1</deviceType>" +
				"<UDN>uuid:00000000-0000-0000-0000-000000000002</UDN>" +
				"<deviceList><device><deviceType>urn:schemas-upnp-org:device:WANConnectionDevice:1</deviceType>" +
				"<UDN>uuid:00000000-0000-0000-0000-000000000003</UDN>" +
				"<serviceList><service><serviceType>" + ServiceType + "</serviceType>" +
				"<serviceId>urn:upnp-org:serviceId:WANIPConn1</serviceId>" +
				"<controlURL>/ctl/IPConn</controlURL><eventSubURL>/evt/IPConn</eventSubURL><SCPDURL>/WANIPCn.xml</SCPDURL>" +
				"</service></serviceList></device></deviceList></device></deviceList></device></root>";
		}
	}
}
