/*
 * Shows a camera's live view and lets the user edit up to three motion-detection zones, each with
 * a sensitivity and a percentage value. Setting deviceDetailOID loads the camera's address and
 * credentials, resets the per-step flags and starts timGetData. That timer reads the ports over
 * HTTP, then reads the resolution and the zone string over a TCP socket, then calls MDViewerPlay
 * to open the viewer and draw the zones. btnOK_Click rebuilds the zone string and starts
 * timSetData, which sends an enable command and then the zone string. Both timers share
 * m_iTryAction and retry only the steps whose flags are still unset.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using TelvanorDB;
using UniXML;
using UniBasic;

using System.Net;
using System.Net.Sockets;
using System.IO;

namespace SYBEVIO2._0
{
	public partial class usrMD_Uni : usrBasic
	{
		/// <summary>
		/// Defaults given to a zone that btnNew_Click creates; the percentage default is c_nMDPer
		/// below.
		/// </summary>
		private const int c_nMDSen = 80;
		private const int c_nMDPer = 40;
		/// <summary>
		/// Written as ASCII from byte 0 of every 128-byte command packet; the command code goes at
		/// byte 16.
		/// </summary>
		private const string cCommandName = "Cellvision";

		/// <summary>
		/// Zero-based index of the zone last clicked in the viewer; the trackbar handlers write
		/// m_nSen and m_nPer at this index, so it must stay in 0..2.
		/// </summary>
		private int m_nMDZoneIndex;
		private int m_deviceDetailOID;
		private usrDeviceConfig oDeviconfig;
		private string m_strCamIP;
		private string m_strFirmVer;
		/// <summary>
		/// Step completion flags: a timer tick skips any step whose flag is set, so a retry resumes
		/// at the first step that failed.
		/// </summary>
		private bool m_lGetPort;
		private bool m_lGetResolution;
		private bool m_lGetMD;
		private bool m_lEnableMD;
		private bool m_lSetMD;
		/// <summary>
		/// Failed attempts counted across all steps of one timer run; once it exceeds m_iTryMax the
		/// timer stops and reports the failure.
		/// </summary>
		private int m_iTryAction;
		private System.Net.Sockets.Socket sckDevice;
		private System.Net.EndPoint remoteEP;

		/// <summary>
		/// Defaults that sckGetPort overwrites. The server port is the TCP port used for every
		/// socket command; the control and stream ports are passed to the viewer.
		/// </summary>
		private int m_iCamServerPort = 5100;
		private int m_iCamControlPort = 5000;
		private int m_iCamStreamPort = 5001;
		private int m_LocalPort = 9999;
		private int m_RemotePort = 10000;
		private string m_RemoteIP = "255.255.255.255";
		/// <summary>
		/// Applied as Socket.ReceiveTimeout, which counts milliseconds.
		/// </summary>
		private int m_ReceiveTimeout = 3;

		private UniXML.uXML oRetXML = new UniXML.uXML();
		/// <summary>
		/// Corner coordinates of one zone, as parsed from the '*'-separated zone string.
		/// </summary>
		private struct MDRect
		{
			public short X1;
			public short Y1;
			public short X2;
			public short Y2;

			/// <summary>
			/// Parameter order is x1, x2, y1, y2, which differs from the field order.
			/// </summary>
			public MDRect(short xx1, short xx2, short yy1, short yy2)
			{
				this.X1 = xx1;
				this.Y1 = yy1;
				this.X2 = xx2;
				this.Y2 = yy2;
			}
		}
		/// <summary>
		/// One entry per zone; btnNew_Click treats an all-zero rectangle as a free slot.
		/// </summary>
		private MDRect[] MD = new MDRect[3];
		private short[] m_nSen = new short[3];
		private short[] m_nPer = new short[3];
		/// <summary>
		/// HTTP port used for getPort.asp, taken from the device record.
		/// </summary>
		private int m_iCamPort = 80;
		private string m_strCamAccount = "";
		private string m_strCamPW = "";
		private string m_strResolution = "";
		private string m_strMD = "";
		private int m_iTryMax = 100;

		public usrMD_Uni()
		{
			InitializeComponent();
		}
		public usrMD_Uni(int intDeviceDetailOID)
		{
			InitializeComponent();
		}
		/// <summary>
		/// Sends a GET to /getPort.asp with the stored account and a 10 s timeout. Any successful
		/// response returns true; if the reply has fewer than five fields, the ports keep their
		/// earlier values. An HTTP error shows a message box, with the E034 resource text for 401,
		/// and returns false. A failure with no response returns false silently.
		/// </summary>
		private bool sckGetPort(string strRemoteIP, int iRemotePort)
		{
			HttpWebRequest request;
			HttpWebResponse response = null;
			request = (HttpWebRequest)HttpWebRequest.Create("http://" + strRemoteIP + ":" + iRemotePort.ToString() + "/getPort.asp");
			request.PreAuthenticate = true;
			request.Credentials = new NetworkCredential(m_strCamAccount, m_strCamPW);
			request.Timeout = 10000;
			try
			{
				response = (HttpWebResponse)request.GetResponse();
				StreamReader sr = new StreamReader(response.GetResponseStream(), true);
				String strRetResult = sr.ReadToEnd();
				response.Close();
				// The reply is '@'-separated "name=value" pairs read by position: control port,
				// stream port, server port, firmware. A value that is not a
				// number gives false below.
				string[] res = strRetResult.Split('@');
				// Example: "a=5000@b=5001@c=5100@d=v1@e" sets control 5000, stream 5001, server
				// 5100 and firmware "v1". Five fields are required, but the fifth is not read.
				if (res.Length >= 5)
				{
					string[] r0 = res[0].Split('=');
					m_iCamControlPort = Convert.ToInt32(r0[1]);
					string[] r1 = res[1].Split('=');
					m_iCamStreamPort = Convert.ToInt32(r1[1]);
					string[] r2 = res[2].Split('=');
					m_iCamServerPort = Convert.ToInt32(r2[1]);
					string[] r3 = res[3].Split('=');
					m_strFirmVer = r3[1];
				}
				return true;
			}
			catch (WebException ex)
			{
				if (ex.Response != null)
				{
					HttpWebResponse errorResponse = (HttpWebResponse)ex.Response;
					using (errorResponse)
					{
						if (errorResponse.StatusCode == HttpStatusCode.Unauthorized)
						{
							MessageBox.Show(UniMessage.ResourceManager.GetString("E034"),
											Common.strTitle, MessageBoxButtons.OK,
											MessageBoxIcon.Error);
						}
						else
						{
							MessageBox.Show(errorResponse.StatusDescription,
											Common.strTitle, MessageBoxButtons.OK,
											MessageBoxIcon.Error);
						}
					}
				}
				return false;
			}
			catch (FormatException)
			{
				return false;
			}
			catch (OverflowException)
			{
				return false;
			}
			finally
			{
				if (response != null) { response.Close(); }
			}
		}
		/// <summary>
		/// Each call creates a new socket that replaces sckDevice and stores the endpoint used
		/// later by ReceiveFrom. A malformed IP throws from IPAddress.Parse, which is not caught
		/// here. A failed connect closes the socket, so later Connected checks see false and
		/// reconnect.
		/// </summary>
		private bool InitSocket(string strRemoteIP, int iRemotePort)
		{
			sckDevice = new System.Net.Sockets.Socket(AddressFamily.InterNetwork,
						SocketType.Stream, ProtocolType.Tcp);
			sckDevice.ReceiveTimeout = m_ReceiveTimeout;

			IPAddress serverAddr = IPAddress.Parse(strRemoteIP);
			IPEndPoint remoteEP = new IPEndPoint(serverAddr, iRemotePort);
			this.remoteEP = remoteEP;
			try
			{
				sckDevice.Connect(remoteEP);
			}
			catch
			{
				sckDevice.Close();
				return false;
			}
			return true;
		}
		private bool sckGetVersion(string strRemoteIP, int iRemotePort)
		{
			if (!sckDevice.Connected)
			{
				if (!InitSocket(m_strCamIP, m_iCamServerPort))
				{
					return false;
				}
			}
			// The packet is zero-filled: the name goes at the start and one command code at byte
			// 16.
			byte[] senddata = new byte[128];
			char[] bn = cCommandName.ToCharArray();
			for (int i = 0; i < bn.Length; i++)
			{
				senddata[i] = (byte)bn[i];
			}
			senddata[16] = 0x60;

			sckDevice.Send(senddata);

			string strReceTemp = "";
			int result = 0;
			byte[] b = new byte[1024];
			int nCountRetry = 0;
			// Polls with 500 ms sleeps. A receive that throws leaves result at 0 and counts a
			// retry, so the loop ends when any bytes arrive or after six failed attempts.
			while (result == 0)
			{
				System.Threading.Thread.Sleep(500);
				try
				{
					result = sckDevice.ReceiveFrom(b, ref remoteEP);
					strReceTemp = (new UTF8Encoding()).GetString(b);
				}
				catch (SocketException ex)
				{
					ex.Message.ToString();
				}
				if (result == 0) { nCountRetry++; }
				if (nCountRetry > 5)
				{
					break;
				}
			}

			// Success depends only on byte 16 of the reply. If nothing arrived, the buffer is
			// still all zero and the check fails.
			if (b[0x10] == (byte)0x51)
			{
				strReceTemp = (new UTF8Encoding()).GetString(b);
				m_strFirmVer = strReceTemp.Substring(0x18);
				m_strFirmVer = m_strFirmVer.Replace('\0', ' ');
				m_strFirmVer = m_strFirmVer.Trim();
				m_strFirmVer = m_strFirmVer.Substring(0, 14);
			}
			else
			{
				return false;
			}
			return true;
		}
		private bool sckGetResolution(string strRemoteIP, int iRemotePort)
		{
			// sckDevice is first assigned by InitSocket in timGetData_Tick. If that connect
			// failed, Connected is false and one more connect is attempted here.
			if (!sckDevice.Connected)
			{
				if (!InitSocket(m_strCamIP, m_iCamServerPort))
				{
					return false;
				}
			}
			byte[] senddata = new byte[128];
			char[] bn = cCommandName.ToCharArray();
			for (int i = 0; i < bn.Length; i++)
			{
				senddata[i] = (byte)bn[i];
			}
			senddata[16] = 0x7D;

			sckDevice.Send(senddata);

			string strReceTemp = "";
			int result = 0;
			byte[] b = new byte[1024];
			int nCountRetry = 0;
			while (result == 0)
			{
				System.Threading.Thread.Sleep(500);
				try
				{
					result = sckDevice.ReceiveFrom(b, ref remoteEP);
					strReceTemp = (new UTF8Encoding()).GetString(b);
				}
				catch (SocketException ex)
				{
					ex.Message.ToString();
				}
				if (result == 0) { nCountRetry++; }
				if (nCountRetry > 5)
				{
					break;
				}
			}

			// Payload text starts at offset 24; NULs become spaces and are trimmed off.
			// MDViewerPlay matches the result against its resolution names.
			if (b[0x10] == (byte)0x51)
			{
				strReceTemp = (new UTF8Encoding()).GetString(b);
				m_strResolution = strReceTemp.Substring(0x18);
				m_strResolution = m_strResolution.Replace('\0', ' ');
				m_strResolution = m_strResolution.Trim();
			}
			else
			{
				return false;
			}
			return true;
		}
		private bool sckGetMD(string strRemoteIP, int iRemotePort)
		{
			if (!sckDevice.Connected)
			{
				if (!InitSocket(m_strCamIP, m_iCamServerPort))
				{
					return false;
				}
			}
			byte[] senddata = new byte[128];
			char[] bn = cCommandName.ToCharArray();
			for (int i = 0; i < bn.Length; i++)
			{
				senddata[i] = (byte)bn[i];
			}
			senddata[16] = 0x64;
			sckDevice.Send(senddata);

			string strReceTemp = "";
			int result = 0;
			byte[] b = new byte[1024];
			int nCountRetry = 0;
			while (result == 0)
			{
				System.Threading.Thread.Sleep(500);
				try
				{
					result = sckDevice.ReceiveFrom(b, ref remoteEP);
					strReceTemp = (new UTF8Encoding()).GetString(b);
				}
				catch (SocketException ex)
				{
					ex.Message.ToString();
				}
				if (result == 0) { nCountRetry++; }
				if (nCountRetry > 5)
				{
					break;
				}
			}

			if (b[0x10] == (byte)0x51)
			{
				strReceTemp = (new UTF8Encoding()).GetString(b);
				// The trimmed text becomes the zone string that MDViewerPlay parses.
				m_strMD = strReceTemp.Substring(0x18);
				m_strMD = m_strMD.Replace('\0', ' ');
				m_strMD = m_strMD.Trim();
			}
			else
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Sends command code 0. Either of two reply codes at byte 16 counts as success, and the
		/// polls wait 1000 ms apart.
		/// </summary>
		private bool sckEnableMD(string strRemoteIP, int iRemotePort)
		{
			byte[] senddata = new byte[128];
			char[] bn = cCommandName.ToCharArray();
			for (int i = 0; i < bn.Length; i++)
			{
				senddata[i] = (byte)bn[i];
			}
			senddata[16] = 0x00;
			if (!sckDevice.Connected)
			{
				if (!InitSocket(m_strCamIP, m_iCamServerPort))
				{
					return false;
				}
			}
			sckDevice.Send(senddata);

			int result = 0;
			byte[] b = new byte[1024];
			int nCountRetry = 0;
			while (result == 0)
			{
				System.Threading.Thread.Sleep(1000);
				try
				{
					result = sckDevice.ReceiveFrom(b, ref remoteEP);
					string strReceTemp = (new UTF8Encoding()).GetString(b);
				}
				catch (SocketException ex)
				{
					ex.Message.ToString();
				}
				if (result == 0) { nCountRetry++; }
				if (nCountRetry > 5)
				{
					break;
				}
			}

			if (b[0x10] == (byte)0x51 ||
				b[0x10] == (byte)0x52)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		private bool sckSetMD(string strRemoteIP, int iRemotePort)
		{
			byte[] senddata = new byte[128];
			char[] bn = cCommandName.ToCharArray();
			for (int i = 0; i < bn.Length; i++)
			{
				senddata[i] = (byte)bn[i];
			}
			senddata[16] = 0x63;
			// The zone string is copied one char per byte from offset 20. Each char keeps only its
			// low byte, and the string must fit in the 108 bytes left in the packet.
			char[] str = m_strMD.ToCharArray();
			for (int i = 0; i < str.Length; i++)
			{
				senddata[i + 20] = (byte)str[i];
			}
			if (!sckDevice.Connected)
			{
				if (!InitSocket(m_strCamIP, m_iCamServerPort))
				{
					return false;
				}
			}
			sckDevice.Send(senddata);

			int result = 0;
			byte[] b = new byte[1024];
			int nCountRetry = 0;
			while (result == 0)
			{
				System.Threading.Thread.Sleep(1000);
				try
				{
					result = sckDevice.ReceiveFrom(b, ref remoteEP);
					string strReceTemp = (new UTF8Encoding()).GetString(b);
				}
				catch (SocketException ex)
				{
					ex.Message.ToString();
				}
				if (result == 0) { nCountRetry++; }
				if (nCountRetry > 5)
				{
					break;
				}
			}

			if (b[0x10] == (byte)0x51)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Stores the value for the selected zone and relabels it; for example, index 1 with
		/// sensitivity 80 and percentage 40 becomes "Zone2--Sen:80% Per:40%".
		/// </summary>
		private void trkSensitivity_valChange(object sender, UniScrollBar.valChangeArgs e)
		{
			lblSensitivityText.Text = "" + trkSensitivity.value;
			m_nSen[m_nMDZoneIndex] = (short)trkSensitivity.value;
			axWisViewer1.SetMDDName((short)(m_nMDZoneIndex + 1), "Zone" + (m_nMDZoneIndex + 1).ToString() + "--Sen:" + m_nSen[m_nMDZoneIndex] + "% Per:" + m_nPer[m_nMDZoneIndex] + "%");
		}
		private void trkFrequency_valChange(object sender, UniScrollBar.valChangeArgs e)
		{
			lblFrequencyText.Text = "" + trkFrequency.value;
			m_nPer[m_nMDZoneIndex] = (short)trkFrequency.value;
			axWisViewer1.SetMDDName((short)(m_nMDZoneIndex + 1), "Zone" + (m_nMDZoneIndex + 1).ToString() + "--Sen:" + m_nSen[m_nMDZoneIndex] + "% Per:" + m_nPer[m_nMDZoneIndex] + "%");
		}
		/// <summary>
		/// Rereads the three rectangles from the viewer, then opens only the first zone whose
		/// rectangle is all zero, with the 80/40 defaults. When all three slots are used it shows a
		/// warning. A non-empty string needs at least twelve numeric fields.
		/// </summary>
		private void btnNew_Click(object sender, EventArgs e)
		{
			string[] sArrayMD;
			m_strMD = axWisViewer1.GetMDDRect(1, 1, 1, 1);
			sArrayMD = m_strMD.Split('*');
			if (m_strMD != "")
			{
				for (int i = 0; i < 3; i++)
				{
					MD[i].X1 = Convert.ToInt16(sArrayMD[i * 4]);
					MD[i].Y1 = Convert.ToInt16(sArrayMD[i * 4 + 1]);
					MD[i].X2 = Convert.ToInt16(sArrayMD[i * 4 + 2]);
					MD[i].Y2 = Convert.ToInt16(sArrayMD[i * 4 + 3]);
				}
			}
			for (int j = 0; j <= 2; j++)
			{
				if (MD[j].X1 == 0 && MD[j].X2 == 0 && MD[j].Y1 == 0 && MD[j].Y2 == 0)
				{
					axWisViewer1.OpenMDD(short.Parse(Convert.ToString(j + 1)), "Zone" + Convert.ToString(j + 1));
					m_nSen[j] = c_nMDSen;
					m_nPer[j] = c_nMDPer;

					axWisViewer1.SetMDDName((short)(j + 1), "Zone" + Convert.ToString(j + 1) + "--Sen:" + Convert.ToString(m_nSen[j]) + "% Per:" + Convert.ToString(m_nPer[j]) + "%");
					return;
				}
			}
			MessageBox.Show("You can't create more than three MD windows!",
							Common.strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
		/// <summary>
		/// Three sensitivities and then three percentages are appended to the viewer's rectangle
		/// string, each followed by '*'. This matches the positions 12 to 17 that MDViewerPlay
		/// reads back.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			m_strMD = axWisViewer1.GetMDDRect(1, 1, 1, 1);
			for (int i = 0; i < 3; i++)
			{
				m_strMD += m_nSen[i].ToString() + "*";
			}
			for (int i = 0; i < 3; i++)
			{
				m_strMD += m_nPer[i].ToString() + "*";
			}

			// Resetting the counter and both flags makes timSetData run the enable and set steps
			// from the start.
			m_iTryAction = 0;
			lblTryAction.Visible = true;
			lblTryNum.Visible = true;
			lblTryNum.Text = "0";

			m_lEnableMD = false;
			m_lSetMD = false;

			timSetData.Enabled = true;
		}
		private void timGetData_Tick(object sender, EventArgs e)
		{
			// The timer disables itself on entry so a tick that blocks on the network is not
			// re-entered. Each failure path re-enables it for another try one interval later.
			timGetData.Enabled = false;

			if (m_iTryAction > m_iTryMax)
			{
				lblTryAction.Visible = false;
				lblTryNum.Visible = false;
				timGetData.Enabled = false;
				MessageBox.Show("Unable connect to device");
				return;
			}

			if (!m_lGetPort)
			{
				if (!sckGetPort(m_strCamIP, m_iCamPort))
				{
					m_iTryAction++;
					lblTryNum.Text = m_iTryAction.ToString();
					timGetData.Enabled = true;
					return;
				}
				m_lGetPort = true;
			}
			// A fresh socket is opened on every tick that gets past the port step, before the
			// resolution and zone requests.
			InitSocket(m_strCamIP, m_iCamServerPort);
			if (!m_lGetResolution)
			{
				if (!sckGetResolution(m_strCamIP, m_iCamServerPort))
				{
					m_iTryAction++;
					lblTryNum.Text = m_iTryAction.ToString();
					timGetData.Enabled = true;
					return;
				}
				m_lGetResolution = true;
			}
			if (!m_lGetMD)
			{
				if (!sckGetMD(m_strCamIP, m_iCamServerPort))
				{
					m_iTryAction++;
					lblTryNum.Text = m_iTryAction.ToString();
					timGetData.Enabled = true;
					return;
				}
				m_lGetMD = true;
			}

			// Reached only after all three steps have succeeded.
			lblTryAction.Visible = false;
			lblTryNum.Visible = false;
			timGetData.Enabled = false;

			MDViewerPlay();
		}
		private void timSetData_Tick(object sender, EventArgs e)
		{
			timSetData.Enabled = false;

			if (m_iTryAction > m_iTryMax)
			{
				lblTryAction.Visible = false;
				lblTryNum.Visible = false;
				timSetData.Enabled = false;
				MessageBox.Show("Unable connect to device");
				return;
			}

			// The enable command must succeed before the zone string is sent. A tick that fails at
			// the set step does not resend the enable command.
			if (!m_lEnableMD)
			{
				if (!sckEnableMD(m_strCamIP, m_iCamServerPort))
				{
					m_iTryAction++;
					lblTryNum.Text = m_iTryAction.ToString();
					timSetData.Enabled = true;
					return;
				}
				m_lEnableMD = true;
			}
			if (!m_lSetMD)
			{
				if (!sckSetMD(m_strCamIP, m_iCamServerPort))
				{
					m_iTryAction++;
					lblTryNum.Text = m_iTryAction.ToString();
					timSetData.Enabled = true;
					return;
				}
				m_lSetMD = true;
			}

			lblTryAction.Visible = false;
			lblTryNum.Visible = false;
			timSetData.Enabled = false;
			MessageBox.Show("Save successfully");
		}
		private void axWisViewer1_MDClick(object sender, AxWISVIEWERLib._DWisViewerEvents_MDClickEvent e)
		{
			// The viewer numbers zones from 1, so the value is shifted to a zero-based index.
			m_nMDZoneIndex = e.index - 1; //set ZoneMD index
			trkFrequency.value = m_nPer[m_nMDZoneIndex];
			trkSensitivity.value = m_nSen[m_nMDZoneIndex];
			trkFrequency.Enabled = true;
			trkSensitivity.Enabled = true;
		}
		/// <summary>
		/// Sizes the viewer from the resolution name; an unknown name keeps the current size. The
		/// panel shrinks to the viewer and is centred only when the viewer is smaller in both
		/// dimensions. Example: a 700x520 panel with QVGA becomes 320x240 at left 190, top 140. The
		/// offsets come from the old size, not the old position.
		/// </summary>
		private void MDViewerPlay()
		{
			int panel1Width = this.panel1.Size.Width;
			int panel1Height = this.panel1.Size.Height;

			axWisViewer1.Left = 0;
			axWisViewer1.Top = 0;
			switch (m_strResolution)
			{
				case "QQVGA":
					{
						axWisViewer1.Width = 160;
						axWisViewer1.Height = 120;
						break;
					}
				case "QVGA":
					{
						axWisViewer1.Width = 320;
						axWisViewer1.Height = 240;
						break;
					}
				case "VGA":
					{
						axWisViewer1.Width = 640;
						axWisViewer1.Height = 480;
						break;
					}
			}

			if (axWisViewer1.Width < this.panel1.Size.Width)
			{
				if (axWisViewer1.Height < this.panel1.Size.Height)
				{
					this.panel1.Size = new Size(axWisViewer1.Width, axWisViewer1.Height);
					this.panel1.Left = (panel1Width - this.panel1.Width) / 2;
					this.panel1.Top = (panel1Height - this.panel1.Height) / 2;
				}
			}

			// The connection settings must be in place before ViewerOpen, which comes after them.
			axWisViewer1.SetBasePortNumber(m_iCamControlPort.ToString());
			axWisViewer1.SetStreamPortNumber(m_iCamStreamPort.ToString());
			axWisViewer1.SetRemoteIP(m_strCamIP);
			axWisViewer1.SetID = m_strCamAccount;
			axWisViewer1.SetPwd = m_strCamPW;

			axWisViewer1.encode();
			axWisViewer1.SetClientCookie("123456789012345");
			axWisViewer1.SetFirmwareVer(m_strFirmVer);
			axWisViewer1.SetModelID("1100");

			axWisViewer1.ViewerOpen();

			//Set the MD status
			string[] sArrayMD;
			sArrayMD = m_strMD.Split('*');
			// An empty string leaves the zones untouched. Otherwise at least eighteen fields are
			// needed, and Convert.ToInt16 throws on any field that is not a number.
			if (m_strMD != "")
			{
				for (int j = 0; j < 3; j++)
				{
					MD[j].X1 = Convert.ToInt16(sArrayMD[j * 4]);
					MD[j].Y1 = Convert.ToInt16(sArrayMD[j * 4 + 1]);
					MD[j].X2 = Convert.ToInt16(sArrayMD[j * 4 + 2]);
					MD[j].Y2 = Convert.ToInt16(sArrayMD[j * 4 + 3]);
					m_nSen[j] = Convert.ToInt16(sArrayMD[12 + j]);
					m_nPer[j] = Convert.ToInt16(sArrayMD[15 + j]);
					axWisViewer1.SetMDDPosition((short)(j + 1), "Zone" + Convert.ToString(j + 1), MD[j].X1, MD[j].Y1, MD[j].X2, MD[j].Y2);
					axWisViewer1.SetMDDName((short)(j + 1), "Zone" + Convert.ToString(j + 1) + "--Sen:" + m_nSen[j] + "% Per:" + m_nPer[j] + "%");
				}
			}
		}
		public int LocalPort
		{
			get { return this.m_LocalPort; }
			set { this.m_LocalPort = value; }
		}
		public string RemoteIP
		{
			get { return this.m_RemoteIP; }
			set { this.m_RemoteIP = value; }
		}
		public int RemotePort
		{
			get { return this.m_RemotePort; }
			set { this.m_RemotePort = value; }
		}
		public int ReceiveTimeout
		{
			get { return this.m_ReceiveTimeout; }
			set { this.m_ReceiveTimeout = value; }
		}
		/// <summary>
		/// Stores the owning configuration control; nothing in this class reads it.
		/// </summary>
		public void SetParent(usrDeviceConfig usr)
		{
			oDeviconfig = usr;
		}
		public int deviceDetailOID
		{
			get
			{
				return m_deviceDetailOID;
			}
			// Setting the same value does nothing. A new value reloads the camera's IP, port,
			// account and password from the database, resets the counter and all step flags,
			// closes the viewer and starts timGetData. Because it touches labels and the viewer,
			// it must be set after InitializeComponent has run.
			set
			{
				if (m_deviceDetailOID == value)
				{
					return;
				}
				m_deviceDetailOID = value;

				TelvanorDB.DeviceDetail oDeviceDetail = new TelvanorDB.DeviceDetail(m_deviceDetailOID);
				TelvanorDB.Device oDevice = new TelvanorDB.Device(oDeviceDetail.DeviceOID);
				m_strCamIP = oDevice.NetworkIP;
				m_iCamPort = oDevice.NetworkPort;
				m_strCamAccount = oDevice.DeviceAccount;
				m_strCamPW = oDevice.DevicePassword;

				m_iTryAction = 0;//network try time
				lblTryAction.Visible = true;
				lblTryNum.Visible = true;
				lblTryNum.Text = "0";
				lblSensitivityText.Text = "";
				lblFrequencyText.Text = "";

				m_iTryAction = 0;
				m_lGetPort = false;
				m_lGetResolution = false;
				m_lGetMD = false;
				m_lEnableMD = false;
				m_lSetMD = false;

				axWisViewer1.ViewerClose();
				timGetData.Enabled = true;

			}
		}
	}
}
