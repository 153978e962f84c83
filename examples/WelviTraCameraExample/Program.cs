// Example of WelviTra.Camera: checks a camera's login by its model's page, then reads its MAC
// address by its device key's page, e.g. against the camera stand-in (stubs/CameraStandIn).
//   WelviTraCameraExample.exe HOST PORT USER PASSWORD MODEL DEVICEKEY
//   e.g. WelviTraCameraExample.exe 127.0.0.1 8081 admin secret DCS-5220 65
using System;
using UniXML;
using WelviTra;

class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 6)
        {
            Console.Error.WriteLine("usage: WelviTraCameraExample.exe HOST PORT USER PASSWORD MODEL DEVICEKEY");
            return 2;
        }
        Camera camera = new Camera();
        uNode login = new uXML(camera.ChkIDPwd(args[4], args[0], args[1], args[2], args[3])).ChildNodes.Item(0);
        Console.WriteLine("login: " + Show(login, "Result"));
        if (login.ChildNodes.Item("Result").Text != "OK") return 1;
        uNode mac = new uXML(camera.GetCamMacAddress(args[0], args[1], args[2], args[3], int.Parse(args[5]))).ChildNodes.Item(0);
        Console.WriteLine("MAC address: " + Show(mac, "MacAddr"));
        return mac.ChildNodes.Item("MacAddr").Text == "Error" ? 1 : 0;
    }

    // The node asked for, followed by the error nodes the reply may hold.
    static string Show(uNode root, string name)
    {
        string text = root.ChildNodes.Item(name).Text;
        foreach (string error in new[] { "ErrorCode", "ErrorMsg" })
        {
            if (root.ChildNodes.Item(error)._XmlNode != null) text += " (" + error + " " + root.ChildNodes.Item(error).Text + ")";
        }
        return text;
    }
}
