// Stand-in for an SMTP mail server (a server that cannot be had here). It listens on 127.0.0.1,
// takes mail over plain SMTP and writes each message, as received, to a .eml file in a folder
// (the envelope sender and recipients are printed). When a user is given it asks for AUTH LOGIN
// with that user and password before it takes mail.
//   MailStandIn.exe --port 2525 --folder run/mail [--user mailer --password secret]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MailStandIn
{
    public class Program
    {
        static int port = 2525;
        static string folder = "mail";
        static string user = "";
        static string password = "";
        static int count;

        public static int Main(string[] args)
        {
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i].TrimStart('-').ToLowerInvariant())
                {
                    case "port": port = int.Parse(args[i + 1]); break;
                    case "folder": folder = args[i + 1]; break;
                    case "user": user = args[i + 1]; break;
                    case "password": password = args[i + 1]; break;
                    default:
                        Console.Error.WriteLine("options: --port N --folder DIR [--user U --password P]");
                        return 2;
                }
            }
            Directory.CreateDirectory(folder);
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("mail stand-in on 127.0.0.1:" + port + ", writing to " + Path.GetFullPath(folder)
                + (user != "" ? ", AUTH LOGIN as " + user : ""));
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Session(client)) { IsBackground = true }.Start();
            }
        }

        static string Decode(string s)
        {
            try { return Encoding.UTF8.GetString(Convert.FromBase64String(s ?? "")); }
            catch (FormatException) { return null; }
        }

        static void Session(TcpClient client)
        {
            using (client)
            {
                try { Talk(client.GetStream()); }
                catch (IOException e) { Console.Error.WriteLine(e.Message); }
            }
        }

        static void Talk(NetworkStream stream)
        {
            StreamReader r = new StreamReader(stream, Encoding.UTF8);
            StreamWriter w = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
            bool authed = user == "";
            string from = null;
            StringBuilder to = new StringBuilder();
            w.WriteLine("220 127.0.0.1 mail stand-in ESMTP");
            string line;
            while ((line = r.ReadLine()) != null)
            {
                string cmd = line.ToUpperInvariant();
                if (cmd.StartsWith("EHLO"))
                {
                    // EHLO lists a single extension and never STARTTLS, so every session stays on
                    // plain TCP, and extensions such as SIZE or PIPELINING are not offered.
                    w.WriteLine("250-127.0.0.1");
                    w.WriteLine(user != "" ? "250 AUTH LOGIN" : "250 8BITMIME");
                }
                else if (cmd.StartsWith("HELO")) w.WriteLine("250 127.0.0.1");
                else if (cmd.StartsWith("AUTH LOGIN"))
                {
                    // The user may come with the command ("AUTH LOGIN <base64 user>") or after 334.
                    string[] parts = line.Split(' ');
                    string u;
                    if (parts.Length > 2) u = Decode(parts[2]);
                    else { w.WriteLine("334 VXNlcm5hbWU6"); u = Decode(r.ReadLine()); }
                    w.WriteLine("334 UGFzc3dvcmQ6");
                    // Base64 that cannot be decoded gives null and so ends in 535, where SMTP AUTH
                    // calls for a 501 reply.
                    string p = Decode(r.ReadLine());
                    authed = user != "" && u == user && p == password;
                    w.WriteLine(authed ? "235 2.7.0 Authentication successful" : "535 5.7.8 Authentication failed");
                }
                else if (cmd.StartsWith("MAIL FROM:"))
                {
                    if (!authed) { w.WriteLine("530 5.7.0 Authentication required"); continue; }
                    from = line.Substring(10).Trim();
                    to.Length = 0;
                    w.WriteLine("250 2.1.0 Ok");
                }
                else if (cmd.StartsWith("RCPT TO:"))
                {
                    if (from == null) { w.WriteLine("503 5.5.1 MAIL first"); continue; }
                    to.Append(line.Substring(8).Trim()).Append(' ');
                    w.WriteLine("250 2.1.5 Ok");
                }
                else if (cmd == "DATA")
                {
                    if (to.Length == 0) { w.WriteLine("503 5.5.1 RCPT first"); continue; }
                    w.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                    StringBuilder msg = new StringBuilder();
                    while ((line = r.ReadLine()) != null && line != ".")
                    {
                        msg.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
                    }
                    // No Received trace header is added and nothing is relayed or delivered
                    // onward; the file holds only the dot-unstuffed lines the client sent, each
                    // ended with CRLF.
                    string file = Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd-HHmmss") + "-" + Interlocked.Increment(ref count) + ".eml");
                    File.WriteAllText(file, msg.ToString());
                    Console.WriteLine("mail from " + from + " to " + to + "-> " + file);
                    from = null;
                    w.WriteLine("250 2.0.0 Ok: queued");
                }
                else if (cmd == "RSET") { from = null; to.Length = 0; w.WriteLine("250 2.0.0 Ok"); }
                else if (cmd == "NOOP") w.WriteLine("250 2.0.0 Ok");
                else if (cmd == "QUIT") { w.WriteLine("221 2.0.0 Bye"); return; }
                else w.WriteLine("502 5.5.2 Command not recognized");
            }
        }
    }
}
