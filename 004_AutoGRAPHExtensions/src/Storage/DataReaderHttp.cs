/*
 * Provides the same reader interface over HTTP or HTTPS. Here dataFolder is a base URL, and each
 * device's files sit under a path segment holding the seven-digit padded serial. ReadRecords sends
 * one ranged GET per request, with byte positions computed from entry counts, and parses each
 * response body into a RecordContainer. GetSourcesInfo fetches each serial's folder page and
 * extracts file entries with GetSourceRouteInfoParams.parseContent. All requests of one call start
 * together, the calling thread blocks in Task.WaitAll until they finish, and responses rejected by
 * checkTaskError are dropped. Route listings are not fetched over HTTP.
 */
namespace AutoGRAPH.Extensions.Storage
{
    using GarraTix;
    using GarraTix.Logger;
    using BINParser;
    using NLog;
    using Shared;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using System.Linq;

    /// <summary>
    /// Чтение файла по http.
    /// </summary>
    internal class DataReaderHttp : DataReaderBase, IDataReader
    {
        private const string HDR_ORGANIZATION_UID = "X-Organization-UID";
        private const string HDR_UA = "User-Agent";

        private readonly HttpClient client;

        public string[] SupportSchemas { get { return new string[] { "http://", "https://" }; } }

        public DataReaderHttp(ILogger logger, HttpClientWrapper clientWrapper, ICacheStore cacheStore, StorageOptions options) 
            : base(new ConstPrefixLogger(logger, "Storage/HTTP"), cacheStore, options)
        {
            this.client = clientWrapper;
            // The timeout and User-Agent are set on the client in the constructor, before it sends
            // anything; HttpClient rejects Timeout changes after its first request.
            this.client.Timeout = options.RemoteServerTimeout;

            this.client.DefaultRequestHeaders.Add(HDR_UA, "WebMap " + WebConsts.CurrentVersionText);
        }

        /// <summary>
        /// Continuations return null for failed requests, and those are skipped. Results are keyed
        /// by the Request stored in each container, and Add throws if two requests compare equal.
        /// </summary>
        public Dictionary<ReadRecordRequest, RecordContainer> ReadRecords(IZennoDor shellProvider, string dataFolder, ReadRecordRequest[] requests)
        {
            Dictionary<ReadRecordRequest, RecordContainer> result = new Dictionary<ReadRecordRequest, RecordContainer>();
            if (!requests.Any())
                return result;

            // Removing trailing slashes keeps the "{0}/{1:D7}/{2}" format from producing a double
            // slash.
            dataFolder = dataFolder.TrimEnd(new char[] { '/' });

            List<Task<RecordContainer>> tasks = new List<Task<RecordContainer>>();
            foreach (ReadRecordRequest rrr in requests)
                tasks.Add(createReadRecordsTask(shellProvider.SchemeGuid, dataFolder, rrr));
            Task[] waitAll = tasks.ToArray();
            // Blocks until every request has ended; an exception thrown inside a continuation
            // surfaces here as an AggregateException.
            Task.WaitAll(waitAll);
            foreach (Task<RecordContainer> t in tasks)
            {
                if (t.Result?.Request != null)
                    result.Add(t.Result.Request, t.Result);
            }

            return result;
        }

        private Task<RecordContainer> createReadRecordsTask(Guid schemaUID, string dataFolder, ReadRecordRequest rrr)
        {
            // Only the file name part of the request is used, so any directory portion in
            // rrr.fileName is not sent in the URL.
            string fileName = Path.GetFileName(rrr.fileName);
            logger.Debug("ReadRecords[{0}]: {1}: offs/entries={2}/{3}", rrr.serialNo, fileName, rrr.entriesOffset, rrr.entriesToRead);
            bool isSBIN = Path.GetExtension(fileName).ToLower() == ".sbin";

            // Byte positions are computed at 16 bytes per entry for .sbin files and 12 otherwise.
            // For a .sbin request with entriesOffset 10 and entriesToRead 5, fromOffset is 160,
            // length is 80, and the Range header is bytes=160-240.
            int fromOffset = (isSBIN ? 16 : 12) * rrr.entriesOffset;
            int length = (isSBIN ? 16 : 12) * rrr.entriesToRead;
            string url = string.Format("{0}/{1:D7}/{2}", dataFolder, rrr.serialNo, fileName);
            // These locals are filled in by the continuation; they keep MinValue and zero when the
            // response lacks the matching headers.
            DateTime lastModifiedUtc = DateTime.MinValue;
            int totalLength = 0;

            HttpRequestMessage m = new HttpRequestMessage(HttpMethod.Get, url);
            m.Headers.Add(HDR_ORGANIZATION_UID, schemaUID.ToString());
            m.Headers.Range = new RangeHeaderValue(fromOffset, fromOffset + length);
            Task<RecordContainer> t = client
                .SendAsync(m)
                .ContinueWith((Task<HttpResponseMessage> r) =>
                    {
                        if (checkTaskError("ReadRecords", r, url))
                            return null;

                        HttpContentHeaders headers = r.Result.Content.Headers;
                        if (headers.LastModified.HasValue)
                            lastModifiedUtc = headers.LastModified.Value.UtcDateTime;

                        // When a Content-Range header is present, its total length is used, or 0
                        // if that header gives no total. Without the header, the requested byte
                        // length is used.
                        totalLength = headers.ContentRange == null ? length : (int)headers.ContentRange.Length.GetValueOrDefault();
                        try
                        {
                            // The continuation blocks on reading the body, which is safe to wait
                            // on here because the response headers have already arrived.
                            byte[] bin = r.Result.Content.ReadAsByteArrayAsync().Result;
                            return new RecordContainer(AbstractLoader
                                .LoaderByFileName(fileName, new MemoryStream(bin), true)
                                .Items, totalLength, lastModifiedUtc)
                            {
                                // Setting Request lets ReadRecords key the result by the original
                                // request.
                                Request = rrr
                            };
                        }
                        catch (Exception e)
                        {
                            logger.Error("ReadRecords[{0}]: can't read content: {1}", url, (e.InnerException ?? e).Message);
                            return null;
                        }
                    }
                );
            t.ConfigureAwait(false);
            return t;
        }

