/*
 * Loads the latest alarm, regular and photo data from the server devices by building loading
 * tasks, grouping them into one pool and queuing that pool with the task provider. LoadLastData
 * without arguments covers every device, and only one such pool can be pending at a time. The
 * overload that takes serial numbers covers only the listed devices and may queue any number of
 * pools. _sync guards _fileLoadingTasks and the creation of the all-devices pool. When a pool
 * reports completion, the loader removes it and raises StateChanged if nothing is left or if the
 * all-devices pool has ended.
 */
using GarraTix;
using RennoNo.Module.Loading;
using RennoNo.Module.Loading.LoadingTask;
using RennoNo.Module.Settings;
using ServerProtocol;
using ServerProtocol.Universal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Structure = ServerProtocol.Structure;

namespace RennoNo.Module
{
    public class LastDataLoader : IDisposable
    {
        /// <summary>
        /// Guards _fileLoadingTasks and the check-then-create of _taskForAllDevices. Cancel and the
        /// completion handler also take this lock.
        /// </summary>
        private readonly object _sync = new object();
        /// <summary>
        /// Each device set gets one file task per entry here, so adding a type adds a task per
        /// device set.
        /// </summary>
        public readonly RequestFileType[] FileTypes = { RequestFileType.ALARM, RequestFileType.REGULAR };
        protected bool Disposed;
        private const bool DEFAULT_DisallowDownloadOldData = true;
        private const int DEFAULT_AgeOfOldData = 2;
        private const int DEFAULT_CSVFilesUpdateTimeSpanNumber = 1;
        private bool _disallowDownloadOldData;
        private int _ageOfOldData;
        /// <summary>
        /// Holds the pools this loader created that have not reported LoadingCompleted yet. Pools
        /// are added in CreateFileLoadingTaskPool and removed in FileLoadingTaskOnLoadingCompleted.
        /// </summary>
        private readonly List<IFileLoadingTask> _fileLoadingTasks = new List<IFileLoadingTask>();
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
        /// Non-null while the all-devices pool is pending. The completion handler sets it back to
        /// null, and so does Dispose.
        /// </summary>
        private IFileLoadingTask _taskForAllDevices;
        /// <summary>
        /// Backing delegate for StateChanged. Subscribers are changed through compare-and-swap, so
        /// no lock is needed.
        /// </summary>
        private EventHandler _stateChanged;
        private IZennoDor _shellProvider;

        public IZennoDor ShellProvider
        {
            get
            {
                return _shellProvider;
            }
            set
            {
                _shellProvider = value;
            }
        }

        /// <summary>
        /// True between queuing the all-devices pool and its completion. A second all-devices
        /// request is ignored while this is true.
        /// </summary>
        public bool IsTaskForAllDevicesInQueue => _taskForAllDevices != null;
        /// <summary>
        /// True while any pool created here has not completed yet, including pools for selected
        /// devices.
        /// </summary>
        public bool CanCancel => _fileLoadingTasks.Any();

        public LastDataLoader(IParallelTaskCreator parallelTaskCreator)
        {
        }

        /// <summary>
        /// Every dependency is required and is checked for null before any field is set. Load
        /// settings are not read here; SettingsApply reads them at each load.
        /// </summary>
        public LastDataLoader(ServerDeviceProvider serversDeviceProvider, FileLoadingTaskNameFormats fileLoadingTaskNameFormats, IFileProvider fileProvider, IPhotoProvider photoProvider, ILoadedFileHandler fileHandler, IDirectoryLocker directoryLocker, IPhotoDirectoryLocker photoDirectoryLocker, IFileLoadingTaskProvider fileLoadingTaskProvider, IParallelTaskCreator parallelTaskCreator)
        {
            if (serversDeviceProvider == null)
                throw new ArgumentNullException(nameof(serversDeviceProvider));

            if (fileLoadingTaskNameFormats == null)
                throw new ArgumentNullException(nameof(fileLoadingTaskNameFormats));

            if (fileProvider == null)
                throw new ArgumentNullException(nameof(fileProvider));

            if (photoProvider == null)
                throw new ArgumentNullException(nameof(photoProvider));

            if (fileHandler == null)
                throw new ArgumentNullException(nameof(fileHandler));

            if (directoryLocker == null)
                throw new ArgumentNullException(nameof(directoryLocker));

            if (photoDirectoryLocker == null)
                throw new ArgumentNullException(nameof(photoDirectoryLocker));

            if (fileLoadingTaskProvider == null)
                throw new ArgumentNullException(nameof(fileLoadingTaskProvider));

            if (parallelTaskCreator == null)
                throw new ArgumentNullException(nameof(parallelTaskCreator));

            _serversDeviceProvider = serversDeviceProvider;
            _fileLoadingTaskNameFormats = fileLoadingTaskNameFormats;
            _fileProvider = fileProvider;
            _photoProvider = photoProvider;
            _fileHandler = fileHandler;
            _directoryLocker = directoryLocker;
            _photoDirectoryLocker = photoDirectoryLocker;
            _fileLoadingTaskProvider = fileLoadingTaskProvider;
            _parallelTaskCreator = parallelTaskCreator;
        }

