/*
 * Delivers notifications as mail through the IMailSender that is resolved from the container when
 * the channel is built, with one recipient per item.
 */
using System;
using System.Web;
using DBLayer.Interfaces;
using DryIoc;

namespace WebMapRSNET.Notify
{
    internal class NotifyChannelSMTP : NotifyChannelBase
    {
        private readonly IMailSender sender;

        internal NotifyChannelSMTP(DryIoc.IContainer container, Config.RemoteElement settings)
            : base(container, DBLayer.NotifyType.Mail)
        {
            sender = ((IMailSender)container.Resolve(typeof(IMailSender)));
        }

        protected internal override SendResult Send(string target, NotifyContainer nc, Int32 IDUSER = 0)
        {
            if (nc.msg == null)
            {
                return SendResult.Dropped;
            }
            // idc and schemaId are passed as extra fields only when the item has a container; any
            // exception from the sender reaches the base worker.
            sender.Send(new[] { target }, nc.msg.Subject, nc.msg.Message, null, nc.container == null ? null : new System.Collections.Generic.Dictionary<string, string> {
                {"idc", nc.container.IDC.ToString()},{"schemaId", nc.container.SchemaID.ToString()}
            });
            return SendResult.OK;
        }
    }
}
