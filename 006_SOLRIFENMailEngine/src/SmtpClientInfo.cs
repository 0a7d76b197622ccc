/*
 * Builds an email from settable fields, sends it over SMTP, and records each send attempt through
 * MailOpts.InsertSentMailInfo. Callers fill the server, sender name, recipients, subject, body,
 * inline images and attachments through properties, then call SendEmail. SendEmail needs a
 * non-empty To list and a set SmtpServerEntity. It has InitMessageInfo copy the fields into a
 * MailMessage, sends it, then in a finally block writes a log row with the outcome. A private
 * static helper can write a MailMessage to an .eml file by reflection.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Mail;
using SOLRIFEN.DBCommon;
using System.Net;
using System.IO;
using System.Reflection;
using SOLRIFEN.Utility;

namespace SOLRIFEN.MailEngine
{
    public class SmtpClientInfo
    {
        /// <summary>
        /// Connection info given to the constructor; it is used only as the target for the
        /// sent-mail log row.
        /// </summary>
        private ConnInfo cnnInfo;
        /// <summary>
        /// Null until set. SendEmail dereferences it for host, port, credentials and SSL, and
        /// InitMessageInfo uses its UserName as the From address, so it must be set before sending.
        /// </summary>
        private MailServer smtpServerEntity = null;
        private MailFormat format = MailFormat.Html;
        private List<string> toMailList = new List<string>();
        private List<string> ccAddress = new List<string>();
        private List<string> bccAddress = new List<string>();
        private string senderName;
        private string subject;
        private string body;
        private List<string> attachementList = new List<string>();
        private MailPriority sendLevel = MailPriority.Normal;
        /// <summary>
        /// Null means no inline images; InitMessageInfo skips the image step entirely in that case.
        /// </summary>
        private string[] imgList = null;
        private SendType mailSendType = SendType.NewEmail;

        public SmtpClientInfo(ConnInfo _cnnInfo, SendType _mailSendType)
        {
            this.cnnInfo = _cnnInfo;
            this.mailSendType = _mailSendType;
        }
        #region "属性"

        public MailServer SmtpServerEntity
        {
            get { return smtpServerEntity; }
            set { smtpServerEntity = value; }
        }

        public string SenderName
        {
            get { return senderName; }
            set { senderName = value; }
        }

        public MailFormat Format
        {
            get { return format; }
            set { format = value; }
        }

        public List<string> ToMailList
        {
            get { return toMailList; }
            set { toMailList = value; }
        }

        public List<string> CCAddress
        {
            get { return ccAddress; }
            set { ccAddress = value; }
        }

        public List<string> BccAddress
        {
            get { return bccAddress; }
            set { bccAddress = value; }
        }

        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        public string Body
        {
            get { return body; }
            set { body = value; }
        }

        public List<string> AttachementList
        {
            get { return attachementList; }
            set { attachementList = value; }
        }

        public MailPriority SendLevel
        {
            get { return sendLevel; }
            set { sendLevel = value; }
        }

        /// <summary>
        /// 邮件正文中包含的图片路径
        /// </summary>
        public String[] ImgList
        {
            get { return imgList; }
            set { imgList = value; }
        }

        public SendType MailSendType
        {
            get { return mailSendType; }
            set { mailSendType = value; }
        }

        #endregion
        #region "枚举类型"

        public enum MailFormat
        {
            Html,
            Text
        }

        /// <summary>
        /// The values 1, 3 and 5 are mapped by the switch in InitMessageInfo onto
        /// System.Net.Mail.MailPriority; any other cast value leaves the message at its default
        /// priority.
        /// </summary>
        public enum MailPriority
        {
            High = 1,
            Normal = 3,
            Low = 5
        }

        public enum MailEncodings
        {
            GB2312,
            ASCII,
            Unicode,
            UTF8
        };

        /// <summary>
        /// SendEmail returns WaiteToSend only when the To list is null or empty, meaning nothing
        /// was sent or logged.
        /// </summary>
        public enum SendState
        {
            WaiteToSend,
            SendSuccess,
            SendFailed
        }

        public enum SendType
        {
            NewEmail,
            FromDraft
        }
        #endregion
        /// <summary>
        /// SMTP方式发送
        /// </summary>
        public SendState SendEmail(out string errMsg)
        {
            // Stays WaiteToSend if the To check below fails, since the whole send-and-log block is
            // skipped.
            SendState state = SendState.WaiteToSend;
            errMsg = "";
            if (toMailList != null && toMailList.Count > 0)
            {
                using (MailMessage message = new MailMessage())//发送的邮件内容
                {
                InitMessageInfo(message);

                // Both using blocks dispose the client and the message, including the attachment
                // file streams, after the log row is written.
                using (SmtpClient client = new SmtpClient(smtpServerEntity.ServerHost, SmtpServerEntity.Port))
                {
                client.Credentials = new NetworkCredential(SmtpServerEntity.UserName, SmtpServerEntity.Pwd);
                client.DeliveryMethod = SmtpDeliveryMethod.Network;
                client.EnableSsl = smtpServerEntity.IsSSL;
                // Timeout is in milliseconds: 10 * 1000 = 10 seconds per send.
                client.Timeout = 10 * 1000;
                try
                {
                    client.Send(message);
                    state = SendState.SendSuccess;
                }
                catch (Exception ex)
                {
                    // The failure text goes both to the caller through errMsg and into the log
                    // row.
                    errMsg = ex.Message;
                    state = SendState.SendFailed;
                }
                finally
                {
                    string toMails = "";
                    if (ToMailList != null && toMailList.Count > 0)
                    {
                        foreach (string item in ToMailList)
                        {
                            toMails = toMails + item + ';';
                        }
                    }

                    // Whitespace-only paths are dropped, matching the filter InitMessageInfo uses
                    // when attaching. Inline images are not included.
                    string strAttachment = "";
                    if (AttachementList != null)
                    {
                         foreach (string strItem in AttachementList)
                        {
                            if (strItem.Trim() != string.Empty)
                                strAttachment += strItem + ";";
                        }
                    }

                    // Inside finally, state is either SendSuccess or SendFailed, so the log gets
                    // "ok" or "no".
                    String strSendSucces = "no";
                    switch (state)
                    {
                        case SendState.SendSuccess:
                            strSendSucces = "ok";
                            break;
                        case SendState.SendFailed:
                            strSendSucces = "no";
                            break;
                    }

                    // message.Body here is the rewritten body, with image paths replaced by cid
                    // references. The last flag is '1' only when at least one attachment path was
                    // listed.
                    MailOpts.InsertSentMailInfo(cnnInfo, message.From.Address, toMails, message.Subject,
                         message.Body, strAttachment, '1', '1', '0',
                        strAttachment != "" ? '1' : '0', strSendSucces, errMsg);
                }
                }
                }
            }
            return state;
        }
        

        /// <summary>
        /// 初始化MessageInfo
        /// </summary>
        private void InitMessageInfo(MailMessage message)
        {
            switch (Format)
            {
                case MailFormat.Html:
                    message.IsBodyHtml = true;
                    break;
                case MailFormat.Text:
                    message.IsBodyHtml = false;
                    break;
            }
            switch (SendLevel)
            {
                case MailPriority.High:
                    message.Priority = System.Net.Mail.MailPriority.High;
                    break;
                case MailPriority.Normal:
                    message.Priority = System.Net.Mail.MailPriority.Normal;
                    break;
                case MailPriority.Low:
                    message.Priority = System.Net.Mail.MailPriority.Low;
                    break;
            }

            // The SMTP login name doubles as the From address, so it must be a valid email
            // address. This runs before the try in SendEmail, so a bad address throws to the
            // caller with no log row.
            MailAddress address = new MailAddress(SmtpServerEntity.UserName, SenderName);
            message.From = address;

            //TO LIST
            if (ToMailList != null && toMailList.Count > 0)
            {
                foreach (string strToItem in ToMailList)
                {
                    // Only exactly empty strings are skipped; whitespace-only entries still reach
                    // Add.
                    if (strToItem != "")
                        message.To.Add(strToItem);
                }
            }

            //CC LIST
            if (CCAddress != null && CCAddress.Count > 0)
            {
                foreach (string strCCItem in CCAddress)
                {
                    if (strCCItem != "")
                        message.CC.Add(strCCItem);
                }
            }

            //BCC LIST
            if (BccAddress != null && BccAddress.Count > 0)
            {
                foreach (string strBCCItem in BccAddress)
                {
                    if (strBCCItem != "")
                        message.Bcc.Add(strBCCItem);
                }
            }

            message.Subject = Subject;
            // Subject and body are both sent as UTF-8.
            message.SubjectEncoding = Encoding.UTF8;
            message.Body = Body;
            message.BodyEncoding = Encoding.UTF8;

            #region 添加正文里面的图片
            if (ImgList != null)
            {
                // Counter for content IDs; it advances only for images that are actually embedded.
                int fileCount = 0;
                foreach (string imgPath in ImgList)
                {
                    if (imgPath.Trim() == "")
                        continue;
                    if (imgPath.StartsWith("file"))
                    {
                        //获取图片绝对路径
                        string path = System.IO.Path.GetFullPath(imgPath.Replace("%20", " ").Replace("file:///", ""));

                        //cid:contentid，imgId为该图片附件的ContentId
                        string imgId = string.Format("image_{0:00}", fileCount++);
                        //为每张图建立一个attachment对象
                        Attachment attachment = new Attachment(path);
                        attachment.Name = System.IO.Path.GetFileName(path);
                        // The first embedded image gets "image_00", the second "image_01"; the
                        // two-digit format widens past 99, e.g. "image_100".
                        attachment.ContentId = imgId;
                        //添加到MailMessage中
                        message.Attachments.Add(attachment);
                        // Every occurrence of the original path text is replaced with
                        // "cid:image_00" and so on, so an HTML img src points at the attachment
                        // with that ContentId. Matching uses the unconverted path, so it must
                        // equal the text in the body.
                        message.Body = message.Body.Replace(imgPath, string.Format("cid:{0}", imgId));
                    }
                }
            }
            #endregion

            //Set Attachement 
            if (AttachementList != null)
            {
                // Whitespace-only paths are skipped; each other path is opened as a file
                // attachment under its own file name.
                foreach (string path in AttachementList)
                {
                    if (path.Trim() != string.Empty)
                    {
                        Attachment att = new Attachment(path);
                        message.Attachments.Add(att);
                    }
                }
            }
        }
        /// <summary>
        /// 保存message到eml格式的文件中
        /// </summary>
        private static void SaveToEml(MailMessage msg, string emlFileAbsolutePath)
        {
            // Serializes the message into memory by creating the runtime's internal MailWriter
            // over the stream and invoking MailMessage's non-public Send(writer, true). This
            // depends on the runtime exposing those internal members with these parameter lists.
            using (MemoryStream memStream = new MemoryStream())
            {
                System.Reflection.Assembly _assembly = typeof(SmtpClient).Assembly;
                Type _mailWriterType = _assembly.GetType("System.Net.Mail.MailWriter");

                BindingFlags eFlags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
                Type _mailWriterGetType = _mailWriterType;

                object _mailWriterInstance = Activator.CreateInstance(_mailWriterGetType, eFlags,
                    null, new object[] { memStream }, System.Globalization.CultureInfo.InvariantCulture);
                System.Reflection.MethodInfo _sendMethod = msg.GetType().GetMethod("Send",
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.FlattenHierarchy);
                _sendMethod.Invoke(msg, new object[] { _mailWriterInstance, true });
                // The bytes are decoded and the file is written with Encoding.Default, so the
                // file's text depends on the machine's default encoding.
                File.WriteAllText(emlFileAbsolutePath, Encoding.Default.GetString(memStream.ToArray()), Encoding.Default);
            }
        }
    }
}