        /// <summary>
        /// The add and remove accessors work without a lock. Each builds a new delegate from a
        /// snapshot, then swaps it in only if _stateChanged still holds that snapshot.
        /// </summary>
        public event EventHandler StateChanged
        {
            add
            {
                var originalEventHandler = _stateChanged;
                EventHandler comparedEventHandler;

                // CompareExchange returns the value it found. If another thread changed the
                // delegate in between, that value differs from the snapshot, and the loop retries
                // with it.
                do
                {
                    comparedEventHandler = originalEventHandler;
                    var newEventHandler = (EventHandler)Delegate.Combine(comparedEventHandler, value);
                    originalEventHandler = Interlocked.CompareExchange(ref _stateChanged, newEventHandler, comparedEventHandler);
                }
                while (originalEventHandler != comparedEventHandler);
            }
            remove
            {
                var originalEventHandler = _stateChanged;
                EventHandler comparedEventHandler;

                do
                {
                    comparedEventHandler = originalEventHandler;
                    var newEventHandler = (EventHandler)Delegate.Remove(comparedEventHandler, value);
                    originalEventHandler = Interlocked.CompareExchange(ref _stateChanged, newEventHandler, comparedEventHandler);
                }
                while (originalEventHandler != comparedEventHandler);
            }
        }

        /// <summary>
        /// Returns quietly without raising StateChanged if an all-devices pool is already pending
        /// or the file provider is unavailable. When no tasks are produced, the pool is null and
        /// _taskForAllDevices stays null, but StateChanged is still raised.
        /// </summary>
        public void LoadLastData()
        {
            // This unlocked check skips the settings read on the common repeat call. The check is
            // repeated under the lock.
            if (_taskForAllDevices != null)
                return;

            if (!_fileProvider.IsAvailable)
                return;

            // Применить настройки
            SettingsApply();

            // Settings are applied before the tasks are built, because CreateFileLoadingTask and
            // CreatePhotoLoadingTask copy _disallowDownloadOldData and _ageOfOldData into each
            // task.
            lock (_sync)
            {
                // Two callers can both pass the unlocked check. Re-checking here lets only one of
                // them create the all-devices pool.
                if (_taskForAllDevices != null)
                    return;

                var fileLoadingTasks = CreateFileLoadingTasks(null);
                // The all-devices pool gets priority 2, while pools for selected devices get
                // priority 1.
                var fileLoadingTask = CreateFileLoadingTaskPool(fileLoadingTasks, 2, _fileLoadingTaskNameFormats.str_LoadingLastDataForAllDevicesTaskName);
                if (fileLoadingTask != null)
                    _taskForAllDevices = fileLoadingTask;
            } // lock

            OnStateChanged();
        }

        /// <summary>
        /// Unlike the parameterless overload, this one neither checks nor sets _taskForAllDevices.
        /// Repeated calls therefore queue independent pools. A device is included when its
        /// SerialNumber is in items.
        /// </summary>
        public void LoadLastData(List<int> items)
        {
            if (!_fileProvider.IsAvailable)
                return;

            // Применить настройки
            SettingsApply();
            lock (_sync)
            {
                // Загружаем только для отмеченых
                var fileLoadingTasks = CreateFileLoadingTasks(d => items.Contains(d.SerialNumber));
                // The task name follows the count's grammatical form, picked by GetNumEnding, and
                // the chosen format is then filled with items.Count. For example, 3 items selects
                // the Last2_4 format.
                var fileLoadingTask = CreateFileLoadingTaskPool(fileLoadingTasks, 1, string.Format(GetNumEnding(items.Count, _fileLoadingTaskNameFormats.str_LoadingLastDataForSomeDevicesTaskNameSingular, _fileLoadingTaskNameFormats.str_LoadingLastDataForSomeDevicesTaskNameLast1, _fileLoadingTaskNameFormats.str_LoadingLastDataForSomeDevicesTaskNameLast2_4, _fileLoadingTaskNameFormats.str_LoadingLastDataForSomeDevicesTaskNameLast5_0), items.Count));
            } // lock

            OnStateChanged();
        }
        /// <summary>
        /// A null filter means every device in the server kits. File tasks for each FileTypes entry
        /// and photo tasks are combined into one list, and the two methods below serve as factories
        /// for _parallelTaskCreator.
        /// </summary>
        private List<IFileLoadingTask> CreateFileLoadingTasks(Func<Structure.Device, bool> filter = null)
        {
            var allLoadingTasks = new List<IFileLoadingTask>();
            var serverKits = _serversDeviceProvider.ServerKits;
            allLoadingTasks.AddRange(_parallelTaskCreator.CreateLoadingTasks(serverKits, FileTypes, CreateFileLoadingTask, filter));
            allLoadingTasks.AddRange(_parallelTaskCreator.CreatePhotoLoadingTask(serverKits, CreatePhotoLoadingTask, filter));

            return allLoadingTasks;
        }

