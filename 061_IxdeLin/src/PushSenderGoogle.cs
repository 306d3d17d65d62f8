/*
 * Sends notifications to the Firebase Cloud Messaging send endpoint, one POST per target over one
 * HttpClient per instance. Single-target SendAsync turns any exception into an error result; the
 * multi-target one walks targets in index ranges of up to four, finishing each range before the
 * next. send adds key and sender headers and reduces the reply to the first result's id or error.
 */
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace IxdeLin
{
    public class PushSenderGoogle : PushSenderBase
    {
        const string URL = "https://fcm.googleapis.com/fcm/send";

        readonly HttpClient client = new HttpClient();

        public PushSenderGoogle(string serverKey, string senderId) : base(serverKey, senderId)
        {
        }

        public override async Task<PushSenderResult> SendAsync(string target, string title, string body, object metadata = null)
        {
            // metadata is serialized as-is under collapse_key; with default settings a null value
            // still writes collapse_key as null.
            var messageJson = JsonConvert.SerializeObject(new
            {
                to = target,
                notification = new
                {
                    title = title,
                    body = body,
                    sound = "default",
                },
                collapse_key = metadata,
            });

            try
            {
                return await send(messageJson);
            }
            catch(Exception ex)
            {
                // Awaiting rethrows the original exception, so its own message becomes Error, with
                // MessageId left null.
                return new PushSenderResult
                {
                    Error = ex.Message,
                };
            }
        }

        public override async Task<PushSenderResult[]> SendAsync(string[] target, string title, string body, object metadata = null)
        {
            // An empty array returns without any request; a null array throws
            // ArgumentNullException from Any.
            if (target.Any() == false) { return new PushSenderResult[0]; }

            //run messages asynchronously
            return await Task.Run(() =>
            {
                // SelectMany is lazy and ToArray pulls ranges one at a time, so 10 targets give
                // ranges [0,4), [4,8), [8,10) with at most four requests in flight; Task.Run keeps
                // the blocking WaitAll off the caller's thread.
                return System.Collections.Concurrent.Partitioner.Create(0, target.Length, 4).GetDynamicPartitions().SelectMany(p =>
                {
                    var tasks = new Task<PushSenderResult>[p.Item2 - p.Item1];
                    for(var i = p.Item1; i < p.Item2; i++)
                    {
                        tasks[i - p.Item1] = send(JsonConvert.SerializeObject(new
                        {
                            to = target[i],
                            notification = new
                            {
                                title = title,
                                body = body,
                                sound = "default",
                            },
                            collapse_key = metadata,
                        }));
                    }
                    // WaitAll throws if any task faulted or was cancelled (a timeout); that exception
                    // is caught here so the per-task error mapping below handles each failure.
                    try { Task.WaitAll(tasks); } catch (AggregateException) { }
                    return tasks.Select(t => {
                        if (t.Status == TaskStatus.RanToCompletion) { return t.Result; }
                        // Cancelled tasks, as from the HttpClient timeout, get a
                        // TaskCanceledException message; faulted ones get the flattened
                        // AggregateException's message, not the inner exception's own.
                        return new PushSenderResult
                        {
                            Error = t.IsCanceled ? new TaskCanceledException(t).Message : t.Exception.Flatten().Message
                        };
                    }).ToArray();
                }).ToArray();
            });
        }

        private async Task<PushSenderResult> send(string requestJson)
        {
            using (var httpReq = new HttpRequestMessage(HttpMethod.Post, URL))
            {
                // TryAddWithoutValidation skips header format checks, so the key and id go out
                // unchanged after their prefixes.
                httpReq.Headers.TryAddWithoutValidation("Authorization", "key=" + serverKey);
                httpReq.Headers.TryAddWithoutValidation("Sender", "id=" + senderId);
                httpReq.Content = new StringContent(requestJson, Encoding.UTF8, "application/json");
                var resp = await client.SendAsync(httpReq);
                if (resp.IsSuccessStatusCode)
                {
                    var json = await resp.Content.ReadAsStringAsync();
                    var result = JsonConvert.DeserializeObject<PushSenderGoogleResult>(json);
                    // Each request names one recipient, so success is 1 only when that message was
                    // accepted; the first result item then supplies the id and any error.
                    if (result.success == 1)
                    {
                        if (result.results != null && result.results.Any())
                        {
                            return new PushSenderResult
                            {
                                Error = result.results[0].error,
                                MessageId = result.results[0].message_id,
                            };
                        }
                        return new PushSenderResult { Error = "no messages in response" };
                    }
                    // E.g. success 0 with results [{error: "X"}] gives "sending failed: X"; with
                    // no results it is just "sending failed".
                    return new PushSenderResult
                    {
                        Error = "sending failed" + (result.results != null && result.results.Any() ? ": " + result.results[0].error : "")
                    };
                }
                // A non-success status makes the raw response body the Error text.
                return new PushSenderResult { Error = await resp.Content.ReadAsStringAsync() };
            }
        }
    }

    public class PushSenderGoogleResult
    {
        public string multicast_id { get; set; }
        public int success { get; set; }

        public PushSenderGoogleResultItem[] results { get; set; }
    }

    public class PushSenderGoogleResultItem
    {
        public string message_id { get; set; }

        public string error { get; set; }
    }
}
