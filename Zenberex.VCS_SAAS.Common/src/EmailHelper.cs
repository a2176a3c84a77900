/*
 * Sends one email over SMTP using the values held in an EmaiL object. EmailHelper gets its EmaiL
 * from the constructor or the email property. The parameterless Send uses that stored object and
 * returns false when none is set. Send(EmaiL) builds a MailMessage with a single recipient,
 * attaches files by path, configures a new SmtpClient from the same object and sends
 * synchronously. EmaiL itself only holds the message, server and credential values.
 */
using System.Net;
using System.Net.Mail;
using System.Text;

namespace Zenberex.VCS_SAAS.Common
{
    /// <summary>
    /// Holds no connection; each Send call creates its own MailMessage and SmtpClient.
    /// </summary>
    public class EmailHelper
    {

        /// <summary>
        /// 邮箱对象
        /// </summary>
        private EmaiL _email;

        /// <summary>
        /// 邮箱对象
        /// </summary>
        public EmaiL email
        {
            get { return _email; }
            set { _email = value; }
        }


        /// <summary>
        /// Leaves email null, so Send() returns false until the property is set.
        /// </summary>
        public EmailHelper()
        { }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="email"></param>
        public EmailHelper(EmaiL email)
        {
            this.email = email;
        }

        /// <summary>
        /// 发送邮件
        /// </summary>
        /// <returns></returns>
        public bool Send()
        {
            // Only null is checked here; the fields inside the EmaiL are not validated before
            // sending.
            if (null != email) 
            {
                return this.Send(this.email);
            }
            return false;
        }

        /// <summary>
        /// 发送邮件
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public bool Send(EmaiL m)
        {
            MailMessage message = new MailMessage();
            // UTF-8 is applied to the sender's display name and the body; the subject and
            // recipient name keep MailMessage defaults.
            Encoding encod = Encoding.GetEncoding("utf-8");
            // An empty or malformed From or Recipient address makes MailAddress throw before
            // anything is sent.
            message.From = new MailAddress(m.From, m.FromName, encod);    //发送人
            message.To.Add(new MailAddress(m.Recipient, m.RecipientName));    //收件人
            message.Subject = m.Subject;   //标题
            message.IsBodyHtml = m.IsBodyHtml; //是否使用HTML格式发送内容
            message.Body = m.Body;
            message.Priority = MailPriority.Normal; //优先级
            message.BodyEncoding = encod;  //正文编码
            // Each entry is a file path that Attachment opens, so a missing file throws here; the
            // list starts empty, so by default nothing is attached.
            if (m.Attachment.Count > 0)
            {
                foreach (string AttachmentFile in m.Attachment)
                {
                    Attachment att = new Attachment(AttachmentFile);
                    message.Attachments.Add(att);
                }
            }
            SmtpClient smtp = new SmtpClient();

            smtp.Host = m.ServerHost;//邮箱服务名 如：smtp.qq.com
            smtp.Port = m.ServerPort;//邮箱端口
            // Assigning Credentials after UseDefaultCredentials replaces the default credentials,
            // so the account from Username and Password is the one used.
            smtp.UseDefaultCredentials = true;
            smtp.Credentials = new NetworkCredential(m.Username, m.Password);
            // Any port other than 25 turns on SSL, e.g. 465 or 587; port 25 leaves EnableSsl at
            // its default of false.
            if (smtp.Port != 25)
            {
                smtp.EnableSsl = true;
            }

            try
            {

                // Send blocks until the server accepts the message, and failures surface as
                // exceptions rather than a false result.
                smtp.Send(message);
            }
            catch (SmtpException e)
            {
                throw e;
            }
            // Reached only when Send returned without throwing.
            return true;
        }

    }

    /// <summary>
    /// 邮箱实体
    /// </summary>
    public class EmaiL
    {

        /// <summary>
        /// Starts as an empty list so Send can read Count without a null test when no attachments
        /// are added.
        /// </summary>
        private System.Collections.Generic.List<string> _attachment = new System.Collections.Generic.List<string>();


        /// <summary>
        /// 邮件主题
        /// </summary>
        private string _subject;

        /// <summary>
        /// 邮件内容
        /// </summary>
        private string _body;

        /// <summary>
        /// 发送者邮箱地址
        /// </summary>
        private string _from;

        /// <summary>
        /// 发件人名称
        /// </summary>
        private string _fromName;

        /// <summary>
        /// 收件人名称
        /// </summary>
        private string _recipientName;

        /// <summary>
        /// 收件人邮箱地址
        /// </summary>
        private string _recipient;

        /// <summary>
        /// SMTP服务器
        /// </summary>
        private string _serverHost;

        /// <summary>
        /// SMTP端口
        /// </summary>
        private int _serverPort;

        /// <summary>
        /// 用户名
        /// </summary>
        private string _username;

        /// <summary>
        /// 密码
        /// </summary>
        private string _password;

        /// <summary>
        /// 是否使用HTML格式发送内容
        /// </summary>
        private bool _isBodyHtml;

        /// <summary>
        /// 主题
        /// </summary>
        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        /// <summary>
        /// 内容
        /// </summary>
        public string Body
        {
            get { return _body; }
            set { _body = value; }
        }

        /// <summary>
        /// 发送者地址
        /// </summary>
        public string From
        {
            get { return _from; }
            set { _from = value; }
        }


        /// <summary>
        /// 发送者名称
        /// </summary>
        public string FromName
        {
            get { return _fromName; }
            set { _fromName = value; }
        }


        /// <summary>
        /// 收件人名称
        /// </summary>
        public string RecipientName
        {
            get { return _recipientName; }
            set { _recipientName = value; }
        }


        /// <summary>
        /// 收件人地址
        /// </summary>
        public string Recipient
        {
            get { return _recipient; }
            set { _recipient = value; }
        }


        /// <summary>
        /// SMTP服务器
        /// </summary>
        public string ServerHost
        {
            get { return _serverHost; }
            set { _serverHost = value; }
        }


        /// <summary>
        /// SMTP端口
        /// </summary>
        public int ServerPort
        {
            get { return _serverPort; }
            set { _serverPort = value; }
        }

        /// <summary>
        /// 用户名
        /// </summary>
        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// 是否使用HTML格式发送内容
        /// </summary>
        public bool IsBodyHtml
        {
            get { return _isBodyHtml; }
            set { _isBodyHtml = value; }
        }

        /// <summary>
        /// 附件
        /// </summary>
        public System.Collections.Generic.List<string> Attachment
        {
            get { return _attachment; }
            set { _attachment = value; }
        }


    }


}
