/*
 * Builds one UPnP WANIPConnection SOAP action, posts it to a control URL and reads named values
 * from the reply. A caller creates it with the URL, action name and attempt count, adds arguments
 * with AddParams in the order the action lists them, calls TryPostMessage, and only then calls
 * GetValue.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using System.Text;

namespace UniIGD {

	/// <summary>
	/// SoapBuilder
	/// This class defines the methods to be used to communicate with IGD SOAP.
	/// </summary>
	internal class SoapBuilder {
		readonly string URL;
		readonly string Action;
		readonly int Retry;
		
		XmlDocument Response;
		XmlNamespaceManager nsMgr;

		/// <summary>
		/// These three lists stay the same length because each AddParams call appends once to each;
		/// TryPostMessage pairs them by index.
		/// </summary>
		List<string> Params = new List<string>();
		List<string> Types = new List<string>();
		List<object> Values = new List<object>();
		
		/// <summary>
		/// function constractor
		/// </summary>
		public SoapBuilder(string url, string action, int retry) {
			URL = url;
			Action = action;
			Retry = retry;
		}

		/// <summary>
		/// Add parameter
		/// </summary>
		public void AddParams(string sParam) {
			AddParams(sParam, string.Empty);
		}
		
		/// <summary>
		/// Add parameter
		/// </summary>
		public void AddParams(string sParam, object oValue) {
			Params.Add(sParam);

            string sType;
			// Values are later written through string formatting, so only the type label is chosen
			// here; for example, ProtocolType.Tcp is sent as "TCP".
			if ((oValue is int)) {
				sType = "ui2";
			}
			else if ((oValue is string)) {
				sType = "string";
			}
			else if (oValue is ProtocolType) {
				sType = "string";
				oValue = oValue.ToString().ToUpper();
			}
			else if (oValue is IPAddress) {
				sType = "string";
			}
			else {
				sType = "string";
			}
			Types.Add(sType);
			Values.Add(oValue);
		}

		/// <summary>
		/// Get argument information
		/// </summary>
		public string GetValue(string Param) {
			// Response is only set after a successful TryPostMessage; before that, or when the
			// element is absent, this throws instead of returning null.
			System.Xml.XmlNode n = this.Response.SelectSingleNode(
				string.Format("//{0}/text()", Param), nsMgr);
			return n.Value;
		}
		
		/// <summary>
		/// Message to retry
		/// </summary>
		public bool TryPostMessage() {
			bool isOK = false;

            //Create SOAP message
			StringBuilder SBuilder = new StringBuilder();
			SBuilder.AppendLine("<?xml version=\"1.0\"?>");
			SBuilder.Append(
				"<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\" SOAP-ENV:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\">");
			SBuilder.Append("<SOAP-ENV:Body>");
			SBuilder.AppendFormat(
				"<m:{0} xmlns:m=\"urn:schemas-upnp-org:service:WANIPConnection:1\">",
				Action);
			for (int i = 0; i < Params.Count; ++i) {
				SBuilder.AppendFormat(
					"<{0} xmlns:dt=\"urn:schemas-microsoft-com:datatypes\" dt:dt=\"{1}\">{2}</{0}>",
					Params[i], Types[i], Values[i]);
			}
			SBuilder.AppendFormat("</m:{0}>", Action);
			SBuilder.Append("</SOAP-ENV:Body>");
			SBuilder.Append("</SOAP-ENV:Envelope>");
			byte[] data = Encoding.UTF8.GetBytes(SBuilder.ToString());
			
            // Send a Soap message, please try again if an exception occurs
			for (int i = 0; i < Retry; ++i) {
				System.Net.WebRequest w = System.Net.WebRequest.Create(URL);
				w.Method = "POST";
				w.Headers.Add("SOAPACTION", "\"urn:schemas-upnp-org:service:WANIPConnection:1#" + Action + "\"");
				w.ContentType = "text/xml; charset=\"utf-8\"";
				w.ContentLength = data.Length;
				System.Net.WebResponse resp = null;
				try {
					w.GetRequestStream().Write(data, 0, data.Length);
					
                    //Convert the response to a XML Document
					Response = new XmlDocument();
					Response.XmlResolver = null;
					resp = w.GetResponse();
					Response.Load(resp.GetResponseStream());

					nsMgr = new System.Xml.XmlNamespaceManager(Response.NameTable);
					nsMgr.AddNamespace("tns", "urn:schemas-upnp-org:device-1-0");
					isOK = true;
				}
				catch (Exception e) {
					WebException we = e as WebException;
					if (we != null && we.Response != null) {
						// The error reply is closed so its connection is freed for the next
						// attempt.
						we.Response.Close();
					}
					if (i == Retry - 1) {
						throw e;
					}
					else {
						continue;
					}
				}
				finally {
					if (resp != null) {
						resp.Close();
					}
				}
				// Reached only after a successful load, so a good reply ends the loop.
				break;
			}
			return isOK;
		}
	}
}
