using System;
using System.IO;
using DBLayer;
using DryIoc;

namespace WebMapRSNET.Notify
{
    /// <summary>
    /// File action: the rule's target is a file name; the notice is appended to it as one line
    /// (time, subject, text). A relative name lies in the service's data folder (ISystemPaths.AppData).
    /// </summary>
    internal class NotifyChannelFileAction : NotifyChannelBase
    {
        internal NotifyChannelFileAction(DryIoc.IContainer container)
            : base(container, NotifyType.FileAction)
        {
        }

        protected internal override SendResult Send(string target, NotifyContainer nc, Int32 IDUSER = 0)
        {
            if (nc.msg == null)
                return SendResult.Dropped;
            var path = Path.IsPathRooted(target) ? target : Path.Combine(container.Resolve<ISystemPaths>().AppData, target);
            var dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir))
                Directory.CreateDirectory(dir);
            File.AppendAllText(path, $"{DateTime.Now:dd.MM.yyyy HH:mm:ss}\t{nc.msg.Subject}\t{nc.msg.Message}{Environment.NewLine}");
            return SendResult.OK;
        }
    }
}
