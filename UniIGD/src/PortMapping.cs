using System;
using System.Configuration;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;

namespace UniIGD {
	/// <summary>
	/// Class for finding Internet Gateway Device via UPnP and port mapping.
	/// </summary>
	public class PortMapping {
		/// <summary>
		/// The probe must run before Discover, because Discover only accepts a device whose
		/// location URL contains the gateway address that the probe records.
		/// </summary>
		public PortMapping() {
			try {
                // Detect network
                DefaultGateways_Probe();

                // Discover a Internet Gateway Device, IGD.
				bool hasIGD = this.Discover();
				if (hasIGD == true) {
					this.m_HasIGD = true;
				}
			}
			catch (Exception e) {
                throw e;
            }
        }

		/// <summary>
		/// Where the search is sent (address:port) and which gateway is taken: the broadcast
		/// address and the machine's gateway, unless the program's config names others in its
		/// appSettings ("IGDSearchAddress", "IGDGateway"), e.g. a router on this machine.
		/// </summary>
		public static string SearchAddress = ConfigurationManager.AppSettings["IGDSearchAddress"] ?? "255.255.255.255:1900";
		public static string GatewayAddress = ConfigurationManager.AppSettings["IGDGateway"];

		/// <summary>
		/// Check whether the Internet Gateway Device found.
		/// </summary>
		public bool IGDFound {
			get {
				return m_HasIGD;
			}
		}
		
		/// <summary>
		/// Retrieving an external IP address
		/// </summary>
		public string ExternalIP {
			// Every read sends a fresh GetExternalIPAddress request to the router.
			get {
                // Getting an external IP address
                this.GetExternalIP();

                // Return IGD external address
                return m_ExternalIP.ToString();
			}
		}

        /// <summary>
        /// Retrieving an internal IP address
        /// </summary>
        public string InternalIP {
            get {
                // Return IGD internal address
                return m_MyAddress.ToString();
            }
        }

        /// <summary>
        /// Retrieving the gateway address
        /// </summary>
        public string GateWayHost {
            get {
                // Return gateway address
                return m_gatewayHost.ToString();
            }
        }

        /// <summary>
        /// Retrieving an description url
        /// </summary>
        public string DescriptionURL {
			get {
				return m_DescriptionURL;
			}
		}

        /// <summary>
        /// Retrieving an service url
        /// </summary>
        public string ServiceURL {
			get {
				return m_ServiceURL;
			}
		}

        /// <summary>
        /// Number of retries
        /// </summary>
		public int Retry {
			get {
				return this.m_Retry;
			}
			// With a value of zero or less, TryPostMessage sends nothing and returns false, so
			// every SOAP call fails.
			set {
				this.m_Retry = value;
			}
		}
		
		/// <summary>
		/// port map entry
		/// </summary>
		public struct PortMappingEntry {
            public IPAddress RemoteHost;
			public int ExternalPort;
			public IPAddress InternalClient;
			public int InternalPort;
			public ProtocolType Protocol;
			public bool Enabled;
            public String Description;
            public int LeaseDuration;
        }

        /// <summary>
        /// Discover a Internet Gateway Device in LAN and return existing.
        /// </summary>
        public bool Discover() {
            //Create socket
            Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            // This option is needed to send to the limited broadcast address.
            s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
            // When no more replies come, Receive throws after 3 s; the catch below ends the
            // search. This matches the MX:3 wait asked of responders.
            s.ReceiveTimeout = 3000;

			//Create UDP Datagrams to be IGD composition
			string req =
				"M-SEARCH * HTTP/1.1\r\n" +
				"HOST: 239.255.255.250:1900\r\n" +
				"ST:upnp:rootdevice\r\n" +
				"MAN:\"ssdp:discover\"\r\n" +
				"MX:3\r\n\r\n";
			byte[] data = Encoding.ASCII.GetBytes(req);

			string[] search = SearchAddress.Split(':');
			IPEndPoint ipe = new IPEndPoint(IPAddress.Parse(search[0]), int.Parse(search[1]));
			byte[] buffer = new byte[0x1000];

			//Send datagram
			s.SendTo(data, ipe);
			// UDP gives no delivery guarantee, so three copies raise the chance one reaches the
			// router. Duplicate replies are harmless because the first accepted one returns.
			s.SendTo(data, ipe);
			s.SendTo(data, ipe);
			int length = 0;
            int retries=0;

            //Receiving Responses
            do {
                try {
                    // Receiving
                    length = s.Receive(buffer);

					//Response conversion
                    string resp =
						Encoding.ASCII.GetString(buffer, 0, length).ToLower();

                    //IGD type of Device
                    if (resp.Contains("upnp:rootdevice")) {
                        //Getting Service Description URL
                        m_DescriptionURL = resp.Substring(
							resp.ToLower().IndexOf("location:") + 9);
                        m_DescriptionURL = m_DescriptionURL.Substring(
							0, m_DescriptionURL.IndexOf("\r")).Trim();

                        // Root devices whose URL does not contain the gateway address are passed
                        // over.
                        if (m_DescriptionURL.IndexOf(m_gatewayHost.ToString()) > -1) {
                            // Retrieving a Service URL
                            m_ServiceURL = GetServiceUrl(m_DescriptionURL);

                            //Returns True if you have successfully retrieved a URL
                            if (!string.IsNullOrEmpty(m_ServiceURL)) {
                                return true;
                            }
                            else {
                                // This device is not a usable gateway; keep reading further
                                // replies.
                                m_ServiceURL = null;
                            }
                        }
                    }
                    retries++; 
                }
				catch (SocketException ex) {
					string msg = ex.Message;
					break;
                }
            } while (length > 0); //<-Repeat until you no longer respond

            //Response is not expected
            //or a return value when we could not find an IGD
            return false;
        }

