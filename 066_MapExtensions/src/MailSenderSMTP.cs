/*
 * Delivers mail over SMTP one recipient at a time. Each valid address gets its own MIME message
 * and its own connection, which is connected, authenticated when credentials exist, and handed to
 * the virtual Send hook. A failed recipient is logged and counted without stopping the rest, and
 * the public Send returns true only when no recipient failed. The hook is where a subclass can
 * replace actual transmission.
 */
using GarraTix.Extenders;
using GarraTix.Logger;
using DBLayer.Interfaces;
using MailKit.Net.Smtp;
using MailKit.Security;
using IxdeLin;
using MimeKit;
using NLog;
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace Map.Extensions
{
    /// <summary>
    /// Отправка почты через SMTP Mailgun.org
    /// </summary>
    internal class MailSenderSMTP : IMailSender
    {
        readonly ILogger logger;
        public readonly DnsEndPoint Host;
        public readonly SecureSocketOptions SSL;
        public readonly NetworkCredential Credentials;
        public string From { get; }

        readonly string systemID, softwareName;

        internal MailSenderSMTP(ILogger logger, string softwareName, string systemID)
        {
            // This constructor uses a fixed host on port 587 with STARTTLS and built-in
            // credentials, and sends from the credentials' user name.
            Host = new DnsEndPoint("smtp.mailgun.org", 587);
            SSL = SecureSocketOptions.StartTls;
            Credentials = new NetworkCredential("sender@mailer.example", "<SMTP_PASSWORD>"); From = Credentials.UserName;
            this.softwareName = softwareName;
            this.systemID = systemID;
            this.logger = new ConstPrefixLogger(logger, GetType().Name + $" [{Host.Host}/{Host.Port}/{SSL}]");
        }

        internal MailSenderSMTP(ILogger logger, DnsEndPoint host, SecureSocketOptions ssl, NetworkCredential credentials, string from, 
            string softwareName, string systemID)
        {
            Host = host;
            SSL = ssl;
            Credentials = credentials;
            // The given sender is kept only if it is non-empty and contains "@". For example,
            // "reports" falls back to the credentials' user name, which is null when credentials
            // are null.
            From = (!string.IsNullOrEmpty(from) && from.Contains("@")) ? from : credentials?.UserName;
            this.softwareName = softwareName;
            this.systemID = systemID;
            this.logger = new ConstPrefixLogger(logger, GetType().Name + $" [{host.Host}/{host.Port}/{ssl}]");
        }

        /// <summary>
        /// Only step that actually transmits; sendTo passes in the already connected and
        /// authenticated client.
        /// </summary>
        protected virtual async Task Send(SmtpClient client, MimeMessage message)
        {
            await client.SendAsync(message);
        }

        public async Task<bool> Send(string[] targetAddresses, string subject, string body, MailSenderAttach[] attaches = null,
            System.Collections.Generic.Dictionary<string, string> additionalHeaders = null)
        {
            targetAddresses = targetAddresses.Where(p => p.IsValidEmail()).ToArray();
            if (!targetAddresses.Any())
            {
                logger.Warn("Can't send mail - no valid mails ({0})", subject);
                return false;
            }

            // Recipients are sent in sequence, each awaited; e.g. three addresses with one failure
            // give failCount 1 and a false result.
            int failCount = 0;
            foreach (var p in targetAddresses)
            {
                if (!await sendTo(p, subject, body, attaches, additionalHeaders))
                    failCount++;
            }
            return failCount == 0;
        }

        private async Task<bool> sendTo(string targetAddress, string subject, string body, MailSenderAttach[] attaches = null,
            System.Collections.Generic.Dictionary<string, string> additionalHeaders = null)
        {
            var msg = new MimeMessage();
            // Display names are the addresses themselves.
            msg.From.Add(new MailboxAddress(From, From));
            msg.To.Add(new MailboxAddress(targetAddress, targetAddress));

            if (!string.IsNullOrEmpty(softwareName))
                msg.Headers.Add("X-Software", softwareName);
            if (!string.IsNullOrEmpty(systemID))
                msg.Headers.Add("X-System-ID", systemID);
            // Software name and system ID headers are skipped when empty, but the version header
            // is always added; caller headers follow these.
            msg.Headers.Add("X-Software-Version", AutoGRAPH.Extensions.WebConsts.CurrentVersionText);
            if (additionalHeaders != null)
            {
                foreach (var p in additionalHeaders)
                    msg.Headers.Add(p.Key, p.Value);
            }

            msg.Subject = subject ?? "";
            var bodyBuider = new BodyBuilder();
            bodyBuider.HtmlBody = body;
            // The HTML body is the real content; the plain-text alternative is always just "-".
            bodyBuider.TextBody = "-";
            if (attaches != null)
            {
                foreach (var p in attaches)
                    bodyBuider.Attachments.Add(p.FileName, p.Content, ContentType.Parse(p.MimeType));
            }
            msg.Body = bodyBuider.ToMessageBody();

            logger.Info("Sending to {0}/{1}: {2}", ChannelType.SMTP, targetAddress, subject);
            try
            {
                using (var client = new SmtpClient())
                {
                    await client.ConnectAsync(Host.Host, Host.Port, SSL).ConfigureAwait(false);
                    // Authentication is skipped when Credentials is null, which the second
                    // constructor allows.
                    if (Credentials != null)
                    {
                        await client.AuthenticateAsync(Credentials);
                    }

                    await Send(client, msg);
                }

                logger.Info("Sent to {0}/{1}: {2} (MessageId={3})", ChannelType.SMTP, targetAddress, subject, msg.MessageId);
                return true;
            }
            catch (Exception ex)
            {
                // The inner exception's message is logged when one exists, otherwise the
                // exception's own; the recipient then counts as failed.
                logger.Error("Sending failed {0}/{1}: {2}", ChannelType.SMTP, targetAddress, (ex.InnerException ?? ex).Message);
                return false;
            }
        }
    }
}
