/*
 * Tests the server's remoting, router port mapping and camera scan, using UPnP test devices served
 * on loopback. WriteScpd writes the SCPD.xml file from which the server takes its ports, and
 * RemotePortOf reads back the RemotePort the server records there. BelsaNixTestDevice answers SSDP
 * searches over UDP and serves a description and SOAP calls over HttpListener. The router subclass
 * keeps a mapping table and logs each call, and the camera subclass only describes itself. Tests
 * point the static search and gateway settings at a device before calling the server's method, so
 * that order is required.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The server BelsaNix: remoting (with the workstation's side), router mapping
    /// and camera scan, through FrmMain as the program runs them. One class, so that
    /// its tests (which share SCPD.xml in the current folder and the search settings) run one
    /// after another; in the "Database" collection, as the database connection is shared.
    /// </summary>
    [Collection("Database")]
    public class BelsaNixServerTests
    {
        /// <summary>
        /// Used by Call and by the TreeMap field lookup to reach FrmMain's non-public instance
        /// members.
        /// </summary>
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>
        /// Invokes a parameterless non-public instance method by name and returns its result, which
        /// is null for a void method; an exception thrown inside arrives wrapped in
        /// TargetInvocationException.
        /// </summary>
        static object Call(object target, string method)
        {
            return target.GetType().GetMethod(method, Private).Invoke(target, null);
        }

        /// <summary>
        /// Binding to port 0 lets the OS choose an unused port; the listener is stopped at once, so
        /// the port is known to be unused only at that moment.
        /// </summary>
        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>Writes SCPD.xml where the server reads it (the current folder).</summary>
        static string WriteScpd(string availablePorts, int controlPort, int remotePort)
        {
            // The server reads SCPD.xml from the current folder, so each call overwrites the
            // previous test's file; that shared file is why these tests must not run in parallel.
            string path = Path.Combine(Environment.CurrentDirectory, "SCPD.xml");
            // Each stateVariable keeps its value in defaultValue; availablePort takes a
            // semicolon-separated candidate list, such as "5001;5002", and RemotePort also gets a
            // lastUpdate element.
            File.WriteAllText(path,
                "<?xml version=\"1.0\"?><scpd xmlns=\"urn:schemas-upnp-org:service-1-0\"><serviceStateTable>" +
                "<stateVariable><name>ControlPort</name><defaultValue>" + controlPort + "</defaultValue></stateVariable>" +
                "<stateVariable><name>availablePort</name><defaultValue>" + availablePorts + "</defaultValue></stateVariable>" +
                "<stateVariable><name>RemotePort</name><defaultValue>" + remotePort + "</defaultValue><lastUpdate>2010/1/1 00:00:00</lastUpdate></stateVariable>" +
                "</serviceStateTable></scpd>");
            return path;
        }

        /// <summary>
        /// The elements are in the UPnP service namespace, so the XPath needs a prefix mapped to
        /// it; an unprefixed path would match nothing and SelectSingleNode would return null.
        /// </summary>
        static string RemotePortOf(string scpdPath)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(scpdPath);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("t", "urn:schemas-upnp-org:service-1-0");
            return doc.SelectSingleNode("//t:stateVariable[t:name='RemotePort']/t:defaultValue", ns).InnerText;
        }

        // ---- Remoting over a real TCP channel on loopback ----

        [Fact]
        public void RemotingServesTheDatabaseToTheWorkstation()
        {
            // The first free port is listed first in availablePort, so the server is expected to
            // take it and record it as RemotePort.
            int port = FreePort();
            string scpd = WriteScpd(port + ";" + FreePort(), 8000, 8002);
            // Both domains reuse the current setup information so they load the same assemblies;
            // objects made in them are reached through MarshalByRefObject proxies.
            AppDomain server = AppDomain.CreateDomain("BelsaNix", null, AppDomain.CurrentDomain.SetupInformation);
            AppDomain client = AppDomain.CreateDomain("Workstation", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // The object is built inside the server domain and a proxy comes back, so
                // StartRemoting's channel and database connection belong to that domain.
                BelsaNixServerSide host = (BelsaNixServerSide)server.CreateInstanceAndUnwrap(typeof(BelsaNixServerSide).Assembly.FullName, typeof(BelsaNixServerSide).FullName);
                host.StartRemoting(DatabaseTestSetup.Create());
                Assert.Equal(port.ToString(), RemotePortOf(scpd));

                // The workstation runs in a third domain, so its channel and client-activated
                // registrations do not mix with the server's own in-process types.
                BelsaNixWorkstationSide ws = (BelsaNixWorkstationSide)client.CreateInstanceAndUnwrap(typeof(BelsaNixWorkstationSide).Assembly.FullName, typeof(BelsaNixWorkstationSide).FullName);
                // The login's checks, on objects that live in the server's domain: the seeded
                // administrator, the right and a wrong password, the level of the user's group;
                // then the root region that the main window's tree starts from.
                Assert.Equal(new[] { "proxy", "True", "False", "0", "Map" }, ws.LogIn("127.0.0.1", port.ToString(), "Admin", "admin"));
            }
            finally
            {
                // Unloading the domains closes the channels they registered, which releases the
                // port for later runs.
                AppDomain.Unload(client);
                AppDomain.Unload(server);
            }
        }

        [Fact]
        public void AvailablePortSkipsAPortInUse()
        {
            // This listener stays started until the finally block, so the first candidate in
            // availablePort is really in use during the check.
            TcpListener busy = new TcpListener(IPAddress.Loopback, 0);
            busy.Start();
            int busyPort = ((IPEndPoint)busy.LocalEndpoint).Port;
            int freePort = FreePort();
            string scpd = WriteScpd(busyPort + ";" + freePort, 8000, 8002);
            try
            {
                using (BelsaNix.FrmMain frm = new BelsaNix.FrmMain())
                {
                    // The busy port must be skipped and the second candidate returned; the SCPD is
                    // read again after the form is disposed to confirm it was written as
                    // RemotePort.
                    Assert.Equal(freePort, frm.GetAvailablePort());
                }
                Assert.Equal(freePort.ToString(), RemotePortOf(scpd));
            }
            finally
            {
                busy.Stop();
            }
        }

        // ---- Port mapping on the router ----

        [Fact]
        public void SetIGDMapsTheControlAndRemotePortsOnTheRouterEveryTime()
        {
            // The control port is 8000 and the remote port 8002; the router table is keyed by
            // these external ports.
            WriteScpd("8002", 8000, 8002);
            using (BelsaNixTestRouter router = new BelsaNixTestRouter())
            using (BelsaNix.FrmMain frm = new BelsaNix.FrmMain())
            {
                // Point sets static UniIGD addresses, so it must come before SetIGD, and they stay
                // set after this test.
                router.Point();
                Call(frm, "SetIGD");
                // Entries take the form that BelsaNixTestRouter's AddPortMapping builds (client,
                // colon, internal port, space, description), so this shows port 8000 forwarded to
                // this machine on the same port.
                Assert.Equal("127.0.0.1:8000 UniTelvanor Port1", router.Table[8000]);
                Assert.Equal("127.0.0.1:8002 UniTelvanor Port2", router.Table[8002]);

                // A minute later (the timer): the router is asked again and the mappings stay.
                router.Calls.Clear();
                // The second run has its own thread and a 30-second Join, so a hang ends as a
                // failed assertion instead of a stalled run.
                Thread tick = new Thread(() => Call(frm, "SetIGD"));
                tick.Start();
                Assert.True(tick.Join(30000), "SetIGD did not end");
                // Only lookups happen, because both entries already point at this machine; nothing
                // is deleted or added.
                Assert.Equal(new[] { "Get 8000", "Get 8002" }, router.Calls.ToArray());
            }
        }

        [Fact]
        public void SetIGDKeepsAMappingOfThisMachineAndReplacesAnother()
        {
            WriteScpd("8002", 8000, 8002);
            using (BelsaNixTestRouter router = new BelsaNixTestRouter())
            using (BelsaNix.FrmMain frm = new BelsaNix.FrmMain())
            {
                router.Point();
                // Port 8000 is preloaded as already mapped to this machine, and 8002 as mapped to
                // another client.
                router.Table[8000] = "127.0.0.1:8000 UniTelvanor Port1";
                router.Table[8002] = "192.0.2.9:8002 UniTelvanor Port2";
                Call(frm, "SetIGD");
                Assert.Equal("127.0.0.1:8002 UniTelvanor Port2", router.Table[8002]);
                // Both ports are looked up. 8000 matches and is left alone. 8002 belongs to
                // another client, so it is deleted and then added again for this machine.
                Assert.Equal(new[] { "Get 8000", "Get 8002", "Delete 8002", "Add 8002" }, router.Calls.ToArray());
            }
        }

        // ---- Camera scan ----

        [Fact]
        public void ScanSavesTheNewAddressOfACameraAndTellsTheControlServer()
        {
            // The stored address differs from the loopback address the camera answers from, so the
            // scan should update the row and notify the control server.
            string sent = Scan("192.0.2.77");
            // The row is found by the bare MAC, while the camera reports the colon-separated form
            // as its serial, so the scan has to match the two forms.
            Assert.Equal("127.0.0.1", new TelvanorDB.Device(BelsaNixTestCamera.Mac).NetworkIP);
            // CmdID carries the enum member's integer value.
            Assert.Contains("<CmdID>" + ((int)uniTree.Map.Dispatch_Notification.J_Update_Camera_Status) + "</CmdID>", sent);
        }

        [Fact]
        public void ScanLeavesAnUnchangedAddressAlone()
        {
            // The stored address equals the found one, so nothing connects to the control listener
            // and sent stays null.
            string sent = Scan("127.0.0.1");
            Assert.Equal("127.0.0.1", new TelvanorDB.Device(BelsaNixTestCamera.Mac).NetworkIP);
            Assert.Null(sent);
        }

        /// <summary>
        /// Runs the server's scan with a camera row at the given address and a camera answering
        /// the search on loopback; returns what reached the control server (null: nothing).
        /// </summary>
        static string Scan(string storedIP)
        {
            DatabaseTestSetup.Create();
            // device.OID is read only after device.Save, and it links the detail row to the saved
            // device.
            TelvanorDB.Device device = new TelvanorDB.Device();
            device.MacAddress = BelsaNixTestCamera.Mac;
            device.NetworkIP = storedIP;
            device.DeviceName = "Scan test camera";
            device.Save();
            TelvanorDB.DeviceDetail detail = new TelvanorDB.DeviceDetail();
            detail.DeviceOID = device.OID;
            detail.DevicePort = 1;
            detail.Save();

            TcpListener control = new TcpListener(IPAddress.Loopback, 0);
            control.Start();
            string sent = null;
            // Accepts one connection and reads to the end of the stream, so the sender must end
            // its writing before the reply is read. When nothing connects, control.Stop makes
            // AcceptTcpClient throw a SocketException, which ends the thread quietly.
            Thread controlThread = new Thread(() =>
            {
                try
                {
                    using (TcpClient c = control.AcceptTcpClient())
                    {
                        sent = new StreamReader(c.GetStream(), Encoding.UTF8).ReadToEnd();
                        byte[] reply = Encoding.UTF8.GetBytes("<UniMSG />");
                        c.GetStream().Write(reply, 0, reply.Length);
                    }
                }
                catch (SocketException) { }
            });
            controlThread.Start();
            try
            {
                using (BelsaNixTestCamera camera = new BelsaNixTestCamera())
                using (BelsaNix.FrmMain frm = new BelsaNix.FrmMain())
                {
                    // A static setting, so the UPnP search goes to this camera's UDP port for the
                    // rest of the run.
                    WelviTra.UPNP.SearchAddress = camera.SearchAddress;
                    // TreeMap is a private field; setting its LogonPort sends the scan's
                    // notifications to the control listener above.
                    uniTree.Map tree = (uniTree.Map)frm.GetType().GetField("TreeMap", Private).GetValue(frm);
                    tree.LogonPort = ((IPEndPoint)control.LocalEndpoint).Port;
                    Call(frm, "uScanCam");
                }
            }
            finally
            {
                // Stop comes before Join so that a thread still blocked in Accept is released;
                // Join then waits up to five seconds for a read in progress to set sent.
                control.Stop();
                controlThread.Join(5000);
            }
            if (sent != null)
            {
                // A notification, when sent, must name the DeviceDetail row saved above.
                Assert.Contains("<DeviceDetailOID>" + detail.OID + "</DeviceDetailOID>", sent);
            }
            return sent;
        }
    }

    /// <summary>WelviTra.UPNP: what it adds to the list found so far.</summary>
    [Collection("Database")]
    public class WelviTraUPNPTests
    {
        /// <summary>
        /// ScanSync merges the devices it finds into the list passed to the constructor and returns
        /// the resulting XML.
        /// </summary>
        [Fact]
        public void ScanAddsACameraAfterTheListedOnesAndNoMacTwice()
        {
            using (BelsaNixTestCamera camera = new BelsaNixTestCamera())
            {
                WelviTra.UPNP.SearchAddress = camera.SearchAddress;
                UniXML.uXML list = new UniXML.uXML(new WelviTra.UPNP("<UniMSG><Device><Mac>001122334455</Mac></Device></UniMSG>").ScanSync());
                // The listed device stays first and the found camera is appended second, with its
                // MAC in colon form taken from the serial number.
                Assert.Equal(2, list.ChildNodes.Item(0).ChildNodes.Count);
                Assert.Equal("001122334455", list.ChildNodes.Item(0).ChildNodes.Item(0).ChildNodes.Item("Mac").Text);
                Assert.Equal("<Device><Mac>00:AB:12:CD:34:EF</Mac><IP>127.0.0.1</IP><ModelNumber>DCS-2120</ModelNumber><ManufacturerName>Test</ManufacturerName><Description>Test camera</Description></Device>",
                    list.ChildNodes.Item(0).ChildNodes.Item(1)._XmlNode.OuterXml);

                string known = "<UniMSG><Device><Mac>" + BelsaNixTestCamera.Mac + "</Mac></Device></UniMSG>";
                // The list already holds the camera's bare MAC, so the found camera with the colon
                // form is not added and the input comes back unchanged.
                Assert.Equal(known, new WelviTra.UPNP(known).ScanSync());
            }
        }
    }

    /// <summary>The server's remoting, started in its own application domain.</summary>
    public class BelsaNixServerSide : MarshalByRefObject
    {
        /// <summary>
        /// Runs in the server domain: it sets the static database connection there, binds remoting
        /// to loopback, and opens the channel.
        /// </summary>
        public void StartRemoting(string db)
        {
            // db is a folder, and the connection string names the database file inside it.
            UniDBConn.Connection.Conn.ConnectionString = "Data Source='" + Path.Combine(db, "D-ViewCamBasic.sdf") + "'; LCID=1033;Password=''; Encrypt = TRUE;";
            BelsaNix.FrmMain.RemotingBindTo = "127.0.0.1";
            // The server's window is not made here (no Windows Forms in a second domain, see
            // BelsaNixWorkstationSide); Remoting uses nothing of it.
            BelsaNix.FrmMain frm = (BelsaNix.FrmMain)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(BelsaNix.FrmMain));
            // The form is made without running its constructor, so all its fields are at their
            // defaults.
            frm.Remoting();
        }
    }

    /// <summary>
    /// The workstation's side, started with the server's name: registers the remoting types as
    /// frmLogin.RegRemoting does (those used here), makes the login's checks of
    /// frmLogin.btnOK_Click and reads the region tree's root as frmMain's tree does. Windows Forms
    /// is not started in a second domain: under Mono its X error handler is the process's, and
    /// forms there crash the rest of the run.
    /// </summary>
    public class BelsaNixWorkstationSide : MarshalByRefObject
    {
        /// <summary>
        /// The channel and the client-activated registrations must come before any of these types
        /// is created with new; only then does new build the object on the server. The five results
        /// line up with the test's expected array.
        /// </summary>
        public string[] LogIn(string server, string port, string userID, string password)
        {
            // A client-only TcpChannel (System.Runtime.Remoting is not referenced here).
            Type tcp = Type.GetType("System.Runtime.Remoting.Channels.Tcp.TcpChannel, System.Runtime.Remoting, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089");
            // The false argument registers the channel without security.
            System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel((System.Runtime.Remoting.Channels.IChannel)Activator.CreateInstance(tcp), false);
            string url = "tcp://" + server + ":" + port;
            // Only these five types are redirected; any other TelvanorDB type would be created
            // locally in this domain.
            foreach (Type type in new[] { typeof(TelvanorDB.Group), typeof(TelvanorDB.User), typeof(TelvanorDB.UserGroups), typeof(TelvanorDB.Region), typeof(TelvanorDB.RegionList) })
            {
                System.Runtime.Remoting.RemotingConfiguration.RegisterActivatedClientType(new System.Runtime.Remoting.ActivatedClientTypeEntry(type, url));
            }
            TelvanorDB.User user = new TelvanorDB.User(userID);
            TelvanorDB.UserGroups groups = new TelvanorDB.UserGroups(user.IntOID);
            TelvanorDB.RegionList regions = new TelvanorDB.RegionList();
            // ParentOID=0 selects top-level regions, and Item(0) is the first of them.
            regions.Filter = "ParentOID=0";
            regions.Execute();
            return new[]
            {
                System.Runtime.Remoting.RemotingServices.IsTransparentProxy(user) ? "proxy" : "local",
                user.CheckPassword(password).ToString(),
                user.CheckPassword(password + "x").ToString(),
                groups.Item(0).IntGroupLevel.ToString(),
                regions.Item(0).Location
            };
        }
    }

    /// <summary>
    /// A UPnP device on loopback for the tests: answers the SSDP search with the address of its
    /// description and serves it; SOAP calls go to Control.
    /// </summary>
    public abstract class BelsaNixTestDevice : IDisposable
    {
        /// <summary>
        /// Bound to a loopback port chosen by the OS; SearchAddress exposes that port for the code
        /// under test.
        /// </summary>
        readonly UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        readonly HttpListener http = new HttpListener();
        readonly int httpPort;

        protected BelsaNixTestDevice()
        {
            // A port chosen the same way as in FreePort gives the HTTP listener its prefix.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            httpPort = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            http.Prefixes.Add("http://127.0.0.1:" + httpPort + "/");
            http.Start();
            // Background threads, so a loop still blocked does not keep the process alive.
            new Thread(Answer) { IsBackground = true }.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string SearchAddress
        {
            get { return "127.0.0.1:" + ((IPEndPoint)udp.Client.LocalEndPoint).Port; }
        }

        protected abstract string Description { get; }

        /// <summary>Returns the SOAP reply, or null for a UPnP fault.</summary>
        protected virtual string Control(string action, XmlDocument request) { return null; }

        void Answer()
        {
            try
            {
                while (true)
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    // Datagrams that are not an SSDP search are ignored.
                    if (!Encoding.ASCII.GetString(udp.Receive(ref from)).StartsWith("M-SEARCH")) continue;
                    // LOCATION points at desc.xml, but Serve returns the description for any GET
                    // path.
                    byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nST: upnp:rootdevice\r\nLOCATION: http://127.0.0.1:" + httpPort + "/desc.xml\r\nUSN: uuid:test::upnp:rootdevice\r\n\r\n");
                    udp.Send(answer, answer.Length, from);
                }
            }
            catch (Exception) { }
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext ctx = http.GetContext();
                    string body = Description;
                    if (ctx.Request.HttpMethod == "POST")
                    {
                        // SOAPACTION is a quoted "serviceType#Action"; the quotes are trimmed and
                        // only the text after '#' is passed to Control.
                        string action = ctx.Request.Headers["SOAPACTION"].Trim('"');
                        XmlDocument request = new XmlDocument();
                        request.Load(ctx.Request.InputStream);
                        body = Control(action.Substring(action.IndexOf('#') + 1), request);
                        // A null reply from Control becomes status 500 with a UPnPError fault, the
                        // way a UPnP device reports a failed action.
                        ctx.Response.StatusCode = body == null ? 500 : 200;
                        body = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + (body ?? "<s:Fault><faultstring>UPnPError</faultstring></s:Fault>") + "</s:Body></s:Envelope>";
                    }
                    byte[] data = Encoding.UTF8.GetBytes(body);
                    ctx.Response.ContentLength64 = data.Length;
                    ctx.Response.OutputStream.Write(data, 0, data.Length);
                    ctx.Response.Close();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Closing the socket and the listener makes the blocked Receive and GetContext throw,
        /// which ends both loops through their catch blocks.
        /// </summary>
        public void Dispose()
        {
            udp.Close();
            http.Close();
        }
    }

    /// <summary>A router: keeps "client:port description" per external port and logs the calls.</summary>
    public class BelsaNixTestRouter : BelsaNixTestDevice
    {
        /// <summary>
        /// Keyed by external port. Calls logs short names: "GetSpecificPortMappingEntry" becomes
        /// "Get", "DeletePortMapping" becomes "Delete" and "AddPortMapping" becomes "Add".
        /// </summary>
        public readonly Dictionary<int, string> Table = new Dictionary<int, string>();
        public readonly List<string> Calls = new List<string>();

        /// <summary>Points UniIGD's search and gateway at this router.</summary>
        public void Point()
        {
            UniIGD.PortMapping.SearchAddress = SearchAddress;
            UniIGD.PortMapping.GatewayAddress = "127.0.0.1";
        }

        protected override string Description
        {
            get
            {
                return "<root xmlns=\"urn:schemas-upnp-org:device-1-0\"><device><deviceType>urn:schemas-upnp-org:device:InternetGatewayDevice:1</deviceType>" +
                    "<serviceList><service><serviceType>urn:schemas-upnp-org:service:WANIPConnection:1</serviceType><controlURL>/ctl</controlURL></service></serviceList></device></root>";
            }
        }

        protected override string Control(string action, XmlDocument request)
        {
            Func<string, string> arg = name => request.SelectSingleNode("//" + name).InnerText;
            int port = int.Parse(arg("NewExternalPort"));
            // Control runs on the HTTP thread while tests read Table and Calls, so both are used
            // under this lock.
            lock (Table)
            {
                Calls.Add(action.Replace("PortMapping", "").Replace("SpecificEntry", "") + " " + port);
                string entry;
                switch (action)
                {
                    case "GetSpecificPortMappingEntry":
                        // A missing entry becomes a fault, the way the client learns that no
                        // mapping exists.
                        if (!Table.TryGetValue(port, out entry)) return null;
                        // For "client:8000 UniTelvanor Port1", part[0] is the client and part[1]
                        // is "8000"; the description is taken from after the first space, because
                        // splitting would break it up.
                        string[] part = entry.Split(' ', ':');
                        return "<u:GetSpecificPortMappingEntryResponse xmlns:u=\"urn:schemas-upnp-org:service:WANIPConnection:1\"><NewInternalPort>" + part[1] +
                            "</NewInternalPort><NewInternalClient>" + part[0] + "</NewInternalClient><NewEnabled>1</NewEnabled><NewPortMappingDescription>" +
                            entry.Substring(entry.IndexOf(' ') + 1) + "</NewPortMappingDescription></u:GetSpecificPortMappingEntryResponse>";
                    case "DeletePortMapping":
                        // Deleting an absent port also returns a fault.
                        return Table.Remove(port) ? "<u:DeletePortMappingResponse xmlns:u=\"urn:schemas-upnp-org:service:WANIPConnection:1\"/>" : null;
                    case "AddPortMapping":
                        Table[port] = arg("NewInternalClient") + ":" + arg("NewInternalPort") + " " + arg("NewPortMappingDescription");
                        return "<u:AddPortMappingResponse xmlns:u=\"urn:schemas-upnp-org:service:WANIPConnection:1\"/>";
                }
                return null;
            }
        }
    }

    /// <summary>A camera that reports its MAC as its serial number.</summary>
    public class BelsaNixTestCamera : BelsaNixTestDevice
    {
        /// <summary>
        /// The bare form of the MAC; the description reports the same value with colons as its
        /// serial number.
        /// </summary>
        public const string Mac = "00AB12CD34EF";

        protected override string Description
        {
            get
            {
                return "<root xmlns=\"urn:schemas-upnp-org:device-1-0\"><device><deviceType>urn:schemas-upnp-org:device:Basic:1</deviceType>" +
                    "<manufacturer>Test</manufacturer><modelNumber>DCS-2120</modelNumber><modelDescription>Test camera</modelDescription>" +
                    "<serialNumber>00:AB:12:CD:34:EF</serialNumber></device></root>";
            }
        }
    }
}
