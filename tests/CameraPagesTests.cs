/*
 * Tests the RennoNorCam and WelviTra camera readers against a real HTTP listener on a loopback
 * port, so each request crosses the network with Basic credentials. WelviTraLoopbackCamera answers
 * only the account it accepts. It serves page bodies keyed by path and query and gives 404 for any
 * other path. The test classes call the readers, parse the returned XML with uXML and check its
 * elements and msgno attributes. A port from FreePort with nothing bound to it plays a camera that
 * cannot be reached.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;
using UniXML;

/// <summary>Test helper: a camera on a loopback port serving given pages behind Basic authentication.</summary>
public class WelviTraLoopbackCamera : IDisposable
{
    /// <summary>
    /// Started in the constructor and closed by Dispose; closing it makes the blocked GetContext
    /// throw, which ends the serving thread.
    /// </summary>
    readonly HttpListener listener = new HttpListener();
    /// <summary>
    /// Page bodies keyed by the request's path and query string together, so "/a?b" and "/a" are
    /// different pages.
    /// </summary>
    readonly Dictionary<string, string> pages;
    public readonly int Port;

    public WelviTraLoopbackCamera(Dictionary<string, string> pages)
    {
        this.pages = pages;
        // A fresh port for each camera keeps tests from colliding on one fixed port.
        Port = FreePort();
        listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
        // With Basic set, the listener reads the Authorization header and fills the context's User
        // with the name and password it carried.
        listener.AuthenticationSchemes = AuthenticationSchemes.Basic;
        listener.Start();
        // A background thread, so a run that never disposes a camera can still exit.
        new Thread(Serve) { IsBackground = true }.Start();
    }

    /// <summary>
    /// Binds port 0 so the system picks an unused port, reads it back and releases it; callers
    /// either listen on it or use it as a port where nothing answers.
    /// </summary>
    public static int FreePort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    void Serve()
    {
        // Serves one request at a time until the listener stops.
        while (listener.IsListening)
        {
            HttpListenerContext c;
            // GetContext throws once Dispose has closed the listener, and that ends the loop.
            try { c = listener.GetContext(); } catch { return; }
            // User is null when the request carried no Authorization header, and that case is
            // answered like a wrong login.
            HttpListenerBasicIdentity id = c.User == null ? null : c.User.Identity as HttpListenerBasicIdentity;
            string body;
            if (id == null || id.Name != "admin" || id.Password != "secret")
            {
                c.Response.StatusCode = 401;
                // The challenge tells a client that sends credentials only when asked to retry
                // with Basic.
                c.Response.AddHeader("WWW-Authenticate", "Basic realm=\"cam\"");
                body = "";
            }
            else if (!pages.TryGetValue(c.Request.Url.PathAndQuery, out body))
            {
                // A known path under the right login keeps the default status 200 with its body;
                // any other path gets 404 with an empty body.
                c.Response.StatusCode = 404;
                body = "";
            }
            byte[] b = Encoding.UTF8.GetBytes(body);
            // The length is set before writing, so the body's size goes out in the header.
            c.Response.ContentLength64 = b.Length;
            c.Response.OutputStream.Write(b, 0, b.Length);
            c.Response.Close();
        }
    }

    public void Dispose()
    {
        listener.Close();
    }
}

public class RennoNorCamTests
{
    /// <summary>
    /// Runs one image-quality query against the loopback camera and returns the reply's root
    /// element; the tests serve different pages for different key values.
    /// </summary>
    static uNode Query(int key, int port, string pwd)
    {
        string xml = new RennoNorDI.RennoNorCam().QueryImageQuality(key, "127.0.0.1", port.ToString(), "admin", pwd);
        return new uXML(xml).ChildNodes.Item(0);
    }

    [Fact]
    public void ReadsImageSettingsFromTheConfigFile()
    {
        // A config file page with each value on the line after its tag; key 65 reads it, and the
        // negative contrast comes through as its text.
        var pages = new Dictionary<string, string> {
            { "/cgi-bin/admin/configfile.cgi", "[image]\r\n<brightness>\r\n5\r\n<contrast>\r\n-2\r\n<saturation>\r\n12\r\n<hue>\r\n0\r\n" } };
        using (var cam = new WelviTraLoopbackCamera(pages))
        {
            uNode r = Query(65, cam.Port, "secret");
            Assert.Equal("5", r.ChildNodes.Item("Brightness").Text);
            Assert.Equal("-2", r.ChildNodes.Item("Contrast").Text);
            Assert.Equal("12", r.ChildNodes.Item("Saturation").Text);
            Assert.Equal("0", r.ChildNodes.Item("Hue").Text);
        }
    }

    [Fact]
    public void QuotedValuesOfHtmlFormAndParameterPagesComeOutBare()
    {
        // Key 62 reads the form's value attributes, and keys 84 and 91 both read the parameter
        // page; the asserts show the double and single quotes removed.
        var pages = new Dictionary<string, string> {
            { "/config2.htm", "<form><input type=text name=Bright_cntl value=\"128\" size=3><input type=text name=Contrast_cntl value=\"64\" size=3><input type=text name=Hue_cntl value=\"7\" size=3></form>" },
            { "/cgi-bin/operator/getparam.cgi?image_c0_brightness", "image_c0_brightness='3'\r\n" } };
        using (var cam = new WelviTraLoopbackCamera(pages))
        {
            uNode r = Query(62, cam.Port, "secret");
            Assert.Equal("128", r.ChildNodes.Item("Brightness").Text);
            Assert.Equal("64", r.ChildNodes.Item("Contrast").Text);
            Assert.Equal("7", r.ChildNodes.Item("Hue").Text);
            Assert.Equal("3", Query(84, cam.Port, "secret").ChildNodes.Item("Brightness").Text);
            Assert.Equal("3", Query(91, cam.Port, "secret").ChildNodes.Item("Brightness").Text);
        }
    }

    [Fact]
    public void ReportsWrongLoginMissingPageAndUnreachableCamera()
    {
        // An empty page set, so even the right login reaches no page.
        using (var cam = new WelviTraLoopbackCamera(new Dictionary<string, string>()))
        {
            // A wrong password gives msgno 0509 for both the config-file key and a parameter-page
            // key.
            Assert.Equal("0509", Query(65, cam.Port, "wrong").Attributes.Item("msgno").Text);
            Assert.Equal("0509", Query(91, cam.Port, "wrong").Attributes.Item("msgno").Text);
            // The right login with the page missing gives an error reply, msgtype E with msgno
            // 0503.
            uNode r = Query(65, cam.Port, "secret");
            Assert.Equal("E", r.Attributes.Item("msgtype").Text);
            Assert.Equal("0503", r.Attributes.Item("msgno").Text);
        }
        // Outside the using block, on a port with nothing listening, the reader answers msgno
        // 0504.
        Assert.Equal("0504", Query(84, WelviTraLoopbackCamera.FreePort(), "secret").Attributes.Item("msgno").Text);
    }
}

public class WelviTraCameraTests
{
    /// <summary>
    /// The reply's root element, as in RennoNorCamTests.Query.
    /// </summary>
    static uNode Root(string xml)
    {
        return new uXML(xml).ChildNodes.Item(0);
    }

    [Fact]
    public void ChecksLoginByTheModelsPage()
    {
        // Only the probe page of DCS-920 is served, so another model's login check finds nothing.
        var pages = new Dictionary<string, string> { { "/STSDEV.htm", "<html>status</html>" } };
        using (var cam = new WelviTraLoopbackCamera(pages))
        {
            WelviTra.Camera c = new WelviTra.Camera();
            // The right login gives Result OK, and the wrong one gives ErrorCode E034.
            Assert.Equal("OK", Root(c.ChkIDPwd("DCS-920", "127.0.0.1", cam.Port.ToString(), "admin", "secret")).ChildNodes.Item("Result").Text);
            Assert.Equal("E034", Root(c.ChkIDPwd("DCS-920", "127.0.0.1", cam.Port.ToString(), "admin", "wrong")).ChildNodes.Item("ErrorCode").Text);
            // Another model probes another page, which this camera does not have.
            Assert.Null(Root(c.ChkIDPwd("DCS-950", "127.0.0.1", cam.Port.ToString(), "admin", "secret")).ChildNodes.Item("Result")._XmlNode);
        }
        // After the camera is disposed, a free port with no listener makes the check fail with an
        // ErrorMsg that starts with the model and address.
        string msg = Root(new WelviTra.Camera().ChkIDPwd("DCS-920", "127.0.0.1", WelviTraLoopbackCamera.FreePort().ToString(), "admin", "secret")).ChildNodes.Item("ErrorMsg").Text;
        Assert.StartsWith("DCS-920 (127.0.0.1) : ", msg);
    }

    [Fact]
    public void ReadsTheMacAddressByTheDeviceKeysPage()
    {
        // Key 65 reads the MAC from the device information page; the asserted value shows the
        // dashes removed.
        var pages = new Dictionary<string, string> {
            { "/setup/devinfo.html", "<table><tr><td>Mac Address : 00-0D-88-12-34-56</td></tr></table>" } };
        using (var cam = new WelviTraLoopbackCamera(pages))
        {
            WelviTra.Camera c = new WelviTra.Camera();
            Assert.Equal("000D88123456", Root(c.GetCamMacAddress("127.0.0.1", cam.Port.ToString(), "admin", "secret", 65)).ChildNodes.Item("MacAddr").Text);
        }
    }

    [Fact]
    public void WrongLoginOrMissingMarkerGivesMacError()
    {
        // Key 90 reads the system parameters page, which holds model names but no MAC line.
        var pages = new Dictionary<string, string> {
            { "/cgi-bin/admin/getparam.cgi?system", "system_info_modelname='X'\r\nsystem_info_extendedmodelname='DCS-942L'\r\n" } };
        using (var cam = new WelviTraLoopbackCamera(pages))
        {
            WelviTra.Camera c = new WelviTra.Camera();
            // Wrong login: error code E034 and "Error" in place of the MAC.
            uNode r = Root(c.GetCamMacAddress("127.0.0.1", cam.Port.ToString(), "admin", "wrong", 90));
            Assert.Equal("E034", r.ChildNodes.Item("ErrorCode").Text);
            Assert.Equal("Error", r.ChildNodes.Item("MacAddr").Text);
            r = Root(c.GetCamMacAddress("127.0.0.1", cam.Port.ToString(), "admin", "secret", 90));
            // With the right login the model name comes from the extended model name line, not the
            // plain one, and MacAddr stays "Error" because the page holds no MAC.
            Assert.Equal("DCS-942L", r.ChildNodes.Item("ModelName").Text);
            Assert.Equal("Error", r.ChildNodes.Item("MacAddr").Text);
        }
    }
}