        /// <summary>
        /// Retrieving a Service URL from Service Description URL
        /// </summary>
        private string GetServiceUrl(string resp) {
            try {
                //Access to the Internet Gateway Device Service Description
                System.Xml.XmlDocument xdd = new System.Xml.XmlDocument();
                // With no resolver, the parser fetches no external DTD or entity named in the
                // device's description.
                xdd.XmlResolver = null;
                // The response is closed after reading, or its connection stays taken and the
                // next minute's requests to the router wait for it.
                using (System.Net.WebResponse descResp = System.Net.WebRequest.Create(resp).GetResponse()) {
                    xdd.Load(descResp.GetResponseStream());
                }

                System.Xml.XmlNamespaceManager nsMgr =
					new System.Xml.XmlNamespaceManager(xdd.NameTable);
                // XPath cannot match default-namespace elements without a prefix, so "tns" is
                // bound to the device namespace.
                nsMgr.AddNamespace("tns", "urn:schemas-upnp-org:device-1-0");

				//Check that the Service Description
				//which device is included in response
                System.Xml.XmlNode typen = xdd.SelectSingleNode(
					"//tns:device/tns:deviceType/text()", nsMgr);

                // A missing deviceType node makes typen null; the resulting exception is caught
                // below and gives null.
                if (!typen.Value.Contains("InternetGatewayDevice")) {
                    return null; //Does not contain the expected error
                }
				
				// Only a WANIPConnection:1 service is used; a device with no such service yields
				// null.
				System.Xml.XmlNode n = xdd.SelectSingleNode(
					"//tns:service[tns:serviceType=\"urn:schemas-upnp-org:service:WANIPConnection:1\"]/tns:controlURL/text()", nsMgr);
                if (n == null) {
                    return null;
                }
                // The control URL is often relative to the description's host.
                return CombineUrls(resp, n.Value);
            }
            catch {
                return null; //If there is no valid control URL
            }
        }

		/// <summary>
		/// Return merged control urls
		/// </summary>
		private string CombineUrls(string resp, string p) {
            int n = resp.IndexOf("://");
			n = resp.IndexOf('/', n + 3);
			if (p.IndexOf("://") >= 0) {
				return p;
			}
			else {
				return resp.Substring(0, n) + p;
			}
        }

        /// <summary>
        /// Detect current IP address and gateway
        /// </summary>
        private void DefaultGateways_Probe() {
            // A gateway named in the config is taken instead, with this machine's address
            // toward it (a connected UDP socket sends nothing).
            if (!string.IsNullOrEmpty(GatewayAddress)) {
                m_gatewayHost = IPAddress.Parse(GatewayAddress);
                using (Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp)) {
                    s.Connect(m_gatewayHost, 1900);
                    m_MyAddress = ((IPEndPoint)s.LocalEndPoint).Address;
                }
                return;
            }
            IPGlobalProperties p = IPGlobalProperties.GetIPGlobalProperties();
            foreach (System.Net.NetworkInformation.NetworkInterface adapter in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces()) {
                System.Net.NetworkInformation.IPInterfaceProperties adapterProperties = adapter.GetIPProperties();

                System.Net.NetworkInformation.GatewayIPAddressInformationCollection addresses = adapterProperties.GatewayAddresses;

                // The local address comes from the first adapter that lists a gateway and has an
                // IPv4 address. The gateway ends up as the last IPv4 one listed across all adapters.
                foreach (System.Net.NetworkInformation.GatewayIPAddressInformation address in addresses) {
                    if (m_MyAddress == null) {
                        for (int i = 0; i < adapter.GetIPProperties().UnicastAddresses.Count; i++) {
                            if (adapter.GetIPProperties().UnicastAddresses[i].Address.AddressFamily == AddressFamily.InterNetwork) {
                                m_MyAddress = adapter.GetIPProperties().UnicastAddresses[i].Address;
                                break;
                            }
                        }
                    }
                    if (address.Address.AddressFamily == AddressFamily.InterNetwork) {
                        m_gatewayHost = address.Address;
                    }
                }
            }
        }

