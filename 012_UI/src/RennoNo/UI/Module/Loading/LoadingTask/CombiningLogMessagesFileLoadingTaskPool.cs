/*
 * Merges the log messages of the pool's loading tasks into one start message and one end message
 * for each batch of overlapping tasks. Failures and all other messages pass through unchanged.
 */
using System.Collections.Generic;

#nullable enable

namespace RennoNo.UI.Module.Loading.LoadingTask
{
    public class CombiningLogMessagesFileLoadingTaskPool : FileLoadingTaskPool
    {
        /// <summary>
        /// Number of tasks that have started and not yet ended.
        /// </summary>
        private int count;

        /// <summary>
        /// Files loaded so far in the current batch, summed from each end message.
        /// </summary>
        private int loadedFilesCount;

        private readonly object syncRoot = new object();

        public CombiningLogMessagesFileLoadingTaskPool(int maxRunningTasks) : base(maxRunningTasks)
        {
        }

        public CombiningLogMessagesFileLoadingTaskPool(int maxRunningTasks, ICollection<IFileLoadingTask> tasks) : base(
            maxRunningTasks, tasks)
        {
        }

        public CombiningLogMessagesFileLoadingTaskPool(int maxRunningTasks, params IFileLoadingTask[] tasks) : base(
            maxRunningTasks, tasks)
        {
        }

        protected override void TaskOnLogMessageAppeared(object sender, MainLogMessageEventArgsBase e)
        {
            TaskEndedLogMessageEventArgs taskEndedLogMessage;
            StartLoadingLogMessageEventArgs? startLoadingLogMessageEventArgs = e as
                StartLoadingLogMessageEventArgs;

            if (startLoadingLogMessageEventArgs != null)
            {
                lock (syncRoot)
                {
                    // Only the first start of a batch is forwarded; later starts just raise the
                    // count.
                    if (count == 0)
                    {
                        base.TaskOnLogMessageAppeared(sender, e);
                    }

                    count++;
                }

                return;
            }

            if (!(e is TaskEndedLogMessageEventArgs))
            {
                base.TaskOnLogMessageAppeared(sender, e);
                return;
            }

            // A failure is forwarded on its own and is then still counted as an ending below.
            if (e is TaskFailedLogMessageEventArgs)
            {
                base.TaskOnLogMessageAppeared(sender, e);
            }

            lock (syncRoot)
            {
                taskEndedLogMessage = (TaskEndedLogMessageEventArgs)e;
                loadedFilesCount += taskEndedLogMessage.LoadedFilesCount;
                count--;

                // When the last running task ends, one summary carrying the total is sent; three
                // tasks ending with 2, 0 and 5 files give a single message with 7. Host and file
                // type come from the last ended task's message, and the total is reset for the
                // next batch.
                if (count == 0)
                {
                    TaskEndedLogMessageEventArgs baseCMea;
                    // Cancelled is read only when the batch ends, so the summary is a cancelled
                    // message whenever the pool is cancelled at that point, even if some tasks
                    // completed.
                    if (Cancelled)
                    {
                        baseCMea = new TaskCancelledLogMessageEventArgs(taskEndedLogMessage.Host,
                            taskEndedLogMessage.FileType, loadedFilesCount);
                    }
                    else
                    {
                        baseCMea = new TaskCompletedLogMessageEventArgs(taskEndedLogMessage.Host,
                            taskEndedLogMessage.FileType, loadedFilesCount);
                    }

                    OnLogMessageAppeared(baseCMea);
                    loadedFilesCount = 0;
                }
            }
        }
    }
}
