/*
 * Runs one background worker per notification channel, which takes NotifyChannelContainer items
 * from a blocking queue and hands each one to the subclass's Send override. Start clears the queue
 * and launches the thread. Stop stops the queue, waits for the thread to end and clears the thread
 * field, and IsStopped reports that field. A non-OK result or a thrown exception is logged and,
 * when the item carries a LogDetail, recorded in its Result; no item is retried.
 */
using ZennoDor.Classes;
using BrariNo;

using System;
using System.Linq;
using DryIoc;
using DBLayer.Interfaces;
using NLog;
using Registrator = DryIoc.Registrator;
using DBLayer;
using AutoGRAPH.Extensions;
using System.Threading;
using AutoGRAPHMonitor;

namespace WebMapRSNET.Notify
{
    internal abstract partial class NotifyChannelBase : IStartStop
    {
        protected const string LOG_STOPPING = "Stopping";
        protected const string LOG_STOPPED = "Stopped";
        protected const string LOG_STARTED = "Started";
        protected const string LOG_STARTING = "Starting";
        protected const string LOG_SENDING = "Sending to {0}: {1}";
        protected const string LOG_SENT = "Sent";
        protected const string LOG_SEND_FAILED = "Sending to {0} failed: {1}";

        internal readonly NotifyType channel;
        protected readonly NLog.ILogger logger;
        private System.Threading.Thread thread;

        protected readonly IContainer container;

        /// <summary>
        /// Drained only by threadHandler; a null item from Dequeue ends the worker.
        /// </summary>
        internal readonly BrariNo.BlockingQueue<NotifyChannelContainer> Queue = new BlockingQueue<NotifyChannelContainer>(false);

        protected internal abstract SendResult Send(string target, NotifyContainer item, int IDUSER = 0);


        internal NotifyChannelBase(DryIoc.IContainer container, NotifyType channel)
        {
            this.container = container;
            this.channel = channel;
            logger = NLog.LogManager.GetLogger("NotifyChannel" + channel.ToString().ToUpper());
        }

        /// <summary>
        /// True before the first Start and after Stop; subclasses check it so they neither send nor
        /// reconnect once stopped.
        /// </summary>
        protected bool IsStopped => thread == null;

        private void threadHandler()
        {
            using (ZennoDor.Classes.GlobalSettings.Container.OpenScope())
            {
                // Inside a scope opened on the global container, a fresh LocaleImpl is registered
                // as GarraTix.ILocale, replacing any earlier one, before the first item is
                // processed.
                container.WithCurrentScope(container.CurrentScope).UseInstance<GarraTix.ILocale>(new AutoGRAPH.Extensions.LocaleImpl(null), IfAlreadyRegistered.Replace);
                while (true)
                {
                    // Waits with no timeout, and the loop exits only on null, so Stop's Join
                    // returns only after Queue.Stop has made this yield null.
                    var c = Queue.Dequeue(-1);
                    if (c == null)
                    {
                        logger.Info(LOG_STOPPED);
                        break;
                    }
                    try
                    {
                        logger.Info(LOG_SENDING, c.Target, c.Container.msg.Message);
                        var result = this.Send(c.Target, c.Container, c.IDUSER.GetValueOrDefault());
                        // Only non-OK results are written back; an OK send leaves LogDetail.Result
                        // unchanged.
                        if (result != SendResult.OK && c.LogDetail != null)
                        {
                            c.LogDetail.Result = result.ToString();
                        }
                    }
                    catch (Exception e)
                    {
                        // The log gets the inner exception if there is one, while LogDetail gets
                        // the outer exception's message; the loop then goes on to the next item.
                        processException(e.InnerException ?? e, c.Target, c.Container.msg);
                        if (c.LogDetail != null)
                        {
                            c.LogDetail.Result = e.Message;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Starts the worker thread that takes the channel's queue.
        /// </summary>
        public virtual void Start()
        {
            logger.Info(LOG_STARTING);
            // Items queued before Start are discarded.
            Queue.Clear();
            // A background thread, so it does not keep the process alive if Stop is never called.
            thread = new Thread(threadHandler) { IsBackground = true, Name = "NotifyChannel" + channel };
            thread.Start();
            logger.Info(LOG_STARTED);
        }

        /// <summary>
        /// завершение работы с каналом уведомления
        /// </summary>
        public virtual void Stop()
        {
            // Stop before Start, or a second Stop, only logs and clears the field.
            if (thread != null)
            {
                Queue.Stop();
                thread.Join();
            }
            logger.Info(LOG_STOPPED);
            thread = null;
        }

        private void processException(Exception e, string target, PreparedMessage msg)
        {
            logger.Info(LOG_SEND_FAILED, target, e.Message);
            logger.Debug(LOG_SEND_FAILED, target, e.StackTrace);
        }

        protected string preparePhoneNumber(string target)
        {
            // Drops a leading plus and then every non-digit, e.g. "+1 (555) 010-2030" becomes
            // "15550102030"; input with no digits yields an empty string.
            target = target.StartsWith("+") ? target.Substring(1) : target;
            target = new string(target.ToCharArray().Where(char.IsDigit).ToArray());
            return target;
        }
    }
}
