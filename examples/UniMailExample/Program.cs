// Example of UniSMTPClient.UniMail: sends one mail with an attachment through an SMTP server,
// e.g. the mail stand-in (stubs/MailStandIn) on 127.0.0.1:2525.
//   UniMailExample.exe HOST PORT USER PASSWORD FROM TO[;TO...] [FILE]
// UniMail deletes the attached files after a successful send, so a copy of FILE is attached
// (without FILE, a small text file is written and attached).
using System;
using System.IO;
using UniSMTPClient;

class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 6)
        {
            Console.Error.WriteLine("usage: UniMailExample.exe HOST PORT USER PASSWORD FROM TO[;TO...] [FILE]");
            return 2;
        }
        string dir = Path.Combine(Path.GetTempPath(), "UniMailExample");
        Directory.CreateDirectory(dir);
        string attachment = Path.Combine(dir, args.Length > 6 ? Path.GetFileName(args[6]) : "note.txt");
        if (args.Length > 6) File.Copy(args[6], attachment, true);
        else File.WriteAllText(attachment, "Attachment written by UniMailExample at " + DateTime.Now + "\r\n");

        UniMail mail = new UniMail(args[4], args[5], "UniMail example", "A mail with one attachment, sent by UniMail.");
        // UniMail names the attachment after the last backslash of its path, so the file is given
        // by its bare name from its own folder.
        Environment.CurrentDirectory = dir;
        mail.AddAttachment(Path.GetFileName(attachment));
        string error = mail.SendMail(args[0], int.Parse(args[1]), args[2], args[3], false);
        Console.WriteLine(error == "" ? "sent to " + mail.To + " with " + Path.GetFileName(attachment) : "not sent: " + error);
        return error == "" ? 0 : 1;
    }
}
