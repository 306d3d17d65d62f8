using System;
using DBLayer;
using DryIoc;
using IxdeLin;
using Map.Extensions;
using Shared;

namespace WebMapRSNET.Notify
{
    /// <summary>
    /// Push channel: the notice goes to the gateway's push channel (066's MailSenderMGS) with the
    /// "push" element's token; the target is the user's device/account id as the rule holds it.
    /// </summary>
    internal class NotifyChannelPush : NotifyChannelBase
    {
        private readonly MailSenderMGS sender;

        internal NotifyChannelPush(DryIoc.IContainer container, Config.RemoteElementBase settings)
            : base(container, NotifyType.Push)
        {
            sender = new MailSenderMGS(container.Resolve<HttpClientWrapper>(), logger, settings.Token, "WebMap",
                $"{Environment.GetEnvironmentVariable("COMPUTERNAME")}.{Environment.GetEnvironmentVariable("USERDOMAIN")}");
        }

        protected internal override SendResult Send(string target, NotifyContainer nc, Int32 IDUSER = 0)
        {
            if (nc.msg == null)
                return SendResult.Dropped;
            return sender.Send(ChannelType.Push, new[] { target }, nc.msg.Subject, nc.msg.Message).Result ? SendResult.OK : SendResult.TryLater;
        }
    }
}
