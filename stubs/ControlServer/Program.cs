// Stand-in for the control server (task server), the service that the workstation and the
// server tell about changes and through which they command cameras and recorders. That service
// commands devices and is not rebuilt here; this plain program takes its place so that the
// callers of UNITASKLib.Task (uniTree Map.SubmitMessage, SYBEVIO20 usrDeviceIO.SubmitParameter,
// VideoControl Player.SubmitParameter / SetQuality) can run.
//
// Start:  mono ControlServer.exe [port] [log file]     (port 8000 by default)
// It listens on 127.0.0.1 only. Each connection carries one message: the client writes the XML
// text (UTF-8) and shuts down its sending side; the server answers with one XML text and closes
// (the framing of the TaskClass stand-in in stubs/UNITASKLib).
//
// Each message is logged (console, and the log file when one is given) and answered with a
// success message, <UniMSG msgtype="S" msgno="0">...</UniMSG>. A message that is not XML gets
// <UniMSG msgtype="E" msgno="1" />.
// Messages are <UniMSG> with a MsgType:
// - DispatchMessage (DeviceDetailOID, ServiceID, CmdID, ...): logged and answered.
// - ExecParameter: its Parameter holds a device command, itself a <UniMSG> with Command and
//   DeviceDetailOID. The set commands are stored per DeviceDetailOID (in memory, for the life of
//   the process) and the queries are answered from them:
//     SetDI / SetDO (NormalState)   -> GetDI / GetDO answer <NormalState> ("0" until set)
//     SetQuality (Compression, Bright, Contrast, Saturation, Hue)
//                                   -> QueryQuality answers <Compression>, <Brightness>,
//                                      <Contrast>, <Saturation>, <Hue> ("0" until set)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

namespace ControlServer
{
    public class Program
    {
        private static readonly object s_Lock = new object();
        private static readonly Dictionary<string, string> s_States = new Dictionary<string, string>();
        private static string s_strLogFile;

        private static readonly string[] QualityFields = { "Compression", "Brightness", "Contrast", "Saturation", "Hue" };

        public static int Main(string[] args)
        {
            int nPort = 8000;
            if (args.Length > 0 && !int.TryParse(args[0], out nPort))
            {
                Console.Error.WriteLine("usage: ControlServer [port] [log file]");
                return 2;
            }
            if (args.Length > 1)
                s_strLogFile = args[1];

            TcpListener listener = new TcpListener(IPAddress.Loopback, nPort);
            listener.Start();
            Log("Control server stand-in listening on 127.0.0.1:" + nPort);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                ThreadPool.QueueUserWorkItem(Serve, client);
            }
        }

        private static void Serve(object state)
        {
            using (TcpClient client = (TcpClient)state)
            {
                try
                {
                    client.ReceiveTimeout = 30000;
                    NetworkStream stream = client.GetStream();
                    string strRequest = ReadToEnd(stream);
                    string strReply = Answer(strRequest);
                    Log("<- " + strRequest);
                    Log("-> " + strReply);
                    byte[] reply = Encoding.UTF8.GetBytes(strReply);
                    stream.Write(reply, 0, reply.Length);
                }
                catch (Exception e)
                {
                    Log("!! " + e.Message);
                }
            }
        }

        private static string ReadToEnd(NetworkStream stream)
        {
            MemoryStream ms = new MemoryStream();
            byte[] buffer = new byte[8192];
            int n;
            while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                ms.Write(buffer, 0, n);
            return Encoding.UTF8.GetString(ms.ToArray());
        }

        /// <summary>The reply to one message.</summary>
        public static string Answer(string strRequest)
        {
            XmlDocument request = new XmlDocument();
            try
            {
                request.LoadXml(strRequest);
            }
            catch (XmlException)
            {
                return "<UniMSG msgtype=\"E\" msgno=\"1\" />";
            }

            XmlDocument reply = new XmlDocument();
            reply.LoadXml("<UniMSG msgtype=\"S\" msgno=\"0\"></UniMSG>");
            if (Text(request.DocumentElement, "MsgType") != "ExecParameter")
                return reply.OuterXml;

            XmlDocument command = new XmlDocument();
            try
            {
                command.LoadXml(Text(request.DocumentElement, "Parameter"));
            }
            catch (XmlException)
            {
                return reply.OuterXml;
            }
            XmlElement cmd = command.DocumentElement;
            string strDevice = Text(cmd, "DeviceDetailOID");
            lock (s_Lock)
            {
                switch (Text(cmd, "Command"))
                {
                    case "SetDI":
                    case "SetDO":
                        Store(strDevice, "NormalState", Text(cmd, "NormalState"));
                        break;
                    case "GetDI":
                    case "GetDO":
                        Add(reply, "NormalState", Stored(strDevice, "NormalState"));
                        break;
                    case "SetQuality":
                        // The quality message names brightness "Bright"; the query answers
                        // "Brightness".
                        Store(strDevice, "Compression", Text(cmd, "Compression"));
                        Store(strDevice, "Brightness", Text(cmd, "Bright"));
                        Store(strDevice, "Contrast", Text(cmd, "Contrast"));
                        Store(strDevice, "Saturation", Text(cmd, "Saturation"));
                        Store(strDevice, "Hue", Text(cmd, "Hue"));
                        break;
                    case "QueryQuality":
                        foreach (string strField in QualityFields)
                            Add(reply, strField, Stored(strDevice, strField));
                        break;
                }
            }
            return reply.OuterXml;
        }

        private static string Text(XmlElement parent, string strName)
        {
            XmlNode node = parent == null ? null : parent.SelectSingleNode(strName);
            return node == null ? null : node.InnerText;
        }

        private static void Store(string strDevice, string strName, string strValue)
        {
            if (strValue != null)
                s_States[strDevice + "/" + strName] = strValue;
        }

        private static string Stored(string strDevice, string strName)
        {
            string strValue;
            return s_States.TryGetValue(strDevice + "/" + strName, out strValue) ? strValue : "0";
        }

        private static void Add(XmlDocument doc, string strName, string strValue)
        {
            XmlElement node = doc.CreateElement(strName);
            node.InnerText = strValue;
            doc.DocumentElement.AppendChild(node);
        }

        private static void Log(string strText)
        {
            string strLine = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " " + strText;
            lock (s_Lock)
            {
                Console.WriteLine(strLine);
                if (s_strLogFile != null)
                    File.AppendAllText(s_strLogFile, strLine + Environment.NewLine);
            }
        }
    }
}
