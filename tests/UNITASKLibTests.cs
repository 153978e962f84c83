/*
 * Checks UNITASKLib.Task.Submit against a one-shot loopback TCP server. The server thread reads
 * the whole request and answers with a fixed status message, and the test compares both sides. A
 * second test shows that submitting to a port with no listener throws a SocketException.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests
{
    public class UNITASKLibTaskTests
    {
        [Fact]
        public void SubmitSendsTheMessageAndReturnsTheReply()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint once
            // Start has bound it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            string received = null;
            Thread server = new Thread(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    // ReadToEnd returns only when the client ends its sending side, so the reply
                    // goes out after the full request has arrived.
                    received = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
                    byte[] reply = Encoding.UTF8.GetBytes("<UniMSG msgtype=\"S\" msgno=\"0\" />");
                    stream.Write(reply, 0, reply.Length);
                }
            });
            server.Start();

            UNITASKLib.Task task = new UNITASKLib.Task();
            object reply2 = task.Submit("127.0.0.1", port, "<UniMSG><MsgType>DispatchMessage</MsgType></UniMSG>");

            // Join waits at most five seconds, so a server stuck in accept cannot hang the test;
            // received is read only after it.
            server.Join(5000);
            listener.Stop();
            Assert.Equal("<UniMSG><MsgType>DispatchMessage</MsgType></UniMSG>", received);
            Assert.Equal("<UniMSG msgtype=\"S\" msgno=\"0\" />", reply2.ToString());
        }

        [Fact]
        public void SubmitFailsWhenNothingListens()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // Binding and then stopping the listener yields a port that was free a moment ago and
            // now has nothing listening, so the connect is refused.
            listener.Stop();

            UNITASKLib.Task task = new UNITASKLib.Task();
            Assert.ThrowsAny<SocketException>(() => task.Submit("127.0.0.1", port, "<UniMSG />"));
        }
    }
}
