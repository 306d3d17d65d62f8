/*
 * Forwards rule alerts to an external web service whose URL, HTTP method and payload format come
 * from the rule's action settings. Send first finds the device element in the item's schema. It
 * then builds a JSON or XML object, a raw prepared message, or a SOAP call, and sends it.
 * sendRequest and getResponse do the plain HTTP exchange with a five-second response timeout,
 * while sendSOAP reuses one cached SOAP client per URL. Exceptions raised while building or
 * sending are logged and end as Dropped instead of reaching the base worker.
 */
using DBLayer;
using DryIoc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using WebMapRSNET.RemoteService;

namespace WebMapRSNET.Notify
{
    internal sealed class NotifyChannelWebService : NotifyChannelBase
    {
        /// <summary>
        /// Version, offset and zone id are read once at construction and sent as headers on each
        /// POST; the offset is in whole minutes, e.g. UTC+03:00 gives "180", and does not follow
        /// later daylight-saving changes.
        /// </summary>
        private readonly string ServerVersion;
        private readonly string TZOffset;
        private readonly string TZID;
        /// <summary>
        /// Keyed by WSUrl and shared by all SOAP sends, with a lock on the dictionary itself.
        /// </summary>
        private readonly Dictionary<string, AutoGRAPH_AlertPortTypeClient> soapClients = new Dictionary<string, AutoGRAPH_AlertPortTypeClient>();

        private const string MIME_XML = "text/xml";
        private const string MIME_JSON = "text/json";

        internal NotifyChannelWebService(DryIoc.IContainer container)
            : base(container, NotifyType.WebService)
        {
            ServerVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            TZOffset = ((int)TimeZoneInfo.Local.GetUtcOffset(DateTimeOffset.Now).TotalMinutes).ToString();
            TZID = TimeZoneInfo.Local.Id;
        }

        private void sendRequest(string url, MRuleWSMethod method, string content, string contentType)
        {
            // Produces the body bytes by converting from the system default encoding to UTF-8.
            var contentBytes = System.Text.Encoding.Convert(System.Text.Encoding.Default, System.Text.Encoding.UTF8, System.Text.Encoding.Default.GetBytes(content));
            var req = (HttpWebRequest)WebRequest.Create(new Uri(url));
            req.ContentType = contentType;

            switch (method)
            {
                // A GET sends no body and none of the custom headers; the content is used only for
                // POST.
                case MRuleWSMethod.GET:
                    req.Method = "GET";
                    break;
                case MRuleWSMethod.POST:
                    req.Method = "POST";
                    req.ContentLength = contentBytes.Length;
                    req.Headers.Add("AutoGRAPH-Version", ServerVersion);
                    req.Headers.Add("AutoGRAPH-TZ-Offset", TZOffset);
                    req.Headers.Add("AutoGRAPH-TZ-ID", TZID);
                    using (var stream = req.GetRequestStream())
                    {
                        stream.Write(contentBytes, 0, contentBytes.Length);
                        stream.Flush();
                    }
                    break;
                default:
                    throw new NotImplementedException($"Unknown method {method.ToString()}");
            }

            // The response is awaited for at most 5000 ms; a failure inside the task comes out of
            // Result as an AggregateException, which Send logs with its WebException status.
            var resp_task = req.GetResponseAsync();
            if (!resp_task.Wait(5000))
            {
                // Aborting cancels the request, and the continuation disposes a late response or
                // reads the fault so that it is not left unobserved.
                req.Abort();
                resp_task.ContinueWith(t => { if (!t.IsFaulted && !t.IsCanceled) t.Result.Dispose(); else { var ignored = t.Exception; } });
                throw new TimeoutException($"Request time expired");
            }

            // Any response that arrives without an exception counts as success.
            getResponse((HttpWebResponse)resp_task.Result);
        }

        private byte[] getResponse(HttpWebResponse response)
        {
            var result = new MemoryStream();

            // Copies in 16 KB chunks until Read returns 0.
            using (var stream = response.GetResponseStream())
            {
                byte[] buffer = new byte[16384];
                while (true)
                {
                    int read = stream.Read(buffer, 0, buffer.Length);
                    if (read == 0) break;
                    result.Write(buffer, 0, read);
                }
                stream.Close();
            }
            return result.ToArray();
        }

        private void sendSOAP(NotifyContainer nc)
        {
            AutoGRAPH_AlertPortTypeClient client;
            lock (soapClients)
            {
                // The first send to a URL builds a BasicHttpBinding client with security mode None
                // and caches it; later sends to that URL reuse it.
                if (!soapClients.TryGetValue(nc.rule.Rule.Action.WSUrl, out client))
                {
                    client = new AutoGRAPH_AlertPortTypeClient(new System.ServiceModel.BasicHttpBinding(System.ServiceModel.BasicHttpSecurityMode.None), new System.ServiceModel.EndpointAddress(new Uri(nc.rule.Rule.Action.WSUrl)));
                    soapClients.Add(nc.rule.Rule.Action.WSUrl, client);
                }
            }

            // Each snapshot value is sent as a string, and null values become empty strings.
            var r = new PropertyTable(); r.AddRange(nc.item.SwitchPoint.SnapshotCurrent.Values.Select(c => new PropertyString { Key = c.Key, Value = c.Value?.ToString() ?? "" }));
            // Coordinates are cast from the switch point to decimal for the SOAP Point.
            client.Alert(nc.container.Serial, nc.item.SwitchPoint.DTEvent, nc.item.ParmName, new Point { Lat = (decimal)nc.item.SwitchPoint.Point.latitude, Lng = (decimal)nc.item.SwitchPoint.Point.longitude }, r);
        }

