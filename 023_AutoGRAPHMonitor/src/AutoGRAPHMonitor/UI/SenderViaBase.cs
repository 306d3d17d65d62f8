/*
 * Delivers a prepared notification either through a message gate service or over SMTP, and returns
 * null on success or an error text on failure. NotifyItem carries the channel, the recipient list
 * and the prepared subject and body. GetSenderBySettings picks the concrete sender from the
 * settings. The base constructor builds one header set that every sender attaches to each outgoing
 * message, naming the scheme GUID, the product name and the application version.
 */
using GarraTix;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Net.Mail;
using IxdeLin;
using System.Windows.Forms;

namespace AutoGRAPHMonitor.UI
{
    public sealed class NotifyItem
    {
        internal readonly PreparedMessage PreparedContent;
        internal readonly string[] Targets;
        internal ChannelType Channel; 
        public NotifyItem(ChannelType channel, string[] targets, PreparedMessage message)
        { 
            Channel = channel;
            this.PreparedContent = message;
            this.Targets = targets;
        }
      }

    /// <summary>
    /// Callers treat a null result from Send as success and any string as an error to report.
    /// </summary>
    public abstract class SenderViaBase
    {
        protected Dictionary<string, string> additionalHeaders;
        protected readonly IZennoDor shellProvider;


        public abstract Task<string> Send(NotifyItem item);

        protected SenderViaBase(IZennoDor shellProvider)
        {
            additionalHeaders = new Dictionary<string, string>();
            this.shellProvider = shellProvider;

            additionalHeaders.Add(SendMessageHeader.SchemeID, shellProvider.SchemeGuid.ToString());
            additionalHeaders.Add(SendMessageHeader.SchemeProduct, "AutoGRAPH Monitor");
            additionalHeaders.Add(SendMessageHeader.SchemeProductVersion, Application.ProductVersion);
        }

        public static SenderViaBase GetSenderBySettings(IZennoDor shellProvider, ModIndSettings settings)
        {
            // A null or empty gate token selects SMTP; any other token routes messages through the
            // gate connector, with HTTPS chosen by GateUseHTTPS.
            if (string.IsNullOrEmpty(settings.GateToken))
                return new SmtpSender(shellProvider, settings);
            else
                return new MessageGateSender(shellProvider, settings.GateToken, settings.GateUseHTTPS);
        }
    }

    class MessageGateSender : SenderViaBase
    {
        readonly private MessageGateConnector connector;

        internal MessageGateSender(IZennoDor c, string token, bool tls) : base(c)
        {
            connector = new MessageGateConnector(token, tls, null);
        }

       

        public override async Task<string> Send(NotifyItem item)
        {
            var result = await connector.PostAsync(new SendMessageItem(
                item.Channel,
                item.Targets,
                item.PreparedContent.Subject,
                item.PreparedContent.Message
            ).WithHeaders(additionalHeaders));

            // If the response has no items, or Items is null, a fixed internal-error text is
            // returned. Otherwise the error of the first item that did not complete is returned,
            // or null when every item completed.
            if (result.Items?.Length > 0)
            {
                var firstOrDefault = result.Items.FirstOrDefault(c => !c.IsCompleted);
                return firstOrDefault?.Error;
            }
            else
                return "Внутренняя ошибка сервиса";
        }
    }

    class SmtpSender : SenderViaBase
    {
        const string DEF_SMTP_LOGIN = "notify.service@mailer.example";
        const string DEF_SMTP_PASSWORD = "<SMTP_PASSWORD>";
        const string DEF_SMTP_SERVER = "smtp.mailgun.org";
        const string DEF_SMTP_FROM = "Notify.Service@mailer.example";
        const int DEF_SMTP_PORT = 25;
        const int DEF_SMTP_TIMEOUT = 30000;   //30 sec
        const string INVALID_SMTP_CONFIG_FORMAT = "Invalid SMTP configuration ({0}), can't send mails";

        readonly private SmtpClient smtpClient;
        readonly private string sendFrom;

        public SmtpSender(IZennoDor c, ModIndSettings settings) : base(c)
        {
            // Returning early leaves smtpClient null, so every later Send answers INVALID_CLIENT
            // instead of throwing.
            if (settings == null)
            {
                c.Logger.LogWarn(strings.UNABLE_TO_PREPARE_SMTP, "Invalid configuration (null ref)");
                return;
            }

            if (settings.SMTPUseCustomServer)
            {
                // A missing host or a port below 1 is only logged. smtpClient stays null, and Send
                // then fails with INVALID_CLIENT.
                if (string.IsNullOrEmpty(settings.SMTPHost) ||
                    settings.SMTPPort < 1)
                    c.Logger.LogWarn(strings.INVALID_SMTP_CONFIG);
                else
                {
                    smtpClient = new SmtpClient(settings.SMTPHost, settings.SMTPPort)
                    {
                        EnableSsl = settings.SMTPSSL,
                    };

                    // Only when both login and password are empty does the client fall back to
                    // default credentials. A login with an empty password still produces a
                    // NetworkCredential.
                    if (string.IsNullOrEmpty(settings.SMTPLogin) && string.IsNullOrEmpty(settings.SMTPPassword))
                        smtpClient.UseDefaultCredentials = true;
                    else
                        smtpClient.Credentials = new NetworkCredential(settings.SMTPLogin, settings.SMTPPassword);

                    // The 30-second timeout is set only for a custom server; the built-in server
                    // keeps the SmtpClient default.
                    smtpClient.Timeout = DEF_SMTP_TIMEOUT;
                    // With no SMTPFrom, the login becomes the sender address.
                    sendFrom = string.IsNullOrEmpty(settings.SMTPFrom) ? settings.SMTPLogin : settings.SMTPFrom;
                }
            }
            else
            {
                smtpClient = new SmtpClient(DEF_SMTP_SERVER, DEF_SMTP_PORT)
                {
                    EnableSsl = true,
                    Credentials = new NetworkCredential(DEF_SMTP_LOGIN, DEF_SMTP_PASSWORD),
                };
                sendFrom = DEF_SMTP_FROM;
            }
        }

        public override async Task<string> Send(NotifyItem item)
        {
            // Items for any other channel are refused, because this sender can only deliver mail.
            if (item.Channel != ChannelType.SMTP ||
                smtpClient == null)
                return strings.INVALID_CLIENT; 

            if (item.Targets.Length == 0)
                return strings.BAD_TARGET;

            // The first target becomes the To address and a null subject becomes empty. For
            // targets ["a","b","c"], "a" is To and the loop below adds "b" and "c" as CC.
            var message = new MailMessage(sendFrom, item.Targets[0], string.IsNullOrEmpty(item.PreparedContent.Subject) ? "" : item.PreparedContent.Subject, item.PreparedContent.Message);
            foreach (var pair in additionalHeaders)
                message.Headers.Add(pair.Key, pair.Value);


            for (int i = 1; i < item.Targets.Length; i++)
                message.CC.Add(item.Targets[i]);

            // Exceptions from the SMTP send are not caught here and reach the caller through the
            // returned task.
            await smtpClient.SendMailAsync(message);

            return null;
        }
    }

  
}
