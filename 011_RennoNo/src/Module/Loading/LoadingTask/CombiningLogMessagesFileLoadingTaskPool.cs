/*
 * Forwards log messages from the pooled loading tasks, merging the start and end messages of tasks
 * that run in parallel. Start messages raise a shared count of running tasks, and only the start
 * that finds the count at zero is passed on. End messages lower the count and add their
 * loaded-file numbers to a shared total. When the count returns to zero, one completed or
 * cancelled message carrying that total is raised and the total is reset. Any other message passes
 * straight to the base handler. Both counters are changed only under one lock.
 */
using System;
using System.Collections.Generic;

namespace RennoNo.Module.Loading.LoadingTask
{
   /// <summary>
   /// Объединяет в одно соощение о старте и несколько соощений об окончании работы задачи. Используется при выгрузке фотографий, выполняемой параллельными задачами.
   /// </summary>
   public class CombiningLogMessagesFileLoadingTaskPool : FileLoadingTaskPool
   {
      /// <summary>
      /// Number of tasks that have reported a start but not yet an end; zero means no batch is
      /// open.
      /// </summary>
      private int tasksCount = 0;
      /// <summary>
      /// Files loaded so far in the current batch, summed from the end messages.
      /// </summary>
      private int loadedFilesCount = 0;
      private readonly Object syncObject = new Object();
      

      // ======================================================================

      #region Constructors

      public CombiningLogMessagesFileLoadingTaskPool(Int32 maxRunningTasks)
         : base(maxRunningTasks)
      {
         // Empty
      }

      public CombiningLogMessagesFileLoadingTaskPool(Int32 maxRunningTasks, ICollection<IFileLoadingTask> tasks)
         : base(maxRunningTasks, tasks)
      {
         // Empty
      }

      public CombiningLogMessagesFileLoadingTaskPool(Int32 maxRunningTasks, params IFileLoadingTask[] tasks)
         : base(maxRunningTasks, tasks)
      {
         // Empty
      }
      #endregion

      // ======================================================================

      #region Override methods

      protected override void TaskOnLogMessageAppeared(Object sender, MainLogMessageEventArgsBase e)
      {
         if (e is StartLoadingLogMessageEventArgs)
         {
            lock (syncObject)
            {
               // Example: three tasks start, so only the first start message is forwarded and the
               // count ends at 3.
               if (tasksCount == 0)
               {
                  base.TaskOnLogMessageAppeared(sender, e);
               }

               tasksCount++;
            }
         }
         else if (e is TaskEndedLogMessageEventArgs)
         {
            // A failure is forwarded at once so its error text is kept. It is still counted below
            // as an ended task, so its files join the combined total.
            if (e is TaskFailedLogMessageEventArgs)
            {
               base.TaskOnLogMessageAppeared(sender, e);
            }

            lock (syncObject)
            {
               var taskEndedLogMessageEventArgs = e as TaskEndedLogMessageEventArgs;
               loadedFilesCount += taskEndedLogMessageEventArgs.LoadedFilesCount;

               tasksCount--;

               // Example: ends reporting 4, 0 and 5 files give one message with 9. Host and file
               // type come from whichever task ended last.
               if (tasksCount == 0)
               {
                  TaskEndedLogMessageEventArgs args;

                  // A batch that had failures still closes with a completed message unless the
                  // pool itself is cancelled.
                  if (Cancelled)
                  {
                     args = new TaskCancelledLogMessageEventArgs(taskEndedLogMessageEventArgs.Host, taskEndedLogMessageEventArgs.FileType, loadedFilesCount);
                  }
                  else
                  {
                     args = new TaskCompletedLogMessageEventArgs(taskEndedLogMessageEventArgs.Host, taskEndedLogMessageEventArgs.FileType, loadedFilesCount);
                  }

                  OnLogMessageAppeared(args);

                  loadedFilesCount = 0;
               }
            }
         }
         else
         {
            base.TaskOnLogMessageAppeared(sender, e);
         }
      }
      #endregion
   }
}