        /// <summary>
        /// Returns an empty dictionary when there are no serials. Otherwise it sends one folder
        /// request per serial, and all requests share one parms object holding the shell provider,
        /// the delegate and the parser.
        /// </summary>
        public Dictionary<int, SourceInfo[]> GetSourcesInfo(IZennoDor shellProvider, string dataFolder, int[] serials, AddSourceInfoDelegate addSourceInfo)
        {
            Dictionary<int, SourceInfo[]> result = new Dictionary<int, SourceInfo[]>();
            if (!serials.Any())
                return result;

            List<Task<GetSourceRouteInfoResult>> tasks = new List<Task<GetSourceRouteInfoResult>>();

            GetSourceRouteInfoParams parms = new GetSourceRouteInfoParams(shellProvider, addSourceInfo);
            dataFolder = dataFolder.TrimEnd(new char[] { '/' });
            foreach (int serial in serials)
                tasks.Add(createGetSourceRouteTask(shellProvider.SchemeGuid, dataFolder, parms, serial));
            Task[] waitAll = tasks.ToArray();
            Task.WaitAll(waitAll);
            foreach (Task<GetSourceRouteInfoResult> t in tasks)
            {
                if (t.Result != null)
                    result.Add(t.Result.serial, t.Result.sources);
            }

            return result;
        }

        private Task<GetSourceRouteInfoResult> createGetSourceRouteTask(Guid schemaUID, string dataFolder, GetSourceRouteInfoParams parms, int serial)
        {
            string serialText = serial.ToString("D7");
            // The trailing slash requests the folder itself, whose HTML listing parseContent then
            // reads.
            string url = dataFolder + "/" + serialText + "/";
            HttpRequestMessage m = new HttpRequestMessage(HttpMethod.Get, url);
            m.Headers.Add(HDR_ORGANIZATION_UID, schemaUID.ToString());
            Task<GetSourceRouteInfoResult> t = client
                .SendAsync(m)
                .ContinueWith((Task<HttpResponseMessage> r) =>
                    getSourceRouteCompleted(r, parms, serial, dataFolder, url)
                );
            t.ConfigureAwait(false);
            return t;
        }

        /// <summary>
        /// Runs as the continuation for one serial's listing. A failed request, or a page that
        /// cannot be read or parsed, yields null, which GetSourcesInfo skips. Each parsed item goes
        /// to addSourceInfo; if the delegate fails for one file, the error is logged and the
        /// remaining files are still processed.
        /// </summary>
        private GetSourceRouteInfoResult getSourceRouteCompleted(Task<HttpResponseMessage> r,
            GetSourceRouteInfoParams parms, int serial, string dataFolder, string url)
        {
            if (checkTaskError("GetSourcesInfo", r, url))
                return null;

            RemoteFileItem[] files = null;
            try
            {
                string htmlContent = r.Result.Content.ReadAsStringAsync().Result;
                files = parms.parseContent(htmlContent);
            }
            catch (Exception e)
            {
                logger.Error("GetSourcesInfo[{0}]: can't parse response: {1}", url, (e.InnerException ?? e).Message);
                return null;
            }


            string serialText = serial.ToString("D7");
            List<SourceInfo> lst = new List<SourceInfo>();
            foreach (RemoteFileItem fn in files)
            {
                try
                {
                    // Files whose extension is ".bin" in any case are reported as BIN; every other
                    // extension, including .sbin, is reported as RAW.
                    parms.addSourceInfo(lst,
                        Path.Combine(dataFolder, serialText, fn.Name),
                        fn.Length,
                        fn.DT,
                        serial,
                        string.Compare(Path.GetExtension(fn.Name), ".bin", true) == 0 ? BinFormatType.BIN : BinFormatType.RAW,
                        SourceType.File,
                        parms.shellProvider);
                }
                catch (Exception e)
                {
                    logger.Error("GetSourcesInfo[{0}]: {1}", fn.Name, (e.InnerException ?? e).Message);
                }
            }

            // A serial whose listing produced no entries is left out of the result.
            if (!lst.Any())
                return null;

            foreach (SourceInfo s in lst)
            {
                logger.Debug("GetSourcesInfo[{0}], {1}", serial, s);
            }
            return new GetSourceRouteInfoResult(serial, lst.ToArray());
        }

