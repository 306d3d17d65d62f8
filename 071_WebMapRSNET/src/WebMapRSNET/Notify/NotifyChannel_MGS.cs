using System;
using DBLayer;
using DryIoc;
using IxdeLin;
using Map.Extensions;
using Shared;

namespace WebMapRSNET.Notify
{
    /// <summary>
    /// Messenger channel (Telegram, Viber, WhatsApp, Skype, or mail/Jabber/SMS when their element
    /// has a token): each notice goes through the gateway (066's MailSenderMGS) with the element's
    /// token, over the gateway channel the notifier names.
    /// </summary>
    internal class NotifyChannel_MGS : NotifyChannelBase
    {
        const string SOFTWARE_NAME = "WebMap";
        static readonly string SYSTEM_ID = $"{Environment.GetEnvironmentVariable("COMPUTERNAME")}.{Environment.GetEnvironmentVariable("USERDOMAIN")}";

        private readonly MailSenderMGS sender;
        private readonly ChannelType chType;

        internal NotifyChannel_MGS(DryIoc.IContainer container, Config.RemoteElementBase settings, NotifyType nType, ChannelType chType)
            : base(container, nType)
        {
            this.chType = chType;
            sender = new MailSenderMGS(container.Resolve<HttpClientWrapper>(), logger, settings.Token, SOFTWARE_NAME, SYSTEM_ID);
        }

        protected internal override SendResult Send(string target, NotifyContainer nc, Int32 IDUSER = 0)
        {
            if (nc.msg == null)
                return SendResult.Dropped;
            // phone-addressed messengers get the digits only
            if (chType == ChannelType.SMS || chType == ChannelType.Viber || chType == ChannelType.Whatsapp)
                target = preparePhoneNumber(target);
            return sender.Send(chType, new[] { target }, nc.msg.Subject, nc.msg.Message).Result ? SendResult.OK : SendResult.TryLater;
        }
    }
}