        /// <summary>
        /// Getting an external IP address
        /// </summary>
        public void GetExternalIP() {
			if (m_HasIGD == false) {
				return ;
			}
            m_ExternalIP = IPAddress.None;

			SoapBuilder soap = new SoapBuilder(
				this.m_ServiceURL, "GetExternalIPAddress", this.m_Retry);
            try {
                if (soap.TryPostMessage()) {
                    string ip = soap.GetValue("NewExternalIPAddress");
                    this.m_ExternalIP = IPAddress.Parse(ip);
                }
            }
            catch {}
        }

		/// <summary>
		/// Add a new port mapping
		/// </summary>
		public bool AddPortMapping(PortMappingEntry pmePort) {
			if (m_HasIGD == false) {
				return false;
			}
			try {
				bool isSuccess = false;
				SoapBuilder soap = new SoapBuilder(
					this.m_ServiceURL, "AddPortMapping", this.m_Retry);

				// An empty remote host asks for a mapping from any remote host.
				soap.AddParams("NewRemoteHost", "");
				soap.AddParams("NewExternalPort", pmePort.ExternalPort);
				soap.AddParams("NewProtocol", pmePort.Protocol);
				soap.AddParams("NewInternalPort", pmePort.InternalPort);
				// The internal client is always this machine's address. The entry's
				// InternalClient, RemoteHost, Enabled and LeaseDuration are not sent.
				soap.AddParams("NewInternalClient", m_MyAddress);
				soap.AddParams("NewEnabled", 1);
				soap.AddParams("NewPortMappingDescription", pmePort.Description);
				// A lease of 0 asks for a mapping with no expiry.
				soap.AddParams("NewLeaseDuration", 0);

				if (soap.TryPostMessage()) {
					isSuccess = true;
				}
				return isSuccess;
			}
			catch (Exception e) {
                throw e;
			}
		}

		/// <summary>
		/// Delete the specified entry port mapping
		/// </summary>
		public bool DeletePortMapping(PortMappingEntry pmePort) {
			if (m_HasIGD == false) {
				return false;
			}
			try {
				bool isSuccess = false;
				SoapBuilder soap = new SoapBuilder(
					this.m_ServiceURL, "DeletePortMapping", this.m_Retry);
				// The one-argument overload sends an empty string.
				soap.AddParams("NewRemoteHost");
				soap.AddParams("NewExternalPort", pmePort.ExternalPort);
				soap.AddParams("NewProtocol", pmePort.Protocol);

				if (soap.TryPostMessage()) {
					isSuccess = true;
				}
				return isSuccess;
			}
			catch (Exception e) {
                throw e;
			}
		}

		/// <summary>
		/// Get information on the specified entry port mapping
		/// </summary>
		public PortMappingEntry GetSpecificPortMappingEntry(PortMappingEntry pmePort) {
			// These defaults are returned when there is no IGD or the lookup fails. InternalClient
			// left as IPAddress.None marks a failed lookup.
			PortMappingEntry pme = default(PortMappingEntry);
			pme.ExternalPort = pmePort.ExternalPort;
			pme.Protocol = pmePort.Protocol;
			pme.InternalPort = 0;
			pme.InternalClient = IPAddress.None;
			pme.Enabled = false;
			pme.Description = string.Empty;

            if (m_HasIGD == false) {
                return pme;
            }

			try {
				SoapBuilder soap = new SoapBuilder(
					this.m_ServiceURL, "GetSpecificPortMappingEntry", this.m_Retry);

				soap.AddParams("NewRemoteHost", "");
				soap.AddParams("NewExternalPort", pmePort.ExternalPort);
				soap.AddParams("NewProtocol", pmePort.Protocol);

				if (soap.TryPostMessage()) {
					try {
						string InternalPort = soap.GetValue("NewInternalPort");
						string InternalClient = soap.GetValue("NewInternalClient");
						string Enabled = soap.GetValue("NewEnabled");
						string Description = soap.GetValue("NewPortMappingDescription");

						// Fields are parsed in order. A failure keeps those already set and leaves
						// the rest at their defaults.
						pme.InternalPort = int.Parse(InternalPort);
						pme.InternalClient = IPAddress.Parse(InternalClient);
						pme.Enabled = int.Parse(Enabled) > 0;
						pme.Description = Description;
					}
                    catch {}
				}
                return pme;
			}
			catch (Exception e) {
                throw e;
			}
		}

        //IGD Service Description URL
		string m_DescriptionURL = null;
		//Use port mapping URL on IGD
		string m_ServiceURL = null;
		//Check for IGD
		bool m_HasIGD = false;
		//External IP address
		IPAddress m_ExternalIP = IPAddress.None;
        //local address
        IPAddress m_MyAddress = null;
        //Gateway Host
        IPAddress m_gatewayHost = null;
        //number of retries
        int m_Retry = 2;
    }
}
