/*
 * Reads image settings such as brightness, contrast, hue and saturation from network cameras over
 * HTTP, and returns them as XML. QueryImageQuality picks a page or CGI path by the numeric device
 * key and fetches it through CallCGI with the given user and password. It then cuts each setting
 * out of the raw reply text by finding a marker and taking the value that follows it. Each value
 * found is appended under the document's first child node, and the document's XML is returned.
 * CallCGI turns HTTP failures into a UniMSG error document rather than throwing, so for the models
 * whose reply is loaded as XML, a failed request comes back as that error message.
 */
using System;
using System.Net;
using System.IO;
using UniXML;

namespace RennoNorDI {
    public class RennoNorCam
    {
        /// <summary>
        /// Returns CamConfig.xml. Which settings it holds depends on the key: keys with no case, or
        /// with a case that parses nothing, add no nodes. A setting is added only when its marker
        /// is found, so a setting that is not found is absent rather than empty.
        /// </summary>
        public string QueryImageQuality(int DeviceKey, string strCamIP, string strPort, string strCamID,string strCamPwd)
        {
            string strURL = "";
            string strReturn = "";
            string tmpStr = "";
            string strSource = "";
            int iStartPos;
            int iEndPos;

            // Result document. The cases that call LoadXML replace its content with the reply, or
            // with an empty UniMSG, before appending to ChildNodes.Item(0).
            uXML CamConfig = new uXML();

            switch (DeviceKey)
            {
                case 62:   // DFM-600
                case 63:   // DFM-601
                    strURL = "/config2.htm";
                    strReturn = CallCGI(strCamIP, strPort, strURL, strCamID, strCamPwd);
                    tmpStr = "Bright_cntl value=";
                    iStartPos = strReturn.IndexOf(tmpStr);
                    // IndexOf gives -1 when the marker is absent. This test also passes over a
                    // match at position 0.
                    if (iStartPos > 0)
                    {
                        // iEndPos lands one past the space that ends the attribute. Example: the
                        // marker is 18 characters; found at 10, it puts the opening quote at 28,
                        // the digits of 128 at 29 to 31, the closing quote at 32 and the space at
                        // 33. So iEndPos is 34 and the length 34 - 2 - 29 is 3, giving 128.
                        iEndPos = strReturn.IndexOf(" ", iStartPos + tmpStr.Length) + 1;
                        // The value is quoted, e.g. value="128" : it runs from after the opening
                        // quote up to the closing quote, two characters before iEndPos.
                        strSource = strReturn.Substring(iStartPos + tmpStr.Length+1, iEndPos - 2 - (iStartPos + tmpStr.Length+1));
                        CamConfig.ChildNodes.Item(0).AddNode("Brightness", strSource);
                    }
                    // Contrast and hue are cut the same way, and each search scans the whole reply
                    // again from its start.
                    tmpStr = "Contrast_cntl value=";
                    iStartPos = strReturn.IndexOf(tmpStr);
                    if (iStartPos > 0)
                    {
                        iEndPos = strReturn.IndexOf(" ", iStartPos + tmpStr.Length) + 1;
                        strSource = strReturn.Substring(iStartPos + tmpStr.Length+1, iEndPos - 2 - (iStartPos + tmpStr.Length+1));
                        CamConfig.ChildNodes.Item(0).AddNode("Contrast", strSource);
                    }
                    tmpStr = "Hue_cntl value=";
                    iStartPos = strReturn.IndexOf(tmpStr);
                    if (iStartPos > 0)
                    {
                        iEndPos = strReturn.IndexOf(" ", iStartPos + tmpStr.Length) + 1;
                        strSource = strReturn.Substring(iStartPos + tmpStr.Length+1, iEndPos - 2 - (iStartPos + tmpStr.Length+1));
                        CamConfig.ChildNodes.Item(0).AddNode("Hue", strSource);
                    }
                    break;
                case 65: // DCS-900/950/930L/932L/930/931L/1000/910/900W/920
                case 66: // DCS-6620G
                case 67: // DCS-2020
                case 68: // DCS-5220/5230/6230/5300W
                case 69: // DCS-5300
                case 70: // DCS-5210/5310
                case 71: // DCS-7110
                case 72:  // DCS-7010L
                case 73: // DCS-1130L
                case 74: // DCS-2120
                case 75:	// DCS-6620
                case 77: // DCS-3410
                case 79: // DCS-5230
                case 80: // DCS-6111
                case 81: // DCS-5030
                    strURL = "/cgi-bin/admin/configfile.cgi";
                    strReturn = CallCGI(strCamIP, strPort, strURL, strCamID, strCamPwd);
                    // The reply becomes the document whenever it parses as XML, whether it is the
                    // camera's configuration file or an error UniMSG from CallCGI. Only text that
                    // fails to parse is replaced by an empty UniMSG root. The scraped values are
                    // then appended to ChildNodes.Item(0) of whichever document was loaded.
                    if (!CamConfig.LoadXML(strReturn))
                    {
                        CamConfig.LoadXML("<UniMSG></UniMSG>");
                    }
                    // Each setting sits on the line after its opening tag. Example: the marker is
                    // 14 characters; found at 100, the value starts at 114. For the text 6
                    // followed by a line break, the search from 115 finds the break at 115, so the
                    // length is 1 and the value is 6.
                    tmpStr = "<brightness>\r\n";
                    iStartPos = strReturn.IndexOf(tmpStr);
                    if (iStartPos > 0)
                    {
                        iEndPos = strReturn.IndexOf("\r\n", iStartPos + tmpStr.Length + 1);
                        strSource = strReturn.Substring(iStartPos + tmpStr.Length, iEndPos - (iStartPos + tmpStr.Length));
                        CamConfig.ChildNodes.Item(0).AddNode("Brightness", strSource);
                    }
                    tmpStr = "<contrast>\r\n";
                    iStartPos = strReturn.IndexOf(tmpStr);
                    if (iStartPos > 0)
                    {
                        iEndPos = strReturn.IndexOf("\r\n", iStartPos + tmpStr.Length + 1);
                        strSource = strReturn.Substring(iStartPos + tmpStr.Length, iEndPos - (iStartPos + tmpStr.Length));
                        CamConfig.ChildNodes.Item(0).AddNode("Contrast", strSource);
                    }
                    tmpStr = "<saturation>\r\n";
                    iStartPos = strReturn.IndexOf(tmpStr);
                    if (iStartPos > 0)
                    {
                        iEndPos = strReturn.IndexOf("\r\n", iStartPos + tmpStr.Length + 1);
                        strSource = strReturn.Substring(iStartPos + tmpStr.Length, iEndPos - (iStartPos + tmpStr.Length));
                        CamConfig.ChildNodes.Item(0).AddNode("Saturation", strSource);
                    }
                    tmpStr = "<hue>\r\n";
                    iStartPos = strReturn.IndexOf(tmpStr);
                    if (iStartPos > 0)
                    {
                        iEndPos = strReturn.IndexOf("\r\n", iStartPos + tmpStr.Length + 1);
                        strSource = strReturn.Substring(iStartPos + tmpStr.Length, iEndPos - (iStartPos + tmpStr.Length));
                        CamConfig.ChildNodes.Item(0).AddNode("Hue", strSource);
                    }
                    break;
                case 84: // DCS-5221
                    // Asks for one parameter, and the reply is scanned for name='value' followed
                    // by a quote and a line break.
                    strURL = "/cgi-bin/operator/getparam.cgi?image_c0_brightness"; ;
                    strReturn = CallCGI(strCamIP, strPort, strURL, strCamID, strCamPwd);
                    if (!CamConfig.LoadXML(strReturn))
                    {
                        CamConfig.LoadXML("<UniMSG></UniMSG>");
                    }
                    // Unlike the parsers above, this one also accepts a match at position 0.
                    // Example: the marker is 21 characters, so a reply starting with it puts the
                    // value at 21. The search for the closing quote starts at 22 and finds it at
                    // 22, and the length 1 gives the single digit.
                    tmpStr = "image_c0_brightness='";
                    iStartPos = strReturn.IndexOf(tmpStr);
                    if (iStartPos >= 0)
                   {
                        iEndPos = strReturn.IndexOf("'\r\n", iStartPos + tmpStr.Length + 1);
                        strSource = strReturn.Substring(iStartPos + tmpStr.Length, iEndPos - (iStartPos + tmpStr.Length));
                        CamConfig.ChildNodes.Item(0).AddNode("Brightness", strSource);
                    }
                    break;
                case 515: // DSU-1100L
                    // One request serves both lookups below, and each marker is searched for in
                    // the same reply text.
                    strURL = "/cgi-bin/operator/getparam.cgi?image";
                    strReturn = CallCGI(strCamIP, strPort, strURL, strCamID, strCamPwd);
                    if (!CamConfig.LoadXML(strReturn))
                    {
                        CamConfig.LoadXML("<UniMSG></UniMSG>");
                    }
                    tmpStr = "image_c0_brightness='";
                    iStartPos = strReturn.IndexOf(tmpStr);
                    if (iStartPos >= 0)
                    {
                        iEndPos = strReturn.IndexOf("'\r\n", iStartPos + tmpStr.Length + 1);
                        strSource = strReturn.Substring(iStartPos + tmpStr.Length, iEndPos - (iStartPos + tmpStr.Length));
                        CamConfig.ChildNodes.Item(0).AddNode("Brightness", strSource);
                    }
                    tmpStr = "image_c0_saturation='";
                    iStartPos = strReturn.IndexOf(tmpStr);
                    if (iStartPos >= 0)
                    {
                        iEndPos = strReturn.IndexOf("'\r\n", iStartPos + tmpStr.Length + 1);
                        strSource = strReturn.Substring(iStartPos + tmpStr.Length, iEndPos - (iStartPos + tmpStr.Length));
                        CamConfig.ChildNodes.Item(0).AddNode("Saturation", strSource);
                    }
                    break;
                case 76: // DCS-2110
                case 78: // DSL-3410P
                    strURL = "/web/adv_image.asp";
                    strReturn = CallCGI(strCamIP, strPort, strURL, strCamID, strCamPwd);
                    break;
                case 82: // DCS-920/910/5220
                case 85: // DCS-5222L
                case 90: // DCS-942L
                case 91:  // DCS-932
                    strURL = "/cgi-bin/operator/getparam.cgi?image_c0_brightness";
                    strReturn = CallCGI(strCamIP, strPort, strURL, strCamID, strCamPwd);
                    // As for model 84: an error UniMSG from CallCGI is kept, anything else falls
                    // back to an empty UniMSG.
                    if (!CamConfig.LoadXML(strReturn))
                    {
                        CamConfig.LoadXML("<UniMSG></UniMSG>");
                    }
                    tmpStr = "image_c0_brightness='";

                    iStartPos = strReturn.IndexOf(tmpStr);
                    if (iStartPos >= 0)
                    {
                        iEndPos = strReturn.IndexOf("'\r\n", iStartPos + tmpStr.Length + 1);
                        strSource = strReturn.Substring(iStartPos + tmpStr.Length, iEndPos - (iStartPos + tmpStr.Length));
                        CamConfig.ChildNodes.Item(0).AddNode("Brightness", strSource);
                    }
                    break;
                case 64: // DCS-5000
                    break;
                case 83: // DPS-500
                    break;
                case 86: // DPS-101
                    break;
                case 87: // DSR-2100/1100
                    break;
                case 88: // DSC-6111
                    break;
                case 89: // DNR-322L
                    break;
                default :
                    break;
            }
            return CamConfig.xml;
        }

