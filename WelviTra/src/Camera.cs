/*
 * Probes network cameras over HTTP with a user ID and password and reports each outcome as an XML
 * string built with uXML. ChkIDPwd picks a page by model name and records whether a request with
 * the given credentials succeeds. GetCamMacAddress picks a page by numeric device key, fetches it
 * through CallCGI and scrapes a MAC or serial value out of the returned text. CallCGI puts the raw
 * body, or an error entry, under the first node of a new document. GetCamMacAddress reloads that
 * text and then adds its own MacAddr entry, so its result also carries the fetched body or the
 * error.
 */
using System;
using System.IO;
using System.Net;
using UniXML;

namespace WelviTra
{
	/// <summary>
	/// Derives from MarshalByRefObject, so a caller in another application domain works through a
	/// proxy to one instance rather than a copy.
	/// </summary>
	public class Camera : MarshalByRefObject
	{
		~Camera()
		{
		}

		/// <summary>
		/// Returns XML whose first node holds one entry: Result "OK" or "Failed", ErrorCode "E034"
		/// for a 401 reply, or ErrorMsg for any other failure.
		/// </summary>
		public string ChkIDPwd(string ModelName, string CameraIP, string HTTPPort, string CameraID, string CameraPwd)
		{
			uXML uUtil = new uXML();
			string CGIURL = "";
			string str = ModelName;
			switch (str)
			{
				case "DCS-900 ver. Bx":
				case "DCS-G900":
					{
						CGIURL = "/Stssys.htm";
						break;
					}
				case "DCS-910":
				case "DCS-920":
					{
						CGIURL = "/STSDEV.htm";
						break;
					}
				case "DCS-900 ver. Ax":
				case "DCS-900W":
					{
						CGIURL = "/Config6.htm";
						break;
					}
				case "DCS-2000":
				case "DCS-2100+":
				case "DCS-5300":
				case "DCS-5300W":
				case "DCS-2100":
				case "DCS-2100G":
				case "DCS-5300G":
				case "DCS-3220":
				case "DCS-3220G":
				case "DCS-6620":
				case "DCS-6620G":
				case "DCS-2120 ver. Ax":
				case "DCS-5220":
				case "DCS-3420":
				case "DCS-2120 ver. Bx":
					{
						CGIURL = "/cgi-bin/admin/configfile.cgi";
						break;
					}
				case "DCS-5610":
				case "DCS-3415":
				case "DCS-6110":
				case "DCS-3110":
					{
						CGIURL = "/cgi-bin/operator/getparam.cgi?system_info_modelname";
						break;
					}
				case "DCS-950":
				case "DCS-950G":
				case "DCS-1110":
					{
						CGIURL = "/getPort.asp";
						break;
					}
				case "DCS-3410":
				case "DCS-2102":
				case "DCS-2111":
				case "DCS-2121":
					{
						CGIURL = "/users/verify.cgi";
						break;
					}
				// An unlisted model name leaves the path empty, so the request goes to the server
				// root and only tests whether that page accepts the credentials.
				default:
					{
						CGIURL = "";
						break;
					}
			}
			HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(string.Concat(new string[] { "http://", CameraIP, ":", HTTPPort, CGIURL }));
			HttpWebResponse webResponse = null;
			webRequest.PreAuthenticate = true;
			webRequest.Credentials = new NetworkCredential(CameraID, CameraPwd);
			// Timeout is in milliseconds, so an unreachable camera fails after about 10 seconds
			// with a WebException.
			webRequest.Timeout = 10000;
			uNode RootPath = uUtil.ChildNodes.Item(0);
			string str1;
			try
			{
				webResponse = (HttpWebResponse)webRequest.GetResponse();
				// GetResponse throws a WebException for error statuses, so this branch sees only
				// non-error replies; any of them other than 200 is reported as "Failed".
				if (webResponse.StatusCode == HttpStatusCode.OK)
				{
					RootPath.AddNode("Result", "OK");
				}
				else
				{
					RootPath.AddNode("Result", "Failed");
				}
				webResponse.Close();
				str1 = uUtil.xml;
			}
			catch (WebException webException)
			{
				// A WebException with a response means the camera answered with an error status.
				// Without one, the request never got a reply, for example on a timeout or refused
				// connection.
				if (webException.Response != null)
				{
					using (HttpWebResponse httpRes = (HttpWebResponse)webException.Response)
					{
						if (httpRes.StatusCode == HttpStatusCode.Unauthorized)
						{
							RootPath.AddNode("ErrorCode", "E034");
						}
						else
						{
							RootPath.AddNode("ErrorMsg", httpRes.StatusDescription);
						}
					}
				}
				else
				{
					// The message names the model and IP so callers checking several cameras can
					// tell which one failed, for example "ModelName (host) : The operation has
					// timed out".
					RootPath.AddNode("ErrorMsg", string.Concat(new string[] { ModelName, " (", CameraIP, ") : ", webException.Message }));
				}
				str1 = uUtil.xml;
			}
			finally
			{
				// Closes the response if an exception was raised after it was obtained. Exceptions
				// other than WebException are not caught and leave this method.
				if (webResponse != null)
				{
					webResponse.Close();
				}
			}
			return str1;
		}

