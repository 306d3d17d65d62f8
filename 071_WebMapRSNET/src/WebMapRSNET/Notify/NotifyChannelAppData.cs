using System;
using DBLayer;
using DryIoc;

namespace WebMapRSNET.Notify
{
    /// <summary>
    /// Application data: the notice is kept for the application in the rule's log (the notifier
    /// hands every event with its per-channel log entries to the database monitor), so the channel
    /// itself only accepts it.
    /// </summary>
    internal class NotifyChannelAppData : NotifyChannelBase
    {
        internal NotifyChannelAppData(DryIoc.IContainer container)
            : base(container, NotifyType.AppData)
        {
        }

        protected internal override SendResult Send(string target, NotifyContainer nc, Int32 IDUSER = 0)
        {
            return nc.msg == null ? SendResult.Dropped : SendResult.OK;
        }
    }
}
