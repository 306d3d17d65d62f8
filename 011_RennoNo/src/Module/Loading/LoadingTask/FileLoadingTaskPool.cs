/*
 * Runs a set of child loading tasks as one composite task, with no more than MaxRunningTasks
 * children running at once. Children wait in QueueTasks until TryToRunMoreTasks moves the first
 * queued one into RunningTasks and starts it. When a child raises LoadingCompleted, the handler
 * disposes it, merges its error flag into the pool's, and starts the next queued child. Both lists
 * are shared state guarded by tasksObj. The pool re-raises its children's billing, progress, file,
 * log and receiving-array events as its own, and marks itself Completed once both lists are empty.
 */
namespace RennoNo.Module.Loading.LoadingTask
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using ServerProtocol;

    /// <summary>
    /// Задача загрузки файлов, включающая в себя пул подзадач.
    /// </summary>
    public class FileLoadingTaskPool : FileLoadingTaskBase
    {
        private const bool _Debug = false;

        /// <summary>
        /// Guards QueueTasks and RunningTasks. The control methods, child handlers, snapshot,
        /// receiving-array and dispose code all take it before touching either list; Add runs
        /// without it, from the constructors only.
        /// </summary>
        private readonly object tasksObj = new object();

        /// <summary>
		/// Подзадачи в очереди на выполнение.
		/// </summary>
        protected readonly List<IFileLoadingTask> QueueTasks = new List<IFileLoadingTask>();

        /// <summary>
		/// Выполняемые в данный момент подзадачи.
		/// </summary>
        protected readonly List<IFileLoadingTask> RunningTasks = new List<IFileLoadingTask>();

        private int maxRunningTasks;
        private string name = "Пул подзадач";
        /// <summary>
        /// Sticky error flag: once any finished child reports WasError, it stays true for the rest
        /// of the pool's life.
        /// </summary>
        protected bool _wasError;

        /// <summary>
		/// Использовать как локер для LoadingCompleted.
		/// </summary>
        protected readonly object LoadingCompletedEventLocker = new object();

        /// <summary>
        /// Создает экземпляр класса.
        /// </summary>
        /// <param name="maxRunningTasks">Максимальное количество одновременно выполняющихся задач.</param>
        protected FileLoadingTaskPool(int maxRunningTasks)
        {
            // A limit of zero would never start anything, because RunningTasks.Count (0) < 0 is
            // false, and the pool would never progress.
            if (maxRunningTasks < 1)
            {
                throw new ArgumentException("Максимальное количество выполняемых задач не может быть меньше 1.", "maxRunningTasks");
            }

            this.MaxRunningTasks = maxRunningTasks;
        }

        /// <summary>
        /// Создает экземпляр класса.
        /// </summary>
        /// <param name="maxRunningTasks">Максимальное количество одновременно выполняющихся задач.</param>
        /// <param name="tasks">Задачи.</param>
        public FileLoadingTaskPool(int maxRunningTasks, ICollection<IFileLoadingTask> tasks)
            : this(maxRunningTasks)
        {
            if (tasks == null)
            {
                throw new ArgumentNullException("tasks", "Коллекция задач не может быть null.");
            }

            // A pool with no children would never get a child LoadingCompleted, so
            // TaskOnLoadingCompleted could never move it to Completed.
            if (!tasks.Any())
            {
                throw new ArgumentException("Коллекция задач не может быть пустой.", "tasks");
            }

            this.Add(tasks);
        }

        /// <summary>
        /// Создает экземпляр класса.
        /// </summary>
        /// <param name="maxRunningTasks">Максимальное количество одновременно выполняющихся задач.</param>
        /// <param name="tasks">Задачи.</param>
        public FileLoadingTaskPool(int maxRunningTasks, params IFileLoadingTask[] tasks)
            : this(maxRunningTasks)
        {
            if (tasks == null)
            {
                throw new ArgumentNullException("tasks", "Коллекция задач не может быть null.");
            }

            // Calling this constructor with no task arguments produces an empty array, which is
            // rejected here.
            if (!tasks.Any())
            {
                throw new ArgumentException("Коллекция задач не может быть пустой.", "tasks");
            }

            this.Add(tasks);
        }

        /// <summary>
        /// Получает имя задачи.
        /// </summary>
        public override string Name 
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Получает признак ошибки в ходе выполнения.
        /// </summary>
        public override bool WasError
        {
            get { return this._wasError; }
        }

        /// <summary>
        /// Получает максимальное количество одновременно выполняемых задач.
        /// </summary>
        public int MaxRunningTasks
        {
            get { return this.maxRunningTasks; }
            protected set { this.maxRunningTasks = value; }
        }

        /// <summary>
        /// Queue order follows input order, and that is also start order, because TryToRunMoreTasks
        /// always takes the first queued task. If a task is not Ready, the exception leaves the
        /// earlier tasks already subscribed and queued.
        /// </summary>
        private void Add(IEnumerable<IFileLoadingTask> e)
        {
            foreach (var task in e)
            {
                if (task.Status != FileLoadingTaskStatus.Ready)
                {
                    var msg = string.Format("Состояние выполнения задачи должно быть \"Готова к выполнению\", но является \"{0}\".", task.Status);
                    throw new ArgumentException(msg);
                }

                task.BillingStateReceived += this.TaskOnBillingStateReceived;
                task.FileLoadingProgress += this.TaskOnFileLoadingProgress;
                task.FileLoaded += this.TaskOnFileLoaded;

                // LoadingCompleted is the only subscription removed later, both in its handler and
                // in CancelReadyTask; the other handlers stay attached.
                task.LoadingCompleted += this.TaskOnLoadingCompleted;
                task.LogMessageAppeared += this.TaskOnLogMessageAppeared;
                task.AutoGraphLogMessageAppeared += this.TaskOnAutoGraphLogMessageAppeared;
                task.ReceivingArrayChanged += this.TaskOnReceivingArrayChanged;
                this.QueueTasks.Add(task);
            }
        }

        #region Overriden Control Methods

        /// <summary>
        /// Keeps calling TryToRunMoreTasks until no free slot or no queued task remains. Example:
        /// with a limit of 3 and 5 queued tasks, three calls return true and the fourth returns
        /// false, leaving 3 running and 2 queued.
        /// </summary>
        protected override void StartReadyToRunTask()
        {
            Debugger.Row(_Debug, this.GetType().Name);

            this.Status = FileLoadingTaskStatus.Running;

            // Holding the lock across the whole loop makes a completion handler on another thread
            // wait until all slots are filled. The nested lock inside TryToRunMoreTasks is
            // re-entrant on the same thread.
            lock (this.tasksObj)
            {
                bool result;
                do
                {
                    result = this.TryToRunMoreTasks();
                }
                while (result);
            }
        }

        /// <summary>
        /// Only children that were already running are resumed. Queued children stay queued and are
        /// started later by the completion handler.
        /// </summary>
        protected override void ResumePausedTask()
        {
            Debugger.Row(_Debug, this.GetType().Name);

            lock (this.tasksObj)
            {
                foreach (var task in this.RunningTasks)
                {
                    task.StartOrResume();
                }
            }
        }

        /// <summary>
        /// The cancellation tasks are collected under the lock but awaited outside it, so child
        /// completion handlers that need tasksObj can still run while cancellation finishes.
        /// </summary>
        protected override void CancelRunningOrPausedTask()
        {
            Debugger.Row(_Debug, this.GetType().Name);

            Task[] waitTasks;
            lock (this.tasksObj)
            {
                // Union uses default equality, so a child found in both lists is cancelled only
                // once.
                waitTasks = this.RunningTasks.Union(this.QueueTasks)
                    .Select(x =>
                                {
                                    try
                                    {
                                        // A child that is already disposed throws here. It is
                                        // skipped, and its null result is filtered out, so the
                                        // remaining children are still cancelled.
                                        return x.CancelAsync();
                                    }
                                    catch (ObjectDisposedException)
                                    {
                                        return null;
                                    }
                                })
                    .Where(x => x != null)
                    .ToArray();
            }
            Task.WaitAll(waitTasks);
        }

        /// <summary>
        /// Detaching LoadingCompleted before cancelling keeps children from re-entering
        /// TaskOnLoadingCompleted and starting queued work. The pool then raises its own
        /// LoadingCompleted exactly once, after both lists are cleared.
        /// </summary>
        protected override void CancelReadyTask()
        {
            Debugger.Row(_Debug, this.GetType().Name);

            lock (this.tasksObj)
            {
                foreach (var task in this.QueueTasks.Union(this.RunningTasks))
                {
                    task.LoadingCompleted -= this.TaskOnLoadingCompleted;
                    task.Cancel();
                    task.Dispose();
                }
                this.QueueTasks.Clear();
                this.RunningTasks.Clear();
            }

            this.OnLoadingCompleted();
        }

        /// <summary>
        /// Waits for every running child to finish pausing; queued children are not touched.
        /// Completion handlers block on the lock until the wait ends.
        /// </summary>
        protected override void PauseRunningTask()
        {
            Debugger.Row(_Debug, this.GetType().Name);

            lock (this.tasksObj)
            {
                Task.WaitAll(this.RunningTasks.Select(x => x.PauseAsync()).ToArray());
            }
        }

        #endregion

        #region Control methods

        /// <summary>
        /// Returns true only after it has started one task, which needs both a free slot and a
        /// non-empty queue; otherwise it returns false. Callers use the result to decide whether to
        /// try again.
        /// </summary>
        private bool TryToRunMoreTasks()
        {
            lock (this.tasksObj)
            {
                if (this.RunningTasks.Count < this.MaxRunningTasks)
                {
                    if (this.QueueTasks.Any())
                    {
                        var newTask = this.QueueTasks.First();

                        this.QueueTasks.Remove(newTask);

                        // The child takes the pool's RequestAttempts value at the moment it
                        // starts, not when it was queued.
                        newTask.RequestAttempts = RequestAttempts;
                        this.RunningTasks.Add(newTask);

                        newTask.StartOrResume();
                        Debugger.Row(_Debug, this.GetType().Name + ".TryToRunMoreTasks() START new Task");
                        return true;
                    }
                }
            }
            Debugger.Row(_Debug, this.GetType().Name + ".TryToRunMoreTasks() Nothing to run");
            return false;
        }

        #endregion

        #region Task event handlers

        private void TaskOnBillingStateReceived(object sender, BillingStateEventArgs e)
        {
            this.OnBillingStateReceived(e);
        }

        protected virtual void TaskOnFileLoadingProgress(object sender, FileLoadingProgressEventArgs e)
        {
            this.OnFileLoadingProgress(e);
        }

        protected virtual void TaskOnFileLoaded(object sender, FileLoadedEventArgs e)
        {
            this.OnFileLoaded(e);
        }

        /// <summary>
        /// Runs once per finished child. Under the lock it removes the child from both lists and
        /// merges its error flag. If tasks are still queued it fills the freed slot; if the queue
        /// is empty and nothing is running, the pool becomes Completed.
        /// </summary>
        protected virtual void TaskOnLoadingCompleted(object sender, EventArgs e)
        {
            lock (this.tasksObj)
            {
                // The using block disposes the child again when the block ends, on top of the
                // explicit Dispose call.
                using (var task = (IFileLoadingTask)sender)
                {
                    task.LoadingCompleted -= this.TaskOnLoadingCompleted;
                    task.Dispose();
                    this.RunningTasks.Remove(task);
                    this.QueueTasks.Remove(task);
                    this._wasError = this._wasError || task.WasError;
                }

                if (this.QueueTasks.Any())
                {
                    // Each completion frees exactly one slot, so one start attempt keeps the
                    // running count at the limit while work remains.
                    this.TryToRunMoreTasks();
                }
                else if (!this.RunningTasks.Any())
                {
                    Debugger.Row(_Debug, this.GetType().Name + ".TaskOnLoadingCompleted() LoadingCompleted");
                    this.Status = FileLoadingTaskStatus.Completed;
                }
            }

            // LoadingCompleted is raised after the lock is released, so subscribers do not run
            // while holding tasksObj.
            if (this.Status == FileLoadingTaskStatus.Completed)
            {
                this.OnLoadingCompleted();
            }
        }

        protected virtual void TaskOnLogMessageAppeared(object sender, MainLogMessageEventArgsBase e)
        {
            this.OnLogMessageAppeared(e);
        }

        protected virtual void TaskOnAutoGraphLogMessageAppeared(object sender, MainLogMessageEventArgsBase e)
        {
            this.OnAutoGraphLogMessageAppeared(e);
        }

        private void TaskOnReceivingArrayChanged(object sender, EventArgs e)
        {
            this.OnReceivingArrayChanged();
        }

        #endregion

        /// <summary>
        /// Builds snapshots for the running children first and then the queued ones. Returns null
        /// when the pool has no children left, for example after they have all completed.
        /// </summary>
        protected override IFileLoadingTaskSnapshot GetTaskSnapshot()
        {
            lock (this.tasksObj)
            {
                var taskSnapshots = this.RunningTasks.Union(this.QueueTasks)
                                        .Select(t => t.GetSnapshot())
                                        .ToList();
                if (!taskSnapshots.Any())
                {
                    return null;
                }

                return new FileLoadingTaskPoolSnapshot(
                    this.Priority, this.Name, this.MaxRunningTasks, taskSnapshots);
            }
        }

        public override int[] GetReceivingArray()
        {
            // Waits at most 3000 ms for the lists. On timeout the caller gets an empty array
            // instead of blocking.
            if (!Monitor.TryEnter(this.tasksObj, 3000))
            {
                return new int[0];
            }

            try
            {
                // Only running children contribute; their arrays are concatenated in RunningTasks
                // order.
                return this.RunningTasks.SelectMany(x => x.GetReceivingArray()).ToArray();
            }
            finally
            {
                Monitor.Exit(this.tasksObj);
            }
        }

        /// <summary>
        /// A pool that is neither Stopped nor Cancelled is cancelled first. Then any children still
        /// held are disposed and both lists cleared before base disposal. The Disposed check makes
        /// repeated calls do nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.Disposed)
            {
                return;
            }

            if (disposing)
            {
                if (this.Status != FileLoadingTaskStatus.Stopped && !this.Cancelled)
                {
                    this.Cancel();
                }

                lock (this.tasksObj)
                {
                    foreach (var task in this.RunningTasks.Union(this.QueueTasks))
                    {
                        task.Dispose();
                    }
                    this.RunningTasks.Clear();
                    this.QueueTasks.Clear();
                }
            }

            base.Dispose(disposing);
            this.Disposed = true;
        }
    }
}