        /// <summary>
        /// Each task captures the old-data settings as they are at creation time. A later settings
        /// change does not affect queued tasks.
        /// </summary>
        private IFileLoadingTask CreateFileLoadingTask(RequestFileType fileType, IDataLoader dataLoader, IEnumerable<Structure.Device> devices)
        {
            return new FileLoadingToEndTask(fileType, dataLoader, devices, _disallowDownloadOldData, _ageOfOldData, _fileProvider, _fileHandler, _directoryLocker);
        }

        /// <summary>
        /// The photo task receives only the devices' serial numbers, plus the photo loader obtained
        /// from the same data loader.
        /// </summary>
        private IFileLoadingTask CreatePhotoLoadingTask(IDataLoader dataLoader, IEnumerable<Structure.Device> devices)
        {
            IPhotoLoader photoLoader = dataLoader.GetPhotoLoader();
            IPhotoProvider photoProvider = _photoProvider;
            IPhotoDirectoryLocker photoDirectoryLocker = _photoDirectoryLocker;
            IEnumerable<int> serialNumbers = devices.Select(d => d.SerialNumber);
            return new PhotoLoadingToEndTask(photoLoader, photoProvider, photoDirectoryLocker, serialNumbers, _disallowDownloadOldData, _ageOfOldData);
        }

        /// <summary>
        ///     Загрузить данные. (Асинхронн.)
        /// </summary>
        /// <returns></returns>
        public Task LoadLastDataAsync()
        {
            // LoadLastData runs on a thread-pool thread. Its early-return checks and the lock
            // still apply there.
            return Task.Factory.StartNew(LoadLastData);
        }

        /// <summary>
        ///     Загрузить данные. (Асинхронн.)
        /// </summary>
        public Task LoadLastDataAsync(List<int> items)
        {
            return Task.Factory.StartNew(() => LoadLastData(items));
        }

        /// <summary>
        ///     Отменить задачи.
        /// </summary>
        public void Cancel()
        {
            lock (_sync)
            {
                // The loop iterates over a copy made under the lock. That keeps the enumeration
                // valid if completion handlers remove pools from _fileLoadingTasks while
                // cancellation runs.
                var clone = new List<IFileLoadingTask>(_fileLoadingTasks);
                // After reversing, the most recently added pool is cancelled first.
                clone.Reverse();

                foreach (var loadingTask in clone)
                    _fileLoadingTaskProvider.Cancel(loadingTask);
            }
        }

        /// <summary>
        ///     Отменить задачи. (Асинхронн.)
        /// </summary>
        /// <returns>Асинхронная задача.</returns>
        public Task CancelAsync()
        {
            return Task.Factory.StartNew(Cancel);
        }

        /// <summary>
        ///     Отменить задачи подготовки отчета.
        /// </summary>
        public void CancelTaskForAllDevices()
        {
            // The field is read into a local once, so a concurrent completion that sets it to null
            // cannot cause a null call between the check and Cancel.
            var taskForAllDevices = _taskForAllDevices;

            if (taskForAllDevices == null)
                return;

            taskForAllDevices.Cancel();
        }

