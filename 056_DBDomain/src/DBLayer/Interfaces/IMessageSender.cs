/*
 * Like the mail sender, but the NotifyType argument picks the channel a message goes through.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DBLayer.Interfaces
{
    public interface IMessageSender
    {
        Task<bool> Send(NotifyType nType, string[] targetAddresses, string subject, string body, MailSenderAttach[] attaches = null, Dictionary<string, string> additionalHeaders = null);
    }
}
