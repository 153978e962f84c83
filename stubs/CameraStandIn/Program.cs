// Stand-in for a network camera (a device that cannot be had here). It serves, on 127.0.0.1 and
// the port given, the camera web pages that RennoNorDI.RennoNorCam (image settings) and
// WelviTra.Camera (login check, MAC address) read, behind Basic authentication; a wrong login
// gets 401. Every value in the pages comes from the command line:
//   CameraStandIn.exe --port 8081 --user admin --password secret --mac 00:0D:88:12:34:56
//                     --model CAM-1 --brightness 128 --contrast 64 --saturation 50 --hue 0
// Each page is one entry of the Pages table below; a path that is not in it gets 404.
// With --ssdp PORT it also answers the UPnP (SSDP) search on 127.0.0.1:PORT, as WelviTra.UPNP
// sends it, with the address of its device description, /upnp/desc.xml, served without login:
// the MAC as serial number, the model as model number.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace CameraStandIn
{
    public class Program
    {
        // The values given on the command line, with their defaults.
        static readonly Dictionary<string, string> Values = new Dictionary<string, string>
        {
            { "port", "8081" }, { "user", "admin" }, { "password", "" }, { "mac", "00:00:00:00:00:00" },
            { "model", "" }, { "ssdp", "" }, { "brightness", "0" }, { "contrast", "0" }, { "saturation", "0" }, { "hue", "0" },
        };

        static string V(string name) { return Values[name]; }

        // The MAC address as six two-digit groups joined by sep, e.g. "00-0D-88-12-34-56".
        static string Mac(string sep)
        {
            string hex = V("mac").Replace(":", "").Replace("-", "").Replace(" ", "").ToUpperInvariant();
            List<string> parts = new List<string>();
            for (int i = 0; i + 2 <= hex.Length; i += 2) parts.Add(hex.Substring(i, 2));
            return string.Join(sep, parts.ToArray());
        }

        // Path and query -> page text, built from the values when it is requested.
        static readonly Dictionary<string, Func<string>> Pages = new Dictionary<string, Func<string>>
        {
            // Image settings (RennoNorCam.QueryImageQuality).
            { "/config2.htm", () => "<html><body><form>"
                + "<input type=text name=Bright_cntl value=\"" + V("brightness") + "\" size=3>"
                + "<input type=text name=Contrast_cntl value=\"" + V("contrast") + "\" size=3>"
                + "<input type=text name=Hue_cntl value=\"" + V("hue") + "\" size=3></form></body></html>" },
            { "/cgi-bin/admin/configfile.cgi", () => "[system]\r\n<model>\r\n" + V("model") + "\r\n[image]\r\n"
                + "<brightness>\r\n" + V("brightness") + "\r\n<contrast>\r\n" + V("contrast") + "\r\n"
                + "<saturation>\r\n" + V("saturation") + "\r\n<hue>\r\n" + V("hue") + "\r\n" },
            { "/cgi-bin/operator/getparam.cgi?image_c0_brightness", () => "image_c0_brightness='" + V("brightness") + "'\r\n" },
            { "/cgi-bin/operator/getparam.cgi?image", () => "image_c0_brightness='" + V("brightness") + "'\r\n"
                + "image_c0_contrast='" + V("contrast") + "'\r\nimage_c0_saturation='" + V("saturation") + "'\r\n"
                + "image_c0_hue='" + V("hue") + "'\r\n" },
            { "/web/adv_image.asp", () => "<html><body>Brightness " + V("brightness") + " Contrast " + V("contrast")
                + " Saturation " + V("saturation") + " Hue " + V("hue") + "</body></html>" },
            // Login check pages (WelviTra.Camera.ChkIDPwd) that no other table entry serves.
            { "/", () => "<html><body>" + V("model") + "</body></html>" },
            { "/STSDEV.htm", () => "<html><body>Model " + V("model") + "</body></html>" },
            { "/cgi-bin/operator/getparam.cgi?system_info_modelname", () => "system_info_modelname='" + V("model") + "'\r\n" },
            { "/getPort.asp", () => "HTTPPort=" + V("port") + "\n" },
            { "/users/verify.cgi", () => "ok\n" },
            // MAC address pages (WelviTra.Camera.GetCamMacAddress).
            { "/Stssys.htm", () => "<html><body><TABLE><TR><TD>Model</TD><TD>:</TD><TD>" + V("model") + "</TD></TR>"
                + "<TR><TD>MAC Address</TD><TD>:</TD><TD>" + Mac(" ") + "</TD></TR></TABLE></body></html>" },
            { "/Config6.htm", () => "<html><body><table><tr><td>Mac Address&nbsp;" + Mac(" ") + "</td></tr></table></body></html>" },
            { "/setup/devinfo.html", () => "<html><body><table><tr><td>Mac Address : " + Mac("-") + "</td></tr></table></body></html>" },
            { "/setup/devinfo.vspx", () => "<html><body><table><tr><td>Mac Address : " + Mac("-") + "</td></tr></table></body></html>" },
            { "/getDeviceInfo.asp", () => "name=" + V("model") + "\nMAC=" + Mac(":") + "\n" },
            { "/cgi-bin/admin/getparamjs.cgi?system", () => "system_info_modelname=\"" + V("model") + "\"\r\n"
                + "system_info_serialnumber=\"" + Mac("") + "\"\r\n" },
            { "/cgi-bin/admin/getparam.cgi?system", () => "system_info_modelname='" + V("model") + "'\r\n"
                + "system_info_extendedmodelname='" + V("model") + "'\r\nsystem_info_serialnumber='" + Mac("") + "'\r\n" },
            { "/eng/admin/st_device.cgi", () => "<root><config><model>" + V("model") + "</model><mac>" + Mac(":") + "</mac></config></root>" },
            { "/common/info.cgi", () => "model=" + V("model") + "\r\nmacaddr=" + Mac(":") + "\r\n" },
            { "/html/status.asp", () => "<table><tr>\n<td><script>document.write(LANG_MAC);</script>\n</td>\n<td>" + Mac(":") + "</td>\n</tr></table>" },
        };

        public static int Main(string[] args)
        {
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string name = args[i].TrimStart('-').ToLowerInvariant();
                if (!Values.ContainsKey(name))
                {
                    Console.Error.WriteLine("unknown option " + args[i] + "; options: --" + string.Join(" --", new List<string>(Values.Keys).ToArray()));
                    return 2;
                }
                Values[name] = args[i + 1];
            }
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + V("port") + "/");
            // The UPnP description is read without a login.
            listener.AuthenticationSchemeSelectorDelegate = r => r.Url.AbsolutePath == "/upnp/desc.xml" ? AuthenticationSchemes.Anonymous : AuthenticationSchemes.Basic;
            listener.Start();
            Console.WriteLine("camera stand-in on http://127.0.0.1:" + V("port") + "/ (user " + V("user") + ")");
            if (V("ssdp") != "")
            {
                new Thread(AnswerSearch) { IsBackground = true }.Start();
            }
            while (true)
            {
                HttpListenerContext c = listener.GetContext();
                try { Answer(c); }
                catch (Exception e) { Console.Error.WriteLine(e.Message); }
            }
        }

        static void Answer(HttpListenerContext c)
        {
            HttpListenerBasicIdentity id = c.User == null ? null : c.User.Identity as HttpListenerBasicIdentity;
            Func<string> page;
            string body = "";
            if (c.Request.Url.PathAndQuery == "/upnp/desc.xml")
            {
                body = Description();
            }
            else if (id == null || id.Name != V("user") || id.Password != V("password"))
            {
                c.Response.StatusCode = 401;
                c.Response.AddHeader("WWW-Authenticate", "Basic realm=\"camera\"");
            }
            else if (Pages.TryGetValue(c.Request.Url.PathAndQuery, out page))
            {
                body = page();
            }
            else
            {
                c.Response.StatusCode = 404;
            }
            Console.WriteLine(c.Request.HttpMethod + " " + c.Request.Url.PathAndQuery + " -> " + c.Response.StatusCode);
            byte[] b = Encoding.UTF8.GetBytes(body);
            c.Response.ContentLength64 = b.Length;
            c.Response.OutputStream.Write(b, 0, b.Length);
            c.Response.Close();
        }
        // The UPnP device description; the MAC is its serial number.
        static string Description()
        {
            return "<?xml version=\"1.0\"?><root xmlns=\"urn:schemas-upnp-org:device-1-0\">"
                + "<specVersion><major>1</major><minor>0</minor></specVersion><device>"
                + "<deviceType>urn:schemas-upnp-org:device:Basic:1</deviceType>"
                + "<friendlyName>" + V("model") + " " + Mac("") + "</friendlyName>"
                + "<manufacturer>Camera stand-in</manufacturer><modelDescription>Network camera</modelDescription>"
                + "<modelName>" + V("model") + "</modelName><modelNumber>" + V("model") + "</modelNumber>"
                + "<serialNumber>" + Mac(":") + "</serialNumber><UDN>uuid:camera-" + Mac("") + "</UDN>"
                + "<presentationURL>http://127.0.0.1:" + V("port") + "/</presentationURL></device></root>";
        }

        // Answers each SSDP search for root devices (or all devices) with the description's address.
        static void AnswerSearch()
        {
            UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, int.Parse(V("ssdp"))));
            Console.WriteLine("camera stand-in answers the UPnP search on 127.0.0.1:" + V("ssdp"));
            while (true)
            {
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                string search = Encoding.ASCII.GetString(udp.Receive(ref from)).ToLowerInvariant();
                if (!search.StartsWith("m-search") || !(search.Contains("upnp:rootdevice") || search.Contains("ssdp:all")))
                {
                    continue;
                }
                byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nCACHE-CONTROL: max-age=1800\r\nEXT:\r\n"
                    + "LOCATION: http://127.0.0.1:" + V("port") + "/upnp/desc.xml\r\nSERVER: CameraStandIn UPnP/1.0\r\n"
                    + "ST: upnp:rootdevice\r\nUSN: uuid:camera-" + Mac("") + "::upnp:rootdevice\r\n\r\n");
                udp.Send(answer, answer.Length, from);
                Console.WriteLine("SSDP search from " + from + " answered");
            }
        }
    }
}
