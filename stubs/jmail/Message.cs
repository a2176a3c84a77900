// Small working replacement of the jmail COM mailer for this project: COM is not available here, so this
// sends the message through System.Net.Mail to the SMTP server it is given.
using System;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace jmail
{
    /// <summary>
    /// Fields and recipients set on a MessageClass are copied by Send into a System.Net.Mail
    /// message, with UTF-8 when no charset is set, HTML only for a text/html content type, and the
    /// mapped priority; an SmtpClient then sends it to the given host, on port 25 unless
    /// "host:port" names another.
    /// </summary>
    public interface Message
    {
        string Charset { get; set; }
        string ContentType { get; set; }
        bool ISOEncodeHeaders { get; set; }
        byte Priority { get; set; }
        string From { get; set; }
        string Subject { get; set; }
        string MailServerUserName { get; set; }
        string MailServerPassWord { get; set; }
        string Body { get; set; }
        void AddRecipient(string emailAddress, string recipientName, string pgpKey);
        bool Send(string mailServer, bool enque);
    }

    public class MessageClass : Message
    {
        private readonly MailAddressCollection _recipients = new MailAddressCollection();

        public string Charset { get; set; }
        public string ContentType { get; set; }
        public bool ISOEncodeHeaders { get; set; }
        public byte Priority { get; set; }
        public string From { get; set; }
        public string Subject { get; set; }
        public string MailServerUserName { get; set; }
        public string MailServerPassWord { get; set; }
        public string Body { get; set; }

        public void AddRecipient(string emailAddress, string recipientName, string pgpKey)
        {
            _recipients.Add(new MailAddress(emailAddress, recipientName));
        }

        /// <summary>
        /// Sends to mailServer ("host" or "host:port"); enque is not supported and ignored.
        /// </summary>
        public bool Send(string mailServer, bool enque)
        {
            Encoding encoding = string.IsNullOrEmpty(Charset) ? Encoding.UTF8 : Encoding.GetEncoding(Charset);
            using (var message = new MailMessage())
            {
                message.From = new MailAddress(From);
                foreach (var recipient in _recipients)
                    message.To.Add(recipient);
                message.Subject = Subject;
                message.SubjectEncoding = encoding;
                message.Body = Body;
                message.BodyEncoding = encoding;
                message.IsBodyHtml = string.Equals(ContentType, "text/html", StringComparison.OrdinalIgnoreCase);
                // jmail: 1 highest, 3 normal, 5 lowest
                message.Priority = Priority == 0 || Priority == 3 ? MailPriority.Normal : Priority < 3 ? MailPriority.High : MailPriority.Low;
                string[] hostPort = mailServer.Split(':');
                using (var client = new SmtpClient(hostPort[0], hostPort.Length > 1 ? int.Parse(hostPort[1]) : 25))
                {
                    if (!string.IsNullOrEmpty(MailServerUserName))
                        client.Credentials = new NetworkCredential(MailServerUserName, MailServerPassWord);
                    client.Send(message);
                }
            }
            return true;
        }
    }
}
