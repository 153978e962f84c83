/*
 * Wraps a System.Net.Mail.MailMessage so callers can set the sender, semicolon-separated
 * recipients, subject, body and file attachments, then send it through an SmtpClient built on each
 * call from the server, port, credentials and SSL flag. Attachments are opened as read streams,
 * and their paths are collected in a semicolon-joined string. SendMail returns an empty string on
 * success or the base SMTP error text on failure, and after a successful send it deletes the
 * attached files from disk. SendMailAsync instead reports the outcome by appending a timestamped
 * line to a log file.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Net.Mail;
using System.IO;
using System.Text;

namespace UniSMTPClient
{
    public class UniMail
    {
        MailMessage message;
        
        /// <summary>
        /// Holds only the stream of the most recent attachment; SendMail treats a non-null value as
        /// the sign that something was attached.
        /// </summary>
        private System.IO.FileStream fs;
        private string m_strLogFileName = "SMTPTest.log";
        /// <summary>
        /// Every path passed to AddAttachment or AddAttachments is appended here with a trailing
        /// ';', whether or not the file exists, and DeleteAllAttachFiles later splits this list.
        /// </summary>
        private string m_strAttachmentsFileName = "";

        public UniMail()
        {
            // empty UniMessage
            message = new MailMessage();
        }
        public UniMail(string From, string To, string Subject, string Body) 
        {
            // empty UniMessage
            message = new MailMessage();
            this.From = From;
            this.To = To;
            this.Subject = Subject;
            this.Body = Body;
        }
        ~UniMail()
        {
            // release resource
            message.Dispose();
        }
        public string From
        {
            get { return message.From.ToString(); }
            set { message.From = new System.Net.Mail.MailAddress(value ); }
        }
        public string To
        {
            get 
            {
                //Return TO Email Adress 
                string strTo = "";
                for (int i = 0; i < message.To.Count; i++)
                {
                    strTo += message.To[i].ToString() + ";";
                }
                strTo = strTo.Substring(0, strTo.Length - 1);
                return strTo;
            }
            set 
            {
                //Set TO Email Address 
                string[] strTo = value.Split(';');
                foreach (string strEmail in strTo)
                {
                    // Repeated assignments add to the existing recipients rather than replacing
                    // them.
                    message.To.Add(strEmail );
                }
            }
        }
        public string Subject
        {
            get { return message.Subject; }
            set { message.Subject = value; }
        }
        public string Body
        {
            get { return message.Body; }
            set { message.Body = value; }
        }
        public System.Net.Mail.AttachmentCollection Attachments
        {
            get { return message.Attachments; }
        }
        
        public string LogFileName 
        {
            get{ return m_strLogFileName; }
            set{ m_strLogFileName = value; }
        }
        #region Methods
        public void AddAttachment(string FileName) 
        {
            m_strAttachmentsFileName += FileName+";";
            if (File.Exists(FileName)) 
            {
                // Keeps only the text after the last backslash, so C:\dir\report.txt is attached
                // as report.txt; with no backslash LastIndexOf gives -1 and the whole name is
                // kept.
                string strAttachmentName = FileName.Substring(FileName.LastIndexOf(@"\") + 1);
                fs = new FileStream(FileName, FileMode.Open, FileAccess.Read);
                Attachment fileAttachment = new Attachment(fs, strAttachmentName);
                message.Attachments.Add(fileAttachment);
            }
        }
        public void AddAttachments(string FileNameList)
        {
            // The whole list is recorded as one entry plus ';', so its parts stay separable by ';'
            // in the shared list.
            m_strAttachmentsFileName += FileNameList+";";
            foreach (string strFileName in FileNameList.Split(';')) 
            {
                if (File.Exists(strFileName)) 
                {
                    string strAttachmentName = strFileName.Substring(strFileName.LastIndexOf(@"\") + 1);
                    fs = new FileStream(strFileName, FileMode.Open, FileAccess.Read);
                    Attachment fileAttachment = new Attachment(fs, strAttachmentName);
                    message.Attachments.Add(fileAttachment);
                }
            }
        }
        public void DeleteAllAttachFiles()
        {
            //Remember last character is ';' need to remove it
            if (m_strAttachmentsFileName != "") 
            {
                m_strAttachmentsFileName.Substring(0, m_strAttachmentsFileName.Length - 1);
            }
            
            // The trailing ';' produces an empty entry, which File.Exists rejects, so only
            // existing paths are deleted.
            foreach (string strFileName in m_strAttachmentsFileName.Split(';')) 
            {
                if (File.Exists(strFileName)) 
                {
                    File.Delete(strFileName);
                }
            }
        }
        public string SendMail(string SMTPServer, int Port, string UserID, string Password, bool EnableSSL)
        {
            try
            {
                SmtpClient smtp = new SmtpClient();
                smtp.Host = SMTPServer;
                smtp.Port = Port;
                if (UserID != "" && Password != "") 
                {
                    smtp.Credentials = new NetworkCredential(UserID , Password);   
                }
                smtp.EnableSsl = EnableSSL;
                            
                //set timeout property
                smtp.Timeout = Properties.Settings.Default.SMTPTimeout * 1000;
                smtp.Send(message);
                
                message.Dispose();
                // Files are deleted only when at least one existing file was attached, and the
                // stream is closed before the delete runs.
                if (fs != null) 
                {
                    fs.Close();
                    this.DeleteAllAttachFiles();
                }
                return "";
            }
            catch (SmtpException se)
            {
                // GetBaseException returns the innermost cause, so the returned text describes the
                // underlying error; only SmtpException is caught, and other exceptions propagate
                // to the caller.
                Exception ex2 = se.GetBaseException();
                //Release resource
                
                message.Dispose();
                if (fs != null)
                {
                    fs.Close();
                }

                return ex2.Message;
            }
        }
        //allow asynchronous email sending.         
        public void SendMailAsync(string SMTPServer, int Port, string UserID, string Password, bool EnableSSL)
        {
            SmtpClient smtp = new SmtpClient();
            smtp.Host = SMTPServer;
            smtp.Port = Port;
            if (UserID != "" && Password != "")
            {
                smtp.Credentials = new NetworkCredential(UserID, Password);
            }
            smtp.EnableSsl = EnableSSL;
            
            // The handler is attached before the send starts, so a quick completion is not missed.
            smtp.SendCompleted += new SendCompletedEventHandler(smtp_SendCompleted);
            // The message is also passed as the user state token that SendCompleted hands back.
            smtp.SendAsync(message, message);
            
        }

        private void smtp_SendCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Success and failure are both only logged; nothing is returned to the caller of
            // SendMailAsync.
            if (e.Error != null)
            {
                WriteLog(e.Error.Message);
            }
            else
            {
                WriteLog("Message sent: ");
            }
            if (fs != null)
            {
                fs.Close();
            }
        }
        private void WriteLog(string strLog) 
        {
            string logContent = new string(' ', 10);
            try
            {
                //Create log file object
                StreamWriter log = new StreamWriter(this.LogFileName, true, Encoding.ASCII);
                // Each line is the current time, ten spaces from logContent, then the message,
                // appended to LogFileName in ASCII.
                strLog = System.DateTime.Now.ToString() + logContent + strLog;
                log.WriteLine(strLog);

                log.Close();
            }
            catch (Exception ex) 
            {
                // A logging failure is written to the console instead of being thrown.
                System.Console.WriteLine("Exception: " + ex.Message);
            }

        }
        #endregion
    }
}
