/*
 * Drives UniMail.SendMail against a scripted one-connection SMTP server on loopback. The server
 * thread logs every client line and answers EHLO with AUTH LOGIN support. It checks the two login
 * lines, captures the DATA body and stops at QUIT. The test reads Log and Data only after Wait has
 * joined that thread. One test covers a successful send with two recipients and an attachment,
 * which is then deleted. The other covers a refused login and a closed port: both return a
 * non-empty message and leave the file in place.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;
using UniSMTPClient;

/// <summary>Test helper: a one-connection SMTP server on loopback that takes AUTH LOGIN as admin/secret.</summary>
public class UniMailLoopbackSmtp
{
    /// <summary>
    /// Port 0 gives a free loopback port; the Port property reads it back from the bound endpoint.
    /// </summary>
    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    public readonly StringBuilder Log = new StringBuilder();
    public string Data = "";
    public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }
    Thread thread;

    public UniMailLoopbackSmtp()
    {
        listener.Start();
        // A background thread cannot keep the test process alive if no client ever connects.
        thread = new Thread(Serve) { IsBackground = true };
        thread.Start();
    }

    public void Wait()
    {
        // Waits up to five seconds for the session to end, then stops the listener; Log and Data
        // are complete only after this returns.
        thread.Join(5000);
        listener.Stop();
    }

    static string B64(string s) { return Encoding.UTF8.GetString(Convert.FromBase64String(s)); }

    void Serve()
    {
        using (TcpClient c = listener.AcceptTcpClient())
        {
            NetworkStream s = c.GetStream();
            StreamReader r = new StreamReader(s, Encoding.ASCII);
            // SMTP replies end with CRLF, and AutoFlush sends each reply at once so the client
            // never waits on a buffered line.
            StreamWriter w = new StreamWriter(s, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
            w.WriteLine("220 test ESMTP");
            string line;
            while ((line = r.ReadLine()) != null)
            {
                Log.AppendLine(line);
                // Commands are matched in upper case, so the client may send them in any case,
                // while Log keeps the raw line; any command not matched below, such as MAIL FROM
                // or RCPT TO, gets a plain 250.
                string cmd = line.ToUpperInvariant();
                if (cmd.StartsWith("EHLO")) { w.WriteLine("250-test"); w.WriteLine("250 AUTH LOGIN"); }
                else if (cmd.StartsWith("AUTH LOGIN"))
                {
                    // Each of the two 334 challenges is followed by one base64 line from the
                    // client, decoded by B64 and compared with the expected user name and
                    // password; 235 accepts and 535 refuses.
                    w.WriteLine("334 VXNlcm5hbWU6");
                    string user = B64(r.ReadLine());
                    w.WriteLine("334 UGFzc3dvcmQ6");
                    string pwd = B64(r.ReadLine());
                    w.WriteLine(user == "admin" && pwd == "secret" ? "235 ok" : "535 authentication failed");
                }
                else if (cmd.StartsWith("DATA"))
                {
                    w.WriteLine("354 go on");
                    // The body is read line by line until a line holding only a dot, and that dot
                    // is not kept in Data.
                    StringBuilder d = new StringBuilder();
                    while ((line = r.ReadLine()) != null && line != ".") d.AppendLine(line);
                    Data = d.ToString();
                    w.WriteLine("250 queued");
                }
                else if (cmd.StartsWith("QUIT")) { w.WriteLine("221 bye"); break; }
                else w.WriteLine("250 ok");
            }
        }
    }
}

public class UniMailTests
{
    [Fact]
    public void SendsAMailWithRecipientsAndAttachmentThenDeletesTheFile()
    {
        // A GUID in the name gives each run its own file, which the assertions below expect
        // SendMail to delete.
        string file = Path.Combine(Path.GetTempPath(), "unimail-" + Guid.NewGuid().ToString("N") + ".txt");
        File.WriteAllText(file, "snapshot");
        UniMailLoopbackSmtp smtp = new UniMailLoopbackSmtp();
        UniMail mail = new UniMail("cam@example.com", "a@example.com;b@example.com", "Alarm", "Motion at door");
        mail.AddAttachment(file);
        // An empty string from SendMail means success; both failure cases below return text
        // instead.
        Assert.Equal("", mail.SendMail("127.0.0.1", smtp.Port, "admin", "secret", false));
        smtp.Wait();
        string log = smtp.Log.ToString();
        Assert.Contains("AUTH LOGIN", log);
        Assert.Contains("RCPT TO:<a@example.com>", log);
        Assert.Contains("RCPT TO:<b@example.com>", log);
        Assert.Contains("Subject: Alarm", smtp.Data);
        Assert.Contains(Path.GetFileName(file), smtp.Data);
        // The attachment travels base64-encoded, so the body is searched for the encoded form of
        // the file's text.
        Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("snapshot")), smtp.Data);
        Assert.False(File.Exists(file));
    }

    [Fact]
    public void RefusedLoginAndUnreachableServerReturnAMessageAndKeepTheFile()
    {
        string file = Path.GetTempFileName();
        UniMailLoopbackSmtp smtp = new UniMailLoopbackSmtp();
        UniMail mail = new UniMail("cam@example.com", "a@example.com", "Alarm", "x");
        mail.AddAttachment(file);
        // A wrong password draws 535 and the log then shows no DATA, so nothing was sent and the
        // attachment survives.
        Assert.NotEqual("", mail.SendMail("127.0.0.1", smtp.Port, "admin", "wrong", false));
        smtp.Wait();
        Assert.DoesNotContain("DATA", smtp.Log.ToString());
        Assert.True(File.Exists(file));
        File.Delete(file);

        // A port bound and released has no listener, so the connect fails; SendMail reports that
        // as a message rather than throwing.
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int closed = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        Assert.NotEqual("", new UniMail("cam@example.com", "a@example.com", "s", "b").SendMail("127.0.0.1", closed, "", "", false));
    }
}
