using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;

namespace ServerClient
{
    /// <summary>
    /// The rest of ProxyableHttpClient: every call of the version 5 protocol is a POST through the
    /// proxy client, authorized by the header "Token &lt;token&gt;"; answers come as JSON or BSON
    /// after their content type.
    /// </summary>
    partial class ProxyableHttpClient
    {
        /// <summary>
        /// Sends a JSON body and reads the answer as T.
        /// </summary>
        public T Send<T>(string url, string token, string json, ManualResetEventSlim resetEvent)
        {
            return Send<T>(url, token, Encoding.GetBytes(json ?? string.Empty), ContentTypeJson, resetEvent);
        }

        /// <summary>
        /// Sends the request as BSON and reads the answer as T.
        /// </summary>
        public T SendBson<T>(string url, string token, object request, ManualResetEventSlim resetEvent)
        {
            using (var body = new MemoryStream())
            {
                using (var writer = new BsonWriter(body))
                    JsonSerializer.CreateDefault().Serialize(writer, request);
                return Send<T>(url, token, body.ToArray(), ContentTypeBson, resetEvent);
            }
        }

        /// <summary>
        /// Sends a JSON request for device file data and returns the files of the answer, each
        /// built by BinaryFileConverter as it is read.
        /// </summary>
        public IEnumerable<BinaryFile> Send(string token, string url, string json, ManualResetEventSlim resetEvent)
        {
            var files = new List<BinaryFile>();
            var converter = new BinaryFileConverter();
            converter.BinaryFileLoaded += (sender, e) => files.Add(e.BinaryFile);
            if (progressHandler != null)
                converter.FileLoadingProgress += (sender, e) =>
                    progressHandler(e.SerialNumber, e.Date, e.SizeOnClient, e.SizeOnServer, e.Received, e.TotalSize);

            var serializer = JsonSerializer.CreateDefault();
            serializer.Converters.Add(new DeviceIdConverter(converter));
            serializer.Converters.Add(converter);

            HttpWebRequest request = CreateRequest(url, token, ContentTypeJson);
            Write(request, Encoding.GetBytes(json ?? string.Empty), resetEvent);
            using (HttpWebResponse response = GetResponse(request))
            using (Stream stream = response.GetResponseStream())
            using (var reader = new TokenWebJsonReader(new StreamReader(stream, Encoding), (int)response.ContentLength))
                serializer.Deserialize<DeviceListBase<FileMissingDataResponse>>(reader);
            return files;
        }

        /// <summary>
        /// Asks the server for an access token: with the user's name and password as HTTP Basic,
        /// or with Windows credentials.
        /// </summary>
        public AccessToken GetToken(string url, NetworkCredential credential, AuthenticationType authenticationType)
        {
            HttpWebRequest request = CreateRequest(url, null, ContentTypeMark);
            if ((authenticationType & AuthenticationType.Windows) != 0)
            {
                request.UseDefaultCredentials = credential == null;
                request.Credentials = credential ?? CredentialCache.DefaultCredentials;
            }
            else
            {
                string login = credential?.UserName + ":" + credential?.Password;
                request.Headers.Add(HttpRequestHeader.Authorization, "Basic " + Convert.ToBase64String(Encoding.GetBytes(login)));
            }
            request.ContentLength = 0;
            using (HttpWebResponse response = GetResponse(request))
                return Read<AccessToken>(response);
        }

        private T Send<T>(string url, string token, byte[] body, string contentType, ManualResetEventSlim resetEvent)
        {
            HttpWebRequest request = CreateRequest(url, token, contentType);
            Write(request, body, resetEvent);
            using (HttpWebResponse response = GetResponse(request))
                return Read<T>(response);
        }

        private HttpWebRequest CreateRequest(string url, string token, string contentType)
        {
            HttpWebRequest request = proxyClient != null ? proxyClient.CreateWebRequest(url) : (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = contentType;
            request.Timeout = timeout;
            request.ReadWriteTimeout = timeout;
            request.KeepAlive = false;
            request.ServicePoint.Expect100Continue = false;
            if (!string.IsNullOrEmpty(token))
                request.Headers.Add(HttpRequestHeader.Authorization, "Token " + token);
            return request;
        }

        private static void Write(HttpWebRequest request, byte[] body, ManualResetEventSlim resetEvent)
        {
            resetEvent.ThrowCancelIfSet();
            request.ContentLength = body.Length;
            try
            {
                using (Stream stream = request.GetRequestStream())
                    stream.Write(body, 0, body.Length);
            }
            catch (WebException e)
            {
                throw new DataLoaderException(ServerErrorCode.NoConnect, e);
            }
        }

        /// <summary>
        /// A refused login is an authorization error; no answer at all means no connection.
        /// </summary>
        private static HttpWebResponse GetResponse(HttpWebRequest request)
        {
            try
            {
                return (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response is HttpWebResponse response)
            {
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                    throw new DataLoaderException(ServerErrorCode.AuthError, e);
                if (response.StatusCode == HttpStatusCode.Forbidden)
                    throw new DataLoaderException(ServerErrorCode.AccessDenied, e);
                throw new DataLoaderException(ServerErrorCode.InternalServerError, e);
            }
            catch (WebException e)
            {
                throw new DataLoaderException(ServerErrorCode.NoConnect, e);
            }
        }

        private static T Read<T>(HttpWebResponse response)
        {
            using (Stream stream = response.GetResponseStream())
            {
                JsonReader reader = (response.ContentType ?? string.Empty).StartsWith(ContentTypeBson, StringComparison.OrdinalIgnoreCase)
                    ? new BsonReader(stream)
                    : new JsonTextReader(new StreamReader(stream, Encoding));
                using (reader)
                    return JsonSerializer.CreateDefault().Deserialize<T>(reader);
            }
        }
    }
}
