using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace IxdeLin
{
    public class MessageGateConnector
    {
        private readonly Lazy<HttpClient> _client;

        private readonly string _url;

        private readonly string _clientID;

        /// <summary>
        /// Null members such as Subject, From or AdditionalHeaders are left out of the JSON
        /// entirely, and no type names are written.
        /// </summary>
        private static readonly JsonSerializerSettings _serializerSettings = new JsonSerializerSettings()
        {
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            NullValueHandling = NullValueHandling.Ignore,
            DateFormatHandling = DateFormatHandling.IsoDateFormat,
            TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple,
            TypeNameHandling = TypeNameHandling.None
        };

        public bool IsTokenCorrect
        {
            get
            {
                // Only checks that the ID parses as a GUID. The gateway is never contacted.
                return Guid.TryParse(_clientID, out _);
            }
        }

        public MessageGateConnector(string clientID, bool useHTTPS = true, Func<HttpClient> clientFactory = null)
        {
            _url = $"{(useHTTPS ? "https" : "http")}://mg.gateway.example/api/";

            _clientID = clientID;

            // The client is built on first send, and a supplied factory is called at most once per
            // connector.
            _client = clientFactory == null ? new Lazy<HttpClient>(() => new HttpClient() { Timeout = TimeSpan.FromSeconds(10) }) : new Lazy<HttpClient>(clientFactory);
        }

        [Obsolete("Only for debugging & testing")]
        public MessageGateConnector(string clientID, string serviceURL)
        {
            _url = $"{serviceURL.TrimEnd('/')}/api/";
            _clientID = clientID;
            _client = new Lazy<HttpClient>(() => new HttpClient() { Timeout = TimeSpan.FromSeconds(10) });
        }

        /// <summary>
        /// Blocks the calling thread until the asynchronous send completes.
        /// </summary>
        public SendMessageResponse Post(SendMessageItem data) => PostAsync(data).GetAwaiter().GetResult();

        public async Task<SendMessageResponse> PostAsync(SendMessageItem data)
        {
            // Overwrites any ID on the caller's item, so the same item always goes out under this
            // connector's client ID.
            data.ID = _clientID;

            var json = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(data, _serializerSettings));
            var content = new ByteArrayContent(json)
            {
                Headers =
                {
                    ContentType = MediaTypeHeaderValue.Parse("application/json; charset=utf-8"),
                    ContentLength = json.Length
                }
            };

            if(data.AdditionalHeaders != null)
            {
                foreach(var item in data.AdditionalHeaders)
                {
                    // Values are percent-escaped because header values must stay ASCII, so "a b"
                    // is sent as "a%20b".
                    content.Headers.Add(item.Name, Uri.EscapeDataString(item.Value));
                }
            }

            var response = await _client.Value.PostAsync(_url + "send", content);

            // Only status 200 is parsed. Every other status returns null rather than a response
            // with Error set.
            if(response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                var jsonResponse = await response.Content.ReadAsStringAsync();

                return JsonConvert.DeserializeObject<SendMessageResponse>(jsonResponse, _serializerSettings);
            }
            else
            {
                return null;
            }
        }
    }

// SendMessageItem/Header/File: built in 061 (the lower part), which holds these copies' members too.
#if MESSAGE_GATE_SECOND_COPY
    public sealed class SendMessageItem
    {
        public ChannelType Channel { get; set; }
        public string Target { get; set; }
        public string Subject { get; set; }
        public string Message { get; set; }
        public bool AttachAsLink { get; set; }
        public SendMessageHeader[] AdditionalHeaders { get; set; }
        /// <summary>
        /// Defaults to an empty array, so the JSON carries "Files": [] even when no files are
        /// attached.
        /// </summary>
        public SendMessageFile[] Files { get; set; } = Array.Empty<SendMessageFile>();
        public string ID { get; set; }
        public string From { get; set; }

        /// <summary>
        /// The error flag stops callers compiling against this constructor, but the JSON reader can
        /// still use it through reflection.
        /// </summary>
        [Obsolete("Only for deserialization", error: true)]
        public SendMessageItem()
        {
        }

        public SendMessageItem(ChannelType channelType, string[] targets, string message)
        {
            Channel = channelType;

            if(targets == null)
                throw new ArgumentNullException(nameof(targets));
            if(targets.Length == 0)
                throw new ArgumentException("Targets can't be empty.", nameof(targets));

            // Several recipients travel as one string, so ["a","b"] becomes "a,b".
            Target = String.Join(',', targets);
            Message = message ?? throw new ArgumentNullException(nameof(message));
        }

        public SendMessageItem(ChannelType channelType, string[] targets, string subject, string message) : this(channelType, targets, message)
        {
            Subject = subject;
        }

        public SendMessageItem WithHeaders(System.Collections.Generic.Dictionary<string, string> additionalHeaders)
        {
            if(additionalHeaders == null)
                throw new ArgumentNullException(nameof(additionalHeaders));

            // Replaces any earlier headers instead of adding to them.
            AdditionalHeaders = additionalHeaders.Select(kvp => new SendMessageHeader(kvp.Key, kvp.Value)).ToArray();
            return this;
        }

        public SendMessageItem WithFiles(params SendMessageFile[] files)
        {
            // A null array and a null element both raise the same exception.
            if(files == null || files.Any(f => f == null))
                throw new ArgumentNullException(nameof(files));

            Files = files;
            return this;
        }
    }

    public sealed class SendMessageHeader
    {
        public const string HDR_ORG_UID = "X-Schema-ID";
        public const string HDR_SW = "X-Software";
        public const string HDR_SW_VERSION = "X-Software-Version";
        public const string HDR_ORG_ID = "X-Schema-Org-ID";
        public const string HDR_ORG_NAME = "X-Schema-Org-Name";
        public const string HDR_SYSTEM_ID = "X-System-ID";

        public string Name { get; set; }
        public string Value { get; set; }

        [Obsolete("Only for deserialization", error: true)]
        public SendMessageHeader()
        {
        }

        public SendMessageHeader(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }

    public sealed class SendMessageFile
    {
        public string Name { get; set; }
        public string Content { get; set; }
        public string MimeType { get; set; }

        [Obsolete("Only for deserialization", error: true)]
        public SendMessageFile()
        {
        }

        public SendMessageFile(string name, byte[] data, string mimeType)
        {
            if (String.IsNullOrEmpty(name))
                throw new ArgumentNullException(nameof(name));
            if (name.Contains('/') || name.Contains('\\') || name.Contains(':'))
                throw new ArgumentException("File name can't contain path directives.", nameof(name));
            // A name of exactly 256 characters is still accepted.
            if (name.Length > 256)
                throw new ArgumentException("File name can't longer than 256 chars.", nameof(name));

            Name = name;
            // Base64 grows the data by a third, so 3 bytes become 4 characters.
            Content = data != null ? Convert.ToBase64String(data) : throw new ArgumentNullException(nameof(data));
            MimeType = mimeType ?? "application/octet-stream";
        }
    }

#endif
    public class SendMessageResponse
    {
        public string Error { get; set; }
        public SendMessageResponseItem[] Items { get; set; }
        public double? Balance { get; set; }

        [Obsolete("Only for deserialization", error: true)]
        public SendMessageResponse()
        {
        }

        public SendMessageResponse(IEnumerable<SendMessageResponseItem> items, double? balance)
        {
            Items = items.ToArray();
            Balance = balance;
        }

        public SendMessageResponse(string msg)
        {
            Error = msg;
        }
    }
}