		/// <summary>
		/// DeviceKey selects both the page and the rule for scraping it. Each rule finds a label,
		/// takes the text after it up to a closing marker, and strips separators. An unlisted key
		/// sends no request and yields MacAddr "Error".
		/// </summary>
		public string GetCamMacAddress(string strCamIP, string strPort, string strCamID, string strCamPwd, int DeviceKey)
		{
			uXML uResult = new uXML();
			uNode RootPath;
			string strURL = "";
			string strSource = "";
			string strMac = "";
			string SearchWord = "";
			string SearchWord1 = "";
			int IndexStr1 = 0;
			int IndexStr2 = 0;
			uXML uTemp;
			int num = DeviceKey;
			switch (num)
			{
				case 61:
				case 64:
				case 86:
				case 87:
					{
						strURL = "/Stssys.htm";
						strSource = this.CallCGI(strCamIP, strPort, strURL, strCamID, strCamPwd);
						uResult.LoadXML(strSource);
						// The text from CallCGI is reloaded so its Result entry, the raw page
						// body, can be read back out.
						RootPath = uResult.ChildNodes.Item(0);
						strSource = RootPath.ChildNodes.Item("Result").Text;
						SearchWord = "MAC Address</TD><TD>:</TD><TD>";
						IndexStr1 = strSource.IndexOf(SearchWord);
						// A label found at index 0 is treated the same as no match, leaving strMac
						// empty. For example, "MAC Address</TD><TD>:</TD><TD>00 11 22 33 44
						// 55</TD>" gives "001122334455".
						if (IndexStr1 > 0)
						{
							IndexStr2 = IndexStr1 + SearchWord.Length;
							strMac = strSource.Substring(IndexStr2, strSource.IndexOf("</", IndexStr2) - IndexStr2);
							strMac = strMac.Replace(" ", "");
						}
						break;
					}
				case 62:
				case 63:
					{
						strURL = "/Config6.htm";
						strSource = this.CallCGI(strCamIP, strPort, strURL, strCamID, strCamPwd);
						uResult.LoadXML(strSource);
						RootPath = uResult.ChildNodes.Item(0);
						strSource = RootPath.ChildNodes.Item("Result").Text;
						SearchWord = "Mac Address";
						IndexStr1 = strSource.IndexOf(SearchWord);
						if (IndexStr1 > 0)
						{
							// The value starts after the first ";" following the label and runs to
							// the next "</".
							IndexStr2 = strSource.IndexOf(";", IndexStr1 + SearchWord.Length) + 1;
							strMac = strSource.Substring(IndexStr2, strSource.IndexOf("</", IndexStr2) - IndexStr2);
							strMac = strMac.Replace(" ", "");
						}
						break;
					}
				case 65:
				case 66:
				case 67:
				case 68:
				case 69:
				case 70:
				case 71:
					{
						strURL = "/setup/devinfo.html";
						strSource = this.CallCGI(strCamIP, strPort, strURL, strCamID, strCamPwd);
						uResult.LoadXML(strSource);
						RootPath = uResult.ChildNodes.Item(0);
						strSource = RootPath.ChildNodes.Item("Result").Text;
						SearchWord = "Mac Address";
						IndexStr1 = strSource.IndexOf(SearchWord);
						if (IndexStr1 > 0)
						{
							// The value starts after the colon following the label. For example,
							// "Mac Address: 00-11-22-33-44-55</td>" gives " 001122334455", and the
							// leading space is trimmed later.
							IndexStr2 = strSource.IndexOf(":", IndexStr1 + SearchWord.Length) + 1;
							strMac = strSource.Substring(IndexStr2, strSource.IndexOf("</", IndexStr2) - IndexStr2);
							strMac = strMac.Replace("-", "");
						}
						break;
					}
				case 72:
				case 73:
				case 74:
				case 75:
				case 80:
					{
						strURL = "/setup/devinfo.vspx";
						strSource = this.CallCGI(strCamIP, strPort, strURL, strCamID, strCamPwd);
						uResult.LoadXML(strSource);
						RootPath = uResult.ChildNodes.Item(0);
						strSource = RootPath.ChildNodes.Item("Result").Text;
						SearchWord = "Mac Address";
						IndexStr1 = strSource.IndexOf(SearchWord);
						if (IndexStr1 > 0)
						{
							IndexStr2 = strSource.IndexOf(":", IndexStr1 + SearchWord.Length) + 1;
							strMac = strSource.Substring(IndexStr2, strSource.IndexOf("</", IndexStr2) - IndexStr2);
							strMac = strMac.Replace("-", "");
						}
						break;
					}
				case 76:
				case 78:
				case 82:
					{
						strURL = "/getDeviceInfo.asp";
						strSource = this.CallCGI(strCamIP, strPort, strURL, strCamID, strCamPwd);
						uResult.LoadXML(strSource);
						RootPath = uResult.ChildNodes.Item(0);
						strSource = RootPath.ChildNodes.Item("Result").Text;
						SearchWord = "MAC=";
						IndexStr1 = strSource.IndexOf(SearchWord);
						if (IndexStr1 > 0)
						{
							IndexStr2 = IndexStr1 + SearchWord.Length;
							// The value runs to the end of the line. For example,
							// "MAC=00:11:22:33:44:55\n" gives "001122334455".
							strMac = strSource.Substring(IndexStr2, strSource.IndexOf("\n", IndexStr2) - IndexStr2);
							strMac = strMac.Replace(":", "");
						}
						break;
					}
				case 77:
				case 79:
				case 81:
					{
						strURL = "/cgi-bin/admin/getparamjs.cgi?system";
						strSource = this.CallCGI(strCamIP, strPort, strURL, strCamID, strCamPwd);
						uResult.LoadXML(strSource);
						RootPath = uResult.ChildNodes.Item(0);
						strSource = RootPath.ChildNodes.Item("Result").Text;
						// These pages report a serial number line rather than a MAC line. Double
						// quotes around the value are removed.
						SearchWord = "_serialnumber=";
						IndexStr1 = strSource.IndexOf(SearchWord);
						if (IndexStr1 > 0)
						{
							IndexStr2 = IndexStr1 + SearchWord.Length;
							strMac = strSource.Substring(IndexStr2, strSource.IndexOf("\r\n", IndexStr2) - IndexStr2);
							strMac = strMac.Replace("\"", "");
						}
						break;
					}
				case 84:
				case 85:
				case 90:
				case 91:
				case 97:
					{
						strURL = "/cgi-bin/admin/getparam.cgi?system";
						strSource = this.CallCGI(strCamIP, strPort, strURL, strCamID, strCamPwd);
						uResult.LoadXML(strSource);
						RootPath = uResult.ChildNodes.Item(0);
						strSource = RootPath.ChildNodes.Item("Result").Text;
						// An empty body, as left after a failed request, skips scraping and leaves
						// MacAddr "Error".
						if (strSource != "")
						{
							SearchWord = "_serialnumber='";
							IndexStr1 = strSource.IndexOf(SearchWord);
							if (IndexStr1 > 0)
							{
								IndexStr2 = IndexStr1 + SearchWord.Length;
								strMac = strSource.Substring(IndexStr2, strSource.IndexOf("'\r\n", IndexStr2) - IndexStr2);
							}
							SearchWord = "system_info_extendedmodelname='";
							IndexStr1 = strSource.IndexOf(SearchWord);
							if (IndexStr1 > 0)
							{
								IndexStr2 = IndexStr1 + SearchWord.Length;
								SearchWord1 = strSource.Substring(IndexStr2, strSource.IndexOf("'\r\n", IndexStr2) - IndexStr2);
							}
							// ModelName is added whenever the body is non-empty. It stays empty if
							// the extended model name line is missing.
							RootPath.AddNode("ModelName", SearchWord1);
						}
						break;
					}
				case 83:
				case 88:
				case 89:
				case 92:
				case 93:
					{
						strURL = "/eng/admin/st_device.cgi";
						strSource = this.CallCGI(strCamIP, strPort, strURL, strCamID, strCamPwd);
						uResult.LoadXML(strSource);
						RootPath = uResult.ChildNodes.Item(0);
						strSource = RootPath.ChildNodes.Item("Result").Text;
						if (strSource != "")
						{
							uTemp = new uXML();
							// This body is itself parsed as XML, and the MAC is read from
							// root/config/mac rather than searched for as text.
							if (uTemp.LoadXML(strSource))
							{
								strMac = uTemp.ChildNodes.Item("root").ChildNodes.Item("config").ChildNodes.Item("mac").Text;
								strMac = strMac.Replace(":", "");
							}
						}
						break;
					}
				case 94:
				case 95:
				case 96:
				case 506:
				case 507:
					{
						strURL = "/common/info.cgi";
						strSource = this.CallCGI(strCamIP, strPort, strURL, strCamID, strCamPwd);
						uResult.LoadXML(strSource);
						RootPath = uResult.ChildNodes.Item(0);
						strSource = RootPath.ChildNodes.Item("Result").Text;
						if (strSource != "")
						{
							SearchWord = "macaddr=";
							IndexStr1 = strSource.IndexOf(SearchWord);
							if (IndexStr1 > 0)
							{
								IndexStr2 = IndexStr1 + SearchWord.Length;
								strMac = strSource.Substring(IndexStr2, strSource.IndexOf("\r\n", IndexStr2) - IndexStr2);
								strMac = strMac.Replace(":", "");
							}
						}
						break;
					}
				case 505:
				case 508:
					{
						strURL = "/html/status.asp";
						strSource = this.CallCGI(strCamIP, strPort, strURL, strCamID, strCamPwd);
						uResult.LoadXML(strSource);
						RootPath = uResult.ChildNodes.Item(0);
						strSource = RootPath.ChildNodes.Item("Result").Text;
						if (strSource != "")
						{
							// The search text starts mid-word and spans the script and table-cell
							// markup, so the value is the next cell's text up to "</td>".
							SearchWord = "ocument.write(LANG_MAC);</script>\n</td>\n<td>";
							IndexStr1 = strSource.IndexOf(SearchWord);
							if (IndexStr1 > 0)
							{
								IndexStr2 = IndexStr1 + SearchWord.Length;
								strMac = strSource.Substring(IndexStr2, strSource.IndexOf("</td>", IndexStr2) - IndexStr2);
								strMac = strMac.Replace(":", "");
							}
						}
						break;
					}
			}
			// Trimming removes spaces left between a separator and the value.
			strMac = strMac.Trim();
			// Reassigned here because the default case never sets RootPath. This is also the
			// document loaded from CallCGI, so MacAddr is added beside any Result, ErrorCode or
			// ErrorMsg entry.
			RootPath = uResult.ChildNodes.Item(0);
			if (strMac == "")
			{
				RootPath.AddNode("MacAddr", "Error");
			}
			else
			{
				RootPath.AddNode("MacAddr", strMac);
			}
			return uResult.xml;
		}

