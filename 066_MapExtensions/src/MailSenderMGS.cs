/*
 * Sends notifications through an HTTP gateway, with three Send overloads chained in order. The
 * mail overload keeps only valid e-mail addresses, and the NotifyType overload maps the
 * notification kind to a gateway ChannelType. The ChannelType overload then builds one
 * SendMessageItem for all targets and posts it to the gateway's send operation. The token and the
 * fixed software headers are set once in the constructor and reused by every request. A reply
 * error, at top level or on its first item, is logged and thrown as WebDataException; otherwise a
 * first item gives true and a null or itemless reply gives false.
 */
using GarraTix.Extenders;
using GarraTix.Logger;
using DBLayer;
using DBLayer.Interfaces;
using IxdeLin;
using NLog;
using Shared;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Net.Http;

namespace Map.Extensions
{
    internal class MailSenderMGS : IMailSender, IMessageSender
    {
        readonly string Token;
        /// <summary>
        /// Built once; every request sends these three first, with any caller headers appended
        /// after them rather than replacing them.
        /// </summary>
        readonly SendMessageHeader[] headers;
        readonly ILogger logger;
        readonly HttpClient httpClient;

        internal MailSenderMGS(HttpClient httpClient, ILogger logger,
            string token, string softwareName, string systemID)
        {
            this.httpClient = httpClient;
            // Wraps the given logger so every line from this sender gets a constant prefix.
            this.logger = new ConstPrefixLogger(logger, "MailSender/MGS");
            Token = token;
            headers = new[]
            {
                new SendMessageHeader("X-Software", softwareName),
                new SendMessageHeader("X-Software-Version", AutoGRAPH.Extensions.WebConsts.CurrentVersionText),
                new SendMessageHeader("X-System-ID", systemID)
            };
        }

        public async Task<bool> Send(string[] targetAddresses, string subject, string body, MailSenderAttach[] attaches = null, 
            System.Collections.Generic.Dictionary<string, string> additionalHeaders = null)
        {
            // Targets failing IsValidEmail are dropped; with none left the gateway is not called
            // and false is returned.
            targetAddresses = targetAddresses.Where(p => p.IsValidEmail()).ToArray();
            if (!targetAddresses.Any())
            {
                logger.Warn("Can't send mail - no valid mails ({0})", subject);
                return false;
            }

            return await Send(NotifyType.Mail, targetAddresses, subject, body, attaches, additionalHeaders);
        }

        /// <summary>
        /// Targets pass through unfiltered here; only the channel is chosen. Each handled
        /// NotifyType maps to one ChannelType, e.g. MailToSupportGroup goes out as GroupedEmail.
        /// </summary>
        public async Task<bool> Send(NotifyType nType, string[] targetAddresses, string subject, string body, 
            MailSenderAttach[] attaches = null, System.Collections.Generic.Dictionary<string, string> additionalHeaders = null)
        {
            ChannelType chType;
            switch (nType)
            {
                case NotifyType.Mail:
                    chType = ChannelType.SMTP;
                    break;
                case NotifyType.Push:
                    chType = ChannelType.Push;
                    break;
                case NotifyType.SMS:
                    chType = ChannelType.SMS;
                    break;
                case NotifyType.MailToSupportGroup:
                    chType = ChannelType.GroupedEmail;
                    break;
                case NotifyType.Telegram:
                    chType = ChannelType.Telegram;
                    break;
                case NotifyType.VkMessage:
                    chType = ChannelType.Vk;
                    break;
                case NotifyType.GoogleMessage:
                    chType = ChannelType.GoogleChat;
                    break;
                case NotifyType.MSMail:
                    chType = ChannelType.MSEmail;
                    break;
                default:
                    // Any NotifyType without a case here stops the send with an exception rather
                    // than returning false.
                    throw new WebDataException("Service {0} not supported", nType);
            }
            return await Send(chType, targetAddresses, subject, body, attaches, additionalHeaders);
        }

        /// <summary>
        /// Sends over the given gateway channel (071's messenger channels name theirs directly).
        /// </summary>
        internal async Task<bool> Send(ChannelType chType, string[] targetAddresses, string subject, string body,
            MailSenderAttach[] attaches = null, System.Collections.Generic.Dictionary<string, string> additionalHeaders = null)
        {

            // All targets go in one request as a single comma-joined string, e.g. a@x and b@y
            // become "a@x,b@y".
            var addresses = string.Join(",", targetAddresses) ?? "";
            logger.Debug("Sending to {0}/{1}: {2}", chType, addresses, subject ?? "NO SUBJECT");

            {//work
                // the setting "mgs-gateway" points the gateway elsewhere (e.g. a stand-in on this machine)
                var url = $"{System.Configuration.ConfigurationManager.AppSettings["mgs-gateway"] ?? "https://gate.notify.example"}/{Operations.Send.ToString()}";
                // An empty or null body is replaced by "-" before URL-encoding, so the gateway
                // never receives an empty body.
                var request = new SendMessageItem(Token, chType, addresses, HttpUtility.UrlEncode(string.IsNullOrEmpty(body) ? "-" : body))
                {
                    // Subject is URL-encoded like the body. Extra headers, when given, are
                    // appended after the fixed ones. Attachments become base64 content with their
                    // MIME type and name, or an empty array when there are none.
                    Subject = HttpUtility.UrlEncode(subject),
                    AdditionalHeaders = additionalHeaders != null ?
                    headers.Concat(additionalHeaders.Select(p => new SendMessageHeader(p.Key, p.Value))).ToArray()
                    : headers,
                    Files = attaches?.Select(p => new SendMessageFile
                    {
                        Content = Convert.ToBase64String(p.Content),
                        MimeType = p.MimeType,
                        Name = p.FileName
                    }).ToArray() ?? new SendMessageFile[0]
                };

                // The HttpClient is handed over through a lambda that returns the injected field,
                // so the same client serves every request.
                var response = await Connector.PostAsync<SendResponse>(url, request, () => httpClient);
                if (response != null)
                {
                    // A top-level error both logs and throws, so callers see an exception instead
                    // of false.
                    if (!string.IsNullOrEmpty(response.Error))
                    {
                        logger.Error("Can't send to {0}/{1}: {2}", chType, addresses, response.Error);
                        throw new WebDataException("Message to {0}: {1}", addresses, response.Error);
                    }

                    if (response.Items != null)
                    {
                        // Only the first item is examined: it either throws on its error or
                        // returns true, so later items are never checked.
                        foreach (var p in response.Items)
                        {
                            if (!string.IsNullOrEmpty(p.Error))
                            {
                                logger.Error("Can't send to {0}/{1}: {2}", chType, p.Target, p.Error);
                                throw new WebDataException("Message to {0}: {1}", addresses, p.Error);
                            }

                            logger.Info("Sent to {0}/{1}: {2}", chType, addresses, subject);
                            return true;
                        }
                    }
                }
            }

            // Reached when the reply is null, has no Items, or has an empty Items array.
            logger.Info("Empty response (no items) to {0}/{1}: {2}", chType, addresses, subject);
            return false;
        }
    }
}
