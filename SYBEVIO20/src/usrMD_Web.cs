/*
 * Shows a device's motion-detection web page in a docked WebBrowser. The page is chosen when
 * DeviceDetailOID is assigned. The setter goes from the detail OID to the device, then to its
 * device type. From the type's DetailXML it reads the candidate motion URLs. It then probes each
 * one over HTTP, first without credentials and then with the device's account and password, and
 * navigates to the first URL that answers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Threading;

using UniBasic;
using TelvanorDB;
using UniLine;
using UniXML;

namespace SYBEVIO2._0
{
    public class usrMD_Web : usrBasic
    {
        private IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 22);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(534, 331);
            this.webBrowser.TabIndex = 1;
            this.webBrowser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowser_Navigating);
            this.webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
            // 
            // usrMD_Web
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.webBrowser);
            this.Name = "usrMD_Web";
            this.Size = new System.Drawing.Size(534, 331);
            this.ResumeLayout(false);

        }

        #endregion

        private WebBrowser webBrowser;
        /// <summary>
        /// Zero means no device is selected; the browser is then cleared.
        /// </summary>
        private int m_deviceDetailOID = 0;
        private usrDeviceConfig oDeviconfig;

        public usrMD_Web()
        {
            InitializeComponent();
        }

        public int DeviceDetailOID
        {
            set
            {
                // Assigning the current value returns early, so the same OID never triggers a
                // reload or new probes.
                if (m_deviceDetailOID == value)
                {
                    return;
                }
                m_deviceDetailOID = value;
               if (m_deviceDetailOID == 0)
                {
                    webBrowser.Navigate("", false);
                }
                else
                {
                    DeviceDetail dd = new DeviceDetail(m_deviceDetailOID);
                    Device  dev = new Device(dd.DeviceOID);
                    DeviceType dt = new DeviceType(dev.DeviceKey);
                    // An empty DetailXML skips navigation, and the browser keeps whatever page it
                    // last showed.
                    if (dt.DetailXML != "")
                    {
                        string xml = dt.DetailXML;
                        UniXML.uXML u = new uXML(xml);

                        // The MotionDetect node is looked up under the first child of the XML
                        // root; SupportMotion and MotionURL are read from its children.
                        UniXML.uNode MotionDetect = u.ChildNodes.Item(0).ChildNodes.Item("MotionDetect");
                        int Support = int.Parse(MotionDetect.ChildNodes.Item("SupportMotion").Text);
                        string URLs = MotionDetect.ChildNodes.Item("MotionURL").Text;

                        // MotionURL holds semicolon-separated paths, such as "/a;/b".
                        string[] URLArray =URLs.Split(';');
                        string strUrl = "";

                        for (int i = 0; i < URLArray.Length; i++)
                        {
                            strUrl = dev.NetworkIP + ":" + dev.NetworkPort.ToString() + URLArray[i];
                            // Each candidate can take up to two 10-second probes before the next
                            // one is tried, and all of it blocks the caller. If none answers,
                            // strUrl keeps the last candidate.
                            if (URLExist(strUrl))
                            {
                                break;
                            }
                            if (URLExist(strUrl, dev.DeviceAccount, dev.DevicePassword))
                            {
                                break;
                            }
                        }
                        strUrl = "Http://" + strUrl;
                        webBrowser.Navigate(strUrl);
                    }
                }
            }
            get
            {
                return m_deviceDetailOID;
            }
        }

        public void SetParent(usrDeviceConfig usr)
        {
            oDeviconfig = usr;
        }
        /// <summary>
        /// Any exception returns false, including WebException for HTTP error statuses and
        /// timeouts.
        /// </summary>
        private bool URLExist(string strURL)
        {
            WebRequest webRequest = null;
            webRequest = WebRequest.Create("http://" + strURL);
            webRequest.Timeout = 10 * 1000;
            try
            {
                webRequest.GetResponse().Close();
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        private bool URLExist(string strURL, string strCamID, string strCamPwd)
        {
            WebRequest webRequest = null;
            webRequest = WebRequest.Create("http://" + strURL);
            // Sends the credentials with the first request instead of waiting for an
            // authentication challenge.
            webRequest.PreAuthenticate = true;
            webRequest.Credentials = new NetworkCredential(strCamID, strCamPwd);
            webRequest.Timeout = 10 * 1000;
            try
            {
                webRequest.GetResponse().Close();
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        private string RandomString(int iSeed, int iMin, int iMax, int ilength)
        {
            // The same seed always gives the same string.
            Random ra = new Random(iSeed);
            string ranstr = "";
            for (int i = 0; i < ilength; i++)
            {
                // Next excludes iMax, and each value is appended as text. With a range such as 0
                // to 100, one step may add two digits, so the result can be longer than ilength.
                ranstr = ranstr + ra.Next(iMin, iMax).ToString();
            }
            return ranstr;
        }
        private string EnBase64(string strInput)
        {
            // ASCIIEncoding turns non-ASCII characters into '?' before encoding; "ab" becomes
            // "YWI=".
            System.Text.ASCIIEncoding ssc = new System.Text.ASCIIEncoding();
            byte[] btArray = ssc.GetBytes(strInput);
            string base64decode = System.Convert.ToBase64String(btArray);

            return base64decode;
        }
        private void scriptWindow_Error(object sender, HtmlElementErrorEventArgs e)
        {
            // Marks the script error as handled, so the browser does not show its error dialog.
            e.Handled = true;
        }
        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }

        private void webBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
        }
    }
}