        private string CallCGI(string strCamIP, string strPort, string strURL, string strCamID, string strCamPwd)
        {
			uXML oUniMSG;
            HttpWebResponse webResp = null;
            HttpWebRequest myReq = (HttpWebRequest)WebRequest.Create("http://" + strCamIP + ":" + strPort + strURL);
            myReq.PreAuthenticate = true;
            myReq.Credentials = new NetworkCredential(strCamID, strCamPwd);
            myReq.Timeout = 10000; // 10 sec

            try
            {
                // On success the body is read to the end and the response is closed before
                // returning. The finally block then runs as well and calls Close on the same
                // response again.
                webResp = (HttpWebResponse)myReq.GetResponse();
                StreamReader stmResp = new StreamReader(webResp.GetResponseStream());
                string strResp = stmResp.ReadToEnd();
                webResp.Close();
                return strResp;
            }
            catch (WebException e)
            {
                // msgno starts at 0 and is overwritten in every branch below. It becomes 0509 for
                // a 401 reply and 0503 for any other HTTP error status. It becomes 0504 when no
                // response came back at all, as with a timeout or a refused connection.
                oUniMSG = new uXML("<UniMSG msgtype='E' msgno='0'></UniMSG>");
                if (e.Response != null)
                {
                    // The error response is disposed by using once the message has been built.
                    using (HttpWebResponse response = (HttpWebResponse)e.Response)
                    {
                        if (response.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            oUniMSG.ChildNodes.Item(0).Attributes.Item("msgno").Text = "0509";
                            return oUniMSG.xml;
                        }
                        else
                        {
                            oUniMSG.ChildNodes.Item(0).Attributes.Item("msgno").Text = "0503";
                            return oUniMSG.xml;
                        }
                    }
                }
                else
                {
                    oUniMSG.ChildNodes.Item(0).Attributes.Item("msgno").Text = "0504";
                    return oUniMSG.xml;
                }
            }
            finally
            {
                // Closes the response on paths that leave the try after it was obtained, including
                // a failure while the stream is read.
                if (webResp != null) webResp.Close();
            }
        }
    }
}
