/*
 * Runs a hidden Windows Forms window as a network server. When the window is shown, it opens a
 * .NET Remoting TCP channel on a port taken from the "availablePort" list in SCPD.xml and
 * registers many client-activatable types. It then keeps Windows Firewall open-port entries and
 * router UPnP port mappings in step with the "ControlPort" and "RemotePort" values in that file,
 * at once and then once a minute. SCPD.xml is shared state: GetAvailablePort writes "RemotePort"
 * and GetPortList reads it back, so Remoting must run before the first port check. A background
 * thread scans once for cameras and updates stored device IPs.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using uniTree;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels;
using System.Net;
using System.Collections.Generic;
using NetFwTypeLib;
using UniRemoteHost;
using UniIGD;
using WelviTra;
using System.Net.NetworkInformation;
using System.Runtime.Remoting.Services;
using UniXML;
using TelvanorDB;
using System.IO;
using System.Threading;

namespace BelsaNix
{
     /// <summary>
     /// Hidden server window. All real work starts from the Shown event, and a one-minute timer
     /// repeats the firewall and port-mapping checks.
     /// </summary>
     public class FrmMain : System.Windows.Forms.Form
     {

          #region Windows Form Component Configure
          /// <summary>
          /// Ticks every 60000 ms (one minute) to re-run SetFireWall and SetIGD.
          /// </summary>
          private System.Windows.Forms.Timer timPort;
          private System.ComponentModel.IContainer components;
          protected override void Dispose(bool disposing)
          {
               if (disposing && (components != null))
               {
                    components.Dispose();
               }
               base.Dispose(disposing);
          }
          private uniTree.Map TreeMap;
          private void InitializeComponent()
          {
               this.components = new System.ComponentModel.Container();
               this.timPort = new System.Windows.Forms.Timer(this.components);
               this.TreeMap = new uniTree.Map();
               this.SuspendLayout();
               //
               //timPort
               //
               this.timPort.Interval = 60000;
               this.timPort.Tick += new System.EventHandler(this.timPort_Tick);
               //
               //TreeMap
               //
               this.TreeMap.AllowDelete = false;
               this.TreeMap.BackColor = System.Drawing.Color.White;
               this.TreeMap.ControlMargionTop = 0;
               this.TreeMap.DetailBackColor = System.Drawing.Color.White;
               this.TreeMap.DisabledColor = System.Drawing.Color.Gray;
               this.TreeMap.RennoNorOnly = true;
               this.TreeMap.Font = new System.Drawing.Font("Times New Roman", 9f);
               this.TreeMap.HeaderBackColor = System.Drawing.Color.White;
               this.TreeMap.IsLocal = true;
               this.TreeMap.Location = new System.Drawing.Point(17, 25);
               this.TreeMap.LogonPort = 8000;
               this.TreeMap.LogonServer = "127.0.0.1";
               this.TreeMap.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
               this.TreeMap.Name = "TreeMap";
               this.TreeMap.RotationInterval = 3;
               this.TreeMap.SelectedColor = System.Drawing.Color.Black;
               TreeMap.SelectedNode = null;
               this.TreeMap.SelectedTextColor = System.Drawing.Color.White;
               this.TreeMap.ShowMenu = false;
               this.TreeMap.ShowPictureBox = false;
               this.TreeMap.ShowVideo = false;
               this.TreeMap.Size = new System.Drawing.Size(263, 62);
               this.TreeMap.TabIndex = 1;
               this.TreeMap.TextColor = System.Drawing.Color.Black;
               //
               //FrmMain
               //
               this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
               this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
               this.ClientSize = new System.Drawing.Size(292, 122);
               this.Controls.Add(this.TreeMap);
               this.Name = "FrmMain";
               this.ShowInTaskbar = false;
               this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
               this.Text = "RemoteServer";
               this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
               this.Shown += new System.EventHandler(this.FrmMain_Shown);
               this.Load += new System.EventHandler(this.FrmMain_Load);
               this.ResumeLayout(false);

          }

          /// <summary>
          /// InitializeComponent must run first, because every handler and field used later is
          /// created and wired there.
          /// </summary>
          public FrmMain()
          {
               InitializeComponent();
               this.ShowInTaskbar = false;
               this.Opacity = 100;
          }

          /// <summary>
          /// Asks for the window to be hidden as it loads, so the server runs with no visible UI.
          /// </summary>
          private void FrmMain_Load(object sender, System.EventArgs e)
          {
               this.Visible = false;
          }
          #endregion

          /// <summary>
          /// Start-up sequence. The order matters: Remoting picks and saves RemotePort, and only
          /// then does the first tick read it back for the firewall and router.
          /// </summary>
          private void FrmMain_Shown(object sender, System.EventArgs e)
          {
               writeLog("I", "Service start!");
               // Blocks the UI thread for five seconds before any network setup begins.
               System.Threading.Thread.Sleep(5 * 1000);
               Remoting();
               // Runs the port checks once right away instead of waiting a full minute for the
               // first tick; the sender and event arguments are not used.
               timPort_Tick(null, null);
               timPort.Enabled = true;

               // The camera scan runs off the UI thread so that its slow network probes do not
               // freeze the message loop.
               Thread T01 = new Thread(uScanCam);
               // Gives the worker the same UI culture as the form's thread, so any
               // culture-dependent text it produces matches.
               T01.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
               // As a background thread, it does not keep the process alive after the form closes.
               T01.IsBackground = true;
               T01.Start();
          }

          /// <summary>
          /// Writes the closing mark that pairs with the "Service start!" line in the log.
          /// </summary>
          private void FrmMain_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
          {
               writeLog("I", "Service end!");
          }

          /// <summary>
          /// Disables the timer while the slow firewall and router work runs. Re-enabling it
          /// afterwards restarts the 60-second countdown from the end of the work, not from its
          /// start.
          /// </summary>
          private void timPort_Tick(object sender, System.EventArgs e)
          {
               timPort.Enabled = false;
               SetFireWall();
               SetIGD();
               timPort.Enabled = true;
          }

          /// <summary>
          /// Read once when the type is initialised. It is null or empty when the app setting is
          /// absent, and then Remoting leaves out the bindTo property.
          /// </summary>
          public static string RemotingBindTo = System.Configuration.ConfigurationManager.AppSettings["RemotingBindTo"];

          /// <summary>
          /// Opens the Remoting channel and registers every type that clients may create on this
          /// server. Only a SocketException (for example, the chosen port could not be bound) is
          /// caught here; it is logged and the form is closed, which ends Application.Run and so
          /// the process.
          /// </summary>
          public void Remoting()
          {
               TcpChannel TheHostChannel;
               int chPort;

               try
               {
                    // The port comes from SCPD.xml and has already been written back as RemotePort
                    // by this call, so the firewall and router steps later open the same port.
                    chPort = GetAvailablePort();
                    // The channel listens on every address of this machine unless the config
                    // names one (appSettings "RemotingBindTo").
                    System.Collections.Hashtable chProps = new System.Collections.Hashtable();
                    chProps["port"] = chPort;
                    if (!string.IsNullOrEmpty(RemotingBindTo))
                    {
                         chProps["bindTo"] = RemotingBindTo;
                    }
                    // The TcpChannel reads its settings from the property table; both sink
                    // providers are passed as null.
                    TheHostChannel = new TcpChannel(chProps, null, null);
                    // The second argument turns off channel security.
                    ChannelServices.RegisterChannel(TheHostChannel, false);
                    // The tracking handler is notified as objects are marshaled, unmarshaled or
                    // disconnected through Remoting.
                    TrackingServices.RegisterTrackingHandler(new UniTrackingHandler());
                    // Each RegisterActivatedServiceType call lets remote clients create their own
                    // instance of the type on this server, so these calls must finish before
                    // clients connect.
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.AlarmAction));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.AlarmActionList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.AlarmActionType));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.AlarmActionTypeList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.AlarmConfig));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.AlarmConfigList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.AlarmEvent));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.AlarmEventList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.AlarmList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.AlarmListDetail));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.AlarmListDetailList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.AlarmListList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.AlarmPeriod));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.AlarmPeriodList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.AlarmSound));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.AlarmSoundList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.AlarmType));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.AlarmTypeList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.AlmVideoData));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.AlmVideoDataList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.Device));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.DeviceDetail));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.DeviceDetailList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.DeviceIO));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.DeviceIOList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.DeviceList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.DeviceType));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.DeviceTypeList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.DeviceVideo));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.DeviceVideoList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.Function));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.FunctionList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.Group));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.GroupFunctions));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.GroupList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.GroupUsers));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.Holiday));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.HolidayList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.ManualVideoData));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.ManualVideoDataList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.PresetConfig));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.PresetConfigList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.Region));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.RegionDevice));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.RegionDeviceList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.RegionList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.RotaionDataList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.RotationData));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.RotationGroup));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.RotationGroupList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.SchdVideoData));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.SchdVideoDataList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.SchedulePeriod));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.SchedulePeriodList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.Service));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.ServiceList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.SystemConfig));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.SystemConfigList));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.User));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.UserGroups));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(TelvanorDB.UserList));

                    // Non-database types exposed the same client-activated way, alongside the
                    // TelvanorDB entity and list types above.
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(uDriveInfo));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(uEnvironment));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(Alpha_DLNK));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(Alpha_HTTP));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(Alpha_NEAP));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(UPNP));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(Vivo_DLNK));
                    RemotingConfiguration.RegisterActivatedServiceType(typeof(Camera));

                    // Written only when the channel and all registrations succeed.
                    writeLog("I", "Remoting start");
               }
               catch (System.Net.Sockets.SocketException ex)
               {
                    // Closing the main form ends Application.Run, so a failed channel set-up stops
                    // the whole server.
                    writeLog("E", "RemotingConfiguration Error : " + ex.Message);
                    this.Close();
               }
          }

          /// <summary>
          /// Picks the first port in the "availablePort" list of SCPD.xml that is not in use
          /// locally and records it as "RemotePort" in that file. Returns 0 when no listed port is
          /// free or the variable is missing, and then the file is left unchanged. Example: with
          /// the list "8001;8002" and 8001 held by a listener, the result is 8002, and RemotePort
          /// is saved as 8002.
          /// </summary>
          public int GetAvailablePort()
          {
               int cPort = 0;
               List<int> listPort = new List<int>();

               // A port counts as in use if it is the local end of an open TCP connection, a TCP
               // listener or a UDP listener. All three kinds go into one list, so a UDP-only port
               // is also skipped.
               IPGlobalProperties ipProperties = IPGlobalProperties.GetIPGlobalProperties();
               TcpConnectionInformation[] tcpConnInfoArray = ipProperties.GetActiveTcpConnections();

               foreach (TcpConnectionInformation tcpi in tcpConnInfoArray)
               {
                    listPort.Add(tcpi.LocalEndPoint.Port);
               }

               IPEndPoint[] tcpEndPoints = ipProperties.GetActiveTcpListeners();
               foreach (IPEndPoint tcpEndPoint in tcpEndPoints)
               {
                    listPort.Add(tcpEndPoint.Port);
               }

               IPEndPoint[] udpEndPoints = ipProperties.GetActiveUdpListeners();
               foreach (IPEndPoint udpEndPoint in udpEndPoints)
               {
                    listPort.Add(udpEndPoint.Port);
               }

               // The file is read from the current working directory, not from the executable's
               // folder, so the process must be started with its working directory set to where
               // SCPD.xml lives.
               XmlDocument XmlDoc = new XmlDocument();
               XmlDoc.Load(Environment.CurrentDirectory + @"\SCPD.xml");
               XmlNamespaceManager ns = new XmlNamespaceManager(XmlDoc.NameTable);
               ns.AddNamespace("tns", "urn:schemas-upnp-org:service-1-0");
               // Every query uses the tns prefix bound to the UPnP service namespace. The SCPD
               // elements live in that namespace, so queries without the prefix would match
               // nothing.
               XmlNodeList XmlNodes = XmlDoc.SelectNodes("//tns:serviceStateTable/tns:stateVariable", ns);
               XmlNode xmlNodeName = null;
               XmlNode xmlDefaultValue = null;
               foreach (XmlNode nodeChild in XmlNodes)
               {
                    xmlNodeName = nodeChild.SelectSingleNode("tns:name/text()", ns);
                    // Stops at the first state variable named availablePort; any later one with
                    // the same name is ignored.
                    if (xmlNodeName.Value == "availablePort")
                    {
                         xmlDefaultValue = nodeChild.SelectSingleNode("tns:defaultValue/text()", ns);
                         break;
                    }
               }

               if (xmlDefaultValue != null)
               {
                    // The default value is a semicolon-separated list of port numbers, tried in
                    // the order written. Each entry must parse as an integer.
                    string[] iPortsAry = (xmlDefaultValue.Value).Split(';');
                    for (int i = 0; i < (iPortsAry.Length); i++)
                    {
                         if (!listPort.Contains(int.Parse(iPortsAry[i])))
                         {
                              cPort = int.Parse(iPortsAry[i]);
                              // Walks the state variables again to find RemotePort, so the chosen
                              // port is stored where GetPortList will read it.
                              foreach (XmlNode nodeChild in XmlNodes)
                              {
                                   xmlNodeName = nodeChild.SelectSingleNode("tns:name/text()", ns);
                                   if (xmlNodeName.Value == "RemotePort")
                                   {
                                        DateTime TheDate = DateTime.Now;
                                        xmlDefaultValue = nodeChild.SelectSingleNode("tns:defaultValue/text()", ns);
                                        // Editing the text node changes the document in memory; it
                                        // only reaches the disk with the Save below.
                                        xmlDefaultValue.Value = cPort.ToString();
                                        xmlDefaultValue = nodeChild.SelectSingleNode("tns:lastUpdate/text()", ns);
                                        // The stamp uses the local time, formatted year/month/day
                                        // with a 24-hour clock.
                                        xmlDefaultValue.Value = string.Format("{0:yyyy/M/d HH:mm:ss}", TheDate);
                                        XmlDoc.Save(Environment.CurrentDirectory + @"\SCPD.xml");
                                        break;
                                   }
                              }
                              // Only the first free port is used; the rest of the list is not
                              // checked.
                              break;
                         }
                    }
               }

               // Zero means no port was chosen.
               return cPort;
          }

          /// <summary>
          /// Brings the Windows Firewall "globally open ports" list for the current profile in line
          /// with the ports from GetPortList. Entry i is named with the prefix plus i+1, so
          /// ControlPort maps to suffix 1 and RemotePort to suffix 2. Any error is logged and ends
          /// the whole pass.
          /// </summary>
          private void SetFireWall()
          {
               writeLog("I", "SetFireWall start!");
               try
               {
                    string FirePortName = "UniTelvanor Port";
                    // Index 0 holds ControlPort and index 1 holds RemotePort, as read from
                    // SCPD.xml.
                    int[] PortsAry = GetPortList();

                    // The entry with suffix 3 is removed on every pass before the two current
                    // entries are synchronised.
                    RemoveFireWallPort(FirePortName + "3");
                    for (int i = 0; i < (PortsAry.Length); i++)
                    {
                         // A new firewall manager and port collection are fetched for each port,
                         // so each pass sees the removals made by the one before it.
                         INetFwMgr fwMgr = (INetFwMgr)Activator.CreateInstance(Type.GetTypeFromProgID("hnetcfg.fwmgr"));
                         INetFwOpenPorts openPorts = fwMgr.LocalPolicy.CurrentProfile.GloballyOpenPorts;
                         foreach (INetFwOpenPort oPort in openPorts)
                         {
                              // First sweep: removes an entry that has this port's name but a
                              // different port number. Example: RemotePort moved from 8002 to
                              // 8003, so the name ending in 2 on 8002 is removed here and added
                              // back on 8003 below.
                              if (oPort.Name == FirePortName + (i + 1).ToString() && oPort.Port != PortsAry[i])
                              {
                                   openPorts.Remove(oPort.Port, NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP);
                                   writeLog("I", "RemoveFireWallPort : Port>" + oPort.Name + ":" + oPort.Port);
                              }
                         }
                         // Second sweep: removes any other-named entry that holds the wanted port,
                         // so that each port ends up with exactly one, correctly named, entry.
                         foreach (INetFwOpenPort oPort in openPorts)
                         {
                              if (oPort.Port == PortsAry[i])
                              {
                                   if (oPort.Name != FirePortName + (i + 1).ToString())
                                   {
                                        openPorts.Remove(oPort.Port, NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP);
                                        writeLog("I", "RemoveFireWallPort : Port>" + oPort.Name + ":" + oPort.Port);
                                   }
                              }
                         }

                         // After the sweeps, any entry still on the port must already carry the
                         // right name, so an entry is added only when none is found.
                         bool AddSw = true;
                         foreach (INetFwOpenPort oPort in openPorts)
                         {
                              if (oPort.Port == PortsAry[i])
                              {
                                   AddSw = false;
                                   break;
                              }
                         }
                         if (AddSw)
                         {
                              AddFireWallPort(FirePortName + (i + 1).ToString(), PortsAry[i], "TCP");
                         }
                         else
                         {
                              writeLog("I", "FireWallPort existed : Port>" + FirePortName + (i + 1).ToString() + ":" + PortsAry[i]);
                         }
                    }
               }
               catch (Exception ex)
               {
                    writeLog("E", "SetFireWall Error : (Error : " + ex.Message + ")");
               }
               writeLog("I", "SetFireWall end!");
          }

          /// <summary>
          /// Reads ControlPort into slot 0 and RemotePort into slot 1 from SCPD.xml. A slot stays 0
          /// if its variable is missing. Both SetFireWall and SetIGD rely on this fixed order for
          /// their naming suffixes.
          /// </summary>
          private int[] GetPortList()
          {
               int[] PortsAry = new int[2];

               XmlDocument XmlDoc = new XmlDocument();
               XmlDoc.Load(Environment.CurrentDirectory + @"\SCPD.xml");
               XmlNamespaceManager ns = new XmlNamespaceManager(XmlDoc.NameTable);
               ns.AddNamespace("tns", "urn:schemas-upnp-org:service-1-0");
               XmlNodeList XmlNodes = XmlDoc.SelectNodes("//tns:serviceStateTable/tns:stateVariable", ns);
               XmlNode xmlNodeName = null;
               XmlNode xmlDefaultValue = null;
               foreach (XmlNode nodeChild in XmlNodes)
               {
                    xmlNodeName = nodeChild.SelectSingleNode("tns:name/text()", ns);
                    if (xmlNodeName.Value == "ControlPort")
                    {
                         xmlDefaultValue = nodeChild.SelectSingleNode("tns:defaultValue/text()", ns);
                         PortsAry[0] = int.Parse(xmlDefaultValue.Value);
                         break;
                    }
               }
               // This is a separate pass, so the two variables may appear in either order in the
               // file.
               foreach (XmlNode nodeChild in XmlNodes)
               {
                    xmlNodeName = nodeChild.SelectSingleNode("tns:name/text()", ns);
                    if (xmlNodeName.Value == "RemotePort")
                    {
                         xmlDefaultValue = nodeChild.SelectSingleNode("tns:defaultValue/text()", ns);
                         PortsAry[1] = int.Parse(xmlDefaultValue.Value);
                         break;
                    }
               }

               return PortsAry;
          }

          /// <summary>
          /// Adds one enabled open-port entry for all scopes and any remote address. Returns false
          /// after logging when the COM call fails.
          /// </summary>
          private bool AddFireWallPort(string strName, int iPort, string strPROTOCOL)
          {
               try
               {
                    INetFwMgr fwMgr = (INetFwMgr)Activator.CreateInstance(Type.GetTypeFromProgID("hnetcfg.fwmgr"));
                    INetFwOpenPorts openPorts = fwMgr.LocalPolicy.CurrentProfile.GloballyOpenPorts;

                    INetFwOpenPort objPort = (INetFwOpenPort)Activator.CreateInstance(Type.GetTypeFromProgID("hnetcfg.fwopenport"));
                    objPort.Name = strName;
                    objPort.Port = iPort;
                    // The protocol text is compared case-insensitively; anything other than "udp"
                    // becomes TCP.
                    if (strPROTOCOL.ToLower() == "udp")
                    {
                         objPort.Protocol = NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP;
                    }
                    else
                    {
                         objPort.Protocol = NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP;
                    }
                    objPort.Scope = NET_FW_SCOPE_.NET_FW_SCOPE_ALL;
                    objPort.RemoteAddresses = "*";
                    objPort.Enabled = true;
                    openPorts.Add(objPort);
               }
               catch (Exception ex)
               {
                    writeLog("E", "AddFireWallPort : " + ex.Message);
                    return false;
               }
               writeLog("I", "AddFireWallPort : Name>" + strName + " Port>" + iPort + " PROTOCOL>" + strPROTOCOL);

               return true;
          }

          /// <summary>
          /// Removes the first open-port entry whose name matches exactly, always as TCP. Returns
          /// true even when nothing matched; false only when the firewall call throws.
          /// </summary>
          private bool RemoveFireWallPort(string strPort)
          {
               try
               {
                    INetFwMgr fwMgr = (INetFwMgr)Activator.CreateInstance(Type.GetTypeFromProgID("hnetcfg.fwmgr"));
                    INetFwOpenPorts openPorts = fwMgr.LocalPolicy.CurrentProfile.GloballyOpenPorts;
                    foreach (INetFwOpenPort oPort in openPorts)
                    {
                         if (oPort.Name == strPort)
                         {
                              // The loop stops at the first removal, so only one entry with a
                              // duplicate name goes away per call.
                              openPorts.Remove(oPort.Port, NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP);
                              writeLog("I", "RemoveFireWallPort : Port>" + strPort);
                              break;
                         }
                    }
               }
               catch (Exception ex)
               {
                    writeLog("E", "RemoveFireWallPort : " + ex.Message);
                    return false;
               }
               return true;
          }

          /// <summary>
          /// Keeps a UPnP port mapping on the gateway for each port from GetPortList, with the
          /// external port equal to the internal port, over TCP. The description is the name prefix
          /// plus the index+1, matching the firewall naming.
          /// </summary>
          private void SetIGD()
          {
               writeLog("I", "SetIGD start!");
               try
               {
                    UniIGD.PortMapping PM = new UniIGD.PortMapping();
                    // When PM reports no gateway, the discovery details are logged for diagnosis
                    // and nothing is mapped on this pass; the next tick tries again.
                    if (PM.IGDFound == false)
                    {
                         writeLog("I", "No IGD Found!");
                         writeLog("I", "Found DescriptionURL : " + PM.DescriptionURL);
                         writeLog("I", "Host Gateway : " + PM.GateWayHost);
                         timPort.Enabled = true;
                         return;
                    }

                    writeLog("I", "IGD DescriptionURL : " + PM.DescriptionURL);
                    writeLog("I", "IGD ServiceURL : " + PM.ServiceURL);
                    writeLog("I", "Host Gateway : " + PM.GateWayHost);

                    bool AddSw;
                    // One entry object is reused for both ports. Every field that the calls use is
                    // reassigned at the top of each pass.
                    UniIGD.PortMapping.PortMappingEntry PME = new UniIGD.PortMapping.PortMappingEntry();
                    UniIGD.PortMapping.PortMappingEntry RetEntry;

                    string strName = "UniTelvanor Port";
                    int[] PortsAry = GetPortList();

                    for (int i = 0; i < (PortsAry.Length); i++)
                    {
                         AddSw = false;
                         PME.ExternalPort = PortsAry[i];
                         PME.InternalPort = PortsAry[i];
                         PME.Protocol = ProtocolType.Tcp;
                         PME.Description = strName + (i + 1);
                         try
                         {
                              // Retry is reset to 5 before every gateway call.
                              PM.Retry = 5;
                              RetEntry = PM.GetSpecificPortMappingEntry(PME);
                              // An existing mapping is replaced when it points to another internal
                              // host or carries another description. If it already targets this
                              // host with the same description, it is left alone.
                              if ((RetEntry.InternalClient.ToString() != PM.InternalIP || RetEntry.Description != PME.Description))
                              {
                                   try
                                   {
                                        PM.Retry = 5;
                                        // The mapping is deleted first and then re-added below. If
                                        // the delete fails, AddSw stays false and no add is tried.
                                        PM.DeletePortMapping(PME);
                                        AddSw = true;
                                        writeLog("I", "DeletePortMapping : Source Entry(" + PM.InternalIP + " : " + PME.InternalPort + "[" + PME.Description + "])  RetEntry(" + RetEntry.InternalClient + " : " + RetEntry.InternalPort + "[" + RetEntry.Description + "]" + ")");
                                   }
                                   catch (Exception ex)
                                   {
                                        writeLog("E", "DeletePortMapping Error : " + PME.Description + "[" + PME.InternalPort + "](Error : " + ex.Message + ")");
                                   }
                              }
                         }
                         catch (Exception ex)
                         {
                              // A failed lookup is taken to mean there is no mapping for this
                              // port, so one is added.
                              writeLog("E", "GetSpecificPortMappingEntry Error : " + PME.Description + "[" + PME.InternalPort + "](Error : " + ex.Message + ")");
                              AddSw = true;
                         }

                         if (AddSw)
                         {
                              try
                              {
                                   PM.Retry = 5;
                                   PM.AddPortMapping(PME);
                                   writeLog("I", "AddPortMapping : " + PME.Description + "[" + PME.InternalPort + "](" + PME.InternalPort + ")");
                              }
                              catch (Exception ex)
                              {
                                   writeLog("E", "AddPortMapping Error : " + PME.Description + "[" + PME.InternalPort + "](Error : " + ex.Message + ")");
                              }
                         }
                         else
                         {
                              writeLog("I", "AddPortMapping Info : " + PME.Description + "[" + PME.InternalPort + "](Already existed!)");
                         }
                    }
               }
               catch (Exception ex)
               {
                    writeLog("E", "SetIGD Error : (Error : " + ex.Message + ")");
               }
               writeLog("I", "SetIGD end!");
          }

          /// <summary>
          /// Runs once on a worker thread. Each scanner receives the XML built by the one before
          /// it, so the result accumulates the devices found by all three. Then each device found
          /// is matched by MAC address against the database, and its stored IP is updated when it
          /// has changed.
          /// </summary>
          private void uScanCam()
          {
               writeLog("I", "ScanCam start!");
               string strXML_All;
               IPAddress TheAddress;

               WelviTra.Vivo_DLNK aVivo = new WelviTra.Vivo_DLNK();
               strXML_All = aVivo.ScanAll();
               aVivo = null;
               System.Windows.Forms.Application.DoEvents();

               // The scanner takes the previous XML in its constructor and returns the combined
               // result from ScanAll.
               WelviTra.Alpha_NEAP aAlpha = new WelviTra.Alpha_NEAP(strXML_All);
               strXML_All = aAlpha.ScanAll();
               aAlpha = null;
               System.Windows.Forms.Application.DoEvents();

               // Any failure in this step is ignored, and strXML_All keeps the result from the two
               // scans before it.
               try
               {
                    WelviTra.UPNP aUPNP = new WelviTra.UPNP(strXML_All);
                    strXML_All = aUPNP.ScanSync();
                    aUPNP = null;
                    System.Windows.Forms.Application.DoEvents();
               }
               catch
               {

               }

               UniXML.uXML wkXml = new UniXML.uXML();
               wkXml.LoadXML(strXML_All);
               // Each child of the root element is one device, with Mac, IP, ModelNumber,
               // ManufacturerName and Description children.
               for (int i = 0; i < wkXml.ChildNodes.Item(0).ChildNodes.Count; i++)
               {
                    string strMacAddr = wkXml.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item("Mac").Text;
                    // Colons are removed so the MAC address matches the stored form, for example
                    // "00:11:22:33:44:55" becomes "001122334455".
                    strMacAddr = strMacAddr.Replace(":", "");
                    var TheIP = wkXml.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item("IP").Text;
                    var TheModelNumner = wkXml.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item("ModelNumber").Text;
                    var TheManufacturerName = wkXml.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item("ManufacturerName").Text;
                    var TheDescription = wkXml.ChildNodes.Item(0).ChildNodes.Item(i).ChildNodes.Item("Description").Text;
                    // The device is loaded by MAC address; the MacAddress check below tells
                    // whether a stored device actually matched.
                    TelvanorDB.Device theDevice = new TelvanorDB.Device(strMacAddr);

                    // An update needs three things: a matching stored device, a stored IP that
                    // parses as an address, and a scanned IP that differs from it. A device whose
                    // stored NetworkIP is not a valid address is never changed here.
                    if (theDevice.MacAddress == strMacAddr && IPAddress.TryParse(theDevice.NetworkIP, out TheAddress) && theDevice.NetworkIP != TheIP)
                    {
                         string strOld = theDevice.NetworkIP;
                         theDevice.NetworkIP = TheIP;
                         theDevice.Save();

                         writeLog("I", "IPCam IP Changed From : " + strOld + " To : " + TheIP);

                         TelvanorDB.DeviceDetailList ListDeviceDetail = new TelvanorDB.DeviceDetailList();
                         // Finds the detail record on device port 1 for this device, whose OID is
                         // the one sent to the map.
                         ListDeviceDetail.Filter = "DeviceOID=" + theDevice.OID + " AND DevicePort =1";
                         ListDeviceDetail.Execute();
                         if (ListDeviceDetail.Count > 0)
                         {
                              // Only the first matching detail record is reported, and only when
                              // at least one exists.
                              TreeMap.SubmitMessage(ListDeviceDetail.Item(0).OID.ToString(), "V", Map.Dispatch_Notification.J_Update_Camera_Status);
                         }
                    }
               }
               writeLog("I", "ScanCam end!");
          }

          /// <summary>
          /// Appends one line to a daily log file. Any error goes to the console and is never
          /// thrown, so logging can be called from any catch block without failing it.
          /// </summary>
          private static void writeLog(string strType, string strLog)
          {
               try
               {
                    // Logs sit in Logs\Application, one folder above the executable's folder.
                    string LogPath = System.Windows.Forms.Application.StartupPath + @"\..\Logs\Application";

                    if (!Directory.Exists(LogPath))
                    {
                         Directory.CreateDirectory(LogPath); // Try to create the directory.
                    }

                    // The slashes in the short date are replaced with hyphens so that the date is
                    // valid in a file name, giving one file per day under the current culture's
                    // date format.
                    string LogFullName = LogPath + @"\Server-" + System.DateTime.Now.ToShortDateString().Replace("/", "-") + ".log";
                    string space = new string(' ', 10);
                    // Opened in append mode as UTF-8 and closed again for each line, so every
                    // entry is on disk before the call returns.
                    StreamWriter sw = new StreamWriter(LogFullName, true, System.Text.Encoding.UTF8);
                    // Line layout: local timestamp, ten spaces, the type letter ("I" or "E" in
                    // this file), ten spaces, the message.
                    strLog = DateTime.Now + space + strType + space + strLog;
                    sw.WriteLine(strLog);
                    sw.Close();
               }
               catch (Exception e)
               {
                   Console.WriteLine("Exception: " + e.Message);
               }
               finally
               {
                   // Runs on every call, whether or not the write succeeded.
                   Console.WriteLine("Executing finally block.");
               }
          }
     }

     /// <summary>
     /// Entry point: runs the hidden FrmMain on a single-threaded apartment UI thread.
     /// </summary>
     static class Program
     {
          /// <summary>
          /// 應用程式的主要進入點。
          /// </summary>
          [STAThread]
          static void Main()
          {
               Application.EnableVisualStyles();
               Application.SetCompatibleTextRenderingDefault(false);
               // Blocks until the form closes; closing it, including from a Remoting failure, ends
               // the process.
               Application.Run(new FrmMain());
          }
     }
}
