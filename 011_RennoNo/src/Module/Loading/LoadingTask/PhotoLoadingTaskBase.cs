/*
 * Base class for tasks that fetch photos for a set of devices from a remote loader and store them
 * through a photo provider. Start, pause, resume and cancel are handled by overrides of
 * FileLoadingTaskBase. Starting launches one background worker that reads photo descriptions from
 * the subclass as it goes, in Delta mode drops those already stored, fetches their data in groups
 * and saves each item. A one-slot semaphore is shared by that worker and the pause and resume
 * calls, and ResetEvent acts as the cancel signal checked between items. Subclasses can also take
 * and release per-device directory locks, which are kept in Lockers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using RennoNo.Module.Loading.LoadingTaskSnapshot;
using ServerProtocol;
using ServerProtocol.Universal;

namespace RennoNo.Module.Loading.LoadingTask
{
    public abstract class PhotoLoadingTaskBase : FileLoadingTaskBase {
        private const bool logEnabled = true;
        private const LogFileType fileType = LogFileType.Photo;
        /// <summary>
        /// Size passed to TakeBy when PrepareAndFilter groups photo descriptions before each
        /// GetPhotoFiles call.
        /// </summary>
        private const int downloadBy = 3000;

        protected readonly LoadingMode LoadingMode;
        protected IPhotoLoader PhotoLoader;
        protected readonly IPhotoProvider PhotoProvider;
        protected readonly IPhotoDirectoryLocker DirectoryLocker;
        /// <summary>
        /// Distinct device serials; LockDeviceDirectories removes any device whose lock comes back
        /// null, so this list can shrink after construction.
        /// </summary>
        protected readonly List<int> Devices;

        private Task task;
        private int savedCount;
        private string name;
        private bool wasError;

        protected abstract IEnumerable<PhotoInfo> PreparePhotoInfos();

        /// <summary>
        /// One-slot gate shared by the worker and PauseRunningTask/ResumePausedTask: the worker
        /// holds it while fetching and handling an item, and a pause takes it in the gap between
        /// items, so the worker blocks at its next Wait.
        /// </summary>
        private readonly SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Cancel signal: reset on start, set by CancelRunningOrPausedTask, checked through
        /// ThrowIfCancellationRequested and also handed to GetPhotoFiles.
        /// </summary>
        protected ManualResetEventSlim ResetEvent = new ManualResetEventSlim();
        /// <summary>
        /// Maps each locked device serial to the object DirectoryLocker returned for it; that
        /// object is what UnlockDeviceDirectory later receives.
        /// </summary>
        protected readonly Dictionary<int, object> Lockers = new Dictionary<int, object>();
        protected PhotoLoadingTaskBase(IPhotoLoader photoLoader, IPhotoProvider photoProvider, IPhotoDirectoryLocker directoryLocker, IEnumerable<int> devices, LoadingMode loadingMode) {
            if (photoLoader == null) {
                throw new ArgumentNullException("photoLoader");
            }
            PhotoLoader = photoLoader;
            if (photoProvider == null) {
                throw new ArgumentNullException("photoProvider");
            }
            PhotoProvider = photoProvider;
            if (directoryLocker == null) {
                throw new ArgumentNullException("directoryLocker");
            }
            DirectoryLocker = directoryLocker;

            // Duplicates are removed so each serial gets at most one lock attempt; an empty result
            // is rejected below.
            Devices = new List<int>(devices.Distinct());
            if (Devices.Any() == false) {
                throw new ArgumentException("devices shouldn't be empty", "devices");
            }
            this.LoadingMode = loadingMode;
        }

        public string TaskId { get { return Id + "#" + PhotoLoader.DataLoader.Host + " (photo)"; } }

        public override string Name {
            get { return name; }
            set { name = value; }
        }

        public override bool WasError { get { return wasError; } }

        protected override void StartReadyToRunTask() {
            Logger.Trace(GetType().Name + " start");
            ResetEvent.Reset();
            // PrepareAndFilter is an iterator, so PreparePhotoInfos and every fetch run on this
            // worker thread, only as LoadAndSavePhotos enumerates the sequence.
            var firstTask = Task.Factory.StartNew(() => LoadAndSavePhotos(PrepareAndFilter()));
            // Runs only when the worker did not fault; the trailing empty continuation completes
            // even when this one is skipped as canceled or throws, so the WaitAll below does not
            // fail on the branch that did not apply.
            var loadedTask = firstTask.ContinueWith(t => OnLoadingCompleted(), TaskContinuationOptions.NotOnFaulted).ContinueWith(t => { });
            // The flag is set before OnError, so WasError is already true when error handlers run.
            var errorTask = firstTask.ContinueWith(t => { wasError = true; OnError(t.Exception); }, TaskContinuationOptions.OnlyOnFaulted).ContinueWith(t => { });
            // This task completes only after whichever branch applied has finished, which is what
            // CancelRunningOrPausedTask waits on.
            task = firstTask.ContinueWith(t => Task.WaitAll(loadedTask, errorTask));
        }

        protected override void ResumePausedTask() {
            Logger.Trace(logEnabled, GetType().Name + " resuming");
            semaphore.Release();
        }

        protected override void CancelRunningOrPausedTask() {
            Logger.Trace(logEnabled, GetType().Name + " cancelling");
            ResetEvent.Set();
            // A paused worker is blocked on the semaphore taken by PauseRunningTask; resuming lets
            // it get past that Wait and reach a cancellation check.
            if (Status == FileLoadingTaskStatus.Paused) {
                StartOrResume(true);
            }
            try {
                // Blocks the caller until the worker and its completion or error handler are done;
                // an AggregateException from the wait is ignored.
                task.Wait();
            } catch (AggregateException) {
            }
        }

        protected override void CancelReadyTask() {
            OnLoadingCompleted();
        }

        protected override void PauseRunningTask() {
            Logger.Trace(logEnabled, GetType().Name + " pausing");
            // Blocks the caller until the worker releases the slot after its current item, then
            // keeps the slot until ResumePausedTask releases it.
            semaphore.Wait();
        }

        protected void ThrowIfCancellationRequested() {
            ResetEvent.ThrowCancelIfSet();
        }

        protected void LockDeviceDirectories() {
            Logger.Trace(GetType().Name + " locking device dirs");

            DeviceDataLoaderModule.Logger.Trace(string.Format("Task #{0} getting exclusive access to {1} directories", TaskId, Devices.Count));

            OnLogMessageAppeared(new GettingExclusiveAccessLogMessageEventArgs(PhotoLoader.DataLoader.Host, LogFileType.Photo));

            // Counts devices a lock was attempted for in this call. Example: with Devices [5,7,9],
            // 7 already locked and 9's lock returning null, this ends at 2, Lockers holds {7,5}
            // and Devices becomes [5,7].
            var deviceNumber = 0;
            for (var i = 0; i < Devices.Count; i++) {
                ThrowIfCancellationRequested();
                var device = Devices[i];
                // Devices locked by an earlier call are skipped, so calling again only locks the
                // rest.
                if (Lockers.ContainsKey(device) == false) {
                    deviceNumber++;
                    var locker = LockDeviceDirectory(device);
                    if (locker != null) {
                        Lockers.Add(device, locker);
                    } else {
                        // The device whose lock could not be taken is dropped; stepping i back
                        // keeps the device that shifts into this index from being skipped.
                        Devices.RemoveAt(i);
                        i--;
                    }
                }
            }
            DeviceDataLoaderModule.Logger.Trace(string.Format("Task #{0} got exclusive access to {1} directories", TaskId, Devices.Count));

            OnLogMessageAppeared(new ExclusiveAccessObtainedLogMessageEventArgs(PhotoLoader.DataLoader.Host, LogFileType.Photo, deviceNumber, Lockers.Count));
        }

        /// <summary>
        /// Virtual so subclasses can change how a single device is locked; a null return makes
        /// LockDeviceDirectories drop that device.
        /// </summary>
        protected virtual object LockDeviceDirectory(int serialNumber) {
            return DirectoryLocker.LockDeviceDirectory(serialNumber);
        }

        protected void UnlockDeviceDirectories() {
            Logger.Trace(GetType().Name + " unlocking device dirs");
            foreach (var keyValuePair in Lockers) {
                DirectoryLocker.UnlockDeviceDirectory(keyValuePair.Value);
            }
            // Clearing the map lets a later LockDeviceDirectories call lock every remaining device
            // again.
            Lockers.Clear();
        }


        private IEnumerable<PhotoInfo> PrepareAndFilter() {
            var photoInfos = PreparePhotoInfos();
            if (LoadingMode == LoadingMode.Delta) {
                // In Delta mode, photos the provider already has are skipped; Exists runs per item
                // as the sequence is read.
                photoInfos = photoInfos.Where(e => PhotoProvider.Exists(e) == false);
            }
            var splittedPhotoInfos = photoInfos.TakeBy(downloadBy);
            foreach (var photoInfos1 in splittedPhotoInfos) {
                // Each group goes to the loader together with the cancel signal, and results are
                // yielded one at a time, so saving starts before later groups are fetched.
                foreach (var photoInfo in PhotoLoader.GetPhotoFiles(photoInfos1, ResetEvent)) {
                    yield return photoInfo;
                }
            }
        }



        protected void UpdateRequests(PhotoInfo loadedFile) {

        }

        protected virtual void Handle(PhotoInfo photoInfo) {
            var isSaved = PhotoProvider.Save(photoInfo);
        }


        void LoadAndSavePhotos(IEnumerable<PhotoInfo> downloads) {
            // The slot is held while the next item is produced by the enumerator and handled; it
            // is released only around the event calls.
            semaphore.Wait();
            var held = true;
            try {
                ThrowIfCancellationRequested();
                foreach (var file in downloads) {
                    Logger.Trace(GetType().Name + " saving ");


                    Handle(file);

                    savedCount++;
                    // Releasing here opens the gap in which a pause can take the slot; held tracks
                    // ownership so finally releases only a slot the worker holds, since with a
                    // maximum count of 1 an extra Release throws SemaphoreFullException.
                    var releaseResult = semaphore.Release();
                    held = false;

                    if (file.Data != null) {
                        OnFileLoaded(new FileLoadedEventArgs(PhotoLoader.DataLoader.Host, new FileLoadedInfo(file, LogFileType.Photo)));

                        OnLogMessageAppeared(new FileLoadedLogMessageEventArgs(PhotoLoader.DataLoader.Host, LogFileType.Photo, file));
                    }

                    // Cancellation is checked before taking the slot again, so a cancel raised
                    // during the event calls ends the loop at this point.
                    ThrowIfCancellationRequested();
                    semaphore.Wait();
                    held = true;
                }
            } finally {
                if (held) {
                    semaphore.Release();
                }
            }
        }

        public override int[] GetReceivingArray() {
            try {
                // Reports the devices whose directories this task currently holds locks for; any
                // exception yields an empty array.
                return Lockers.Keys.ToArray();
            } catch (Exception e) {
                return new int[0];
            }
        }
    }
}
