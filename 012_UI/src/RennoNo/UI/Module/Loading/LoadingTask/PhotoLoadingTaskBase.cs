using ServerProtocol;
using GarraTix;
using NLog;
using ServerProtocol.Universal;

using PhotoInfo = ServerProtocol.Universal.PhotoInfo;

namespace RennoNo.UI.Module.Loading.LoadingTask
{
    /// <summary>
    /// Base class for loading a list of photos from a station.
    /// </summary>
    public abstract class PhotoLoadingTaskBase : FileLoadingTaskBase
    {
        /// <summary>
        /// Count 1: the worker holds this while it handles one photo, and a pause takes it between
        /// photos so the worker blocks at its next Wait.
        /// </summary>
        private readonly SemaphoreSlim pauseSemaphore = new SemaphoreSlim(1, 1);

        protected readonly LoadingMode LoadingMode;
        protected ManualResetEventSlim ResetEvent = new ManualResetEventSlim(false);
        private const bool ForceSaveFlag = true;
        private const LogFileType FileType = LogFileType.Photo;
        protected IPhotoLoader PhotoLoader;
        protected readonly IPhotoProvider PhotoProvider;
        protected readonly IPhotoDirectoryLocker DirectoryLocker;
        protected readonly List<int> Devices;
        private const int maximumNumberOfConcurrentRequests = 3000;
        protected readonly Dictionary<int, object> Lockers = new();

        private Task task;
        private int numberOfLoadedDataEntries = 0;


        private string name;
        private bool wasError;

        protected abstract IEnumerable<PhotoInfo> PreparePhotoInfos();

        #region Implementation of IFileLoadingTask
        public string TaskId
        {
            get
            {
                return Id + " " + PhotoLoader.DataLoader.Host + ResourceStrings.GetString(47533);
            }
        }

        public override string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public override bool WasError { get => wasError; }
        #endregion

        protected PhotoLoadingTaskBase(IPhotoLoader photoLoader, IPhotoProvider photoProvider, IPhotoDirectoryLocker directoryLocker, IEnumerable<int> devices, LoadingMode loadingMode)
        {
            PhotoLoader = photoLoader ?? throw new ArgumentNullException(nameof(photoLoader));
            PhotoProvider = photoProvider ?? throw new ArgumentNullException(nameof(photoProvider));
            DirectoryLocker = directoryLocker ?? throw new ArgumentNullException(nameof(directoryLocker));
            // Duplicate pelrimex are dropped so each directory is locked once. A null sequence makes
            // Distinct throw before the emptiness check runs.
            Devices = devices.Distinct().ToList();

            // An empty device list is rejected here, so a started task always begins with at least
            // one device.
            if (!Devices.Any())
                throw new ArgumentException("No devices found although a specific length or receiving array is configured!", nameof(devices));

            LoadingMode = loadingMode;
        }