        protected internal override SendResult Send(string target, NotifyContainer nc, int IDUSER = 0)
        {
            if (nc.rule == null || nc.container == null)
            {
                return SendResult.Dropped;
            }

            // Looks up the element by ElementID in the schema's device table; a missing element is
            // logged and dropped before any request is made.
            if (!((AutoGRAPH.Extensions.IGlobalSettingsContainer)container.Resolve(typeof(AutoGRAPH.Extensions.IGlobalSettingsContainer))).Get(nc.container.SchemaID).Devices.ElementGuids.TryGetValue(nc.container.ElementID, out GarraTix.GroupOrElementInfo element))
            {
                logger.Warn("Invalid rule element: method: {0}, url: {1}, element: {2}", (MRuleWSMethod)nc.rule.Rule.Action.WSMethod, nc.rule.Rule.Action.WSUrl, nc.container.ElementID);
                return SendResult.Dropped;
            }
            try
            {
                switch ((MRuleWSDataType)nc.rule.Rule.Action.WSDataType)
                {
                    case MRuleWSDataType.JSON:
                    case MRuleWSDataType.XML:
                        // XML payloads send only the object element, and the body is empty if that
                        // element is absent.
                        var message = nc.rule.Rule.Action.WSDataType == (Int32)MRuleWSDataType.JSON ? AutoGRAPHMonitor.ExtendersPrepareMessage.PrepareObjectJSON(nc.rule, element, nc.item, nc.container).ToJson() : AutoGRAPHMonitor.ExtendersPrepareMessage.PrepareObjectXML(nc.rule, element, nc.item, nc.container).Element("object")?.ToString() ?? "";
                        sendRequest(nc.rule.Rule.Action.WSUrl, (MRuleWSMethod)nc.rule.Rule.Action.WSMethod, message, nc.rule.Rule.Action.WSDataType == (Int32)MRuleWSDataType.JSON ? MIME_JSON : MIME_XML);
                        break;
                    case MRuleWSDataType.RawJSON:
                    case MRuleWSDataType.RawXML:
                        // Raw types send the message text prepared with the "default" argument,
                        // labelled text/json or text/xml according to the data type.
                        var msg = AutoGRAPHMonitor.ExtendersPrepareMessage.PrepareMessage(nc.rule, element, nc.item, nc.container, "default");
                        sendRequest(nc.rule.Rule.Action.WSUrl, (MRuleWSMethod)nc.rule.Rule.Action.WSMethod, msg.Message, nc.rule.Rule.Action.WSDataType == (Int32)MRuleWSDataType.RawJSON ? MIME_JSON : MIME_XML);
                        break;
                    case MRuleWSDataType.SOAP:
                        sendSOAP(nc);
                        break;
                    default:
                        // An unknown data type throws here and ends as Dropped through the general
                        // catch.
                        throw new NotSupportedException($"Неподдерживаемый тип данных ({(MRuleWSDataType)nc.rule.Rule.Action.WSDataType}) для веб-сервера");
                }
                return SendResult.OK;
            }
            catch (AggregateException e)
            {
                if (e.InnerExceptions != null)
                {
                    // Only the first WebException is reported, together with its status; otherwise
                    // the first inner exception's message is logged.
                    var we = e.InnerExceptions.OfType<WebException>().FirstOrDefault();
                    if (we != null)
                    {
                        logger.Error($"Problem calling WEBSRV {(MRuleWSMethod)nc.rule.Rule.Action.WSMethod} (status: {we.Status}, URL: {nc.rule.Rule.Action.WSUrl}): {we.Message}");
                    }
                    else
                    {
                        logger.Error($"Problem calling WEBSRV {(MRuleWSMethod)nc.rule.Rule.Action.WSMethod} (URL: {nc.rule.Rule.Action.WSUrl}): {(e.InnerException ?? e).Message}");
                    }
                    return SendResult.Dropped;
                }
                else
                {
                    logger.Error($"Problem calling WEBSRV {(MRuleWSMethod)nc.rule.Rule.Action.WSMethod} (URL: {nc.rule.Rule.Action.WSUrl}): {(e.InnerException ?? e).Message}");
                    return SendResult.Dropped;
                }
            }
            catch (Exception e)
            {
                // Timeouts, unknown HTTP methods, unknown data types and SOAP errors end here as
                // Dropped.
                logger.Error($"Problem calling WEBSRV {(MRuleWSMethod)nc.rule.Rule.Action.WSMethod} (URL: {nc.rule.Rule.Action.WSUrl}): {(e.InnerException ?? e).Message}");
                return SendResult.Dropped;
            }
        }

        public override void Start()
        {
            logger.Debug("Starting");
            base.Start();
            logger.Info("Started");
        }

        public override void Stop()
        {
            logger.Debug("Stopping");
            base.Stop();
            logger.Info("Stopped");
        }
    }
}
