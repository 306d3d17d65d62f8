/*
 * Sends notifications as SMS through one of two HTTP gateways, chosen by settings.Type from a
 * handler table filled in the constructor. Each handler strips the target down to digits, calls
 * its gateway with the URL-escaped login, key and text, logs the raw reply at Trace level, and
 * maps the gateway's status to OK or Dropped. SMSProfiResult is the JSON shape of one gateway's
 * reply.
 */
using System;
using System.Globalization;
using System.Net;
using System.Collections.Generic;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace WebMapRSNET.Notify
{
    internal sealed class NotifyChannelSMS : NotifyChannelBase
    {
        private const string LOG_SENDING_RAW_RESPONSE = "Sending to {0}, raw response: {1}";
        private const string LOG_SENDING_INVALID_RESPONSE = "Sending to {0}, invalid response, can't parse: {1}";

        private readonly Config.SMSElement settings;
        /// <summary>
        /// Holds handlers for SMSProfi and SMSTraffic only; any other Type makes the lookup in Send
        /// throw KeyNotFoundException, which the base worker catches and logs.
        /// </summary>
        private readonly Dictionary<Config.SMSType, Func<string, string, SendResult>> handlers = new Dictionary<Config.SMSType, Func<string, string, SendResult>>();

        public NotifyChannelSMS(DryIoc.IContainer container, Config.SMSElement settings)
            : base(container, DBLayer.NotifyType.SMS)
        {
            handlers.Add(Config.SMSType.SMSProfi, Send_SMSProfiXML);
            handlers.Add(Config.SMSType.SMSTraffic, Send_SMSTrafficXML);
            this.settings = settings;
        }

        protected internal override SendResult Send(string target, NotifyContainer nc, Int32 IDUSER = 0)
        {
            // A missing prepared message drops the item without contacting a gateway.
            return nc.msg == null ? SendResult.Dropped : handlers[settings.Type](target, nc.msg.Message);
        }

        private SendResult Send_SMSProfiXML(string target, string body)
        {
            target = preparePhoneNumber(target);

            // An empty Host falls back to the provider default. The login, key and body are URL-escaped. An
            // HTTP error status throws WebException to the worker.
            var result = new WebClient().DownloadString("https://" + (string.IsNullOrEmpty(settings.Host) ? "admin.sms-profi.ru" : settings.Host) + "/api/v1/sender/iqSmsSend?login=" + Uri.EscapeDataString(settings.Login ?? "") + "&key=" + Uri.EscapeDataString(settings.Pass ?? "") + "&message=" + Uri.EscapeDataString(body ?? "") + "&phone=" + target);

            logger.Trace(LOG_SENDING_RAW_RESPONSE, target, result);

            // A reply that is not valid JSON throws here and reaches the base worker; an empty
            // reply or a literal null deserializes to null and is dropped below.
            var r = JsonConvert.DeserializeObject<SMSProfiResult>(result);
            if (r == null)
            {
                logger.Error(LOG_SENDING_INVALID_RESPONSE, target);
                return SendResult.Dropped;
            }

            // Codes below 100 count as sent, e.g. 0 or 99 gives OK, while 100 and above are logged
            // with their description and dropped.
            if (r.code < 100)
            {
                logger.Info(LOG_SENT, target, r.smsid, r.colsmsOfSending, r.priceOfSending.ToString(CultureInfo.InvariantCulture));
                return SendResult.OK;
            }
            logger.Info("{0}: fail to send, code = {1}, description: {2}", target, r.code, r.descr);
            return SendResult.Dropped;
        }

        private SendResult Send_SMSTrafficXML(String target, String body)
        {
            target = preparePhoneNumber(target);

            // The phone is already reduced to digits, so it goes into the URL without escaping.
            var url = string.Format("http://{0}/xml.php?user={1}&password={2}&command=SEND_SMS&MESSAGE={3}&PHONE={4}", string.IsNullOrEmpty(settings.Host) ? "client.sms-traffic.net" : settings.Host, Uri.EscapeDataString(settings.Login ?? ""), Uri.EscapeDataString(settings.Pass ?? ""), Uri.EscapeDataString(body ?? ""), target);

            var result = new WebClient().DownloadString(url);

            logger.Trace(LOG_SENDING_RAW_RESPONSE, target, result);

            try
            {
                // The reply needs a doc root with a numeric status element; a missing element or a
                // non-numeric value throws into the catch below and drops the item.
                var x = XDocument.Parse(result).Element("doc");

                var status = int.Parse(x.Element("status").Value);

                if (status == 0)
                {
                    // The id is read through null-conditional lookups, so a reply without those
                    // elements still counts as sent, with a null id.
                    var smsid = x.Element("message")?.Element("msg")?.Element("msg")?.Element("id")?.Value;
                    logger.Info(LOG_SENT, target, smsid, 1, 0);
                    return SendResult.OK;
                }

                logger.Info("{0}: fail to send, code = {1}, error = {2}, description: {3}", target, status, x.Element("error_code")?.Value, x.Element("error_message")?.Value);
                return SendResult.Dropped;
            }
            catch (Exception e)
            {
                // Parse errors are logged here and not passed on, whereas a WebException from
                // DownloadString above still reaches the base worker.
                var i = e.InnerException ?? e;
                logger.Error(LOG_SENDING_INVALID_RESPONSE, target, i.Message);
                logger.Debug(LOG_SENDING_INVALID_RESPONSE, target, i.StackTrace);
                return SendResult.Dropped;
            }
        }
    }

    /// <summary>
    /// Property names match the gateway's JSON field names so that Json.NET binds them by name.
    /// </summary>
    public class SMSProfiResult
    {
        public SMSProfiResult()
        {
        }

        public Int32 code { get; set; }
        public string descr { get; set; }
        public double priceOfSending { get; set; }
        public Int32 colsmsOfSending { get; set; }
        public string smsid { get; set; }
    }
}
