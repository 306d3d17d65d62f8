namespace RennoNo.UI.Module
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using GarraTix;
    using RennoNo.Module.Settings;
    using RennoNo.UI.Module.Loading;
    using RennoNo.UI.Module.Loading.LoadingTask;
    using ServerProtocol;
    using ServerProtocol.Structure;
    using ServerProtocol.Universal;

    public partial class LastDataLoader : IDisposable
    {
        #region Physical

        private const bool DefaultDisallowDownloadOldData = true;

        private const int AllDevicesTaskPriority = 2;

        private const int SomeDevicesTaskPriority = 1;

        public event EventHandler StateChanged;

        /// <summary>
        /// Shell provider
        /// </summary>
        public IZennoDor ShellProvider { get; set; }

        private readonly object TaskLocker = new object();

        public readonly RequestFileType[] FileTypes = new[] { RequestFileType.Binary, RequestFileType.Text };

        /// <summary>
        /// List of all tasks
        /// </summary>
        private readonly List<IFileLoadingTask> _tasks = new List<IFileLoadingTask>();

        /// <summary>
        /// true, if a task for all devices is in the queue
        /// </summary>
        public bool IsTaskForAllDevicesInQueue => this._taskForAllDevices != null;

        /// <summary>
        /// true, if download old data are not allowed
        /// </summary>
        private bool _disallowDownloadOldData;

        /// <summary>
        /// Age of the oldest data in days
        /// </summary>
        private int _maxAge;

        /// <summary>
        /// False if there is no task in the queue
        /// </summary>
        public bool CanCancel => this._tasks.Any();

        private readonly ServerDeviceProvider _serversDeviceProvider;
        private readonly FileLoadingTaskNameFormats _fileLoadingTaskNameFormats;
        private readonly IFileProvider _fileProvider;
        private readonly IPhotoProvider _photoProvider;
        private readonly ILoadedFileHandler _fileHandler;
        private readonly IDirectoryLocker _directoryLocker;
        private readonly IPhotoDirectoryLocker _photoDirectoryLocker;
        private readonly IFileLoadingTaskProvider _fileLoadingTaskProvider;
        private readonly IParallelTaskCreator _parallelTaskCreator;

        /// <summary>
        /// Task that downloads data for all devices
        /// </summary>
        private IFileLoadingTask _taskForAllDevices;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parallelTaskCreator">Class creating parallel download tasks</param>
        public LastDataLoader(IParallelTaskCreator parallelTaskCreator)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serversDeviceProvider">Server device provider</param>
        /// <param name="fileLoadingTaskNameFormats">Format provider for the task names</param>
        /// <param name="fileProvider">Provider of the files to be downloaded</param>
        /// <param name="photoProvider">Provider of the photos to be downloaded</param>
        /// <param name="fileHandler">Processor of the downloaded files</param>
        /// <param name="directoryLocker">Locker of the device directories</param>
        /// <param name="photoDirectoryLocker">Locker of the photo save directories</param>
        /// <param name="fileLoadingTaskProvider">Provider of the concrete file loading tasks</param>
        /// <param name="parallelTaskCreator">Class creating parallel download tasks</param>
        public LastDataLoader(
            ServerDeviceProvider serversDeviceProvider,
            FileLoadingTaskNameFormats fileLoadingTaskNameFormats,
            IFileProvider fileProvider,
            IPhotoProvider photoProvider,
            ILoadedFileHandler fileHandler,
            IDirectoryLocker directoryLocker,
            IPhotoDirectoryLocker photoDirectoryLocker,
            IFileLoadingTaskProvider fileLoadingTaskProvider,
            IParallelTaskCreator parallelTaskCreator)
        {
            this._serversDeviceProvider = serversDeviceProvider ?? throw new ArgumentNullException(nameof(serversDeviceProvider));
            this._fileLoadingTaskNameFormats = fileLoadingTaskNameFormats ?? throw new ArgumentNullException(nameof(fileLoadingTaskNameFormats));
            this._fileProvider = fileProvider ?? throw new ArgumentNullException(nameof(fileProvider));
            this._photoProvider = photoProvider ?? throw new ArgumentNullException(nameof(photoProvider));
            this._fileHandler = fileHandler ?? throw new ArgumentNullException(nameof(fileHandler));
            this._directoryLocker = directoryLocker ?? throw new ArgumentNullException(nameof(directoryLocker));
            this._photoDirectoryLocker = photoDirectoryLocker ?? throw new ArgumentNullException(nameof(photoDirectoryLocker));
            this._fileLoadingTaskProvider = fileLoadingTaskProvider ?? throw new ArgumentNullException(nameof(fileLoadingTaskProvider));
            this._parallelTaskCreator = parallelTaskCreator ?? throw new ArgumentNullException(nameof(parallelTaskCreator));
        }

        /// <summary>
        /// Loads last data
        /// </summary>
        public void LoadLastData()
        {
            // Cheap exit without the lock; the same check is repeated under TaskLocker below,
            // because two callers can both pass this point before either stores the pool.
            if (this._taskForAllDevices != null)
            {
                return;
            }
            if (!this._fileProvider.IsAvailable)
            {
                // The value is discarded; only the effect of reading the DataPath getter is wanted
                // when the file provider is not available.
                _ = this._fileProvider.DataPath;

                return;
            }

            // Settings must be read before GetTasks, because every subtask copies
            // _disallowDownloadOldData and _maxAge when it is constructed. Changing settings later
            // does not affect tasks already queued.
            this.LoadSettings();

            lock (this.TaskLocker)
            {
                if (this._taskForAllDevices != null)
                {
                    return;
                }

                List<IFileLoadingTask> tasks = this.GetTasks();

                // Create task for all devices
                IFileLoadingTask taskForAllDevices = this.CreateTask(tasks, AllDevicesTaskPriority, this._fileLoadingTaskNameFormats.str_LoadingLastDataForAllDevicesTaskName);
                // CreateTask returns null when there was nothing to download; the field then stays
                // null, so the next call tries again instead of returning early.
                if (taskForAllDevices != null)
                {
                    this._taskForAllDevices = taskForAllDevices;
                }
            }

            // Raised even when no pool was queued, and on the calling thread, which is a
            // thread-pool thread when reached through LoadLastDataAsync.
            this.OnStateChanged();
        }

        /// <summary>
        /// Loads last data
        /// </summary>
        public void LoadLastData(List<Int32> items)
        {
            // Unlike the all-devices overload, this one does not check for a running all-devices
            // task, so per-device pools can be queued next to it and next to each other.
            if (!this._fileProvider.IsAvailable)
            {
                _ = this._fileProvider.DataPath;

                return;
            }

            this.LoadSettings();

            lock (this.TaskLocker)
            {
                // items must not be null. Only devices whose serial number is in items get
                // subtasks; an empty list therefore yields no subtasks, and nothing is queued.
                List<IFileLoadingTask> tasks = this.GetTasks(serialNo => items.Contains(serialNo.SerialNumber));

                // Chooses one of four formats by items.Count; the count is then substituted as
                // {0}. Duplicate serial numbers are counted too, so the name can show more devices
                // than are loaded.
                string formatTask = GetTaskNameFormat(
                    items.Count,
                    this._fileLoadingTaskNameFormats.str_LoadingLastDataForSomeDevicesTaskNameSingular,
                    this._fileLoadingTaskNameFormats.str_LoadingLastDataForSomeDevicesTaskNameLast1,
                    this._fileLoadingTaskNameFormats.str_LoadingLastDataForSomeDevicesTaskNameLast2_4,
                    this._fileLoadingTaskNameFormats.str_LoadingLastDataForSomeDevicesTaskNameLast5_0);

                // The returned pool is not kept; per-device pools are tracked only through _tasks.
                this.CreateTask(tasks, SomeDevicesTaskPriority, string.Format(formatTask, items.Count));
            }

            this.OnStateChanged();
        }

        /// <summary>
        /// Gets a task list for loading last data
        /// </summary>
        /// <returns>Task list</returns>
        private List<IFileLoadingTask> GetTasks(Func<Device, bool> predicate = null)
        {
            List<IFileLoadingTask> tasks = new List<IFileLoadingTask>();

            var serverKits = this._serversDeviceProvider.ServerKits;

            tasks.AddRange(this._parallelTaskCreator.CreateLoadingTasks(
                serverKits,
                this.FileTypes,
                this.CreateTask,
                predicate));
            tasks.AddRange(this._parallelTaskCreator.CreatePhotoLoadingTask(
                serverKits,
                this.CreatePhotoLoadingTask,
                predicate));

            return tasks;
        }

        /// <summary>
        /// Creates a new file download task
        /// </summary>
        /// <param name="fileType">Downloaded file type</param>
        /// <param name="dataLoader">Loader of downloaded data</param>
        /// <param name="devices">Devices that was last downloaded</param>
        /// <returns>Task</returns>
        private IFileLoadingTask CreateTask(RequestFileType fileType, IDataLoader dataLoader, IEnumerable<Device> devices)
        {
            return new FileLoadingToEndTask(
                fileType,
                dataLoader,
                devices,
                this._disallowDownloadOldData,
                this._maxAge,
                this._fileProvider,
                this._fileHandler,
                this._directoryLocker);
        }

        /// <summary>
        /// Creates a new photo download task
        /// </summary>
        /// <param name="dataLoader">Loader of downloaded data</param>
        /// <param name="devices">Devices that was last downloaded</param>
        /// <returns>Task</returns>
        private IFileLoadingTask CreatePhotoLoadingTask(IDataLoader dataLoader, IEnumerable<Device> devices)
        {
            // A null result means this loader gets no photo task.
            if (!dataLoader.SupportPhotoLoading)
            {
                return null;
            }

            var photoLoader = dataLoader.GetPhotoLoader();

            return new PhotoLoadingToEndTask(
                photoLoader,
                this._photoProvider,
                this._photoDirectoryLocker,
                devices.Select(device => device.SerialNumber),
                this._disallowDownloadOldData,
                this._maxAge);
        }

        /// <summary>
        /// Asynchronously loads last data
        /// </summary>
        public Task LoadLastDataAsync()
        {
            // LoadLastData runs on a thread-pool thread, so StateChanged handlers that touch
            // controls must marshal to the UI thread.
            return Task.Factory.StartNew(this.LoadLastData);
        }

        /// <summary>
        /// Asynchronously loads last data
        /// </summary>
        public Task LoadLastDataAsync(List<Int32> items)
        {
            return Task.Factory.StartNew(() => this.LoadLastData(items));
        }

        /// <summary>
        /// Cancels all tasks in the queue
        /// </summary>
        public void Cancel()
        {
            lock (this.TaskLocker)
            {
                // A copy is enumerated because cancelling can raise LoadingCompleted, and
                // HandleLoadingCompleted removes from _tasks; the lock is re-entrant on the same
                // thread. Pools are cancelled newest first.
                var tasks = new List<IFileLoadingTask>(this._tasks);
                tasks.Reverse();
                foreach (var task in tasks)
                {
                    this._fileLoadingTaskProvider.Cancel(task);
                }
            }
        }

        /// <summary>
        /// Asynchronously cancels all tasks in the queue
        /// </summary>
        public Task CancelAsync()
        {
            return Task.Factory.StartNew(this.Cancel);
        }

        /// <summary>
        /// Cancels a task that downloads data for all devices
        /// </summary>
        public void CancelTaskForAllDevices()
        {
            // Only requests cancellation; the field is cleared in HandleLoadingCompleted once the
            // pool reports completion.
            this._taskForAllDevices?.Cancel();
        }

        /// <summary>
        /// Adds a task from a list of tasks to a download queue and subscribes to its ending
        /// </summary>
        /// <param name="tasks">List of tasks</param>
        /// <param name="priority">Priority</param>
        /// <param name="taskName">Task name</param>
        private IFileLoadingTask CreateTask(List<IFileLoadingTask> tasks, Int32 priority, string taskName)
        {
            // An empty or null list queues nothing and returns null.
            if (tasks != null && tasks.Any())
            {
                // The subtasks are wrapped in one pool, so the queue and Cancel deal with a single
                // entry per request.
                var resultTask = new FileLoadingTaskPool(TaskState.Waiting, tasks) { Name = taskName, Priority = priority };

                // The pool is listed and subscribed before the provider receives it, so a
                // completion raised as soon as it is queued still removes it from _tasks and
                // raises StateChanged.
                this._tasks.Add(resultTask);
                resultTask.LoadingCompleted += this.HandleLoadingCompleted;
                this._fileLoadingTaskProvider.Add(resultTask);

                Log2.WriteLine(true, string.Format(Log2.MessageFormat, typeof(LastDataLoader).Name + ". Task add"));

                return resultTask;
            }

            Log2.WriteLine(true, string.Format(Log2.MessageFormat, typeof(LastDataLoader).Name + ". Task add: null"));

            return null;
        }

        /// <summary>
        /// Loads setting for data loading
        /// </summary>
        private void LoadSettings()
        {
            // Without a shell the previous setting values stay in effect.
            if (this.ShellProvider is null)
            {
                return;
            }

            var settings= SettingsArrayExtensions.FirstOrDefaultSetting<ModIndSettings>(this.ShellProvider.GetMySettings(SettingsType.Individual, ElementType.Module));
            this._disallowDownloadOldData = settings.DisallowDownloadOldData;
            this._maxAge = settings.AgeOfOldData;
        }

        /// <summary>
        /// Handling end of loading task
        /// </summary>
        private void HandleLoadingCompleted(Object sender, EventArgs e)
        {
            Log2.WriteLine(true, typeof(LastDataLoader).Name + ". " + nameof(HandleLoadingCompleted));

            var task = (IFileLoadingTask)sender;

            lock (this.TaskLocker)
            {
                this._tasks.Remove(task);
            }

            Boolean isRemoved = false;

            // Comparison by reference: only the pool stored by the all-devices overload clears the
            // field.
            if (task == this._taskForAllDevices)
            {
                this._taskForAllDevices = null;
                isRemoved = true;
            }

            lock (this.TaskLocker)
            {
                // StateChanged is raised when the queue has become empty or the all-devices pool
                // has ended, so CanCancel and IsTaskForAllDevicesInQueue listeners update.
                // Handlers run while TaskLocker is held, on the thread that completed the task.
                if (!this._tasks.Any() || isRemoved)
                {
                    this.OnStateChanged();
                }
            }
        }

        /// <summary>
        /// Event of state changed
        /// </summary>
        protected virtual void OnStateChanged()
        {
            this.StateChanged?.Invoke(this, EventArgs.Empty);
        }

        #region Implementing the IDisposable interface

        protected Boolean Disposed;

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(Boolean disposing)
        {
            // Repeated calls do nothing.
            if (this.Disposed)
            {
                return;
            }

            if (disposing)
            {
                this._taskForAllDevices = null;
                this._tasks.Clear();
            }

            this.Disposed = true;
        }

        #endregion
    }
}
