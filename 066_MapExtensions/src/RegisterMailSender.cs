/*
 * Registers both sender interfaces as singletons, replacing earlier registrations: IMailSender via
 * createMailSender and IMessageSender as the gateway sender using the resolved HttpClientWrapper
 * and logger.
 */
using DBLayer.Interfaces;
using DryIoc;
using IxdeLin;
using Shared;
using System;

namespace Map.Extensions
{
    public static partial class RegisterMailSender
    {
        /// <summary>
        /// Machine name and domain joined by a dot; unset variables leave empty parts, e.g. just
        /// ".".
        /// </summary>
        static readonly string SYSTEM_ID = $"{Environment.GetEnvironmentVariable("COMPUTERNAME")}.{Environment.GetEnvironmentVariable("USERDOMAIN")}";
        const string SOFTWARE_NAME = "WebMap";

        public static IContainer UseMailSender(this IContainer container)
        {
            container.RegisterDelegate<IMailSender>(createMailSender, Reuse.Singleton,
                ifAlreadyRegistered: IfAlreadyRegistered.Replace);
            container.RegisterDelegate<IMessageSender>(r => new MailSenderMGS(r.Resolve<HttpClientWrapper>(),
                r.Resolve<NLog.ILogger>(), "<SYSTEM_API_KEY>", SOFTWARE_NAME, SYSTEM_ID), Reuse.Singleton,
                ifAlreadyRegistered: IfAlreadyRegistered.Replace);
            return container;
        }
    }
}
