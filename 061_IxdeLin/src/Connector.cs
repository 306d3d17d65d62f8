/*
 * Posts a request object to a message gateway as UTF-8 JSON and reads the reply as a caller-chosen
 * type; the remaining classes are the request and reply shapes for limit and message lookups. Post
 * blocks on PostAsync, which picks the caller's factory client or one lazily built shared client,
 * adds caller headers to the body and deserializes only a status-200 reply.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace IxdeLin
{
    public class Connector
    {
        public const string URL_HTTP = "http://msg-gateway.example/";
        public const string URL_HTTPS = "https://msg-gateway.example/";

        /// <summary>
        /// Built on the first call made without a factory and reused afterwards; timeout expiry
        /// surfaces as a TaskCanceledException.
        /// </summary>
        private static readonly Lazy<HttpClient> defaultClient = new Lazy<HttpClient>(() =>
        {
            var result = new HttpClient();
            result.Timeout = TimeSpan.FromSeconds(10);
            return result;
        });

        /// <summary>
        /// Null properties are left out of outgoing JSON, so an unset ID is not sent at all.
        /// </summary>
        private static readonly JsonSerializerSettings jsonSettings = new JsonSerializerSettings()
        {
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            NullValueHandling = NullValueHandling.Ignore,
            DateFormatHandling = DateFormatHandling.IsoDateFormat,
            TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple,
            TypeNameHandling = TypeNameHandling.None,
        };

        public static RESP Post<RESP>(string url, IMessageGateServiceRequest data, Func<HttpClient> clientFactory = null, Dictionary<string, string> httpHeaders = null)
        {
            // Waits on the task, so any failure in PostAsync reaches the caller wrapped in an
            // AggregateException.
            return PostAsync<RESP>(url, data, clientFactory, httpHeaders).Result;
        }

        public static async Task<RESP> PostAsync<RESP>(string url, IMessageGateServiceRequest data, Func<HttpClient> clientFactory = null, Dictionary<string, string> httpHeaders = null)
        {
            // The factory runs once per call and its client is never disposed here, so the caller
            // keeps ownership of it.
            var client = clientFactory != null ? clientFactory() : defaultClient.Value;

            var json = JsonConvert.SerializeObject(data, jsonSettings);
            // Byte count, not character count, goes into ContentLength: {"ID":"é"} is 10
            // characters but 11 UTF-8 bytes.
            var encoded = Encoding.UTF8.GetBytes(json);
            var reqContent = new ByteArrayContent(encoded)
            {
                Headers =
                {
                    ContentType = MediaTypeHeaderValue.Parse("application/json"),
                    ContentLength = encoded.Length,
                }
            };

            // These land on the content headers, so request-only names such as Authorization make
            // Add throw InvalidOperationException.
            if (httpHeaders != null)
            {
                foreach (var h in httpHeaders)
                {
                    reqContent.Headers.Add(h.Key, h.Value);
                }
            }

            var resp = await client.PostAsync(url, reqContent).ConfigureAwait(false);
            // Only exactly 200 is read; any other status, including other 2xx codes such as 204,
            // skips the body.
            if (resp.StatusCode == HttpStatusCode.OK)
            {
                var respJson = await resp.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvert.DeserializeObject<RESP>(respJson, jsonSettings);
            }
            else
            {
                // For class types this is null, as is a 200 reply whose body is JSON null, so
                // callers cannot see the status.
                return default(RESP);
            }
        }
    }

    public class GetLimitsRequest : IMessageGateServiceRequest
    {
        public string ID { get; set; }
    }

    public class GetStatisticItem
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public int SentMonth { get; set; }

        public int SentDay { get; set; }


        public int LimitMonth { get; set; }

        public int LimitDay { get; set; }

        public double Price { get; set; }

        public string From { get; set; }
    }

    public class GetLimitResponse : CommandExecuteResult
    {
        /// <summary>
        /// Passing an empty string leaves Error as "" rather than null when the reply has no Error
        /// field, because JSON deserialization runs this constructor first.
        /// </summary>
        public GetLimitResponse() : base("") { }

        public GetStatisticItem[] Items { get; set; }

        public double Balance { get; set; }
    }
    

    public class GetMessagesRequest : IMessageGateServiceRequest
    {
        public int Channel { get; set; }

        public string ID { get; set; }

        public string From { get; set; }

        public string To { get; set; }
    }

    public class GetMessageRequest : IMessageGateServiceRequest
    {
        public string ID { get; set; }

        public string MessageID { get; set; }
    }

    public class GetMessageItem
    {
        public string ID { get; set; }
        public string D { get; set; }

        public string T { get; set; }

        public int C { get; set; }

        public double Latency { get; set; }

        public string Target { get; set; }

        public string U { get; set; }

        public string Subject { get; set; }

        public int Status { get; set; }

        public string Headers { get; set; }

        public string Body { get; set; }

        public double Price { get; set; }

        public GetMessageItemAttach Attach { get; set; }

        public string InfoC { get; set; }

        public string InfoR { get; set; }
    }

    public class GetMessageItemAttach
    {
        public int Count { get; set; }

        public int Size { get; set; }
    }

    public class GetMessageResponse : CommandExecuteResult
    {
        public GetMessageResponse() : base("") { }

        public GetMessageItem Item { get; set; }
    }

    public class GetMessagesResponse : CommandExecuteResult
    {
        public GetMessagesResponse() : base("") { }

        public GetMessageItem[] Items { get; set; }
    }
}
