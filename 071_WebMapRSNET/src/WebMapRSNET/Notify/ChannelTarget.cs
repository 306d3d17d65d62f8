/*
 * NLog file target that stamps each log event with a Channel property, "web" unless set otherwise,
 * before writing it, and swallows any exception the write throws.
 */
using NLog;
using NLog.Targets;
using System;

namespace WebMapRSNET.Notify
{
    [Target("ChannelTarget")]
    public sealed class ChannelTarget : NLog.Targets.FileTarget
    {
        public string Channel { get; set; }

        public ChannelTarget()
        {
            this.Channel = "web";
        }

        protected override void Write(LogEventInfo logEvent)
        {
            logEvent.Properties["Channel"] = this.Channel;
            try
            {
                base.Write(logEvent);
            }
            catch (Exception)
            {
            }
        }
    }
}