		/// <summary>
		/// Fetches one page with the given credentials and returns XML. The full body goes under
		/// Result, or the error goes under ErrorCode/ErrorMsg as in ChkIDPwd, except that the
		/// no-reply message here carries only the exception text.
		/// </summary>
		private string CallCGI(string strCamIP, string strPort, string strURL, string strCamID, string strCamPwd)
		{
			uXML uCamData = new uXML();
			uNode rootNode = uCamData.ChildNodes.Item(0);
			HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(string.Concat(new string[] { "http://", strCamIP, ":", strPort, strURL }));
			HttpWebResponse webResponse = null;
			string str;
			webRequest.PreAuthenticate = true;
			webRequest.Credentials = new NetworkCredential(strCamID, strCamPwd);
			webRequest.Timeout = 10000;
			try
			{
				webResponse = (HttpWebResponse)webRequest.GetResponse();
				// StreamReader decodes the body with its default encoding and reads it whole
				// before the response is closed.
				StreamReader readStream = new StreamReader(webResponse.GetResponseStream());
				string strResult = readStream.ReadToEnd();
				webResponse.Close();
				rootNode.AddNode("Result", strResult);
				str = uCamData.xml;
			}
			catch (WebException exception)
			{
				if (exception.Response != null)
				{
					using (HttpWebResponse httpRes = (HttpWebResponse)exception.Response)
					{
						if (httpRes.StatusCode == HttpStatusCode.Unauthorized)
						{
							rootNode.AddNode("ErrorCode", "E034");
						}
						else
						{
							rootNode.AddNode("ErrorMsg", httpRes.StatusDescription);
						}
					}
				}
				else
				{
					rootNode.AddNode("ErrorMsg", exception.Message);
				}
				str = uCamData.xml;
			}
			finally
			{
				if (webResponse != null)
				{
					webResponse.Close();
				}
			}
			return str;
		}
	}
}
