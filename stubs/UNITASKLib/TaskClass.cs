// Stand-in for UNITASKLib.TaskClass, the COM client of the task (control) server, which is not
// available here. It is compiled into Interop.UNITASKLib (UNITASKLib.csproj) so that
// new UNITASKLib.Task() creates it.
//
// Submit(server, port, xml) opens a TCP connection to server:port, writes the XML as UTF-8 text,
// shuts down its sending side (that marks the end of the message), reads the reply to the end of
// the stream and returns it as a string. The control server stand-in (stubs/ControlServer) speaks
// the same framing. When nothing listens there, the SocketException reaches the caller.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace UNITASKLib
{
    public class TaskClass : ITask, Task, _ITaskEvents_Event
    {
        /// <summary>How long Submit waits for the reply, in milliseconds.</summary>
        private const int ReplyTimeout = 30000;

        public event _ITaskEvents_OnTaskProgressEventHandler OnTaskProgress;
        public event _ITaskEvents_OnTaskCompleteEventHandler OnTaskComplete;

        public virtual object Submit(string server, int port, string xml)
        {
            using (TcpClient client = new TcpClient())
            {
                client.Connect(server, port);
                client.ReceiveTimeout = ReplyTimeout;
                NetworkStream stream = client.GetStream();
                byte[] request = Encoding.UTF8.GetBytes(xml ?? "");
                stream.Write(request, 0, request.Length);
                stream.Flush();
                client.Client.Shutdown(SocketShutdown.Send);
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