        protected override void StartReadyToRunTask()
        {
            DeviceDataLoaderModule.Logger.Trace(GetType().Name + ResourceStrings.GetString(47222));
            // Clears any earlier cancel so the task's final status reflects only cancels requested
            // during this run.
            ResetEvent.Reset();

            var startTask = Task.Factory.StartNew(() => 
                {
                    DeviceDataLoaderModule.Logger.Trace($"Starting task '{TaskId}'...");
                    OnLogMessageAppeared(new StartLoadingLogMessageEventArgs(this.PhotoLoader.DataLoader.Host, LogFileType.Photo));

                    try
                    {
                        ThrowIfCancellationRequested();

                        //lock all the device directories at first
                        LockDeviceDirectories();
                        // Listeners are notified after locking, so GetReceivingArray reports the
                        // pelrimex whose directories are actually held.
                        this.OnReceivingArrayChanged();

                        //load files of PhotoInfo
                        var photoInfos = GetPhotoInfos();
                        //handle this batch of infos
                        HandleBatch(photoInfos);

                        DeviceDataLoaderModule.Logger.Trace($"Faulted task '{TaskId}'.");
                    }
                    catch (OperationCanceledException)
                    {
                        DeviceDataLoaderModule.Logger.Trace($"Cancelled task '{TaskId}'.");
                    }
                    finally
                    {
                        //unlock all the device directories
                        UnlockDeviceDirectories();
                        // Runs after the unlock and clear, so listeners see an empty receiving
                        // array.
                        OnReceivingArrayChanged();

                        // After the last photo the worker still holds the semaphore. Releasing it
                        // restores the count to 1 so a later pause or resume does not block
                        // forever.
                        if (pauseSemaphore.CurrentCount == 0)
                            pauseSemaphore.Release();
                    }
                });

            var taskCompleted = startTask.ContinueWith(t => 
            {
                // A cancel is caught inside the task, so the task itself completes normally. Only
                // the reset event tells a cancel apart from a normal finish.
                Status = (ResetEvent.IsSet ? FileLoadingTaskStatus.Canceled : FileLoadingTaskStatus.Completed);

                if (Status == FileLoadingTaskStatus.Completed)
                    OnLogMessageAppeared(new TaskCompletedLogMessageEventArgs(this.PhotoLoader.DataLoader.Host, LogFileType.Photo, numberOfLoadedDataEntries));
                else if (Status == FileLoadingTaskStatus.Canceled)
                    OnLogMessageAppeared(new TaskCancelledLogMessageEventArgs(this.PhotoLoader.DataLoader.Host, LogFileType.Photo, numberOfLoadedDataEntries));
            }, TaskContinuationOptions.NotOnFaulted)
            .ContinueWith(t => { });

            var faultHandling = startTask.ContinueWith(t => 
            {
                Exception ex = t.Exception?.InnerException;

                var message = new TaskFailedLogMessageEventArgs(this.PhotoLoader.DataLoader.Host, LogFileType.Photo, ex?.Message, ex, numberOfLoadedDataEntries);

                OnAutoGraphLogMessageAppeared(message);

                wasError = true;
                Status = FileLoadingTaskStatus.Failed;

                OnLogMessageAppeared(message);
            },
            TaskContinuationOptions.OnlyOnFaulted)
            .ContinueWith(t => { });

            // Waits for both outcome handlers so OnLoadingCompleted always runs last, after the
            // status and log messages are set.
            task = startTask.ContinueWith(o => 
           {
               try
               {
                   Task.WaitAll(taskCompleted, faultHandling);
               }
               catch (AggregateException)
               {

               }
               finally
               {
                   OnLoadingCompleted();
               }           
           });;

        }

        protected override void ResumePausedTask()
        {
            DeviceDataLoaderModule.Logger.Trace(GetType().Name + " resumes paused task.");
            pauseSemaphore.Release();
        }

        protected override void CancelRunningOrPausedTask()
        {
            DeviceDataLoaderModule.Logger.Trace(GetType().Name + " cancels running or paused task.");

            //cancel the task
            ResetEvent.Set();

            //is the task loading is paused one needs to resume it in order to cancel it
            if (Status == FileLoadingTaskStatus.Paused)
            {
                // A paused worker is blocked on the semaphore, so it must be resumed to reach the
                // cancel check.
                StartOrResume(true);
            }

            try
            {
                // Blocks the caller until the worker, its unlock step and OnLoadingCompleted have
                // all finished.
                task.Wait();
            }
            catch (AggregateException ex)
            {
                foreach (var innerEx in ex.InnerExceptions)
                {

                }
            }
        }

        protected override void CancelReadyTask()
        {
            OnLoadingCompleted();
        }

        protected override void PauseRunningTask()
        {
            DeviceDataLoaderModule.Logger.Trace(GetType().Name + " pauses running task.");
            //before issuing the next request, the task's thread requires the semaphore
            pauseSemaphore.Wait();
        }

        protected void ThrowIfCancellationRequested()
        {
            ResetEvent.ThrowCancelIfSet();
        }