        /// <summary>
        /// Route files are not looked up over HTTP; this method always returns an empty dictionary.
        /// </summary>
        public Dictionary<int, SourceInfo[]> GetRoutesInfo(IZennoDor shellProvider, String dataFolder, int[] requests, AddSourceInfoDelegate addSourceInfo)
        {
            return new Dictionary<int, SourceInfo[]>();
        }

        /// <summary>
        /// Returns true, after logging the reason, when the response must be ignored. The order
        /// matters: Result is read only after cancellation and faults are ruled out, because
        /// reading it on a cancelled or faulted task would throw. A timeout from HttpClient.Timeout
        /// shows up here as a cancelled task.
        /// </summary>
        private bool checkTaskError(string taskName, Task<HttpResponseMessage> r, string url)
        {
            if (r.IsCanceled)
            {
                logger.Error("{0}[{1}]: request cancelled or timed out", taskName, url);
                return true;
            }

            if (r.Exception != null)
            {
                logger.Error("{0}[{1}]: can't read list: {2}", taskName, url, (r.Exception.InnerException ?? r.Exception).Message);
                return true;
            }

            if (!r.Result.IsSuccessStatusCode)
            {
                logger.Warn("{0}[{1}]: {2}/{3}", taskName, url, r.Result.StatusCode, r.Result.ReasonPhrase);
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Holds one file line from a folder listing: its name, its size as shown and its timestamp.
    /// </summary>
    internal class RemoteFileItem
    {
        public readonly String Name;
        public readonly int Length;
        public readonly DateTime DT;

        internal RemoteFileItem(string name, int length, DateTime dt)
        {
            this.Name = name;
            this.Length = length;
            this.DT = dt;
        }
    }

    /// <summary>
    /// Pairs a serial with the sources built for it, so GetSourcesInfo can add both to its
    /// dictionary after the tasks finish.
    /// </summary>
    internal class GetSourceRouteInfoResult
    {
        internal readonly int serial;
        internal readonly SourceInfo[] sources;

        internal GetSourceRouteInfoResult(int serial, SourceInfo[] sources)
        {
            this.serial = serial;
            this.sources = sources;
        }
    }

    /// <summary>
    /// Holds the state shared by all listing tasks of one GetSourcesInfo call.
    /// </summary>
    internal class GetSourceRouteInfoParams
    {
        internal readonly IZennoDor shellProvider;
        internal readonly AddSourceInfoDelegate addSourceInfo;

        private static readonly CultureInfo CI_RU = new CultureInfo("ru-RU");
        private static readonly CultureInfo CI_EN = new CultureInfo("en-US");

        /// <summary>
        /// Group 1 captures 19 characters of timestamp and group 2 the next 12 characters of size.
        /// Group 3 captures the link target, which is not used, and group 4 the link text, which
        /// becomes the file name.
        /// </summary>
        private readonly Regex rxFILEITEM = new Regex(@"<br>(.{19})\s(.{12})\s+<a href=""(\S+)"">(\S+)</a>", RegexOptions.IgnoreCase);

        internal GetSourceRouteInfoParams(IZennoDor shellProvider, AddSourceInfoDelegate addSourceInfo)
        {
            this.addSourceInfo = addSourceInfo;
            this.shellProvider = shellProvider;
        }

        /// <summary>
        /// Turns a listing page into items. A timestamp containing AM or PM is parsed with en-US
        /// rules, and any other with ru-RU rules; both are read as local time. int.Parse accepts
        /// the space padding in the size field. One unparseable line throws, and the caller then
        /// drops the whole serial.
        /// </summary>
        internal RemoteFileItem[] parseContent(string from)
        {
            return this.rxFILEITEM.Matches(from)
                .Cast<Match>()
                .Where(m => m.Success)
                .Select(m =>
                    {
                        CultureInfo ci = m.Groups[1].Value.Contains("AM") || m.Groups[1].Value.Contains("PM") ? CI_EN : CI_RU;

                        return new RemoteFileItem(
                            m.Groups[4].Value,
                            int.Parse(m.Groups[2].Value),
                            DateTime.Parse(m.Groups[1].Value, ci, DateTimeStyles.AssumeLocal)
                        );
                    }
                )
                .ToArray();
        }
    }
}
