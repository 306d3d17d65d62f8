/*
 * Runs a fixed set of child file-loading tasks as one task, keeping at most MaxRunningTasks of
 * them active and starting queued children in list order as slots free up. Children enter
 * QueueTasks at construction, move to RunningTasks when started, and are removed and disposed when
 * they report LoadingCompleted. The pool forwards each child's progress, log, billing and
 * receiving-array events as its own. It becomes Completed and raises its own LoadingCompleted only
 * once both lists are empty. SyncCollections guards both lists across the start, pause, cancel,
 * completion and snapshot paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ServerProtocol;

namespace RennoNo.UI.Module.Loading.LoadingTask
{
    public class FileLoadingTaskPool : FileLoadingTaskBase
    {
        #region Constants 

        /// <summary>
        /// Passed as the first argument to every Log2.WriteLine call in this class.
        /// </summary>
        private const bool ConsoleDebug = false;

        #endregion

        /// <summary>
        /// Guards QueueTasks and RunningTasks. Monitor locks are reentrant, so RunWhileCan can lock
        /// it again while a caller already holds it.
        /// </summary>
        private readonly object SyncCollections = new object();

        protected readonly List<IFileLoadingTask> QueueTasks = new List<IFileLoadingTask>();
        protected readonly List<IFileLoadingTask> RunningTasks = new List<IFileLoadingTask>();

        protected readonly object LoadingCompletedEventLocker = new object();

        /// <summary>
        /// Sticky: once any finished child reports an error, this stays true for the pool.
        /// </summary>
        protected bool _wasError;

        private int _maxRunningTasks;
        private string _name = ResourceStrings.GetString(34734);

        #region Props  

        public override string Name
        {
            get => _name;
            set => _name = value;
        }

        public override bool WasError => _wasError;
        public int MaxRunningTasks
        {
            get => _maxRunningTasks;
            protected set => _maxRunningTasks = value;
        }

        #endregion

        #region CTors  

        /// <summary>
        /// Rejects zero or negative limits, so the pool can always run at least one child.
        /// </summary>
        protected FileLoadingTaskPool(int maxRunningTasks)
        {
            if (maxRunningTasks < 1)
            {
                throw new ArgumentException(ResourceStrings.GetString(34724), ResourceStrings.GetString(34701));
            }
            MaxRunningTasks = maxRunningTasks;
        }

        /// <summary>
        /// Requires a non-empty collection. Each child must also be Ready, which SubscribeEvents
        /// checks.
        /// </summary>
        public FileLoadingTaskPool(int maxRunningTasks, ICollection<IFileLoadingTask> tasks) : this(maxRunningTasks)
        {
            if (tasks == null)
            {
                throw new ArgumentNullException(ResourceStrings.GetString(34717), ResourceStrings.GetString(34711));
            }
            if (!tasks.Any())
            {
                throw new ArgumentException(ResourceStrings.GetString(34407), ResourceStrings.GetString(34717));
            }
            SubscribeEvents(tasks);
        }

        public FileLoadingTaskPool(int maxRunningTasks, params IFileLoadingTask[] tasks) : this(maxRunningTasks)
        {
            if (tasks == null)
            {
                throw new ArgumentNullException(ResourceStrings.GetString(34422), ResourceStrings.GetString(34376));
            }
            if (!tasks.Any())
            {
                throw new ArgumentException(ResourceStrings.GetString(34392), ResourceStrings.GetString(34422));
            }
            SubscribeEvents(tasks);
        }

        /// <summary>
        /// Any child not in Ready status throws. Children already enumerated before it stay
        /// subscribed and queued. Enqueue order is enumeration order, and that is the order
        /// RunWhileCan starts them.
        /// </summary>
        private void SubscribeEvents(IEnumerable<IFileLoadingTask> e)
        {
            using var tasks = e.GetEnumerator();
            while (tasks.MoveNext())
            {
                var task = tasks.Current;
                switch (task.Status)
                {
                    case FileLoadingTaskStatus.Ready:
                        task.BillingStateReceived += TaskOnBillingStateReceived;
                        task.AutoGraphLogMessageAppeared += TaskOnAutoGraphLogMessageAppeared;
                        task.LogMessageAppeared += TaskOnLogMessageAppeared;
                        task.LoadingCompleted += TaskOnLoadingCompleted;
                        task.FileLoaded += TaskOnFileLoaded;
                        task.FileLoadingProgress += TaskOnFileLoadingProgress;
                        task.ReceivingArrayChanged += TaskOnReceivingArrayChanged;
                        QueueTasks.Add(task);
                        break;
                    default:
                        throw new ArgumentException(string.Format(ResourceStrings.GetString(34351), task.Status));
                }
            }
        }

        #endregion

        #region Methods 

        protected override void StartReadyToRunTask()
        {
            Log2.WriteLine(ConsoleDebug, GetType().Name + ResourceStrings.GetString(34321));
            // Status is set before children start, so a child that finishes at once is handled by
            // TaskOnLoadingCompleted while the pool is already Running.
            Status = FileLoadingTaskStatus.Running;
            lock (SyncCollections)
            {
                while (RunWhileCan()) ;
            }
        }

        protected override void ResumePausedTask()
        {
            Log2.WriteLine(ConsoleDebug, GetType().Name + ResourceStrings.GetString(34532));
            lock (SyncCollections)
            {
                foreach (var task in RunningTasks)
                {
                    task.StartOrResume();
                }
            }
        }

        protected override void CancelRunningOrPausedTask()
        {
            Log2.WriteLine(ConsoleDebug, GetType().Name + ResourceStrings.GetString(34506));
            Task[] tasks;
            lock (SyncCollections)
            {
                // Union uses default equality, so a child present in both lists is cancelled only
                // once. A child that throws ObjectDisposedException yields null and is filtered
                // out.
                tasks = RunningTasks.Union(QueueTasks).Select(task =>
                {
                    try
                    {
                        return task.CancelAsync();
                    }
                    catch (ObjectDisposedException)
                    {
                        return null;
                    }
                }).Where(task => task != null).ToArray();
            }
            // Waits outside the lock, so completion handlers that take SyncCollections can still
            // run while the cancellations finish.
            Task.WaitAll(tasks);
        }

        protected override void CancelReadyTask()
        {
            Log2.WriteLine(ConsoleDebug, GetType().Name + ResourceStrings.GetString(34519));
            lock (SyncCollections)
            {
                foreach (var task in QueueTasks.Union(RunningTasks))
                {
                    // Unsubscribing before Cancel keeps each child's completion from re-entering
                    // TaskOnLoadingCompleted. The pool then raises its own completion once, after
                    // both lists are cleared.
                    task.LoadingCompleted -= TaskOnLoadingCompleted;
                    task.Cancel();
                    task.Dispose();
                }
                QueueTasks.Clear();
                RunningTasks.Clear();
            }
            OnLoadingCompleted();
        }

        protected override void PauseRunningTask()
        {
            Log2.WriteLine(ConsoleDebug, GetType().Name + ResourceStrings.GetString(34470));
            lock (SyncCollections)
            {
                Task.WaitAll(RunningTasks.Select(task => task.PauseAsync()).ToArray());
            }
        }

        private bool RunWhileCan()
        {
            lock (SyncCollections)
            {
                // Starts at most one child per call. It returns false when every slot is taken or
                // the queue is empty.
                if (RunningTasks.Count < MaxRunningTasks && QueueTasks.Any())
                {
                    var taskToRun = QueueTasks.First();
                    QueueTasks.Remove(taskToRun);
                    // Each child inherits the pool's RequestAttempts before it starts.
                    taskToRun.RequestAttempts = RequestAttempts;
                    // The child is added to RunningTasks before StartOrResume. If it completes
                    // synchronously, TaskOnLoadingCompleted can then find and remove it.
                    RunningTasks.Add(taskToRun);
                    taskToRun.StartOrResume();
                    Log2.WriteLine(ConsoleDebug, GetType().Name + ResourceStrings.GetString(34484));
                    return true;
                }
            }
            Log2.WriteLine(ConsoleDebug, GetType().Name + ResourceStrings.GetString(34451));
            return false;
        }

        private void TaskOnBillingStateReceived(object sender, BillingStateEventArgs e)
        {
            OnBillingStateReceived(e);
        }

        protected virtual void TaskOnFileLoadingProgress(object sender, FileLoadingProgressEventArgs e)
        {
            OnFileLoadingProgress(e);
        }

        protected virtual void TaskOnFileLoaded(object sender, FileLoadedEventArgs e)
        {
            OnFileLoaded(e);
        }

        /// <summary>
        /// Called once per child. It detaches the child, frees its slot, and either starts a
        /// replacement or, when nothing is left, marks the pool Completed.
        /// </summary>
        protected virtual void TaskOnLoadingCompleted(object sender, EventArgs e)
        {
            var completed = false;
            lock (SyncCollections)
            {
                using (var task = (IFileLoadingTask)sender)
                {
                    task.LoadingCompleted -= TaskOnLoadingCompleted;
                    task.Dispose();
                    RunningTasks.Remove(task);
                    QueueTasks.Remove(task);
                    // Error results combine by OR. One failed child out of ten still makes the
                    // pool report WasError.
                    _wasError = _wasError || task.WasError;
                }
                // Only one replacement is started here, which matches the one slot just freed.
                if (QueueTasks.Any())
                {
                    RunWhileCan();
                }
                else if (!RunningTasks.Any())
                {
                    Log2.WriteLine(ConsoleDebug, GetType().Name + ResourceStrings.GetString(47486));
                    Status = FileLoadingTaskStatus.Completed;
                    completed = true;
                }
            }
            // OnLoadingCompleted is raised after the lock is released, so subscribers do not run
            // while SyncCollections is held.
            if (completed)
            {
                OnLoadingCompleted();
            }
        }

        protected virtual void TaskOnLogMessageAppeared(object sender, MainLogMessageEventArgsBase e)
        {
            OnLogMessageAppeared(e);
        }

        protected virtual void TaskOnAutoGraphLogMessageAppeared(object sender, MainLogMessageEventArgsBase e)
        {
            OnAutoGraphLogMessageAppeared(e);
        }

        private void TaskOnReceivingArrayChanged(object sender, EventArgs e)
        {
            OnReceivingArrayChanged();
        }

        /// <summary>
        /// Returns null when the pool holds no children. Otherwise the pool snapshot wraps one
        /// snapshot per child.
        /// </summary>
        protected override IFileLoadingTaskSnapshot GetTaskSnapshot()
        {
            List<IFileLoadingTaskSnapshot> tasks;
            lock (SyncCollections)
            {
                tasks = RunningTasks.Union(QueueTasks).Select(task => task.GetSnapshot()).ToList();
                if (!tasks.Any())
                {
                    return null;
                }
                return new FileLoadingTaskPoolSnapshot(Priority, Name, MaxRunningTasks, tasks);
            }
        }

        /// <summary>
        /// Concatenates the arrays of running children only, in RunningTasks order. Queued children
        /// contribute nothing.
        /// </summary>
        public override int[] GetReceivingArray()
        {
            // Waits at most 3000 ms for the lock and returns an empty array on timeout instead of
            // blocking the caller.
            if (Monitor.TryEnter(SyncCollections, 3000))
            {
                try
                {
                    return RunningTasks.SelectMany(i => i.GetReceivingArray()).ToArray();
                }
                finally
                {
                    Monitor.Exit(SyncCollections);
                }
            }
            return new int[0];
        }

        #region IDisposable  

        protected override void Dispose(bool disposing)
        {
            if (Disposed)
            {
                return;
            }
            if (disposing)
            {
                // A pool still in Ready status has not started anything, so only started pools are
                // cancelled, and only if Cancelled is not already set.
                switch (Status)
                {
                    case FileLoadingTaskStatus.Ready:
                        break;
                    default:
                        if (!Cancelled)
                        {
                            Cancel();
                        }
                        break;
                }
                lock (SyncCollections)
                {
                    // Children are disposed and both lists cleared regardless of whether the pool
                    // was cancelled first.
                    foreach (var task in RunningTasks.Union(QueueTasks))
                    {
                        task.Dispose();
                    }
                    RunningTasks.Clear();
                    QueueTasks.Clear();
                }
            }
            base.Dispose(disposing);
            // Set after base.Dispose, so a repeated call returns early at the Disposed check.
            Disposed = true;
        }

        #endregion

        #endregion
    }
}