        /// <summary>
        ///     Создать пул задач по загрузке.
        /// </summary>
        /// <param name="loadingTasks">Задачи по загрузке.</param>
        /// <param name="name">Имя задачи.</param>
        /// <param name="priority">Приоритет задачи.</param>
        /// <returns>Пул задач по загрузке.</returns>
        private FileLoadingTaskPool CreateFileLoadingTaskPool(List<IFileLoadingTask> loadingTasks, int priority, string name)
        {
            // A null or empty task list yields no pool. Nothing is registered and null is
            // returned, which leaves the callers' fields unchanged.
            if (loadingTasks != null &&
                loadingTasks.Any())
            {
                var pool = new FileLoadingTaskPool(15, loadingTasks)
                {
                    Name = name,
                    Priority = priority
                };
                // The pool is recorded and LoadingCompleted is subscribed before the provider
                // receives it. A completion that follows right after queuing will then find the
                // pool in _fileLoadingTasks.
                _fileLoadingTasks.Add(pool);
                pool.LoadingCompleted += FileLoadingTaskOnLoadingCompleted;
                _fileLoadingTaskProvider.Add(pool);

                Debug.WriteDebug(true, string.Format(Debug.MessageFormat, typeof(LastDataLoader).Name + ":: Создан пулл задач по загрузке."));

                return pool;
            }

            Debug.WriteDebug(true, string.Format(Debug.MessageFormat, typeof(LastDataLoader).Name + ":: Родительская задача по загрузке отсутствует, загрузка не производилась."));

            return null;
        }

        /// <summary>
        ///     Применить настройки.
        /// </summary>
        private void SettingsApply()
        {
            // Without a shell provider, the previous values remain: initially false and 0.
            if (_shellProvider == null)
                return;

            var settings = SettingsSerializer.Deserialize<ModIndSettings>(_shellProvider.GetMySettings(SettingsType.APPLICATION, ElementType.LOGIC));

            _disallowDownloadOldData = settings.DisallowDownloadOldData;
            _ageOfOldData = settings.AgeOfOldData;

        }

        /// <summary>
        ///     Вызываем, когда дочерняя задача по загрузке завешена.
        /// </summary>
        private void FileLoadingTaskOnLoadingCompleted(object sender, EventArgs e)
        {
            // Handles LoadingCompleted from every pool created here. The sender is the pool
            // itself.
            Debug.WriteDebug(true, typeof(LastDataLoader).Name + ":: Вызываем, когда дочерняя задача по загрузке завешена.");

            var fileLoadingTask = (IFileLoadingTask)sender;

            bool changed;

            lock (_sync)
                _fileLoadingTasks.Remove(fileLoadingTask);

            changed = false;
            // Compares by reference, so only the exact pool stored as the all-devices task clears
            // the field.
            if (ReferenceEquals(fileLoadingTask, _taskForAllDevices))
            {
                _taskForAllDevices = null;
                changed = true;
            }

            bool raise;
            lock (_sync)
            {
                // Example: with an all-devices pool and a selected-devices pool pending,
                // completion of the selected one raises nothing. Completion of either the
                // all-devices pool or the last remaining pool does raise the event.
                raise = !_fileLoadingTasks.Any() || changed;
            }

            if (raise)
                OnStateChanged();
        }

        protected virtual void OnStateChanged()
        {
            // The handler is called on whichever thread invoked OnStateChanged, such as a
            // thread-pool thread or the thread of the completing pool.
            _stateChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose only drops this loader's references to the pools. Pools already handed to
        /// _fileLoadingTaskProvider stay there.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (Disposed)
                return;

            if (disposing)
            {
                _taskForAllDevices = null;
                _fileLoadingTasks.Clear();
            }

            Disposed = true;
        }

        /// <summary>
        /// Метод получения необходимого окончания в зависимости от количества
        /// </summary>
        /// <param name="x"> Количество </param>
        /// <param name="oneThing"> 1 объект</param>
        /// <param name="veryfewThings">Несколько объектов</param>
        /// <param name="fewThings"> Менее 5 объектов</param>
        /// <param name="manyThings">5 и более объектов</param>
        /// <returns></returns>
        private static string GetNumEnding(int x, string oneThing, string veryfewThings, string fewThings, string manyThings)
        {
            // Picks a form by the last two digits of the absolute count. Examples: 1 gives
            // oneThing, 21 gives veryfewThings, 3 or 24 gives fewThings, and 0, 5, 11, 14 or 112
            // gives manyThings.
            var x1 = Math.Abs(x);

            var i = x1 % 10;
            var i1 = x1 % 100 - i;
            // i1 is the tens part of the last two digits, so i1 == 10 identifies 11–19. Those
            // counts take manyThings even when the last digit is 1–4.
            if ((i != 0) && (i < 5) && (i1 != 10))
            {
                switch (i)
                {
                    case 1:
                        if (x1 == 1)
                            return oneThing;
                        else
                            return veryfewThings;

                    default:
                        return fewThings;
                }
            }
            else
                return manyThings;
        }

    }
}