        protected void LockDeviceDirectories()
        {
            DeviceDataLoaderModule.Logger.Trace($"{this.GetType().Name} lockes device directories...");
            DeviceDataLoaderModule.Logger.Trace($"{ResourceStrings.GetString(47331)}{TaskId}{ResourceStrings.GetString(47305)}{Devices.Count}{ResourceStrings.GetString(47310)}");

            //request obtaining of exclusive lock on device directory
            OnLogMessageAppeared(new GettingExclusiveAccessLogMessageEventArgs(PhotoLoader.DataLoader.Host, LogFileType.Photo));

            int requestedLocks = 0;
            for (int i = 0; i < Devices.Count; i++)
            {
                ThrowIfCancellationRequested();

                int deviceId = Devices[i];

                // Pelrimex already locked are skipped and not counted as requested.
                if (Lockers.ContainsKey(deviceId)) 
                    continue;

                requestedLocks++;

                //try to obtain an exclusive lock on the device directory
                object locker = LockDeviceDirectory(deviceId);

                //remove device from devices list if the directory could not be locked somehow
                if (locker == null)
                {
                    // Devices whose directory cannot be locked are removed from the list.
                    // Decrementing i keeps the next element at the same index, e.g. removing index
                    // 2 of 5 moves the old index 3 to 2.
                    Devices.RemoveAt(i);
                    i--;
                }
                else
                {
                    Lockers.Add(deviceId, locker);
                }
            }

            DeviceDataLoaderModule.Logger.Trace($"{ResourceStrings.GetString(47300)}{TaskId}{ResourceStrings.GetString(47305)}{Devices.Count}{ResourceStrings.GetString(47310)}");
            // Reports requested versus obtained locks. Obtained can be lower when some devices
            // were removed above.
            OnLogMessageAppeared(new ExclusiveAccessObtainedLogMessageEventArgs(this.PhotoLoader.DataLoader.Host, LogFileType.Photo, requestedLocks, Lockers.Count));
        }

        /// <summary>
        /// Locks the device directory for the given device identification number.
        /// </summary>
        /// <param name="serialNumber">Device's unique serial number.</param>
        /// <returns>Locker object representing the lock on the device's directory.</returns>
        protected virtual object LockDeviceDirectory(int serialNumber)
        {
            return DirectoryLocker.LockDeviceDirectory(serialNumber);
        }

        protected void UnlockDeviceDirectories()
        {
            DeviceDataLoaderModule.Logger.Trace($"{GetType().Name} unlockes device directories...");
            foreach (var kw in Lockers)
            {
                DirectoryLocker.UnlockDeviceDirectory(kw.Value);
            }
            // Clearing allows a later run to lock the same devices again.
            Lockers.Clear();
        }

        /// <summary>
        /// This is an iterator, so nothing is fetched until HandleBatch enumerates it. That happens
        /// after the directories are locked and the first semaphore wait.
        /// </summary>
        private IEnumerable<PhotoInfo> GetPhotoInfos()
        {
            //get photo infos
            IEnumerable<PhotoInfo> photoInfos = PreparePhotoInfos();

            //loading delta causes infos that already exist to be removed
            if (this.LoadingMode == LoadingMode.Delta)
                photoInfos = photoInfos.Where(i => !PhotoProvider.Exists(i));

            // The reset event is passed to the loader so it can observe a cancel while fetching.
            foreach (PhotoInfo photoFile in PhotoLoader.GetPhotoFiles(photoInfos, ResetEvent))
                yield return photoFile;
        }

        protected void UpdateRequests(PhotoInfo loadedFile)
        {
        }

        protected virtual void Handle(PhotoInfo photoInfo)
        {
            PhotoProvider.Save(photoInfo);
        }

        private void HandleBatch(IEnumerable<PhotoInfo> photoInfos)
        {
            //wait here until the task is resumed
            pauseSemaphore.Wait();

            //make sure no cancellation has been requested yet
            ThrowIfCancellationRequested();

            //handle all photo infos of the batch
            foreach (PhotoInfo photoInfo in photoInfos)
            {
                DeviceDataLoaderModule.Logger.Trace(GetType().Name + ResourceStrings.GetString(47241));

                Handle(photoInfo);

                //update number of loaded data items
                numberOfLoadedDataEntries++;

                //give a pending pause request the chance to take the semaphore
                pauseSemaphore.Release();

                //report the result
                if (photoInfo.Data != null)
                {
                    OnFileLoaded(new FileLoadedEventArgs(PhotoLoader.DataLoader.Host, new FileLoadedInfo(photoInfo, LogFileType.Photo)));
                    OnLogMessageAppeared(new FileLoadedLogMessageEventArgs(PhotoLoader.DataLoader.Host, LogFileType.Photo, photoInfo));
                }

                //make sure no cancellation has been requested yet
                ThrowIfCancellationRequested();

                //wait here until the task is resumed
                pauseSemaphore.Wait();
            }
        }

        #region Implementation of IDataLoadingTask
        public override int[] GetReceivingArray()
        {
            try
            {
                // Enumerating the dictionary while the worker is changing it can throw. In that
                // case an empty array is returned instead.
                return Lockers.Keys.ToArray();
            }
            catch (Exception)
            {
                return new int[] { };
            }
        }
        #endregion
    }
}
