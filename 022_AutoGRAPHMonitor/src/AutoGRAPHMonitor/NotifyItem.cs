/*
 * Holds one notification to send: a channel, the target strings and a prepared message, all set by
 * the constructor. Channel is the only field that is not readonly.
 */
using IxdeLin;

namespace AutoGRAPHMonitor
{
    public sealed class NotifyItem
    {
        internal readonly PreparedMessage Message;
        internal readonly string[] Targets;
        internal ChannelType Channel;

        public NotifyItem(ChannelType channel, string[] targets, PreparedMessage message)
        {
            this.Channel = channel;
            this.Message = message;

            this.Targets = targets;
        }
    }
}
