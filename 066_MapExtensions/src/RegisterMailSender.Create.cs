using AutoGRAPH.Extensions;
using DBLayer.Interfaces;
using DryIoc;
using MailKit.Security;

namespace Map.Extensions
{
    public static partial class RegisterMailSender
    {
        /// <summary>
        /// The mail sender the system settings choose: with a token, the message gateway; with ToDirectory,
        /// the SMTP sender that writes each message to the pickup folder; else the SMTP sender on the
        /// settings' host (UseSSL as MailKit's socket option: 0 none).
        /// </summary>
        static IMailSender createMailSender(IResolverContext r)
        {
            var smtp = r.Resolve<ISystemSettings>().SMTP;
            var logger = r.Resolve<NLog.ILogger>();
            if (!string.IsNullOrEmpty(smtp.Token))
                return new MailSenderMGS(r.Resolve<HttpClientWrapper>(), logger, smtp.Token, SOFTWARE_NAME, SYSTEM_ID);
            if (smtp.ToDirectory)
                return new MailSenderToDirectory(logger, smtp.Host, smtp.Credentials, smtp.From, SOFTWARE_NAME, SYSTEM_ID);
            return new MailSenderSMTP(logger, smtp.Host, (SecureSocketOptions)smtp.UseSSL, smtp.Credentials, smtp.From, SOFTWARE_NAME, SYSTEM_ID);
        }
    }
}
