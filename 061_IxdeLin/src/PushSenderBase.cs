/*
 * Abstract base for push senders: it stores the server key and sender id passed by subclasses,
 * which implement single- and multi-target sends that report each outcome as a PushSenderResult
 * holding a message id or an error.
 */
using System.Threading.Tasks;

namespace IxdeLin
{
    public abstract class PushSenderBase
    {
        protected readonly string serverKey;
        protected readonly string senderId;

        public abstract Task<PushSenderResult> SendAsync(string target, string title, string body, object metadata = null);
        public abstract Task<PushSenderResult[]> SendAsync(string[] targets, string title, string body, object metadata = null);

        protected PushSenderBase(string serverKey, string senderId)
        {
            this.serverKey = serverKey;
            this.senderId = senderId;
        }
    }

    public class PushSenderResult
    {
        public string MessageId { get; set; }
        public string Error { get; set; }
    }
}
