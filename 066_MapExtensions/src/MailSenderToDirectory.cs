/*
 * Replaces the SMTP send step with writing each message to an .eml file named after its MessageId.
 * The file goes into an _SMTP folder under the temp path, which is created when missing. The base
 * class still connects and authenticates before this step runs.
 */
using GarraTix.Logger;
using DBLayer.Interfaces;
using MimeKit;
using NLog;
using System.IO;
using MailKit.Net.Smtp;
using System.Threading.Tasks;
using System.Net;
using System.Net.Http;
using MailKit.Security;

namespace Map.Extensions
{
    internal class MailSenderToDirectory : MailSenderSMTP
    {
        public readonly string PickupDirectory = Path.Combine(Path.GetTempPath(), "_SMTP");
        internal MailSenderToDirectory(ILogger logger, string softwareName, string systemID) : base(logger, softwareName, systemID) { }

        /// <summary>
        /// This constructor always connects without TLS.
        /// </summary>
        internal MailSenderToDirectory(ILogger logger, DnsEndPoint host,  NetworkCredential credentials, string from, 
            string softwareName, string systemID)
            : base(logger, host, SecureSocketOptions.None, credentials, from, softwareName, systemID) { }

        protected override Task Send(SmtpClient client, MimeMessage message)
        {
            if (!Directory.Exists(PickupDirectory))
                Directory.CreateDirectory(PickupDirectory);

            return message.WriteToAsync(Path.Combine(PickupDirectory, message.MessageId + ".eml"));
        }
    }
}
