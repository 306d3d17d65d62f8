/*
 * Sends one mail to several addresses with optional attachments and extra headers, completing with
 * a bool.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DBLayer.Interfaces
{
    public interface IMailSender
    {
        #pragma warning disable CA1068 // несоблюдение CancellationToken
        Task<bool> Send(string[] targetAddresses, string subject, string body, MailSenderAttach[] attaches = null, Dictionary<string, string> additionalHeaders = null);
    }
}
